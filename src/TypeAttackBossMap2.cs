/// <summary>
/// The kind of a map-2 boss rock: Type_0 falls where it is put, Type_1 flies along its facing.
/// </summary>
public enum TypeAttackBossMap2
{
    Type_0, Type_1
}
