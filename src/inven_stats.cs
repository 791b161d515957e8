using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The 30 inventory stacks (source ids) and the 30 pocket slots (item ids).
/// </summary>
public class inven_stats : MonoBehaviour
{
	public inven[] inven_arr;

	public pocket[] pocket_arr;

	public Sprite[] source_sprite;

	public Sprite[] item_sprite;

	[Serializable]
	public class inven
	{
		public int stats;

		public int item;

		public int item_num;

		public GameObject inven_object;

		public Text text_num;
	}

	[Serializable]
	public class pocket
	{
		public int stats;

		public int item;

		public GameObject pocket_object;
	}
}
