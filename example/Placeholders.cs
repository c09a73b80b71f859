// Blank placeholders for what the scene or prefab file would hold and the builders don't set:
// each serialized engine field of the game's components that is still empty (and not hidden from
// the Inspector) gets a child object of that name with that component, or blank art named after
// the field, so a panel's texts and images exist. The game's own text component, TextNeedTranslate,
// counts as one of them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
    public static class Placeholders
    {
        static readonly Assembly engine = typeof(GameObject).Assembly;

        public static GameObject Fill(GameObject root)
        {
            foreach (MonoBehaviour c in root.GetComponentsInChildren<MonoBehaviour>(true))
                if (c.GetType().Assembly != engine) FillFields(c);
            return root;
        }

        static void FillFields(MonoBehaviour c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || f.IsInitOnly) continue;
                    if (f.GetValue(c) is UnityEngine.Object o && o) continue;
                    object blank = Blank(c, f.Name, f.FieldType);
                    if (blank != null) f.SetValue(c, blank);
                }
        }

        static object Blank(MonoBehaviour owner, string name, Type type)
        {
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
                return Activator.CreateInstance(type) is UnityEngine.Object art ? Named(art, name) : null;
            if (type != typeof(TextNeedTranslate) && (type.Assembly != engine || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) || type.IsAbstract))
                return null;
            var child = owner.transform is RectTransform || typeof(RectTransform).IsAssignableFrom(type) ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            child.transform.SetParent(owner.transform, false);
            if (type == typeof(GameObject)) return child;
            if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
            return child.AddComponent(type);
        }

        static UnityEngine.Object Named(UnityEngine.Object o, string name)
        {
            o.name = name;
            return o;
        }
    }
}
