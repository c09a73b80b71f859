using UnityEngine;

/// <summary>
/// Rune slot; its display and click behaviour come from the base-class overrides.
/// </summary>
public class BouderSlotRune : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		
	}

	public override void DisableMyItem()
	{
		
	}

	public override void BtnClickMe()
	{
		
	}
}
