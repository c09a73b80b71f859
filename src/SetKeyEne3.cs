using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Receives this enemy's animation events, including paired Set and End calls for each sword hit
/// box.
/// </summary>
public class SetKeyEne3 : MonoBehaviour
{
	private void OnEnable()
	{
		_musiccontrol = Gamecontroller.instance._musicgameplay;
	}

	public void SoundHit()
	{
		_musiccontrol.Enemy_hitted();
	}

	public void SoundAttack1()
	{
		_musiccontrol.Ene3_AtkNormal();
	}

	public void SoundAttack2()
	{
		_musiccontrol.Ene3_AtkSpecial();
	}

	public void SoundGrowl()
	{
		_musiccontrol.Ene3_AtkGrowl();
	}

	public void SoundHurtDie()
	{
		_musiccontrol.Ene3_HurtDie();
	}

	public void SoundScream()
	{
		_musiccontrol.Ene3_Scream();
	}

	public void EndAppear()
	{
		_ene3.ri2d.WakeUp();
	}

	/// <summary>
	/// Each Set call here has a matching End call; an animation event must call each half.
	/// </summary>
	public void SetBoxAtkstatus1_sword1()
	{
		_ene3.status1_box1.enabled = true;
	}

	public void SetBoxAtkstatus1_sword2()
	{
		_ene3.status1_box2.enabled = true;
	}

	public void SetBoxAtkstatus2_sword()
	{
		_ene3.status2_box.enabled = true;
	}

	public void EndBoxAtkstatus1_sword1()
	{
		_ene3.status1_box1.enabled = false;
	}

	public void EndBoxAtkstatus1_sword2()
	{
		_ene3.status1_box2.enabled = false;
	}

	public void EndBoxAtkstatus2_sword()
	{
		_ene3.status2_box.enabled = false;
	}

	public void EndAttack()
	{
		// The attack clip is over: the enemy decides again (another attack or back to patrol).
		_ene3.Movement();
	}

	public void SetEndCrazyAnim()
	{
		_ene3.Reset_BackIdle();
	}

	public void SetStandup()
	{
		_ene3.SetCrazyAnim();
	}

	public void ResetStandup()
	{
		_ene3.ResetStandup();
	}

	/// <summary>
	/// SetRevive and EndRevive must be keyed as a pair in the same clip.
	/// </summary>
	public void SetRevive()
	{
		posSpawn = _ene3.transform.position;
	}

	public void EndRevive()
	{
		// The revive clip must not carry the body away from where it rose.
		_ene3.transform.position = posSpawn;
	}

	public void SetDie()
	{
		// The die clip is over: the body goes.
		_ene3.FalseObject();
	}

	public Enemy3 _ene3;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	private int ranMoveAI;

	private Vector2 posSpawn;
}
