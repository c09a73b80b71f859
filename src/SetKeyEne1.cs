using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Animation clips call these public methods by name as events, so renaming one silently stops its
/// event from firing.
/// </summary>
public class SetKeyEne1 : MonoBehaviour
{
	private void OnEnable()
	{
		_musiccontrol = Gamecontroller.instance._musicgameplay;
	}

	public void SetAppear()
	{
		// The enemy cannot be hit while it is still appearing.
		_ene1.boxHit.enabled = false;
	}

	public void EndAppear()
	{
		_ene1.boxHit.enabled = true;
	}

	public void SetRun()
	{
		_ene1.isAttack = false;
	}

	public void SetIdle()
	{
		// Back in a move or idle clip the enemy is free to choose its next attack.
		_ene1.isAttack = false;
	}

	public void SetAtk2()
	{
		// After attack 2 the enemy keeps attacking at close range (mode 2 of AttackEne).
		_ene1.typeAppear = 2;
	}

	public void SetEndAttack()
	{
		// The next close attack waits attackSpeed seconds.
		_ene1.isAttack = false;
		_ene1.indexAttack = 0;
		_ene1.anitor_anim.SetInteger("IndexAttack", 0);
		_ene1.timeDelayAttack = _ene1.attackSpeed;
	}

	public void SetBoxAtk_normal()
	{
		_ene1.boxAtk_normal.enabled = true;
	}

	public void SetBoxAtk_thrownaway()
	{
		_ene1.boxAtk_thrownaway.enabled = true;
	}

	public void DisBoxAtk_normal()
	{
		_ene1.boxAtk_normal.enabled = false;
	}

	public void DisBoxAtk_thrownaway()
	{
		_ene1.boxAtk_thrownaway.enabled = false;
	}

	public void SetThrownaway()
	{
		// A thrown enemy drops its attack and cannot be hit until it stands up.
		_ene1.isAttack = false;
		_ene1.boxAtk_normal.enabled = false;
		_ene1.boxHit.enabled = false;
	}

	public void SetStandup()
	{
		// Getting up is no time to attack.
		_ene1.isAttack = true;
	}

	/// <summary>
	/// Enemy1 on the same object takes this event too (full health back, or gone when dead).
	/// </summary>
	public void ResetStandup()
	{
		_ene1.isAttack = false;
		_ene1.boxHit.enabled = true;
	}

	public void SoundAtk1()
	{
		_musiccontrol.Ene1_Atknormal();
	}

	public void SoundAtk2()
	{
		_musiccontrol.Ene1_AtkSpecial();
	}

	public void SoundGrowl()
	{
		_musiccontrol.Ene1_Growl();
	}

	public void SoundHit()
	{
		_musiccontrol.Enemy_hitted();
	}

	/// <summary>
	/// Assigned in the Inspector, so it is null until it is set there.
	/// </summary>
	public Enemy1 _ene1;

	/// <summary>
	/// HideInInspector hides this field, but Unity still serializes it.
	/// </summary>
	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	private int ranMoveAI;
}
