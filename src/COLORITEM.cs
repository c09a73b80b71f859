/// <summary>
/// Six rarity tiers numbered 0 to 5, so tiers compare as integers.
/// </summary>
public enum COLORITEM
{
    Common = 0,
    Greate = 1,
    Rare = 2,
    Ultrarare = 3,
    Epic = 4,
    Legend = 5,
}
