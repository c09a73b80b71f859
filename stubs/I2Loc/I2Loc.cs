// Stand-in for I2 Localization (I2.Loc), a small working replacement. The term table is the
// TextAsset "I2Languages" in Resources: {"languages":[{"name":"English","code":"en"},...],
// "terms":{"Term":["text in language 0","text in language 1",...]}}. GetTranslation gives a term's
// text in the current language, takes the part of the current specialization ("PC text[i2s_Touch]
// touch text": Touch on phones, PC elsewhere) through the game's SpecializationManager, as the
// plugin's TermData does, and replaces {[Param]} tokens through the registered
// RegisterGlobalParameters. The table's "objects" are terms that name an asset (I2's term type
// Object). The chosen language is saved through PersistentStorage, which uses
// the game's I2CustomPersistentStorage (PlayerPrefs "I2 Language"); a change re-localizes every
// Localize component. A localized asset is asked of the registered bundle managers, then of
// Resources. Members the real plugin lacks but the game's I2 files call are marked "(game's)".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        class Source
        {
            public List<Language> languages = new List<Language>();
            public Dictionary<string, List<string>> terms = new Dictionary<string, List<string>>();
            public List<string> objects = new List<string>();
        }

        class Language
        {
            public string name;
            public string code;
        }

        static Source source;
        static string currentLanguage;
        static readonly List<IResourceManager_Bundles> bundleManagers = new List<IResourceManager_Bundles>();

        public static readonly List<RegisterGlobalParameters> ParamManagers = new List<RegisterGlobalParameters>();

        public static event Action OnLocalizeEvent;

        /// <summary>(game's) The bundle that localized assets are read from (AssetBundle.LoadFromFile).</summary>
        public static AssetBundle AssetBundle { get; set; }

        static LocalizationManager()
        {
            EngineHost.ResetHooks += () =>
            {
                source = null;
                currentLanguage = null;
                bundleManagers.Clear();
                ParamManagers.Clear();
                OnLocalizeEvent = null;
                AssetBundle = null;
                BaseSpecializationManager.slFoundSpecialFields.Clear();
            };
        }

        static Source Data
        {
            get
            {
                if (source == null)
                {
                    source = JsonConvert.DeserializeObject<Source>(Resources.Load<TextAsset>("I2Languages").text);
                    foreach (string text in source.terms.Values.SelectMany(t => t))
                        Game("I2.Loc.SpecializationManager").GetMethod("AppendSpecializations").Invoke(null, new object[] { text, null });
                }
                return source;
            }
        }

        /// <summary>The saved choice, else the first language; a known name sets it, saves it and re-localizes.</summary>
        public static string CurrentLanguage
        {
            get
            {
                if (currentLanguage == null)
                {
                    string saved = PersistentStorage.GetSetting_String("I2 Language", "");
                    currentLanguage = Data.languages.Any(l => l.name == saved) ? saved : Data.languages[0].name;
                }
                return currentLanguage;
            }
            set
            {
                if (!Data.languages.Any(l => l.name == value) || value == CurrentLanguage) return;
                currentLanguage = value;
                PersistentStorage.SetSetting_String("I2 Language", value);
                LocalizeAll();
            }
        }


        /// <summary>The term in the current language, or null when it has no text there.</summary>
        public static string GetTranslation(string Term)
        {
            if (Term == null || !Data.terms.TryGetValue(Term, out List<string> texts)) return null;
            int index = Data.languages.FindIndex(l => l.name == CurrentLanguage);
            string text = index < texts.Count ? texts[index] : null;
            if (string.IsNullOrEmpty(text)) return null;
            text = (string)Game("I2.Loc.SpecializationManager").GetMethod("GetSpecializedText").Invoke(null, new object[] { text, BaseSpecializationManager.PlatformSpecialization() });
            return Regex.Replace(text, @"\{\[(.*?)\]\}", m =>
            {
                foreach (RegisterGlobalParameters p in ParamManagers)
                {
                    string value = p.GetParameterValue(m.Groups[1].Value);
                    if (value != null) return value;
                }
                return m.Value;
            });
        }

        /// <summary>A class of the game's I2 files, which compile beside the plugin and are found by name.</summary>
        internal static Type Game(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null);
        }

        /// <summary>True for a term whose translations name an asset.</summary>
        public static bool IsObjectTerm(string Term) { return Data.objects.Contains(Term); }

        static List<string> Texts(string Term)
        {
            if (!Data.terms.TryGetValue(Term, out List<string> texts)) Data.terms[Term] = texts = new List<string>();
            while (texts.Count < Data.languages.Count) texts.Add("");
            return texts;
        }

        /// <summary>(game's) Sets the term's text in the language of that code, adding the term if new.</summary>
        public static void SetTranslation(string Term, string translation, string languageCode)
        {
            int index = Data.languages.FindIndex(l => l.code == languageCode);
            if (index >= 0) Texts(Term)[index] = translation;
        }

        /// <summary>(game's) Sets the term's text in the current language only where it has none; true when it did.</summary>
        public static bool TryAddTermTranslation(string Term, string translation, bool localizeAll, eSpecialization specialization)
        {
            int index = Data.languages.FindIndex(l => l.name == CurrentLanguage);
            if (!string.IsNullOrEmpty(Texts(Term)[index])) return false;
            return SetTermTranslation(Term, translation, localizeAll, specialization);
        }

        /// <summary>(game's) Sets the term's text in the current language, as given.</summary>
        public static bool SetTermTranslation(string Term, string translation, bool localizeAll, eSpecialization specialization)
        {
            Texts(Term)[Data.languages.FindIndex(l => l.name == CurrentLanguage)] = translation;
            if (localizeAll) LocalizeAll();
            return true;
        }

        /// <summary>(game's)</summary>
        public static void RegisterResourceManager(IResourceManager_Bundles manager)
        {
            if (!bundleManagers.Contains(manager)) bundleManagers.Add(manager);
        }

        /// <summary>(game's)</summary>
        public static void UnregisterResourceManager(IResourceManager_Bundles manager) { bundleManagers.Remove(manager); }

        /// <summary>The asset the term names in the current language: from a registered bundle manager, else from Resources.</summary>
        public static T GetTranslatedObjectByTermName<T>(string Term) where T : Object
        {
            string path = GetTranslation(Term);
            if (path == null) return null;
            foreach (IResourceManager_Bundles manager in bundleManagers)
                if (manager.LoadFromBundle(path, typeof(T)) is T found) return found;
            return Resources.Load<T>(path);
        }

        public static void LocalizeAll()
        {
            foreach (Localize localize in Object.FindObjectsOfType<Localize>()) localize.OnLocalize();
            OnLocalizeEvent?.Invoke();
        }
    }

    /// <summary>(game's) How SetTermTranslation takes the text: DontCheck stores it as given.</summary>
    public enum eSpecialization { DontCheck }

    /// <summary>Shows its term's translation on the Text beside it (an asset term: the text of that TextAsset); LocalizeEvent ("On Modify Localization") runs first.</summary>
    public class Localize : MonoBehaviour
    {
        public string mTerm;
        public UnityEvent LocalizeEvent = new UnityEvent();

        public string Term { get { return mTerm; } set { mTerm = value; } }

        void OnEnable() { OnLocalize(); }

        public void OnLocalize()
        {
            LocalizeEvent.Invoke();
            string text = LocalizationManager.IsObjectTerm(mTerm) ? LocalizationManager.GetTranslatedObjectByTermName<TextAsset>(mTerm)?.text : LocalizationManager.GetTranslation(mTerm);
            Text label = GetComponent<Text>();
            if (text != null && label != null) label.text = text;
        }
    }

    [Serializable]
    public struct LocalizedString
    {
        public string mTerm;

        /// <summary>(game's) The component the string is localized for; DoLocalize shows it on that object's Text.</summary>
        public Object LocalizeTarget { get; set; }

        /// <summary>(game's) Shown when the term has no translation.</summary>
        public string UnlocalizedValue { get; set; }

        /// <summary>(game's) Changes the term and keeps the unlocalized value.</summary>
        public void SetTerm(string term) { mTerm = term; }

        /// <summary>(game's)</summary>
        public string DoLocalize()
        {
            string text = ToString();
            Text label = (LocalizeTarget as Component)?.GetComponent<Text>();
            if (label != null) label.text = text;
            return text;
        }

        public override string ToString() { return LocalizationManager.GetTranslation(mTerm) ?? UnlocalizedValue; }

        public static implicit operator string(LocalizedString s) { return s.ToString(); }

        public static implicit operator LocalizedString(string term) { return new LocalizedString { mTerm = term }; }
    }

    public class TermsPopup : PropertyAttribute
    {
        public TermsPopup(string filter = null) { }
    }

    /// <summary>Registers itself while enabled; translations ask it for the value of each {[Param]}.</summary>
    public abstract class RegisterGlobalParameters : MonoBehaviour
    {
        public virtual void OnEnable()
        {
            if (LocalizationManager.ParamManagers.Contains(this)) return;
            LocalizationManager.ParamManagers.Add(this);
            LocalizationManager.LocalizeAll();
        }

        public virtual void OnDisable() { LocalizationManager.ParamManagers.Remove(this); }

        public virtual string GetParameterValue(string ParamName) { return null; }
    }

    public interface IResourceManager_Bundles
    {
        Object LoadFromBundle(string path, Type assetType);
    }

    /// <summary>Settings on PlayerPrefs; the game's I2CustomPersistentStorage derives from it.</summary>
    public abstract class I2BasePersistentStorage
    {
        public virtual void SetSetting_String(string key, string value) { PlayerPrefs.SetString(key, value); }

        public virtual string GetSetting_String(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
    }

    /// <summary>
    /// As in the plugin, the storage is the game's I2CustomPersistentStorage; the plugin compiles
    /// beside it and names it, here it lives in the game's assembly and is found by name.
    /// </summary>
    public static class PersistentStorage
    {
        static I2BasePersistentStorage mStorage;

        static I2BasePersistentStorage Storage
        {
            get
            {
                if (mStorage == null)
                {
                    mStorage = (I2BasePersistentStorage)Activator.CreateInstance(LocalizationManager.Game("I2.Loc.I2CustomPersistentStorage"));
                }
                return mStorage;
            }
        }

        public static void SetSetting_String(string key, string value) { Storage.SetSetting_String(key, value); }

        public static string GetSetting_String(string key, string defaultValue) { return Storage.GetSetting_String(key, defaultValue); }
    }

    public class BaseSpecializationManager
    {
        /// <summary>(game's) How a specialized part of a text begins: "[i2s_Name]".</summary>
        public const string cSpecializationIDStart = "[i2s_";

        /// <summary>(game's) Specializations recorded by SpecializationManager.AppendSpecializations.</summary>
        public static readonly List<string> slFoundSpecialFields = new List<string>();

        static readonly Regex regex = new Regex(@"\[i2s_(.*?)\]");

        /// <summary>(game's) Matches a specialization tag; group 1 is its name.</summary>
        public static Regex GetRegex() { return regex; }

        /// <summary>(game's) The text's part for that specialization, else its untagged start ("Any").</summary>
        public static string DoGetSpecializedText(Regex regex, string text, string specialization)
        {
            var parts = new Dictionary<string, string>();
            DoGetSpecializations(regex, text, parts);
            return specialization != null && parts.TryGetValue(specialization, out string part) ? part : parts["Any"];
        }

        /// <summary>(game's) Each part of the text under its specialization; the untagged start is "Any".</summary>
        public static void DoGetSpecializations(Regex regex, string text, Dictionary<string, string> buffer)
        {
            MatchCollection tags = regex.Matches(text);
            buffer["Any"] = tags.Count == 0 ? text : text.Substring(0, tags[0].Index);
            for (int i = 0; i < tags.Count; i++)
            {
                int start = tags[i].Index + tags[i].Length;
                int end = i + 1 < tags.Count ? tags[i + 1].Index : text.Length;
                buffer[tags[i].Groups[1].Value] = text.Substring(start, end - start);
            }
        }

        /// <summary>(game's) The specialization of the platform the game runs on.</summary>
        public static string PlatformSpecialization()
        {
            return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ? "Touch" : "PC";
        }
    }
}
