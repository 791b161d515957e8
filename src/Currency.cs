using System.Globalization;

public static class Currency
{
	/// <summary>
	/// The amount with thousands separators, as "1,000,000".
	/// </summary>
	public static string currency(long amount)
	{
		return amount.ToString("N0", CultureInfo.InvariantCulture);
	}
}
