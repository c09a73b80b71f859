/*
 * Tracks star rewards as nested lists, in which modes contain maps and maps contain rewards, and
 * each reward keeps only a done flag.
 */
using System;
using System.Collections.Generic;

public class SaveStarReward
{
	[Serializable]
	public class StarRewardMode
	{
		public List<SaveStarReward.StarRewardMap> infoStarRewardMap;
	}

	[Serializable]
	public class StarRewardMap
	{
		public List<SaveStarReward.InfoStarReward> infoStarReward;
	}

	[Serializable]
	public class InfoStarReward
	{
		public bool done;
	}

	public List<SaveStarReward.StarRewardMode> starRewardMode;
}
