using System;
using UnityEngine;
using UnityEngine.UI;

public class player_stats : MonoBehaviour
{
	public skill[] player_arr;

	public int player_level;

	public float hplevelplus;

	public int skill_point;

	public AudioClip[] effect_sound;

	/// <summary>
	/// Raises skill a one level for 3 skill points; refused without change at the max or without 3 points.
	/// </summary>
	public void btn_stats_up(int a)
	{
		if (this.player_arr[a].player_skilllevel < this.player_arr[a].max_skilllevel && this.skill_point >= 3)
		{
			this.skill_point -= 3;
			this.player_arr[a].player_skilllevel++;
			this.player_arr[a].text_level.text = this.player_arr[a].player_skilllevel.ToString();
		}
	}

	public void effectsound_play(int n)
	{
		GetComponent<AudioSource>().PlayOneShot(this.effect_sound[n], 1f);
	}

	[Serializable]
	public class skill
	{
		public int player_skilllevel;

		public int max_skilllevel;

		public Text text_level;
	}
}
