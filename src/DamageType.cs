/// <summary>
/// How an enemy's touch hurts the hero; Dame deals its damage.
/// </summary>
public enum DamageType
{
    Dame
}
