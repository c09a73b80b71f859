using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Hero projectile that flies, explodes with a Spine animation and reacts to trigger hits.
/// </summary>
public class BulletHero2Afk : UnitParent
{
	public Rigidbody2D rid;
	public Collider2D collider;
	public GameObject anim;
	public SkeletonAnimation explo;
	public float dir;
	private Vector2 scale;

	public override void ButtetHeroAfk(float dir)
	{
		
	}

	/// <summary>
	/// Signature matches Spine's TrackEntry completion callback.
	/// </summary>
	private void OnComplete(TrackEntry trackEntry)
	{
		
	}

	private void DisableEvent()
	{
		
	}

	private void ActiveEvent()
	{
		
	}

	/// <summary>
	/// Unity calls this when another 2D collider enters this trigger.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D collision)
	{
		
	}
}
