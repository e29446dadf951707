// A stand-in for the Unity engine, not the engine: the objects and components that the game's
// scripts reach, doing their part plainly. Art is absent: clips, sounds and textures are blank.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        internal virtual bool gone => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool a_gone = (object)a == null || a.gone, b_gone = (object)b == null || b.gone;
            return a_gone || b_gone ? a_gone && b_gone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        // Applied at the end of the frame.
        public static void Destroy(Object obj)
        {
            if ((object)obj != null)
                Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                // Each component is a shallow copy, so its fields still point at the original's
                // objects, whereas Unity points references inside the copied object at their
                // copies.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.started = false;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public string tag = "Untagged";
        public Transform transform { get; internal set; }
        public bool activeSelf => active;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => active = value;

        /// <summary>
        /// Calls the method on each script of the object, with the value when it takes a parameter.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently here, while Unity's SendMessage
            // requires a receiver by default and logs an error when there is none.
            if (active)
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                    Engine.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);

        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Light light => GetComponent<Light>();
        public Collider collider => GetComponent<Collider>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool gone => destroyed || gameObject.gone;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Light light => gameObject.light;
        public Collider collider => gameObject.collider;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // The routine runs to its first yield at once, then on from frame to frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.Resume())
                Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    // Every collider is taken for a sphere of radius 0.5 around its object.
    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class Light : Behaviour { }
    public class GUITexture : Behaviour { }
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public static Texture2D whiteTexture { get; } = new Texture2D();
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
        public Vector2 pixelOffset { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Pause is called here, however long the clip is, while in
        /// Unity it turns false once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        /// <summary>
        /// A disabled camera can be returned here, while Unity's Camera.main gives only an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // A pinhole camera: the pixel's direction through the field of view, turned by the camera.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float scale = 2 * System.MathF.Tan(fieldOfView * System.MathF.PI / 360) / Screen.height;
            Vector3 direction = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public float speed = 1, time, length;
        internal bool enabled;
    }

    /// <summary>
    /// A state plays from its time at its speed until it passes its end (or 0 backward), then stops
    /// and rewinds to 0. Playing one clip stops the others; a cross-fade is a plain play.
    /// </summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; set; }
        public bool isPlaying => states.Values.Any(s => s.enabled);
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
        public bool IsPlaying(string name) => this[name]?.enabled == true;
        public bool Play() => clip != null && Play(clip.name);
        public void CrossFade(string animation) => Play(animation);

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation))
                return false;
            foreach (KeyValuePair<string, AnimationState> pair in states)
                pair.Value.enabled = pair.Key == animation;
            return true;
        }

        internal void Advance(float seconds)
        {
            foreach (AnimationState state in states.Values.Where(s => s.enabled))
            {
                state.time += state.speed * seconds;
                if (state.speed >= 0 ? state.time >= state.length : state.time <= 0)
                {
                    state.enabled = false;
                    state.time = 0;
                }
            }
        }
    }
}
