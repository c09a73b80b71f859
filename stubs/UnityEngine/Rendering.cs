// Stand-in for Unity's rendering side (UnityEngine): Camera, the renderers, SpriteMask, particle
// systems, MaterialPropertyBlock, Gizmos, sorting layers and asset bundles. Nothing is drawn:
// they keep the values the code sets, so a run can read them back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera" on an active object, as in Unity.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }

    public class Renderer : Component
    {
        bool shown = true;
        readonly Dictionary<string, float> properties = new Dictionary<string, float>();

        public bool enabled
        {
            get { return shown; }
            set { shown = value; }
        }

        public Material material { get; set; }

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.floats.Clear();
            foreach (var p in this.properties) properties.floats[p.Key] = p.Value;
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            this.properties.Clear();
            foreach (var p in properties.floats) this.properties[p.Key] = p.Value;
        }
    }

    public sealed class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer { }

    public class SpriteMask : Renderer
    {
        public Sprite sprite { get; set; }
        public bool isCustomRangeActive { get; set; }
        public int frontSortingLayerID { get; set; }
        public int frontSortingOrder { get; set; }
        public int backSortingLayerID { get; set; }
        public int backSortingOrder { get; set; }
    }

    public class ParticleSystemRenderer : Renderer { }

    /// <summary>Particles are art: playing shows nothing.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }

        public void Stop() { }

        public void Clear() { }
    }

    public static class Gizmos
    {
        /// <summary>Editor drawing: nothing to draw here.</summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public struct SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };

        /// <summary>The project's layers are not known here: each name gets its own id, "Default" 0.</summary>
        public static int NameToID(string name)
        {
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
    }

    /// <summary>A bundle is a folder under Resources (AssetBundle.LoadFromFile); LoadAsset reads it as Resources.Load does. Any other bundle holds nothing.</summary>
    public class AssetBundle : Object
    {
        string folder;

        public static AssetBundle LoadFromFile(string path) { return new AssetBundle { folder = path, name = path }; }

        public Object LoadAsset(string name, System.Type type) { return folder == null ? null : (Object)typeof(Resources).GetMethod("Load", 1, new[] { typeof(string) }).MakeGenericMethod(type).Invoke(null, new object[] { folder + "/" + name }); }
    }
}
