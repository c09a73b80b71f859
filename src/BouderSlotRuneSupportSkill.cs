using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rune support skill slot with a lock button and two light objects for ready and selected states.
/// </summary>
public class BouderSlotRuneSupportSkill : PropertiesForBouderDisplayRuneSupport
{
	public Image btnlockObj;
	public GameObject light;
	public GameObject lightSelect;

	public override void ActiveMyRuneSupport()
	{
		
	}

	public override void DisableMyRuneSupport()
	{
		
	}

	/// <summary>
	/// Paired with DisableReady below for the ready state.
	/// </summary>
	public override void ActiveReady()
	{
		
	}

	public override void DisableReady()
	{
		
	}

	public override void BtnClickMe()
	{
		
	}

	public void BtnUnlock()
	{
		
	}
}
