/*
 * Places the player at the position of spot n, which must exist.
 */
using UnityEngine;

public class player : MonoBehaviour
{
	public Transform[] spot;

	public void move_spot(int n)
	{
		this.transform.position = this.spot[n].position;
	}
}
