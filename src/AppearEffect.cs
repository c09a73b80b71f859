/*
 * Plays one of two Spine appear animations once on track 0, then hides its object 0.6 seconds
 * later.
 */
using UnityEngine;
using Spine.Unity;

public class AppearEffect : UnitParent
{
	private void OnEnable()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void ApearEffect1(int typeAppear)
	{
		// Zero picks nameAppear1 and any positive value picks nameAppear2; a negative value plays
		// nothing but still schedules the hide.
		if (typeAppear == 0)
		{
			this.allAnim.AnimationState.SetAnimation(0, this.nameAppear1, false);
		}
		else if (typeAppear > 0)
		{
			this.allAnim.AnimationState.SetAnimation(0, this.nameAppear2, false);
		}
		base.Invoke("FalseObject", 0.6f);
	}

	public void FalseObject()
	{
		base.gameObject.SetActive(false);
	}

	public AppearEffect()
	{
	}

	public SkeletonAnimation allAnim;

	public string nameAppear1;

	public string nameAppear2;
}
