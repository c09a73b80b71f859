/// <summary>
/// The kind of mission a level is; Sky levels score their clear into _TotalMonsterDie.
/// </summary>
public enum TypeMission
{
    Ground,
    Sky
}
