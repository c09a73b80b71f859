using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Plays the opening of a chest (anim with the chest's skin); when it completes, the chest panel
/// shows the rewards.
/// </summary>
public class AnimChestOpenPanel : PropertiesForPopUp
{
	private void Start()
	{
		anim.AnimationState.Complete += EndAnim;
	}

	public override void OpenMe(string nameSkin)
	{
		isOpenMe = true;
		anim.Skeleton.SetSkin(nameSkin);
		anim.AnimationState.SetAnimation(0, nameAnimOpen, false);
	}

	private void EndAnim(TrackEntry trackEntry)
	{
		isOpenMe = false;
		myChestPanel.ShowInfoRewardChest();
	}

	public SkeletonGraphic anim;

	public string nameAnimOpen = "open";

	[HideInInspector]
	public ChestPanel myChestPanel;
}
