using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Clip events call these methods by their names.
/// </summary>
public class SetKeyEne4 : MonoBehaviour
{
	private void OnEnable()
	{
		_musiccontrol = Gamecontroller.instance._musicgameplay;
	}

	public void SetAppear()
	{
		// The enemy cannot be hit while it is still appearing.
		_ene4.boxHit.enabled = false;
	}

	public void EndAppear()
	{
		_ene4.boxHit.enabled = true;
	}

	/// <summary>
	/// The index comes from the animation event's int parameter, which is set per event in the
	/// clip.
	/// </summary>
	public void SetAttack(int indexAttack)
	{
		// Attack 1 throws the sandstorm bullet; the others strike with the attack box.
		if (indexAttack == 1)
			_ene4.BulletEnemy();
		else
			_ene4.boxAtk.enabled = true;
	}

	public void EndAttack()
	{
		_ene4.boxAtk.enabled = false;
		_ene4.indexAttack = -1;
	}

	public void SetStandup()
	{
		// Getting up, it stands still.
		_ene4.isMove = false;
	}

	public void ResetStandup()
	{
		_ene4.ResetStandup();
	}

	public void SoundAttack1()
	{
		_musiccontrol.Ene4_AtkNormal();
	}

	public void SoundAttack2()
	{
		_musiccontrol.Ene4_AtkSpecial();
	}

	public void SoundGrowl()
	{
		_musiccontrol.Ene4_Growl();
	}

	public void SoundHurtDie()
	{
		_musiccontrol.Ene4_HurtDie();
	}

	public Enemy4 _ene4;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;

	private int ranMoveAI;
}
