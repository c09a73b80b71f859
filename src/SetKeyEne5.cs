/*
 * Turns calls from an Enemy5's clips into changes on that enemy: the hit box goes off while it
 * appears, attack boxes switch on and off, velocity stops on walk-to-idle, and the charge gets a
 * bouncing material. Sounds go through the gameplay music controller, which is fetched on enable.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SetKeyEne5 : MonoBehaviour
{
	private void OnEnable()
	{
		_musiccontrol = Gamecontroller.instance._musicgameplay;
	}

	public void SetAppear()
	{
		// The enemy cannot be hit while appearing; EndAppear hands over to Enemy5.EventAppear.
		_ene5.boxHit.enabled = false;
	}

	public void EndAppear()
	{
		_ene5.EventAppear();
	}

	public void SetWalkToIdle()
	{
		// Zeroing velocity keeps the walk from sliding on into idle.
		_ene5.ri2d.velocity = Vector2.zero;
	}

	public void EndAttack()
	{
		_ene5.Reset_BackIdle();
	}

	public void SetSpecialAtk2()
	{
		// The charge starts: it bounces off what it meets and hits with the circle box.
		_ene5.moveSpecialAtk2 = true;
		_ene5.boxAtk_circle.enabled = true;
		_ene5.GetComponent<BoxCollider2D>().sharedMaterial = _ene5.bouncingEne;
	}

	/// <summary>
	/// A value of 1 picks the first normal box; any other value, such as 2, picks the second.
	/// </summary>
	public void SetBoxNormal(int typenormalbox)
	{
		(typenormalbox == 1 ? _ene5.boxAtk_normal1 : _ene5.boxAtk_normal2).enabled = true;
	}

	public void EndBoxNormal(int typenormalbox)
	{
		(typenormalbox == 1 ? _ene5.boxAtk_normal1 : _ene5.boxAtk_normal2).enabled = false;
	}

	public void SetBoxThrown()
	{
		_ene5.boxAtk_thrownaway.enabled = true;
	}

	public void EndBoxThrown()
	{
		_ene5.boxAtk_thrownaway.enabled = false;
	}

	public void SoundAttack1()
	{
		_musiccontrol.Ene5_AtkNormal();
	}

	public void SoundAttack2()
	{
		_musiccontrol.Ene5_AtkSpecial();
	}

	public void SoundAttack3()
	{
		_musiccontrol.Ene5_AtkSpecial2();
	}

	public void SoundDie()
	{
		_musiccontrol.Ene5_Die();
	}

	public void SoundGrowl()
	{
		_musiccontrol.Ene5_Growl();
	}

	public Enemy5 _ene5;

	[HideInInspector]
	public MusicControlGameplay _musiccontrol;
}
