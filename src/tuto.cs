using System;
using UnityEngine;

public class tuto : MonoBehaviour
{
	public tutorial[] tutorial_arr;

	/// <summary>
	/// Once the current step is completed, moves on to the next step, saves it and shows its sign.
	/// </summary>
	public void check_tutorial()
	{
		if (this.tutorial_arr[singletone.Instance.On_tutorial].tuto_completed.Equals(1))
		{
			this.tutorial_arr[singletone.Instance.On_tutorial].sign_object.SetActive(false);
			singletone.Instance.On_tutorial++;
			SecurityPlayerPrefs.SetString("On_tutorial_v2", singletone.Instance.On_tutorial.ToString());
			SecurityPlayerPrefs.Save();
			this.tutorial_arr[singletone.Instance.On_tutorial].sign_object.SetActive(true);
		}
	}

	[Serializable]
	public class tutorial
	{
		public int tuto_completed;

		public GameObject sign_object;

		public GameObject otherUseObject;
	}
}
