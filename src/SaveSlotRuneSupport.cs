/*
 * Holds a list of saved rune slots, where each slot keeps its unlock state, levelUnlock and
 * Diamond_unlock, and embeds a SaveRuneSupport record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveSlotRuneSupport
{
	[Serializable]
	public class InfoSaveSlotRune
	{
		public int indexData;

		public bool unlock;

		public int levelUnlock;

		public int Diamond_unlock;

		public bool isNew;

		public SaveRuneSupport myRuneSupport;
	}

	public List<SaveSlotRuneSupport.InfoSaveSlotRune> infoSaveSlotRune;
}
