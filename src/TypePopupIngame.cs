/// <summary>
/// The in-battle popups; each name is also the prefab's name under Resources/UI/Ingame.
/// </summary>
public enum TypePopupIngame
{
    Pause,
    Victory,
    Fail,
    Revive,
    LevelUpUser,
    LevelUpHero
}
