// `show [Type]`: the screen as text. Under the active components of that type, or everywhere:
// each active text, each shown image that has a sprite, each button, slider, toggle and input.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Renders the active UI as text lines of a path followed by what each component shows.
    /// </summary>
    public static class Screen
    {
        public static string Show(string typeName)
        {
            var sb = new StringBuilder();
            // With no type, every active root object is walked. With a type, the objects of its
            // active components are walked, with Distinct so an object holding two such components
            // is listed once.
            IEnumerable<GameObject> roots = typeName == null
                ? EngineHost.LiveObjects().Where(g => g.transform.parent == null && g.activeInHierarchy)
                : Commands.Active(typeName).Select(c => c.gameObject).Distinct();
            sb.AppendLine("== " + (typeName ?? "screen") + " (scene " + EngineHost.ActiveScene + ") ==");
            foreach (GameObject root in roots) Walk(root.transform, root.name, sb);
            return sb.ToString();
        }

        /// <summary>
        /// The walk is depth-first and carries the path from the root. An inactive object ends the
        /// walk for itself and everything under it, and disabled Behaviours are skipped.
        /// </summary>
        static void Walk(Transform t, string path, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                string line = Describe(c);
                // For example, a Text reading "Play" under Canvas/Play gives the line `
                // Canvas/Play: "Play"`.
                if (line != null) sb.AppendLine("  " + path + line);
            }
            foreach (Transform child in t) Walk(child, path + "/" + child.name, sb);
        }

        static string Describe(Component c)
        {
            // The specific controls are matched first. An Image without a sprite yields null, so
            // it prints nothing.
            switch (c)
            {
                case Button b: return " [button" + (b.interactable ? "" : ", locked") + "]";
                case Image i: return i.sprite ? " [image " + i.sprite.name + "]" : null;
                case Slider s: return " [slider " + s.value.ToString("0.##") + "]";
                case Toggle tg: return " [toggle " + (tg.isOn ? "on" : "off") + "]";
                case InputField f: return " [input \"" + f.text + "\"]";
            }
            if (!(c is Graphic)) return null;
            // Any other Graphic is read through a public "text" property by reflection. A missing
            // property, a non-string value or empty text prints nothing.
            PropertyInfo text = c.GetType().GetProperty("text");
            string value = text?.GetValue(c) as string;
            return string.IsNullOrEmpty(value) ? null : ": \"" + value + "\"";
        }
    }
}
