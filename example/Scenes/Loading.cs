// The Loading scene: the data owner (kept for the whole run) with its sound, and the tap-to-play
// screen with its loading panel.
using UnityEngine;
using UnityEngine.UI;

namespace Example.Scenes
{
    public static class Loading
    {
        public static void Build()
        {
            GameObject data = new GameObject("DataController") { tag = "Datacontrol" };
            data.AddComponent<DataController>();
            SoundController sound = data.AddComponent<SoundController>();
            sound.au = data.AddComponent<AudioSource>();
            sound.auBG = data.AddComponent<AudioSource>();
            sound.soundBtn = new[] { Resources.Load<AudioClip>("Sound/btn_click") };

            Transform canvas = new GameObject("Canvas").transform;
            TouchToPlay touch = new GameObject("TouchToPlay").AddComponent<TouchToPlay>();
            touch.transform.SetParent(canvas);
            touch.btnTouchToPlay = new GameObject("btnTouchToPlay", typeof(Button));
            touch.btnTouchToPlay.transform.SetParent(touch.transform);
            Ui.Label(touch.btnTouchToPlay.transform, "Text", "Tap to play");
            touch.loadingPanel = new GameObject("LoadingPanel").AddComponent<LoadingPanel>();
            touch.loadingPanel.transform.SetParent(canvas);
        }
    }
}
