/// <summary>
/// The menu sounds SoundController.PlaySound plays, one for each of its sl_ clips.
/// </summary>
public enum soundGame
{
	sl_ui_bulksell_item,
	sl_ui_chest_open,
	sl_ui_enhance_item,
	sl_ui_equip_armor,
	sl_ui_equip_weapon,
	sl_ui_fight,
	sl_ui_fuse_item,
	sl_ui_hero_leve_up,
	sl_ui_insert_rune,
	sl_ui_menu_sell,
	sl_ui_rune_combine,
	sl_ui_rune_drop,
	sl_ui_unequip_armor,
	sl_ui_unequip_weapon,
	sl_ui_unlockAchievement,
	sl_ui_user_level_up,
	sl_evolve
}
