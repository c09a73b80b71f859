/// <summary>
/// Why the shop is opened (DataParam.typeOpenShop): from the menu, or for a currency that ran short.
/// </summary>
public enum TYPEOPENSHOP
{
    NONE = 0,
    GOLD = 1,
    DIAMOND = 2,
    STAMINA = 3,
}
