using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Clip events bind to these method names, so a renamed method no longer receives its event.
/// </summary>
public class SetKeyEne2 : MonoBehaviour
{
	private void OnEnable()
	{
		_musiccontrol = Gamecontroller.instance._musicgameplay;
		// The aim bone's rest angle, restored after each shot.
		rotation_Ik = _ene2.ikArrow.localEulerAngles;
	}

	public void SetAppear()
	{
		// The enemy cannot be hit while it is still appearing.
		_ene2.boxHit.enabled = false;
	}

	public void EndAppear()
	{
		_ene2.boxHit.enabled = true;
	}

	public void SetAttack1()
	{
		// A shot under way is not re-rolled.
		_ene2.isAttack = true;
	}

	public void SetAttack2()
	{
		// After attack 2 the enemy keeps shooting at close range (mode 2 of AttackEne).
		_ene2.isAttack = true;
		_ene2.typeAppear = 2;
	}

	public void EndAttack()
	{
		// The next close attack waits attackSpeed seconds.
		_ene2.isAttack = false;
		_ene2.indexAttack = 0;
		_ene2.anitor_anim.SetInteger("IndexAttack", 0);
		_ene2.timeDelayAttack = _ene2.attackSpeed;
		_ene2.ikArrow.localEulerAngles = rotation_Ik;
	}

	public void SetStandup()
	{
		// Getting up is no time to attack.
		_ene2.isAttack = true;
	}

	/// <summary>
	/// Enemy2 on the same object takes this event too (full health back, or gone when dead).
	/// </summary>
	public void ResetStandup()
	{
		_ene2.isAttack = false;
		_ene2.boxHit.enabled = true;
	}

	public void SetDodge()
	{
	}

	public void SoundHit()
	{
		_musiccontrol.Enemy_hitted();
	}

	public void SoundAttack1()
	{
		_musiccontrol.Ene2_AtkNormal();
	}

	public void SoundAttack2()
	{
		_musiccontrol.Ene2_AtkSpecial();
	}

	public void SoundGrowl()
	{
		_musiccontrol.Ene2_Growl();
	}

	public Enemy2 _ene2;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	/// <summary>
	/// Holds only the x and y axes.
	/// </summary>
	private Vector2 rotation_Ik;

	private int ranMoveAI;
}
