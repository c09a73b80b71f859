/*
 * Fills a hero stat sheet from the save of MenuController.instance.currentHero and hides the sheet
 * again on close. Damage, hp and def go through Utilities.ConvertCash, and attack and move speed
 * are printed as plain numbers. The remaining stats are printed with a trailing percent sign into
 * Unity UI Text fields assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class FullInfoHeroPanel : PropertiesForPopUp
{
	/// <summary>
	/// The currentHero argument is ignored; every stat reads MenuController.instance.currentHero.
	/// The stats are that hero's save (SaveHero), as SaveHero.LevelUp computed them.
	/// </summary>
	public override void OpenMe(int currentHero)
	{
		// The data controller is fetched on every open, so the panel needs nothing set up before
		// OpenMe.
		this.dataController = MenuController.instance.dataController;
		this.gameObject.SetActive(true);
		// Indexes saveHero directly, so currentHero must be a valid index into it.
		SaveHero hero = this.dataController.saveHero[MenuController.instance.currentHero];
		this.damageText.text = Utilities.ConvertCash(hero.damageHero).GetText(false);
		this.hpText.text = Utilities.ConvertCash(hero.hpHero).GetText(false);
		this.defText.text = Utilities.ConvertCash(hero.defHero).GetText(false);
		// The speed values are printed with plain ToString and no GetText call, unlike the other
		// stats.
		this.attackSpeedText.text = (hero.attackSpeedHero * 1f).ToString();
		// Percentage stats are kept as percents, so 12.5 shows as "12.5%".
		this.critRateText.text = (hero.critRateHero.ToString() + "%").GetText(false);
		this.critDamageText.text = (hero.critDamageHero.ToString() + "%").GetText(false);
		this.moveSpeedText.text = (hero.moveSpeedHero * 1f).ToString();
		this.lifeStealIncreaPercentText.text = (hero.lifeStealHero.ToString() + "%").GetText(false);
		this.skillDamageIncreaPercentText.text = (hero.skillDamageHero.ToString() + "%").GetText(false);
		// The stats from here down follow the same number-plus-percent pattern, each read straight
		// from a SaveHero field. Note that pieceArmorEnemy fills pieceArmorIncrePercentText and
		// attackSpeedIncreaAfter4s fills attackSpeedIncreaAfterCrit4sText.
		this.pieceArmorIncrePercentText.text = (hero.pieceArmorEnemy.ToString() + "%").GetText(false);
		this.decreaDamageEnemyPercentText.text = (hero.decreaDamageEnemy.ToString() + "%").GetText(false);
		this.goldIncreaBattleText.text = (hero.goldIncreaBattle.ToString() + "%").GetText(false);
		this.expIncreaBattleText.text = (hero.expIncreaBattle.ToString() + "%").GetText(false);
		this.attackSpeedIncreaAfterCrit4sText.text = (hero.attackSpeedIncreaAfter4s.ToString() + "%").GetText(false);
		this.createBarrierText.text = (hero.createBarrier.ToString() + "%").GetText(false);
		this.decreaCritDamageFromEnemyPercentText.text = (hero.decreaCritDamageFromEnemy.ToString() + "%").GetText(false);
		this.cooldownSkillPercentText.text = (hero.coolDownSkill.ToString() + "%").GetText(false);
		this.blockDamagePercentText.text = (hero.blockDamage.ToString() + "%").GetText(false);
		this.chanceBlessEnemyPercentText.text = (hero.chanceBlessEnemy.ToString() + "%").GetText(false);
		this.resistancePercentText.text = (hero.resistance.ToString() + "%").GetText(false);
	}

	public override void CloseMe()
	{
        // Plays the popup sound before hiding, and keeps the object so the next OpenMe only
        // refreshes the texts.
        MenuController.instance.soundController.Play_UI_Popup();
        gameObject.SetActive(false);
	}

	public Text damageText;

	public Text hpText;

	public Text defText;

	public Text attackSpeedText;

	public Text critRateText;

	public Text critDamageText;

	public Text moveSpeedText;

	public Text lifeStealIncreaPercentText;

	public Text skillDamageIncreaPercentText;

	public Text pieceArmorIncrePercentText;

	public Text decreaDamageEnemyPercentText;

	public Text goldIncreaBattleText;

	public Text expIncreaBattleText;

	public Text attackSpeedIncreaAfterCrit4sText;

	public Text createBarrierText;

	public Text decreaCritDamageFromEnemyPercentText;

	public Text cooldownSkillPercentText;

	public Text blockDamagePercentText;

	public Text chanceBlessEnemyPercentText;

	public Text resistancePercentText;

	private DataController dataController;
}
