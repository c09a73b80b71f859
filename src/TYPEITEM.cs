/// <summary>
/// Item categories with explicit int values, from WEAPON at 0 to KEY at 8.
/// </summary>
public enum TYPEITEM
{
    WEAPON = 0,
    HELM = 1,
    ARMOR = 2,
    BOOT = 3,
    NECKLAKE = 4,
    RING = 5,
    RUNE = 6,
    STONE = 7,
    KEY = 8,
}
