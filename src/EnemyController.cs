using System.Collections.Generic;

/// <summary>
/// Enemy stats loaded by LoadDataIngame.LoadDataEnemy: every row of enemy types 1 to 8 in order,
/// the same number of levels per type.
/// </summary>
public class EnemyController
{
    public static List<Enemy_Data.InfoEnemy> dataEnemy = new List<Enemy_Data.InfoEnemy>();
}

/// <summary>
/// Miniboss stats loaded by LoadDataIngame.LoadDataMiniboss, types 1 to 8 in order.
/// </summary>
public class MinibossController
{
    public static List<Miniboss_Data.InfoMiniboss> dataMiniBoss = new List<Miniboss_Data.InfoMiniboss>();
}

/// <summary>
/// Boss stats loaded by LoadDataIngame.LoadDataBoss, bosses 1 and 2 in order.
/// </summary>
public class BossController
{
    public static List<Boss_Data.InfoBoss> dataBoss = new List<Boss_Data.InfoBoss>();
}
