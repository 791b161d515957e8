using System;
using UnityEngine;

/// <summary>
/// The game's tables, set in the scene.
/// </summary>
public class all_stats : MonoBehaviour
{
	public item[] item_arr;

	public int[] cookie_price_arr;

	public source[] source_arr;

	public cart[] cart_arr;

	public vaccine[] vaccine_arr;

	public machine_upgrade[] machine_upgrade_arr;

	public machine[] machine_arr;

	[Serializable]
	public class item
	{
		public int buy_price;

		public float effect;
	}

	[Serializable]
	public class source
	{
		public int sell_price;
	}

	/// <summary>
	/// get 1 means owned.
	/// </summary>
	[Serializable]
	public class cart
	{
		public int get;

		public int gold_price;

		public int open_price;
	}

	[Serializable]
	public class vaccine
	{
		public int gold;

		public int drug;
	}

	/// <summary>
	/// The two source ids, and how many of each, that one machine level needs.
	/// </summary>
	[Serializable]
	public class machine_upgrade
	{
		public int item0;

		public int item1;

		public int item0_max;

		public int item1_max;
	}

	[Serializable]
	public class machine
	{
		public int item0_now;

		public int item1_now;
	}
}
