using UnityEngine;

/// <summary>
/// Holds the last instance that ran Awake, so only one should exist in a scene.
/// </summary>
public class DataTableManager : MonoBehaviour
{
	private void Awake()
	{
		DataTableManager.instance = this;
	}

	public static DataTableManager instance;

	public Mission_Easy mission_easy;

	public Mission_Normal mission_normal;

	public Mission_Hard mission_hard;

	public Enemy_Data enemy_easy;

	public Miniboss_Data miniboss_easy;

	public Boss_Data boss_easy;

	public Sprite_Container sprite_container;
}
