/// <summary>
/// What an enemy is in its battle: a boss shows the boss health bar and its icon.
/// </summary>
public enum RoleEnemy
{
    Normal, Boss
}
