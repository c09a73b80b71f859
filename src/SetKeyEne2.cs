using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Clip events bind to these method names, so a renamed method no longer receives its event.
/// </summary>
public class SetKeyEne2 : MonoBehaviour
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

	public void SetAttack1()
	{
	}

	public void SetAttack2()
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

	public void SetDodge()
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

	public Enemy2 _ene2;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	/// <summary>
	/// Holds only the x and y axes.
	/// </summary>
	private Vector2 rotation_Ik;

	private int ranMoveAI;
}
