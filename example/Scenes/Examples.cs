// The Examples scene (build index 4): the I2 Localization examples (their labels localized by I2's
// Localize, the term table src/Resources/I2Languages.json, localized assets in the bundle
// "I2Bundle"), the ProCamera2D rooms and the timeline track that adds and then removes a camera
// target, and the small helpers (animation-event helpers, test scripts, ReloadSceneOnKeyDown).
// Not part of the player's game: opened as the editor opens a scene, `dotnet run --project example
// -- Examples`; `key Escape` reloads it.
using Com.LuisPedroFonseca.ProCamera2D;
using I2.Loc;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace Example.Scenes
{
    /// <summary>
    /// Static builder with no state of its own: Build creates every object of the scene in one
    /// pass, and the three private helpers only shorten steps that repeat (a localized label, a
    /// timeline clip, an animated object).
    /// </summary>
    public static class Examples
    {
        public static void Build()
        {
            // The bundle is assigned before any Localize component exists, so every localized
            // object created below already has it in place.
            LocalizationManager.AssetBundle = AssetBundle.LoadFromFile("I2Bundle");
            GameObject i2 = new GameObject("I2", typeof(RectTransform));
            Example_ChangeLanguage language = i2.AddComponent<Example_ChangeLanguage>();
            // Buttons creates the three language buttons under i2, and each On call finds one of
            // them by the same name and wires it to an Example_ChangeLanguage setter. The names
            // passed to On must match those given to Buttons.
            Example.Prefabs.Battle.Buttons(i2.transform, "English", "French", "Spanish");
            Example.Prefabs.Battle.On(i2.transform, "English", language.SetLanguage_English);
            Example.Prefabs.Battle.On(i2.transform, "French", language.SetLanguage_French);
            Example.Prefabs.Battle.On(i2.transform, "Spanish", language.SetLanguage_Spanish);
            i2.AddComponent<ToggleLanguage>();
            i2.AddComponent<GlobalParametersExample>();
            i2.AddComponent<RegisterBundlesManager>();
            // Each call makes an empty label whose Localize carries a term from the term table.
            // The component is returned so the Runtime label below can also get a listener.
            Localized(i2, "Bonjour", "Example/Bonjour");
            Localize runtime = Localized(i2, "Runtime", "Example/String_ID2");
            // CallbackNotification is added to the same object as the Localize it listens to. Its
            // OnModifyLocalization is registered on that Localize's LocalizeEvent.
            runtime.LocalizeEvent.AddListener(runtime.gameObject.AddComponent<CallbackNotification>().OnModifyLocalization);
            Localized(i2, "Parameters", "Example/Parameters");
            Localized(i2, "Specialization", "Example/Specialization1");
            Localized(i2, "Welcome", "Example/Welcome");
            // This label has no Localize. Example_LocalizedString gets its term through
            // _MyLocalizedString instead, and the label's text starts empty.
            Ui.Label(i2.transform, "LocalizedString", "").gameObject.AddComponent<Example_LocalizedString>()._MyLocalizedString = "Example/Parameters";

            GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
            // At z = -10 the camera sits in front of objects on the z = 0 plane, where Player and
            // Target are.
            cam.transform.position = new Vector3(0f, 0f, -10f);
            ProCamera2D pc2d = cam.AddComponent<ProCamera2D>();
            // Player is created at the origin and is the camera's only target from the start.
            // Target, at x = 30, lies beyond both rooms and is handed to the camera only through
            // the timeline.
            pc2d.AddCameraTarget(new GameObject("Player").transform);
            Transform target = new GameObject("Target").transform;
            target.position = new Vector3(30f, 0f, 0f);
            // The timeline is an in-memory asset with one track of two clips: Add covering 1 to
            // 1.5 s and Remove covering 2 to 2.5 s.
            var timeline = ScriptableObject.CreateInstance<TimelineAsset>();
            var track = timeline.CreateTrack<PC2DAddOrRemoveCameraTargetTrack>(null, "Camera target");
            Clip(track, 1, PC2DAddOrRemoveCameraTarget.Add);
            Clip(track, 2, PC2DAddOrRemoveCameraTarget.Remove);
            PlayableDirector director = cam.AddComponent<PlayableDirector>();
            director.playableAsset = timeline;
            // The clips name the target only as the exposed name "target". This line binds that
            // name to the Transform on the director, so this string and the one set in Clip must
            // stay equal.
            director.SetReferenceValue("target", target);
            ProCamera2DRooms rooms = cam.AddComponent<ProCamera2DRooms>();
            // Rect takes x, y, width and height. Hall spans x 0 to 20 and Side spans x 15 to 25,
            // so the two rooms overlap between 15 and 20. Both are 10 high with half-second
            // transitions.
            rooms.Rooms.Add(new Room { ID = "Hall", Dimensions = new Rect(0f, 0f, 20f, 10f), TransitionDuration = 0.5f });
            rooms.Rooms.Add(new Room { ID = "Side", Dimensions = new Rect(15f, 0f, 10f, 10f), TransitionDuration = 0.5f });
            RoomsEventsExample log = cam.AddComponent<RoomsEventsExample>();
            // The camera's RoomsEventsExample receives both transition events.
            rooms.OnStartedTransition.AddListener(log.StartedRoomTransition);
            rooms.OnFinishedTransition.AddListener(log.FinishedRoomTransition);

            GameObject helpers = new GameObject("Helpers", typeof(RectTransform));
            helpers.AddComponent<ReloadSceneOnKeyDown>();
            helpers.AddComponent<LoadingGamePlay>();
            helpers.AddComponent<ScriptTest>();
            helpers.AddComponent<ScriptTest2>();
            // Animated gives Notice an Animator playing "example_end". EventForAnimator gets the
            // Text child, created right after, as MyObj.
            EventForAnimator notice = Animated(helpers, "Notice", "example_end").AddComponent<EventForAnimator>();
            notice.MyObj = Ui.Label(notice.transform, "Text", "Notice shown until its animation ends").gameObject;
            GameObject flash = Animated(helpers, "Flash", "example_flash");
            // KeyEventGeneral is added next to Flash's Animator.
            flash.AddComponent<KeyEventGeneral>();
            Ui.Label(flash.transform, "Text", "Flash shown until its animation ends");
        }

        /// <summary>
        /// Creates an empty label under parent, named name, and adds a Localize whose Term is term.
        /// The component is returned so the caller can register listeners on it.
        /// </summary>
        static Localize Localized(GameObject parent, string name, string term)
        {
            Localize localize = Ui.Label(parent.transform, name, "").gameObject.AddComponent<Localize>();
            localize.Term = term;
            return localize;
        }

        /// <summary>
        /// Adds one clip to the track, starting at start seconds and lasting 0.5 s. Its template's
        /// action is Add or Remove, and its camera target is the exposed name "target", which
        /// resolves through the PlayableDirector binding set in Build.
        /// </summary>
        static void Clip(PC2DAddOrRemoveCameraTargetTrack track, double start, PC2DAddOrRemoveCameraTarget action)
        {
            TimelineClip clip = track.CreateClip<PC2DAddOrRemoveCameraTargetClip>();
            clip.start = start;
            clip.duration = 0.5;
            // CreateClip with the generic argument makes the clip's asset a
            // PC2DAddOrRemoveCameraTargetClip, so this cast holds.
            var asset = (PC2DAddOrRemoveCameraTargetClip)clip.asset;
            asset.template.action = action;
            asset.cameraTarget.exposedName = "target";
        }

        /// <summary>
        /// Creates a UI object under parent that carries only an Animator. Its animFile names the
        /// animation to play; callers add any other components.
        /// </summary>
        static GameObject Animated(GameObject parent, string name, string animFile)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            go.AddComponent<Animator>().animFile = animFile;
            return go;
        }
    }
}
