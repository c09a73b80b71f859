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

    /// <summary>
    /// Overrides the one-argument OpenMe of PropertiesForPopUp; the caller passes the level-up
    /// value here.
    /// </summary>
    public override void OpenMe(int _checkLevelUp)
    {

    }
    public void SetSc()
    {
    }
    public void DisableAllBouder()
    {
    }


    public override void CloseMe()
    {
    }

    public void Load()
    {
    }

}
