using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

/// <summary>
/// Lists the full stats of the current hero.
/// </summary>
public class FullInfoHeroPanel : PropertiesForPopUp
{
	/// <summary>
	/// The currentHero argument is ignored; every stat reads MenuController.instance.currentHero.
	/// </summary>
	public override void OpenMe(int currentHero)
	{
		this.dataController = MenuController.instance.dataController;
		this.gameObject.SetActive(true);
		int level = this.dataController.allheroController.allHero[MenuController.instance.currentHero].herolevel.level;
		// Above levelSpecial, damage, HP and defence are multiplied by countPowerIncrea; at or
		// below it they are shown raw.
		int level2 = this.dataController.mainConfigController.infoMainConfig.levelSpecial;
		this.damageText.text = ((level <= level2) ? BigNumberController.GetNumberExchanged((double)(this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentDamage * 1f)) : BigNumberController.GetNumberExchanged((double)(this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentDamage * 1f * (float)this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.countPowerIncrea))).GetText(false);
		this.hpText.text = ((level <= level2) ? BigNumberController.GetNumberExchanged((double)this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentHp) : BigNumberController.GetNumberExchanged((double)(this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentHp * (float)this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.countPowerIncrea))).GetText(false);
		this.defText.text = ((level <= level2) ? BigNumberController.GetNumberExchanged((double)this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentDef) : BigNumberController.GetNumberExchanged((double)(this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentDef * (float)this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.countPowerIncrea))).GetText(false);
		this.attackSpeedText.text = (this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentAttackSpeed * 1f).ToString();
		// Percentage stats are stored times 100, so 1250 shows as "12.5%".
		this.critRateText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentCritRate / 100f).ToString() + "%").GetText(false);
		this.critDamageText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentCritDamage / 100f).ToString() + "%").GetText(false);
		this.moveSpeedText.text = (this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentMoveSpeed * 1f).ToString();
		this.lifeStealIncreaPercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaPercentOfLifeSteal / 100f).ToString() + "%").GetText(false);
		this.skillDamageIncreaPercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaPercentOfSkillDamage / 100f).ToString() + "%").GetText(false);
		this.pieceArmorIncrePercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaPercentOfArmorPiece / 100f).ToString() + "%").GetText(false);
		this.decreaDamageEnemyPercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentDecreaPercentEnemyDamage / 100f).ToString() + "%").GetText(false);
		this.goldIncreaBattleText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaGoldBattle / 100f).ToString() + "%").GetText(false);
		this.expIncreaBattleText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaExpBattle / 100f).ToString() + "%").GetText(false);
		this.attackSpeedIncreaAfterCrit4sText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaAttackSpeedAfterBlessing / 100f).ToString() + "%").GetText(false);
		this.createBarrierText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentIncreaBarrierAfterBlock / 100f).ToString() + "%").GetText(false);
		this.decreaCritDamageFromEnemyPercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentDecreaCritDamageOfEnemyPercentAfterBlock / 100f).ToString() + "%").GetText(false);
		this.cooldownSkillPercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentCooldownSkillPercent / 100f).ToString() + "%").GetText(false);
		this.blockDamagePercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentBlockDamagePercent / 100f).ToString() + "%").GetText(false);
		this.chanceBlessEnemyPercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentChanceBlessEnemyPercent / 100f).ToString() + "%").GetText(false);
		this.resistancePercentText.text = ((this.dataController.allheroController.allHero[MenuController.instance.currentHero].dataForCalculator.currentResistanceDebuffPercent / 100f).ToString() + "%").GetText(false);
	}

	public override void CloseMe()
	{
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
