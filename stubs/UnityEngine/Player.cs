// Stand-in for the device and player side of Unity (Input, Application, scenes, prefs, Social, Debug) and
// the plain components the game only switches on and off. What the real host would do with a URL, a quit
// or a scene load is a Debug.Log line.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    // The host presses and releases buttons and keys and moves axes; "down" holds for the first frame only.
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetButton(string name, bool pressed)
        {
            if (pressed && held.Add(name)) down.Add(name);
            if (!pressed) held.Remove(name);
        }

        public static void SetKey(KeyCode key, bool pressed) { SetButton("key:" + key, pressed); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static bool GetKey(KeyCode key) { return held.Contains("key:" + key); }
        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }

        public static float GetAxis(string name)
        {
            float v;
            // An axis that was never set reads 0, unlike Unity, which throws for an axis not
            // defined in its input settings.
            return axes.TryGetValue(name, out v) ? v : 0;
        }

        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { held.Clear(); down.Clear(); axes.Clear(); }
    }

    public enum RuntimePlatform { Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// The platform is fixed to Android whatever machine runs the code, unlike Unity, which
        /// reports the real platform.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); }
        public static void LoadLevel(string name) { Host.AskScene(name); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are stored, and only in memory for the run, unlike Unity, which saves prefs
        /// between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Social
    {
        public static ISocialPlatform Active;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class ScriptableObject : Object { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }

        public void Stop(bool withChildren = true)
        {
            isPlaying = false;
            // Only direct children that hold a ParticleSystem are stopped, so a system below a
            // child without one keeps playing, unlike Unity, which stops every descendant.
            if (withChildren)
                foreach (Transform child in transform.children)
                    foreach (Component c in child.gameObject.components)
                        if (c is ParticleSystem p) p.Stop(true);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, value); }
        }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { Array.Copy(positions, points, Math.Min(positions.Length, points.Length)); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class ExecuteInEditMode : Attribute { }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class CreateAssetMenuAttribute : Attribute { public string menuName; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Host.AskScene(sceneBuildIndex.ToString()); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
        public float maxValue = 1;
    }
}
