/*
 * Projectile set up by ButtetHeroAfk that flies level at 20 units per second with no gravity. It
 * is destroyed after 1.5 seconds, or, on a trigger hit with an enemy, when its explosion animation
 * ends, since the hit cancels the timed destroy.
 */
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

public class BulletHero2Afk : UnitParent
{
	public Rigidbody2D rid;
	public Collider2D collider;
	public GameObject anim;
	public SkeletonAnimation explo;
	public float dir;
	private Vector2 scale;

	/// <summary>
	/// Flies toward dir (1 right, -1 left) until it hits an enemy; gone after a while.
	/// </summary>
	public override void ButtetHeroAfk(float dir)
	{
		this.dir = dir;
		scale = transform.localScale;
		// The sign of dir sets facing: scale.x 2 with dir -1 gives -2, whatever the prefab's own
		// sign.
		transform.localScale = new Vector3(Mathf.Abs(scale.x) * dir, scale.y, 1f);
		anim.SetActive(true);
		explo.gameObject.SetActive(false);
		collider.enabled = true;
		rid.gravityScale = 0f;
		rid.velocity = new Vector2(20f * dir, 0f);
		Invoke("DisableEvent", 1.5f);
	}

	private void OnComplete(TrackEntry trackEntry)
	{
		DisableEvent();
	}

	private void DisableEvent()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Explodes where it is.
	/// </summary>
	private void ActiveEvent()
	{
		CancelInvoke("DisableEvent");
		rid.velocity = Vector2.zero;
		// With the collider off, a second enemy cannot start the explosion again.
		collider.enabled = false;
		anim.SetActive(false);
		explo.gameObject.SetActive(true);
		// When the explosion completes, OnComplete destroys the bullet.
		explo.AnimationState.Complete += OnComplete;
		explo.AnimationState.SetAnimation(0, "explosion", false);
	}

	public void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.GetComponent<EnemyAfkController>() != null)
		{
			ActiveEvent();
		}
	}
}
