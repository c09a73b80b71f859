using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// Single static reference to this manager, shared by every scene object that reads it.
    /// </summary>
    public static SkillManager instance;

    public List<SkillSlot> skillImage;

    public List<Image> bgSkill;

    /// <summary>
    /// Public so other scripts can assign it, but hidden from the Inspector so it is not wired by
    /// hand.
    /// </summary>
    [HideInInspector]
    public ISkillbaseHero1 _skillbase1;

    [HideInInspector]
    public ISkillbaseHero2 _skillbase2;

    private GameObject playerIG;

    /// <summary>
    /// Hidden from the Inspector; any value must come from code.
    /// </summary>
    [HideInInspector]
    public DataTableManager _dataTable;

    [HideInInspector]
    public DataController _dataMain;

    public List<GameObject> BorderSkill;

    public GameObject[] lockSkill;

    public Text[] txtLockSkill;

    private bool clickBtnSkill;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    public void SetActiveHero(GameObject playerObj, int numberHero)
    {
    }

    public void CheckUnlockSkill(int _nbhero)
    {
    }

    public void Replace_SpriteSkillHero(int _crrhero)
    {
    }

    private void Update()
    {
    }

    public void ButtonAttackDown(int _typeEvent)
    {
    }

    public void ButtonAttackUp(int _typeEvent)
    {
    }

    public bool ClickSkill(bool _fly)
    {
        return false;
    }
}
