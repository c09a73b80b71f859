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
        instance = this;
    }

    private void Start()
    {
        _dataTable = DataTableManager.instance;
        _dataMain = DataController.instance;
    }

    /// <summary>
    /// The buttons now drive playerObj, hero numberHero (its HeroData row).
    /// </summary>
    public void SetActiveHero(GameObject playerObj, int numberHero)
    {
        playerIG = playerObj;
        _skillbase1 = playerObj.GetComponent<ISkillbaseHero1>();
        _skillbase2 = playerObj.GetComponent<ISkillbaseHero2>();
        CheckUnlockSkill(numberHero);
        Replace_SpriteSkillHero(numberHero);
    }

    /// <summary>
    /// A locked skill shows its lock and the hero level that unlocks it; an unlocked one its border
    /// and its cooldown (less the hero's cooldown reduction).
    /// </summary>
    public void CheckUnlockSkill(int _nbhero)
    {
        _dataMain = DataController.instance;
        for (int i = 0; i < skillImage.Count; i++)
        {
            SaveSkill.InfoSkill skill = _dataMain.saveSkill[_nbhero].infoSaveSkill[i];
            lockSkill[i].SetActive(!skill.unlock);
            txtLockSkill[i].text = "Lv." + skill.levelUnlock;
            BorderSkill[i].SetActive(skill.unlock);
            skillImage[i].timecooldown = (float)(skill.cooldown * (1 - _dataMain.saveHero[_nbhero].coolDownSkill / 100));
        }
    }

    public void Replace_SpriteSkillHero(int _crrhero)
    {
        List<Sprite_Container.SpriteSkill> sprites = _dataMain.spriteContainer.sprite_skillhero;
        for (int i = 0; i < skillImage.Count && _crrhero < sprites.Count; i++)
        {
            skillImage[i].imgButton.sprite = sprites[_crrhero].spriteSkill[i];
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// A button of the hero pressed: 0 attack, 1 jump, 2 dash, 3 and up skill 1 and up.
    /// </summary>
    public void ButtonAttackDown(int _typeEvent)
    {
        if (_skillbase1 != null)
        {
            _skillbase1.TypeEventDown(_typeEvent);
        }
        else if (_skillbase2 != null)
        {
            _skillbase2.TypeEventDown(_typeEvent);
        }
    }

    public void ButtonAttackUp(int _typeEvent)
    {
        if (_skillbase1 != null)
        {
            _skillbase1.TypeEventUp(_typeEvent);
        }
        else if (_skillbase2 != null)
        {
            _skillbase2.TypeEventUp(_typeEvent);
        }
    }

    /// <summary>
    /// Whether the hero can cast a skill now: in play, not casting or dashing, and on the ground
    /// unless the skill can be cast flying.
    /// </summary>
    public bool ClickSkill(bool _fly)
    {
        clickBtnSkill = Gamecontroller.stategame == StateGame.GamePlay && (_skillbase1 != null
            ? !_skillbase1.isDie && !_skillbase1.isSkill && !_skillbase1.isDash && (_fly || !_skillbase1.isJump)
            : !_skillbase2.isSkill && !_skillbase2.isDash && (_fly || !_skillbase2.isJump));
        return clickBtnSkill;
    }
}
