// Stand-in for the Unity engine (UnityEngine): assets and persistence. Resources.Load reads the
// files under src/Resources/ (copied beside the program): a TextAsset from path.json or path.txt,
// a ScriptableObject from path.json, a prefab from the builder the host registered; sprites,
// sounds and materials are blank placeholders named after the path. PlayerPrefs is kept in a
// JSON file (PLAYERPREFS_FILE, default playerprefs.json). JsonUtility hands on to Newtonsoft.Json
// with Unity's rules: public or [SerializeField] fields of [Serializable] types, no properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Resources.Load chooses by the requested type. Prefabs and components come from EngineHost,
    /// and art is made on the spot. Text, TextAsset and ScriptableObject data come from the
    /// resources folder, with ScriptableObjects filled through JsonUtility's field rules.
    /// PlayerPrefs loads its file once and rewrites it on each Set.
    /// </summary>
    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset(string text) { content = text; }

        public string text { get { return content; } }

        public override string ToString() { return content; }
    }

    /// <summary>Art is blank: a placeholder named after the path it was loaded from.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object { }

    public static class Resources
    {
        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            Type type = typeof(T);
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                Object prefab = EngineHost.LoadPrefab(path);
                if (prefab is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type) as T;
                if (prefab != null || type != typeof(Object)) return prefab as T;
            }
            // Art comes back even for a path with no asset behind it, where Unity's Resources.Load
            // returns null.
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
            {
                var art = (T)Activator.CreateInstance(type);
                art.name = Path.GetFileName(path);
                return art;
            }
            string text = ReadText(path);
            if (text == null) return null;
            if (type == typeof(TextAsset) || type == typeof(Object))
                return new TextAsset(text) { name = Path.GetFileName(path) } as T;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var so = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(text, so);
                so.name = Path.GetFileName(path);
                return (T)(Object)so;
            }
            return null;
        }

        static string ReadText(string path)
        {
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
            {
                string file = Path.Combine(EngineHost.ResourcesFolder, path + ext);
                if (File.Exists(file)) return File.ReadAllText(file);
            }
            return null;
        }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            /// <summary>
            /// Each kind has its own dictionary, so one key can hold an int, a float and a string
            /// at once here, whereas Unity keeps one value per key.
            /// </summary>
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
                return store;
            }
        }

        /// <summary>Forgets what was read, so the next call reads the file again (a restart).</summary>
        internal static void Reload() { store = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { Data.ints[key] = value; Save(); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }

        public static void SetFloat(string key, float value) { Data.floats[key] = value; Save(); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetString(string key, string value) { Data.strings[key] = value; Save(); }

        /// <summary>Written through on every change, so progress survives a restart as on a phone.</summary>
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented)); }
    }

    public static class JsonUtility
    {
        class UnityRules : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return Object.SerializedFields(objectType).Where(f => Serializable(f.FieldType)).Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }

            static bool Serializable(Type t)
            {
                if (t.IsArray) return Serializable(t.GetElementType());
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Namespace == "UnityEngine" && t.IsValueType) return true;
                if (typeof(Object).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
                if (t.IsGenericType) return false;
                return t.IsDefined(typeof(SerializableAttribute), false);
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityRules(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        /// <summary>
        /// Top-level arrays are read here, where Unity's JsonUtility throws because the JSON must
        /// describe an object.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }

        public static object FromJson(string json, Type type) { return JsonConvert.DeserializeObject(json, type, settings); }

        public static void FromJsonOverwrite(string json, object objectToOverwrite) { JsonConvert.PopulateObject(json, objectToOverwrite, settings); }

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.ActiveScene, buildIndex = EngineHost.SceneIndex(EngineHost.ActiveScene) };
        }

        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }

        public static void LoadScene(int sceneBuildIndex) { EngineHost.LoadScene(EngineHost.SceneName(sceneBuildIndex) ?? "#" + sceneBuildIndex); }
    }
}
