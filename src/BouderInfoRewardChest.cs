/*
 * Shows one chest reward with a Spine skeleton. ActiveMyItem restarts the starting animation with
 * the tile's skin. When that animation fires a show_reward event, the handler clears track 1 and
 * shows the count and skeleton again. DisableMyItem blanks and hides both.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class BouderInfoRewardChest : UIBouder
{
	public void Start()
	{
		// Subscribed once in Start, so OnEventOpen runs for every event of this skeleton's
		// animation state for as long as the tile lives.
		this.anim.AnimationState.Event += this.OnEventOpen;
	}

	private void OnEventOpen(TrackEntry trackEntry, global::Spine.Event e)
	{
		// Only an event whose name matches show_reward reveals the reward; any other event is
		// ignored.
		if (e.Data.Name.ContainsIn("show_reward"))
		{
			this.anim.AnimationState.ClearTrack(1);
			this.anim.Skeleton.SetSkin(this.skin);
			// Advances the skeleton by 0.1 s so the newly set skin and pose are applied before the
			// object is shown.
			this.anim.Update(0.1f);
			this.numberText.gameObject.SetActive(true);
			this.anim.gameObject.SetActive(true);
		}
	}

	public void DisableMyItem()
	{
		this.numberText.text = string.Empty;
		this.icon.sprite = null;
		this.numberText.gameObject.SetActive(false);
		// Track 0 is emptied at once so a hidden tile keeps no running animation; ActiveMyItem
		// empties it again before restarting.
		this.anim.AnimationState.SetEmptyAnimation(0, 0f);
		this.anim.gameObject.SetActive(false);
	}

	public void ActiveMyItem()
	{
		this.anim.AnimationState.SetEmptyAnimation(0, 0f);
		this.anim.AnimationState.SetAnimation(0, this.anim.startingAnimation, false);
		this.anim.Skeleton.SetSkin(this.skin);
		this.anim.Update(0.1f);
		// A chest roll gives one item.
		this.numberText.text = "x1";
		this.numberText.gameObject.SetActive(true);
		this.anim.gameObject.SetActive(true);
	}

	public SkeletonGraphic anim;

	public Text numberText;

	public string skin;
}
