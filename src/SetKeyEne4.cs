using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Clip events call these methods by their names.
/// </summary>
public class SetKeyEne4 : MonoBehaviour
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

	/// <summary>
	/// The index comes from the animation event's int parameter, which is set per event in the
	/// clip.
	/// </summary>
	public void SetAttack(int indexAttack)
	{
	}

	public void EndAttack()
	{
	}

	public void SetStandup()
	{
	}

	public void ResetStandup()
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

	public Enemy4 _ene4;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	private int ranMoveAI;
}
