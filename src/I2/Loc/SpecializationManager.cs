/*
 * Reads and writes per-specialization variants packed into one translation string, using the regex
 * and helpers of BaseSpecializationManager. GetSpecializations splits a string into a map from key
 * to text, and SetSpecializedText rebuilds the string from that map. AppendSpecializations
 * collects the keys it finds, by default into the shared slFoundSpecialFields list that
 * GetSpecializedText consults.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace I2.Loc
{
	public class SpecializationManager : BaseSpecializationManager
	{
		//--[ Singleton ]--------------------------------------------

		public static SpecializationManager Singleton = new SpecializationManager();
		private SpecializationManager() {;}

		//--[ Methods ]----------------------------------------------

		public static string GetSpecializedText(string text, [Optional] string specialization)
		{
			// Text with no specialization marker is returned unchanged, before any regex work.
			if (!text.Contains(cSpecializationIDStart))
				return text;

			if (string.IsNullOrEmpty(specialization))
			{
				Debug.LogError("GetSpecializedText: Specialization not found, using '" + Application.platform + "'");
				specialization = PlatformSpecialization();
			}

			var regex = GetRegex();
			// True when the shared list holds any key other than the empty one.
			bool hasSpecializations = slFoundSpecialFields.Count > 1 ||
									 (slFoundSpecialFields.Count != 0 && !slFoundSpecialFields.Contains(""));
			if (hasSpecializations && string.IsNullOrEmpty(specialization))
				return text;

			return DoGetSpecializedText(regex, text, specialization);
		}

		public static string SetSpecializedText(string text, string newText, string specialization)
		{
			var specializations = GetSpecializations(text);
			// An empty specialization writes the "Any" entry, which starts the rebuilt string;
			// each other key follows as the marker, the key, "]" and its text.
			specializations[string.IsNullOrEmpty(specialization) ? "Any" : specialization] = newText;

			string result = specializations["Any"];
			foreach (var spec in specializations)
				if (spec.Key != "Any")
					result += cSpecializationIDStart + spec.Key + "]" + spec.Value;
			return result;
		}

		public static string SetSpecializedText(Dictionary<string, string> specializations)
		{
			if (specializations == null)
				return null;

			// The base text is the "Any" entry, or else the value of the first entry.
			string enText = specializations.TryGetValue("Any", out string anyTxt) ? anyTxt : null;
			if (enText==null && specializations.Count > 0)
			{
				var it = specializations.GetEnumerator();
				it.MoveNext();
				enText = it.Current.Value;
			}
			
			foreach (var spec in specializations)
			{
				if (spec.Value == null)
					continue;

				string key = $"#{spec.Key}#";

				bool added = enText != null
					? LocalizationManager.TryAddTermTranslation(key, spec.Value, true, eSpecialization.DontCheck)
					: LocalizationManager.SetTermTranslation(key, spec.Value, true, eSpecialization.DontCheck);

				// A failed add stops the loop and returns the term key, such as "#2#", in place of
				// the base text.
				if (!added)
					return key;

				if (string.IsNullOrEmpty(enText))
					enText = spec.Value;
			}
			return enText;
		}

		public static Dictionary<string, string> GetSpecializations(string text, [Optional] Dictionary<string,string> buffer)
		{
			if (buffer == null)
				buffer = new Dictionary<string, string>();
			// A buffer passed in is emptied and refilled, and that same dictionary is returned.
			buffer.Clear();

			DoGetSpecializations(GetRegex(), text, buffer);
			return buffer;
		}

		public static void AppendSpecializations(string text, [Optional] List<string> list)
		{
			if (list == null)
				list = slFoundSpecialFields;

			foreach (System.Text.RegularExpressions.Match match in GetRegex().Matches(text))
			{
				string spec = match.Groups[1].Value;
				if (!list.Contains(spec))
					list.Add(spec);
			}
		}
	}
}
