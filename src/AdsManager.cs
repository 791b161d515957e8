using UnityEngine;

/// <summary>
/// Starts the ad network and gives the reward reward_num once a rewarded ad is watched to the end.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public int reward_num;

	public store_stats store;

	public void InitializeAds()
	{
		AdNetwork.Initialize();
	}

	public void ShowRewardedAd()
	{
		AdNetwork.ShowRewardedAd(this.give_reward);
	}

	private void give_reward(bool watched)
	{
		// Reward 6: brew the last vaccine again.
		if (watched && this.reward_num.Equals(6))
		{
			this.store.MakeVaccineAgain();
		}
	}
}
