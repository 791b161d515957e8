/*
 * Adds n to quest id's counter in quest_now, with no cap.
 */
using UnityEngine;

public class quest : MonoBehaviour
{
	public int[] quest_now;

	public void quest_plus(int id, int n)
	{
		this.quest_now[id] += n;
	}
}
