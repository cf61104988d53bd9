// A stand-in for Unity's engine: time, input, components, settings, JSON and attributes. There is no
// sound device, renderer or animation here; these keep what the scripts give them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The frame time is fixed here, unlike Unity, where deltaTime varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis that was never set gives 0 here, unlike Unity, which throws for an axis name
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        // The host's part: the keys that are held.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public float GetFloat(string name) => (float)parameters[name];
        public bool GetBool(string name) => (bool)parameters[name];
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This returns the first Camera found, unlike Unity, which looks for a camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Collider2D : Behaviour { }

    public enum ForceMode2D { Impulse = 1 }

    public class Rigidbody2D : Component
    {
        Vector2 velocity;

        // The mass is 1.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;

        internal void Step()
        {
            velocity.y -= 9.81f * Time.deltaTime;
            transform.Translate(velocity * Time.deltaTime);
        }
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    // Kept while the process runs.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Only public fields are written and read here, unlike Unity's JsonUtility, which also
        /// handles private fields marked SerializeField.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    public static class Application
    {
        // The folder that the running program lies in.
        public static string persistentDataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
