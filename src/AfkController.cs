using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// The AFK battle: the idle hero fights enemies sent one after another, while the reward of the
/// time away (gold, exp and hero exp by the minute, an item, stone or gem roll by the hour, up to the
/// longest AfkRewardData time) waits to be claimed.
/// </summary>
public class AfkController : MonoBehaviour
{
    public static AfkController instance;
    public HeroAfkController heroController;
    public EnemyAfkController[] enemyPrefabs;
    public LoadingPanel loadingPanel;
    public Text txtTimeAfk;
    public Text txtGoldAfk;
    public Text txtExpAfk;
    public Text txtItemAfk;
    public Text txtKillAfk;
    public TextNeedTranslate txtNotice;
    /// <summary>
    /// Shows a hero of the team that the claimed exp took up a level.
    /// </summary>
    public LevelHeroUpPanel levelHeroUpPanel;

    /// <summary>
    /// Enemies on the field, and enemies the hero has beaten here.
    /// </summary>
    [HideInInspector]
    public int enemyCouter;
    [HideInInspector]
    public int killCount;

    private EnemyAfkController currentEnemy;
    private bool isAction;
    private float timeRefresh;
    private DataController _dataController;

    /// <summary>
    /// A roll of the diamonds bucket is kept in itemRewardAfk with this type and the diamonds as
    /// indexInData.
    /// </summary>
    public const int TYPEGEM = -1;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        _dataController = DataController.instance;
        Player player = _dataController.player;
        if (player.beginAfk == DateTime.MinValue)
        {
            player.beginAfk = DateTime.Now;
            player.itemRewardAfk = new List<ListItemRewardInfo>();
            _dataController.SaveData(DataParam.PLAYER);
        }
        heroController.SetUpBegin();
        CalculateReward();
        CallNextCharacter();
    }

    private void Update()
    {
        if (isAction && currentEnemy != null)
        {
            currentEnemy.EnemyAfkAction(Time.deltaTime);
        }
        timeRefresh += Time.deltaTime;
        if (timeRefresh >= 1f)
        {
            timeRefresh = 0f;
            CalculateReward();
        }
    }

    /// <summary>
    /// The enemy is in: it moves and the hero attacks.
    /// </summary>
    public void CallAfkAction()
    {
        isAction = true;
        heroController.haveEnemy = true;
        heroController.PlayAnim(heroController.attack[0], false);
    }

    public void CallActiveReset()
    {
        isAction = false;
        heroController.haveEnemy = false;
    }

    /// <summary>
    /// The next enemy comes in from the right.
    /// </summary>
    public void CallNextCharacter()
    {
        isAction = false;
        currentEnemy = Instantiate(enemyPrefabs[Random.Range(0, enemyPrefabs.Length)]);
        currentEnemy.gameObject.SetActive(true);
        enemyCouter += 1;
        currentEnemy.EnemyAfkBegin(Random.value < 0.5f, this);
    }

    /// <summary>
    /// The enemy is beaten: counted on screen, and the hero rests until the next one.
    /// </summary>
    public void InvokeDie()
    {
        killCount += 1;
        txtKillAfk.text = killCount.ToString();
        heroController.haveEnemy = false;
    }

    /// <summary>
    /// What the time since the last claim has earned so far, shown.
    /// </summary>
    public void CalculateReward()
    {
        Player player = _dataController.player;
        List<AfkRewardData.DataAfkRewardReadJson> rows = _dataController.afkRewardData.dataAfkReward;
        int seconds = Mathf.Min(Utilities.GetOfflineTime(player.beginAfk.ToString("o")), rows[rows.Count - 1].Time);
        PlayerData.InfoPlayer info = _dataController.playerData.infoPlayer[player.currentLevel - 1];
        player.endAfk = DateTime.Now;
        player.timeAfkCalculate1 = seconds;
        player.goldAfk = Math.Floor(seconds / 60.0 * info.GoldAfk);
        player.expAfk = Math.Floor(seconds / 60.0 * info.ExpAfk);
        player.expHeroAfk = Math.Floor(seconds / 60.0 * info.ExpHeroAfk);
        player.indexAfkReward = rows.FindLastIndex(row => row.Time <= seconds);
        if (player.itemRewardAfk == null)
        {
            player.itemRewardAfk = new List<ListItemRewardInfo>();
        }
        while (player.timeAfkCalculate2 + 3600 <= seconds)
        {
            player.timeAfkCalculate2 += 3600;
            RollReward(rows[Mathf.Max(0, player.indexAfkReward)]);
        }
        txtTimeAfk.text = TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss");
        txtGoldAfk.text = player.goldAfk.ToString();
        txtExpAfk.text = player.expAfk.ToString();
        txtItemAfk.text = player.itemRewardAfk.Count.ToString();
    }

    /// <summary>
    /// One hour's roll on a row: nothing, an item or a stone of a colour drawn by the row's colour
    /// rates, or the row's diamonds.
    /// </summary>
    private void RollReward(AfkRewardData.DataAfkRewardReadJson row)
    {
        double roll = Random.Range(0f, (float)(row.rate_empty + row.rate_item + row.rate_stone + row.rate_gem));
        if (roll < row.rate_empty)
        {
            return;
        }
        if (roll >= row.rate_empty + row.rate_item + row.rate_stone)
        {
            _dataController.player.itemRewardAfk.Add(new ListItemRewardInfo { type = TYPEGEM, indexInData = row.Gem });
            return;
        }
        bool stone = roll >= row.rate_empty + row.rate_item;
        float[] rates = stone
            ? new[] { row.rateStoneWhite, row.rateStoneGreen, row.rateStoneBlue, row.rateStonePurple, row.rateStoneRed, row.rateStoneOrange }
            : new[] { row.rateItemWhite, row.rateItemGreen, row.rateItemBlue, row.rateItemPurple, row.rateItemRed, row.rateItemOrange };
        float colorRoll = Random.Range(0f, 100f);
        int color = 0;
        while (color < rates.Length - 1 && colorRoll >= rates[color])
        {
            colorRoll -= rates[color];
            color++;
        }
        List<ItemData.DataItemReadJson> items = _dataController.itemData.dataItem.FindAll(item => item.Color == color
            && (stone ? item.typeItem == TYPEITEM.STONE : item.typeItem != TYPEITEM.STONE && item.typeItem != TYPEITEM.KEY && item.typeItem != TYPEITEM.RUNE));
        if (items.Count > 0)
        {
            ItemData.DataItemReadJson item = items[Random.Range(0, items.Count)];
            _dataController.player.itemRewardAfk.Add(new ListItemRewardInfo { type = (int)item.typeItem, indexInData = item.indexInData, color = color });
        }
    }

    /// <summary>
    /// Takes what the time away earned into the profile and starts counting again; refused while
    /// nothing has been earned.
    /// </summary>
    public void BtnClaim()
    {
        CalculateReward();
        Player player = _dataController.player;
        if (player.goldAfk <= 0 && player.itemRewardAfk.Count == 0)
        {
            txtNotice.ChangeMyKey(NOTICENOTHINGAFK);
            return;
        }
        _dataController.AddGold(player.goldAfk);
        _dataController.AddExpUser(player.expAfk);
        foreach (int hero in player.currentHero)
        {
            SaveHero save = _dataController.saveHero[hero];
            int level = save.currentLevel;
            double damage = save.damageHero, def = save.defHero, hp = save.hpHero, critRate = save.critRateHero, critDamage = save.critDamageHero;
            _dataController.AddExpHero(hero, player.expHeroAfk);
            if (_dataController.saveHero[hero].currentLevel > level && !levelHeroUpPanel.isOpenMe)
            {
                levelHeroUpPanel.OpenMe(damage, def, hp, critRate, critDamage, hero);
            }
        }
        foreach (ListItemRewardInfo reward in player.itemRewardAfk)
        {
            if (reward.type == TYPEGEM)
            {
                _dataController.AddDiamond(reward.indexInData);
            }
            else
            {
                _dataController.AddItem((TYPEITEM)reward.type, reward.indexInData);
            }
        }
        player.itemRewardAfk.Clear();
        player.beginAfk = DateTime.Now;
        player.timeAfkCalculate2 = 0;
        _dataController.SaveData(DataParam.PLAYER);
        txtNotice.ChangeMyKey(NOTICECLAIMAFK);
        CalculateReward();
    }

    public const string NOTICENOTHINGAFK = "Nothing to claim yet";
    public const string NOTICECLAIMAFK = "Reward claimed";

    public void BtnHome()
    {
        loadingPanel.SetProcessPanel(SCENE_MAIN);
    }

    private const int SCENE_MAIN = 1;
}
