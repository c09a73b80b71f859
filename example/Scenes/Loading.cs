// The Loading scene: the data owner (kept for the whole run) with its tables, sound, analytics and
// profile-server link, and the tap-to-play screen with its loading panel.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example.Scenes
{
    /// <summary>
    /// Static builder for the Loading scene. It creates the DataController object with its tables,
    /// loader, sound and event objects, then the canvas with the tap-to-play button and its loading
    /// panel.
    /// </summary>
    public static class Loading
    {
        public static void Build()
        {
            GameObject data = new GameObject("DataController") { tag = "Datacontrol" };
            data.AddComponent<DataController>();
            DataTableManager table = data.AddComponent<DataTableManager>();
            data.AddComponent<Utilities>();
            LoadDataIngame loader = data.AddComponent<LoadDataIngame>();
            // The loader is given the DataTableManager that sits on the same object.
            loader._dataTable = table;
            // Every public TextAsset field of LoadDataIngame is filled by reflection, with its
            // Resources path built from the field's name. A new field of that type is loaded
            // without changes here.
            foreach (FieldInfo f in typeof(LoadDataIngame).GetFields().Where(f => f.FieldType == typeof(TextAsset)))
                f.SetValue(loader, Resources.Load<TextAsset>(MissionAsset(f.Name)));
            data.AddComponent<ConvertJson.ClientServerData>();

            SoundController sound = data.AddComponent<SoundController>();
            sound.au = data.AddComponent<AudioSource>();
            sound.auBG = data.AddComponent<AudioSource>();
            sound.auBG.clip = Resources.Load<AudioClip>("Sound/bg_menu");
            // The clips Sound/btn_0 to Sound/btn_57 fill soundBtn. Next, every public AudioClip
            // field is loaded from "Sound/" plus its own name; soundBtn is an array, so it is not
            // matched.
            sound.soundBtn = Enumerable.Range(0, 58).Select(i => Resources.Load<AudioClip>("Sound/btn_" + i)).ToArray();
            foreach (FieldInfo f in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                f.SetValue(sound, Resources.Load<AudioClip>("Sound/" + f.Name));

            new GameObject("EventController").AddComponent<EventController>();

            Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
            TouchToPlay touch = new GameObject("TouchToPlay", typeof(RectTransform)).AddComponent<TouchToPlay>();
            touch.transform.SetParent(canvas);
            touch.btnTouchToPlay = new GameObject("btnTouchToPlay", typeof(Button));
            touch.btnTouchToPlay.transform.SetParent(touch.transform);
            // A persistent call, so the tap calls BtnTouchToPlay.
            touch.btnTouchToPlay.GetComponent<Button>().onClick.AddPersistentListener(touch.BtnTouchToPlay);
            Ui.Label(touch.btnTouchToPlay.transform, "Text", "Tap to play");
            touch.loadingPanel = new GameObject("LoadingPanel", typeof(RectTransform)).AddComponent<LoadingPanel>();
            touch.loadingPanel.transform.SetParent(canvas);
        }

        /// <summary>txtWave_normal2_CT2 → Mission/wave_normal; txtEnemy3 → Enemy/enemy3 (both asset sets share the files).</summary>
        static string MissionAsset(string field)
        {
            // Substring(3) drops a three-letter prefix, so a field name shorter than 3 characters
            // throws. Replace removes "_ct2" anywhere in the name, and TrimEnd strips every
            // trailing '2': for example, txtWave22 gives wave22 and then Mission/wave.
            string name = field.Substring(3).ToLowerInvariant();
            if (name.StartsWith("enemy") || name.StartsWith("miniboss") || name.StartsWith("boss")) return "Enemy/" + name;
            return "Mission/" + name.Replace("_ct2", "").TrimEnd('2');
        }
    }
}
