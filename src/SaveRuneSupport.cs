/*
 * Stores one support rune's saved state, including its index in data, upgrade gold, stats and the
 * selected and new flags.
 */
using UnityEngine;

public class SaveRuneSupport
{
	public string Name;

	public int indexInData;

	public int Level;

	public int Class;

	public int typeRune;

	public int goldUpgrade;

	public int Color;

	public double Stats;

	public bool selected;

	public bool newItem;
}
