using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupShowReward : PropertiesForPopUp
{

    public ScrollRect sc;
    /// <summary>
    /// Created with the field so the list exists before anything adds to it.
    /// </summary>
    public List<BouderPopUpReward> bouderPopUpReward = new List<BouderPopUpReward>();

    [HideInInspector]
    public MenuController _menuController;
    [HideInInspector]
    public DataController _dataController;
    private int checkLevelUp;
    private List<string> nameRewards = new List<string>();
    private List<int> numberRewards = new List<int>();

    /// <summary>
    /// Grants a reward (DataController.AddReward) and lists it for the next OpenMe.
    /// </summary>
    public void AddReward(string name, int indexInData, int number)
    {
        _dataController.AddReward(name, indexInData, number);
        nameRewards.Add(name);
        numberRewards.Add(number);
    }

    /// <summary>
    /// Overrides the one-argument OpenMe of PropertiesForPopUp; the caller passes the level-up
    /// value here.
    /// </summary>
    public override void OpenMe(int _checkLevelUp)
    {
        checkLevelUp = _checkLevelUp;
        Load();
        SetSc();
        SetRect();
        isOpenMe = true;
        _menuController.soundController.PlaySound(soundGame.sl_ui_unlockAchievement);
    }
    public void SetSc()
    {
        sc.normalizedPosition = new Vector2(0f, 1f);
    }
    public void DisableAllBouder()
    {
        foreach (BouderPopUpReward bouder in bouderPopUpReward)
        {
            bouder.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Clears the shown rewards; when the rewards levelled the user up, the level-up notice follows.
    /// </summary>
    public override void CloseMe()
    {
        isOpenMe = false;
        nameRewards.Clear();
        numberRewards.Clear();
        if (checkLevelUp > 0)
        {
            _menuController.warningPanel.OpenMe(DataParam.NOTICELEVELUP);
        }
    }

    /// <summary>
    /// One tile per listed reward, made from the first tile when there are more rewards than tiles.
    /// </summary>
    public void Load()
    {
        DisableAllBouder();
        for (int i = 0; i < nameRewards.Count; i++)
        {
            if (i == bouderPopUpReward.Count)
            {
                bouderPopUpReward.Add(Instantiate(bouderPopUpReward[0], bouderPopUpReward[0].transform.parent));
            }
            bouderPopUpReward[i].gameObject.SetActive(true);
            bouderPopUpReward[i].icon.sprite = Resources.Load<Sprite>("Sprite/Reward/" + nameRewards[i].ToLower());
            bouderPopUpReward[i].numberRewardText.text = Language.instance.GetValue(nameRewards[i]) + " x" + numberRewards[i];
        }
    }

}
