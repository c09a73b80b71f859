// Small builders for the scenes: a text label.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Ui
    {
        public static Text Label(Transform parent, string name, string text)
        {
            Text label = new GameObject(name).AddComponent<Text>();
            label.transform.SetParent(parent);
            label.text = text;
            return label;
        }
    }
}
