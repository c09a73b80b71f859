/// <summary>
/// The kind of a map-1 boss attack piece: Type_0 summons Enemy1, Type_1 summons Enemy2.
/// </summary>
public enum TypeAttackBossMap1
{
    Type_0, Type_1
}
