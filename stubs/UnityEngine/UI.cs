// Stand-in for Unity UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): plain
// holders. Text, Image (sprite, color, fillAmount), Button.onClick, Slider, Toggle, InputField,
// Dropdown, ScrollRect and layout groups keep their values, and their events fire when the host
// or the code changes them. Nothing is drawn. An event also holds the persistent calls that a scene
// or prefab file gives it (the Inspector's list): cloned with its object, fired before the
// listeners the code adds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>A call the scene file holds: a target, its public method by name and the arguments.</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;

        public string methodName;

        public object[] arguments;

        internal void Invoke()
        {
            if (!target) return;
            MethodInfo method = target.GetType().GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == arguments.Length);
            try { method.Invoke(target, arguments); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public abstract class UnityEventBase
    {
        [SerializeField] List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>The scene file's calls, in order (the host's wiring, as the Inspector's).</summary>
        public IReadOnlyList<PersistentCall> PersistentCalls { get { return persistentCalls; } }

        public void AddPersistentListener(UnityAction call) { AddPersistentListener(call, new object[0]); }

        public void AddPersistentListener<T>(UnityAction<T> call, T argument) { AddPersistentListener(call, new object[] { argument }); }

        void AddPersistentListener(Delegate call, object[] arguments)
        {
            persistentCalls.Add(new PersistentCall { target = (Object)call.Target, methodName = call.Method.Name, arguments = arguments });
        }

        protected void InvokePersistent()
        {
            foreach (PersistentCall c in persistentCalls.ToArray()) c.Invoke();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction a in listeners.ToArray()) a();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
        }
    }

    /// <summary>
    /// Unlike Unity's two-argument event, this class does not derive from UnityEventBase. It
    /// therefore holds no persistent calls, and Invoke runs only the listeners the code adds.
    /// </summary>
    public class UnityEvent<T0, T1>
    {
        readonly List<UnityAction<T0, T1>> listeners = new List<UnityAction<T0, T1>>();

        public void AddListener(UnityAction<T0, T1> call) { listeners.Add(call); }

        public void RemoveListener(UnityAction<T0, T1> call) { listeners.Remove(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> a in listeners.ToArray()) a(arg0, arg1);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler { }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public enum EventTriggerType { PointerDown, PointerUp }

    /// <summary>The scene's pointer-event wiring on an object: each entry's callback fires on its pointer event.</summary>
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEngine.Events.UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;

            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] List<Entry> m_Delegates = new List<Entry>();

        public List<Entry> triggers { get { return m_Delegates; } }

        public void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }

        public void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in m_Delegates.ToArray())
                if (e.eventID == id) e.callback.Invoke(eventData);
        }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem shared;

        /// <summary>The scene's event system; the stand-in keeps one for the whole run.</summary>
        public static EventSystem current
        {
            // When no event system exists, this stub makes one on a new object and keeps it; Unity
            // returns null when the scene has none.
            get
            {
                if (!shared) shared = EngineHost.Prefab(() => new GameObject("EventSystem")).AddComponent<EventSystem>();
                return shared;
            }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }

}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;

        /// <summary>
        /// This stub gives null when the object's transform is a plain Transform; Unity's Graphic
        /// always sits on a RectTransform.
        /// </summary>
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>
        /// This does nothing here, even on an Image; Unity's Image resizes its RectTransform to the
        /// sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";

    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        public bool interactable { get; set; } = true;

        public Transition transition { get; set; } = Transition.ColorTint;

        public Graphic targetGraphic { get; set; }

        public Image image
        {
            get { return targetGraphic as Image ?? GetComponent<Image>(); }
            set { targetGraphic = value; }
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>A tap on the button: its onClick fires if it is shown and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        float current;

        /// <summary>
        /// Changing minValue or maxValue here leaves value unchanged; Unity clamps the current
        /// value into the new range.
        /// </summary>
        public float minValue { get; set; }

        public float maxValue { get; set; } = 1f;

        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on = true;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        string content = "";

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return content; }
            set
            {
                if (content == (value ?? "")) return;
                content = value ?? "";
                onValueChanged.Invoke(content);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData() { }

            public OptionData(string text) { this.text = text; }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        int selected;

        public List<OptionData> options { get; set; } = new List<OptionData>();

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public Text captionText { get; set; }

        public int value
        {
            get { return selected; }
            // This stub stores any index, even a negative one or one past the end of options.
            // Unity clamps the index into the options' range and ignores the change when the list
            // is empty.
            set
            {
                if (selected == value) return;
                selected = value;
                if (captionText && value >= 0 && value < options.Count) captionText.text = options[value].text;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// This stub leaves value and the caption as they are; Unity also sets value back to 0 and
        /// refreshes the caption.
        /// </summary>
        public void ClearOptions() { options.Clear(); }

        /// <summary>
        /// This stub does not refresh the caption; Unity's AddOptions redraws it to show the
        /// selected option's text.
        /// </summary>
        public void AddOptions(List<string> names)
        {
            foreach (string n in names) options.Add(new OptionData(n));
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }

        public Vector2 normalizedPosition { get; set; }

        public Vector2 velocity { get; set; }
    }

    public abstract class LayoutGroup : UIBehaviour { }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
    }

}
