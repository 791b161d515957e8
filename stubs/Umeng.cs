// Stand-in for the Umeng analytics SDK: an event is printed, nothing is sent.
using System;

namespace Umeng
{
	public static class GA
	{
		public static void Buy(string item, int amount, double price)
		{
			Console.WriteLine("analytics: buy " + item + " x" + amount + " for " + price);
		}
	}
}
