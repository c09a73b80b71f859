using UnityEngine;
using UnityEngine.UI;

public class PopUpChangeName : PropertiesForPopUp
{
    /// <summary>
    /// Hidden in the Inspector but still public, so Unity serializes it and other scripts can
    /// assign it.
    /// </summary>
    [HideInInspector]
    public DataController _dataController;
    [HideInInspector]
    public MenuController _menuController;
    public InputField inputField;

    /// <summary>
    /// Overrides the no-argument OpenMe declared by PropertiesForPopUp.
    /// </summary>
    public override void OpenMe()
    {
    }

    public override void CloseMe()
    {
    }

    public void BtnRandomName()
    {
    }

    public void BtnConfirm()
    {
    }
}
