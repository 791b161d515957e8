// Stand-in for the ad network SDK: initialising is noted, and a rewarded ad counts as watched to the end, at once.
using System;

public static class AdNetwork
{
	public static void Initialize()
	{
		Console.WriteLine("ad network: initialized");
	}

	public static void ShowRewardedAd(Action<bool> finished)
	{
		Console.WriteLine("ad network: rewarded ad watched");
		finished(true);
	}
}
