// Stand-in for the Unity player (UnityEngine is not to be had here): the frame loop, scenes,
// time, input, immediate-mode GUI, PlayerPrefs and the platform calls that the game's scripts
// make. `Player` is the one class that Unity has not: the host (example/) registers the scenes
// with it and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public int frame;
            public float until;
        }

        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static string pendingLevel;
        internal static Vector2? click;
        internal static int loadedLevel;

        /// <summary>The last frame's buttons, labels and textures, one line each.</summary>
        public static readonly List<string> Gui = new List<string>();

        /// <summary>Scenes in build order: the first registered is level 0.</summary>
        public static void AddScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));

        internal static string SceneName(int index) => scenes[index].Key;

        /// <summary>Opens a scene afresh: every object goes, even those kept across loads.</summary>
        public static void Load(string name) => Load(name, false);

        internal static void Load(string name, bool keepMarked)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
                return;
            }
            objects.RemoveAll(o => !(keepMarked && o.keep));
            destroyed.Clear();
            DropOrphanCoroutines();
            loadedLevel = index;
            Console.WriteLine("[scene] " + name);
            scenes[index].Value();
        }

        /// <summary>One frame with a click at (x, y), screen pixels from the top-left.</summary>
        public static void Click(float x, float y)
        {
            click = new Vector2(x, y);
            Frame();
        }

        /// <summary>One frame with one touch at (x, y), screen pixels from the bottom-left.</summary>
        public static void Touch(float x, float y, TouchPhase phase)
        {
            Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
            Frame();
        }

        /// <summary>One frame of 1/60 s: Start, Update, coroutines, OnGUI, then destroys and loads.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live.Where(Live)) Call(b, "Update");
            foreach (var c in coroutines.ToArray())
                if (c.frame < Time.frameCount && c.until <= Time.time && c.owner.gameObject.activeSelf && coroutines.Contains(c))
                    Step(c);
            GUI.matrix = Matrix4x4.identity;
            Gui.Clear();
            foreach (var b in Behaviours().Where(Live)) Call(b, "OnGUI");
            click = null;
            Input.touches = new Touch[0];
            foreach (var target in destroyed)
            {
                if (target is GameObject o) objects.Remove(o);
                else if (target is Component c) c.gameObject.components.Remove(c);
            }
            destroyed.Clear();
            DropOrphanCoroutines();
            if (pendingLevel != null)
            {
                string name = pendingLevel;
                pendingLevel = null;
                Load(name, true);
            }
        }

        /// <summary>A coroutine ends with its behaviour or its object.</summary>
        static void DropOrphanCoroutines() =>
            coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject) || !c.owner.gameObject.components.Contains(c.owner));

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Checked at each call, since an earlier script may disable a later one.</summary>
        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf;

        internal static MethodInfo Method(Type type, string name) =>
            type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);

        /// <summary>Calls a message method if the component has it; an exception is logged, as Unity does.</summary>
        internal static bool Call(Component target, string name)
        {
            var method = Method(target.GetType(), name);
            if (method == null) return false;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, name = name, routine = routine };
            coroutines.Add(c);
            Step(c);
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                    return;
                }
            }
            catch (Exception e)
            {
                coroutines.Remove(c);
                Debug.LogError(e);
                return;
            }
            c.frame = Time.frameCount;
            c.until = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0f);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
        public static int frameCount;
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel => Player.loadedLevel;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Player.pendingLevel = name;

        public static void LoadLevel(int index) => Player.pendingLevel = Player.SceneName(index);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Touches of the frame, set by the host; bottom-left origin.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
    }

    /// <summary>Keeps what is drawn as lines; a click is used up by the first button that holds it.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect screen = ToScreen(position);
            Player.Gui.Add("button " + style?.name + " " + Place(screen));
            if (Player.click is Vector2 c && screen.Contains(c))
            {
                Player.click = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style) => Player.Gui.Add("label \"" + text + "\" " + style?.name);

        public static void DrawTexture(Rect position, Texture image) => Player.Gui.Add("texture " + image?.name + " " + Place(ToScreen(position)));

        static Rect ToScreen(Rect r)
        {
            Vector3 min = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0));
            Vector3 max = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        static string Place(Rect r) => string.Join(" ", new[] { r.x, r.y, r.width, r.height }.Select(v => v.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>In memory; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    /// <summary>The device's activity indicator: a line is printed in place of the spinner.</summary>
    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;
        public static void StartActivityIndicator() => Console.WriteLine("[indicator] " + style);
    }
}
