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
	}

	public void SetAppear()
	{
	}

	public void EndAppear()
	{
	}

	public void SetRun()
	{
	}

	public void SetIdle()
	{
	}

	public void SetAtk2()
	{
	}

	public void SetEndAttack()
	{
	}

	public void SetBoxAtk_normal()
	{
	}

	public void SetBoxAtk_thrownaway()
	{
	}

	public void DisBoxAtk_normal()
	{
	}

	public void DisBoxAtk_thrownaway()
	{
	}

	public void SetThrownaway()
	{
	}

	public void SetStandup()
	{
	}

	public void ResetStandup()
	{
	}

	public void SoundAtk1()
	{
	}

	public void SoundAtk2()
	{
	}

	public void SoundGrowl()
	{
	}

	public void SoundHit()
	{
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
