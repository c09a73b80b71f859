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
	}

	public void SoundHit()
	{
	}

	public void SoundAttack1()
	{
	}

	public void SoundAttack2()
	{
	}

	public void SoundGrowl()
	{
	}

	public void SoundHurtDie()
	{
	}

	public void SoundScream()
	{
	}

	public void EndAppear()
	{
	}

	/// <summary>
	/// Each Set call here has a matching End call; an animation event must call each half.
	/// </summary>
	public void SetBoxAtkstatus1_sword1()
	{
	}

	public void SetBoxAtkstatus1_sword2()
	{
	}

	public void SetBoxAtkstatus2_sword()
	{
	}

	public void EndBoxAtkstatus1_sword1()
	{
	}

	public void EndBoxAtkstatus1_sword2()
	{
	}

	public void EndBoxAtkstatus2_sword()
	{
	}

	public void EndAttack()
	{
	}

	public void SetEndCrazyAnim()
	{
	}

	public void SetStandup()
	{
	}

	public void ResetStandup()
	{
	}

	/// <summary>
	/// SetRevive and EndRevive must be keyed as a pair in the same clip.
	/// </summary>
	public void SetRevive()
	{
	}

	public void EndRevive()
	{
	}

	public void SetDie()
	{
	}

	public Enemy3 _ene3;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	private int ranMoveAI;

	private Vector2 posSpawn;
}
