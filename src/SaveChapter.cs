/*
 * Holds a chapter's save data as a tree in which the chapter has modes, each mode has maps, and
 * each map has levels. Each level stores three separate star flags and its own unlock and
 * first-time flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveChapter
{
	[Serializable]
	public class InfoMode
	{
		public string Name;

		public bool unlockMode;

		public List<SaveChapter.InfoMap> infoMap;
	}

	[Serializable]
	public class InfoMap
	{
		public string Name;

		public int bestLevel;

		public List<SaveChapter.InfoLevel> infoLevel;
	}

	[Serializable]
	public class InfoLevel
	{
		public string Name;

		public bool star1;

		public bool star2;

		public bool star3;

		public bool isFirstTime;

		public bool unlockLevel;
	}

	public string Name;

	public List<SaveChapter.InfoMode> infoMode;

	public bool unlockChapter;
}
