using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Clip events call these by name; the int overloads take the event's int parameter.
/// </summary>
public class SetKeyEne5 : MonoBehaviour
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

	public void SetWalkToIdle()
	{
	}

	public void EndAttack()
	{
	}

	public void SetSpecialAtk2()
	{
	}

	/// <summary>
	/// The same typenormalbox value should be passed to EndBoxNormal so the pair refers to one box.
	/// </summary>
	public void SetBoxNormal(int typenormalbox)
	{
	}

	public void EndBoxNormal(int typenormalbox)
	{
	}

	public void SetBoxThrown()
	{
	}

	public void EndBoxThrown()
	{
	}

	public void SoundAttack1()
	{
	}

	public void SoundAttack2()
	{
	}

	public void SoundAttack3()
	{
	}

	public void SoundDie()
	{
	}

	public void SoundGrowl()
	{
	}

	public Enemy5 _ene5;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;
}
