// Stand-in for the Unity engine (UnityEngine), not Unity itself: the built-in components that
// src/ calls (colliders, camera, animator, renderers, text, audio), as ../shared/STANDIN.md
// describes. Nothing is drawn or heard: they keep the values the host reads. See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This stub ignores the screen point: the ray starts at the camera and points along its
        /// forward, whereas Unity casts the ray through the given pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        [NonSerialized] public List<string> triggers = new List<string>();
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] string state;
        [NonSerialized] internal float normalizedTime;

        /// <summary>
        /// Triggers and bools are only stored here; unlike Unity, no state machine reads them, so
        /// the current state changes only through Play.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            this.normalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { nameHash = StringToHash(state ?? string.Empty), normalizedTime = normalizedTime };
        }

        public static int StringToHash(string name)
        {
            int hash = unchecked((int)2166136261);
            foreach (char c in name) hash = unchecked((hash ^ c) * 16777619);
            return hash;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { return Get<Color>(name); }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInt(string name, int value) { properties[name] = value; }
        public int GetInt(string name) { return Get<int>(name); }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public Vector4 GetVector(string name) { return Get<Vector4>(name); }

        T Get<T>(string name)
        {
            object value;
            return properties.TryGetValue(name, out value) ? (T)value : default(T);
        }

        internal Material Copy()
        {
            Material copy = new Material { name = name, color = color };
            foreach (KeyValuePair<string, object> p in properties) copy.properties[p.Key] = p.Value;
            return copy;
        }
    }

    public class Renderer : Component
    {
        Material[] materialList;

        public Material material { get { return materials[0]; } set { materials[0] = value; } }

        public Material[] materials
        {
            get { return materialList ?? (materialList = new[] { new Material() }); }
            set { materialList = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;

        /// <summary>
        /// Play and Stop only flip isPlaying, which stays true until Stop since no clip ever ends;
        /// in Unity isPlaying is read-only and follows actual playback.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class CharacterController : Component
    {
        public Vector3 velocity;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    // Named by a using directive in src/; nothing in it is called.
    internal static class SceneManager { }
}
