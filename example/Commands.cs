// The typed commands of the start:
//   click Type.Method [args]  a tap: on the button (or event trigger) that calls that handler of the
//                             active component of that type, if it is shown and interactable (all its
//                             calls fire); a pointer handler of a shown component (SkillSlot.OnPointerDown,
//                             Button.OnPointerClick) gets the pointer event; a shown control's value is set
//                             (Slider.set_value, Toggle.set_isOn, Dropdown.set_value, InputField.set_text);
//                             nothing else is called; Type#N: the N-th active one (0-based, in creation order)
//   wait SECONDS              runs frames
//   key CODE                  presses a key for one frame
//   touch X Y                 touches the world at (X, Y): OnMouseDown on what is there
//   joystick X Y              holds the joystick at (X, Y) in [-1, 1]; joystick 0 0 lets go
//   show [Type]               prints the screen: active texts, shown images and buttons
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    public static class Commands
    {
        /// <summary>Runs one command line; false when the run should end.</summary>
        public static bool Run(string line)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (parts[0])
                {
                    case "quit": return false;
                    case "wait": EngineHost.Run(Float(parts[1])); break;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true));
                        EngineHost.Frame();
                        break;
                    case "click": Click(parts[1], parts.Skip(2).ToArray()); break;
                    case "touch": Touch(new Vector2(Float(parts[1]), Float(parts[2]))); break;
                    case "joystick": Joystick(new Vector2(Float(parts[1]), Float(parts[2]))); break;
                    case "show": Console.Write(Screen.Show(parts.Length > 1 ? parts[1] : null)); break;
                    default: Console.WriteLine("unknown command: " + parts[0]); break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + e.Message);
            }
            return true;
        }

        static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>The active, enabled components whose class (or a base class) has this name.</summary>
        public static List<MonoBehaviour> Active(string typeName)
        {
            return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                .Where(c => Names(c.GetType()).Contains(typeName)).ToList();
        }

        static IEnumerable<string> Names(Type t)
        {
            for (; t != null; t = t.BaseType) yield return t.Name;
        }

        /// <summary>A tap, then a frame: the shown, interactable button or event trigger whose scene call is this
        /// handler (on this component, with these arguments) fires every call it holds; a pointer handler of a
        /// shown component gets the pointer event; a shown control's value is set; otherwise nothing is tapped and
        /// nothing changes.</summary>
        public static void Click(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            int hash = typeName.IndexOf('#'), nth = hash < 0 ? 0 : int.Parse(typeName.Substring(hash + 1));
            if (hash >= 0) typeName = typeName.Substring(0, hash);
            MonoBehaviour component = Active(typeName).Skip(nth).FirstOrDefault();
            bool closed = component == null;
            if (closed && hash < 0) // a shown button may call a closed panel's method, e.g. SelectChapterController.OpenMe
                component = EngineHost.LiveObjects().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(c => Names(c.GetType()).Contains(typeName));
            if (component == null)
            {
                Console.WriteLine("no active " + typeName);
                return;
            }
            MethodInfo method = null;
            for (Type t = component.GetType(); t != null && method == null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && (m.GetParameters().Length == args.Length || Pointer(m, args)));
            if (method == null)
            {
                Console.WriteLine("no " + methodName + " with " + args.Length + " argument(s) on " + typeName);
                return;
            }
            object[] values = Pointer(method, args) ? new object[] { new PointerEventData(EventSystem.current) }
                : method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            var taps = Taps().Where(t => t.calls.PersistentCalls.Any(c => c.target == component && c.methodName == methodName)).ToList();
            var shown = taps.FirstOrDefault(t => Shown(t.owner) && t.calls.PersistentCalls.Any(c => c.target == component && c.methodName == methodName && c.arguments.SequenceEqual(values)));
            bool direct = !closed && (Pointer(method, args) || Control(component, methodName) && Shown(component));
            if (shown.fire == null && !direct)
            {
                Console.WriteLine("nothing tapped: " + (taps.Count > 0 ? "no shown button calls " + target + " " + string.Join(" ", args)
                    : closed ? typeName + " is not shown" : "no button calls " + target));
                return;
            }
            try
            {
                if (shown.fire != null) shown.fire();
                else method.Invoke(component, values);
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException call ? call.InnerException : e;
                EngineHost.Errors.Add(error);
                Debug.LogException(error);
            }
            EngineHost.Frame();
        }

        /// <summary>What a tap fires: each button's onClick, and each event trigger's entry on its pointer event.</summary>
        static IEnumerable<(Behaviour owner, UnityEventBase calls, Action fire)> Taps()
        {
            foreach (GameObject g in EngineHost.LiveObjects())
            {
                foreach (Button b in g.GetComponents<Button>()) yield return (b, b.onClick, () => b.onClick.Invoke());
                foreach (EventTrigger trigger in g.GetComponents<EventTrigger>())
                    foreach (EventTrigger.Entry e in trigger.triggers)
                        yield return (trigger, e.callback, () => Call(trigger, "On" + e.eventID, new PointerEventData(EventSystem.current)));
            }
        }

        static bool Shown(Behaviour b)
        {
            return b.gameObject.activeInHierarchy && b.enabled && (!(b is Selectable s) || s.interactable) && !(b.GetComponent<Image>() is Image image && !image.enabled);
        }

        /// <summary>A control's value as the player sets it: Slider.set_value, Toggle.set_isOn, Dropdown.set_value, InputField.set_text.</summary>
        static bool Control(MonoBehaviour c, string methodName)
        {
            return (c is Slider || c is Dropdown) && methodName == "set_value" || c is Toggle && methodName == "set_isOn" || c is InputField && methodName == "set_text";
        }

        /// <summary>A pointer handler (OnPointerDown, ...) clicked with no arguments gets the event, as the EventSystem gives it.</summary>
        static bool Pointer(MethodInfo m, string[] args)
        {
            return args.Length == 0 && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(PointerEventData);
        }

        static object Convert(string value, Type type)
        {
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value, true);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static void Touch(Vector2 point)
        {
            Collider2D hit = Physics2D.OverlapCircle(point, 0.01f);
            if (hit == null)
            {
                Console.WriteLine("nothing at " + point);
                return;
            }
            hit.gameObject.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            EngineHost.Frame();
        }

        /// <summary>Holds the on-screen joystick as a finger would: pointer down and drag, or up at (0, 0).</summary>
        static void Joystick(Vector2 direction)
        {
            MonoBehaviour stick = Active("Joystick").FirstOrDefault();
            if (stick == null)
            {
                Console.WriteLine("no active Joystick");
                return;
            }
            var data = new PointerEventData(EventSystem.current) { position = direction };
            if (direction == Vector2.zero) Call(stick, "OnPointerUp", data);
            else
            {
                Call(stick, "OnPointerDown", data);
                Call(stick, "OnDrag", data);
            }
            EngineHost.Frame();
        }

        static void Call(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, new[] { arg });
        }
    }
}
