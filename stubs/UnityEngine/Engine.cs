// A stand-in for the Unity engine, not the engine: the host's loop (messages, frames, coroutines,
// input, scene loads) and the engine's static services, done plainly. Engine and the setters of
// Input are the stand-in's own: they play the part of the engine's loop and of the player's hands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();

        /// <summary>
        /// One frame: time, Start once, Update, due coroutines, OnGUI, then the frame's Destroy calls.
        /// </summary>
        public static void Step()
        {
            List<Coroutine> waiting = coroutines.ToList();
            Time.time += Time.deltaTime;
            foreach (Animation animation in Live<Animation>())
                animation.Advance(Time.deltaTime);
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                if (Call(behaviour, "Start", null) is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            }
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                Call(behaviour, "Update", null);
            foreach (Coroutine coroutine in waiting)
                if (coroutine.owner == null || !coroutine.owner.gameObject.active || Time.time >= coroutine.wake && !coroutine.Resume())
                    coroutines.Remove(coroutine);
            GUI.drawn.Clear();
            // OnGUI runs once per frame here, whereas Unity calls it once per GUI event, which
            // means several times a frame for layout and repaint.
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                Call(behaviour, "OnGUI", null);
            foreach (Object obj in doomed)
            {
                obj.destroyed = true;
                if (obj is Component component)
                    component.gameObject.components.Remove(component);
                else
                    objects.Remove((GameObject)obj);
            }
            doomed.Clear();
            Input.down.Clear();
            Input.up.Clear();
        }

        /// <summary>
        /// Empties the scene and sets time, input and the loaded level back to their start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            Time.time = 0;
            Input.down.Clear();
            Input.up.Clear();
            Input.buttons.Clear();
            Input.axes.Clear();
            Input.mousePosition = default;
            Application.loadedLevelName = null;
        }

        internal static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.active && !o.gone).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();

        internal static object Call(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (behaviour == null || method == null)
                return null;
            object[] arguments = method.GetParameters().Length == 1 ? new[] { value } : null;
            return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal float wake;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs to the next yield; a yielded null waits for the next frame.
        internal bool Resume()
        {
            if (!routine.MoveNext())
                return false;
            // Any yielded value other than WaitForSeconds resumes on the next frame here,
            // including a nested Coroutine, which Unity would wait to finish.
            wake = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        // Down or up for the current frame only.
        public static void PressKey(KeyCode key) => down.Add(key);
        public static void ReleaseKey(KeyCode key) => up.Add(key);

        public static void SetButton(string buttonName, bool held)
        {
            if (held)
                buttons.Add(buttonName);
            else
                buttons.Remove(buttonName);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Every frame lasts exactly 0.02 s here, while Unity's deltaTime is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1920 by 1080 here, while Unity reports the size of the real window
        /// or display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // No scene files here: the load only removes the objects that were not kept.
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject obj in Engine.objects.Where(o => !o.kept))
                obj.destroyed = true;
            Engine.objects.RemoveAll(o => !o.kept);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble never returns 1, so max is never returned here, while Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Physics
    {
        // The nearest collider whose sphere the ray passes through; one the ray starts in is missed.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider collider in Engine.Live<Collider>())
            {
                Vector3 to = collider.transform.position - ray.origin;
                float along = Vector3.Dot(to, ray.direction);
                if (to.magnitude > 0.5f && along >= 0 && along < nearest && (to - ray.direction * along).magnitude <= 0.5f)
                {
                    nearest = along;
                    hitInfo.collider = collider;
                }
            }
            return (object)hitInfo.collider != null;
        }
    }

    public static class GUI
    {
        // What OnGUI drew this frame, since nothing is drawn.
        public static readonly List<Texture> drawn = new List<Texture>();

        public static Color color { get; set; } = new Color(1, 1, 1, 1);

        public static void DrawTexture(Rect position, Texture image) => DrawTexture(position, image, ScaleMode.StretchToFill, true, 0);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => drawn.Add(image);
    }
}
