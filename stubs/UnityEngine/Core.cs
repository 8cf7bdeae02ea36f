// Stand-in for the Unity engine's core types that the game's scripts call: math values, Time, Input,
// Debug, Application, PlayerPrefs (kept in a text file), the attributes, sprites, sound, 2D colliders
// and the Animator with its state machine behaviours. Called members only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    /// <summary>A rotation kept as its Euler angles, which is all that the scripts and tweens use.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return value < 0f ? 0f : value > 1f ? 1f : value;
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>Seeds the generator (the host and tests use it for repeatable runs).</summary>
        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Never returns max, since NextDouble stays below 1; Unity's float Range can return
            // max.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        internal static double exactTime;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get { return (float)exactTime; } }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            exactTime = 0;
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = unscaledTime = 0;
            frameCount = 0;
        }

        internal static void Advance()
        {
            frameCount++;
            // Each frame lasts exactly Engine.FrameTime rather than a measured time, as in Unity.
            unscaledDeltaTime = Engine.FrameTime;
            deltaTime = Engine.FrameTime * timeScale;
            exactTime += (double)Engine.FrameTime * timeScale;
            unscaledTime += Engine.FrameTime;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();
        static readonly List<KeyCode> pressed = new List<KeyCode>();

        /// <summary>The key goes down in the next frame and up in the one after.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void Reset()
        {
            downFrame.Clear();
            upFrame.Clear();
            pressed.Clear();
        }

        internal static void BeginFrame()
        {
            foreach (KeyCode key in pressed)
            {
                downFrame[key] = Time.frameCount;
                // The release always comes one frame after the press, where Unity reports it when
                // the key is let go.
                upFrame[key] = Time.frameCount + 1;
            }
            pressed.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return downFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return upFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Out.WriteLine(message);
        }

        public static void LogException(Exception e)
        {
            Engine.Out.WriteLine("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Engine.Out.WriteLine("url: " + url);
        }

        public static void Quit()
        {
            Engine.Out.WriteLine("quit");
            // Only prints and raises a flag for the host; Unity's Quit closes the running player.
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Kept in a text file of key=value lines: "playerprefs" in the working folder, or the
    /// path in the environment variable PLAYERPREFS. Read at the first use, written by Save and when the
    /// game quits.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept; Unity's PlayerPrefs also stores floats and strings.
        /// </summary>
        static Dictionary<string, int> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs"; }
        }

        internal static void Reset()
        {
            values = null;
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1).Trim(), out int v)) values[line.Substring(0, eq).Trim()] = v;
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The types are ignored: unlike Unity, no required component is added to the object.
        /// </summary>
        public RequireComponent(Type type) { }
        public RequireComponent(Type type, Type type2) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Each sound is printed as "sound: name".</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            if (clip != null) Engine.Out.WriteLine("sound: " + clip.name);
        }

        /// <summary>
        /// Does nothing, where Unity's Stop halts the clip that is playing.
        /// </summary>
        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) Engine.Out.WriteLine("sound: " + oneShot.name);
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class CanvasRenderer : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>Plays one state of stateLength seconds, on unscaled time, from each enable; when it
    /// has played, its behaviours get OnStateExit. Parameters are kept, triggers as set flags.</summary>
    public class Animator : Behaviour
    {
        public float stateLength;
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        [NonSerialized] public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        [NonSerialized] float played;
        [NonSerialized] bool exited;

        void OnEnable()
        {
            played = 0;
            exited = false;
        }

        void Update()
        {
            if (exited || stateLength <= 0) return;
            // Counts unscaled time, so timeScale 0 does not stall it; Unity's Animator in its
            // default update mode follows timeScale.
            played += Time.unscaledDeltaTime;
            // The tolerance lets a sum that falls a hair short through float rounding still end
            // the state: 0.99995 against a stateLength of 1 exits.
            if (played + 1e-4f < stateLength) return;
            exited = true;
            foreach (StateMachineBehaviour b in behaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool v) && v;
        }

        public void SetTrigger(string name)
        {
            // The flag stays set until it is changed; in Unity, a transition that uses a trigger
            // resets it.
            parameters[name] = true;
        }
    }
}
