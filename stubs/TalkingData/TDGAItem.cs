// Stand-in for the TalkingData analytics SDK: item purchases and uses.
public static class TDGAItem
{
	public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
	{
		TalkingDataGA.Log("OnPurchase", item, itemNumber, priceInVirtualCurrency);
	}

	public static void OnUse(string item, int itemNumber)
	{
		TalkingDataGA.Log("OnUse", item, itemNumber);
	}
}
