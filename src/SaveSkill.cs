/*
 * Holds a list of saved skill records, each with unlock state, levelUnlock, Diamond_unlock, level,
 * damage, cooldown and a list of typeRune integers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveSkill
{
	[Serializable]
	public class InfoSkill
	{
		public bool unlock;

		public int levelUnlock;

		public int Diamond_unlock;

		public int Level;

		public int goldUpgrade;

		public double Damage;

		public double cooldown;

		public int indexInData;

		public List<int> typeRune;
	}

	public List<SaveSkill.InfoSkill> infoSaveSkill;
}
