/// <summary>
/// One shop pack as its tile shows it: column index of a ShopData row, whose Type_items says what
/// it gives (0 gold, 1 diamonds, 2 silver keys, 3 gold keys; keys take the event-point slots). A
/// pack with a Daily_value gives it each day for ShopPanel.DAYDAILYPACK days from its purchase.
/// </summary>
public class ItemForShopPack
{
	public ItemForShopPack(ShopData.DataShopReadJson data, int index)
	{
		this.data = data;
		this.index = index;
	}

	public readonly ShopData.DataShopReadJson data;

	public readonly int index;

	/// <summary>
	/// Days the daily rewards still run; set by ShopPanel.
	/// </summary>
	public int totalNumDayZone;

	public int typeItems => data.Type_items[index];

	public int value => data.Value[index];

	public int dailyValue => data.Daily_value[index];

	public double price => data.Price[index];

	public string priceIOS => price.ToString();

	public string nameBundle => data.Name[index];

	/// <summary>
	/// The store product the Purchaser sells; null for a pack paid in diamonds.
	/// </summary>
	public string packageProductID => data.Id_buy[index] == "" ? null : data.Id_buy[index];

	/// <summary>
	/// The pack's id: its store product, else its name.
	/// </summary>
	public string originalPackageProductID => packageProductID ?? nameBundle;

	public int maximumTurn => data.Limited_buy[index];

	/// <summary>
	/// The first purchase's multiplier (ShopData Bonus 150 → 1.5; 0 = none).
	/// </summary>
	public float Bonus => data.Bonus[index] / 100f;

	public TypePack typePack => dailyValue > 0 ? TypePack.DailyReward : TypePack.Normal;

	public int gemReward => typeItems == 1 ? value : 0;

	public int gemRewardInDayEachDay => typeItems == 1 ? dailyValue : 0;

	public int gemRewardInTotalDay => gemRewardInDayEachDay * ShopPanel.DAYDAILYPACK;

	public double goldReward => typeItems == 0 ? value : 0;

	public double goldRewardInDayEachDay => typeItems == 0 ? dailyValue : 0;

	public double goldRewardInTotalDay => goldRewardInDayEachDay * ShopPanel.DAYDAILYPACK;

	public int eventPointReward => typeItems >= 2 ? value : 0;

	public int eventPointRewardEachDay => typeItems >= 2 ? dailyValue : 0;

	public int eventPointRewardInTotalDay => eventPointRewardEachDay * ShopPanel.DAYDAILYPACK;
}

public enum TypePack
{
	Normal,
	DailyReward
}

public static class ConvertCurrencyExtension
{
	/// <summary>
	/// An amount with thousands separators: 5000 → "5,000".
	/// </summary>
	public static string ConvertCurrency(this double value)
	{
		return DataParam.ParseChuoi(value.ToString());
	}

	public static string ConvertCurrency(this int value)
	{
		return DataParam.ParseChuoi(value.ToString());
	}

	public static bool ContainsIn(this string text, string value)
	{
		return text.Contains(value);
	}
}
