// Stand-in for the Unity engine's objects and components (UnityEngine is not to be had here):
// only the members that the game's scripts, the example and the tests call, doing the plain
// work that design.md lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type) =>
            Player.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object target)
        {
            if (target != null) Player.destroyed.Add(target);
        }

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only an empty object is made, carrying the source's name plus "(Clone)", its tag,
            // and the given position and rotation, and an original that is not a GameObject throws
            // on the cast; Unity copies every component and child and accepts any Object.
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        /// <summary>Awake runs here, as in Unity.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs even when the object is inactive, unlike Unity, which delays Awake until
            // the object is first active.
            if (component is MonoBehaviour) Player.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Calls the method of that name on every component that has one.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components.ToArray()) received |= Player.Call(component, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Player.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName) =>
            Player.StartCoroutine(this, methodName, (IEnumerator)Player.Method(GetType(), methodName).Invoke(this, null));

        public void StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, null, routine);

        public void StopCoroutine(string methodName) =>
            Player.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: Unity adds the required component along with the script, while this
        /// stub adds nothing.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class GUIStyle
    {
        public string name;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    /// <summary>Prints a line for each sound, in place of playing it.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("[audio] play " + clip?.name);
        public void PlayOneShot(AudioClip sound) => Console.WriteLine("[audio] one shot " + sound?.name);
    }

    public class AnimationState
    {
        public bool enabled;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// An unknown clip name makes a new state here, unlike Unity, which returns null.
        /// </summary>
        public AnimationState this[string clip] => states.TryGetValue(clip, out var state) ? state : states[clip] = new AnimationState();

        /// <summary>Plays one clip and stops the others.</summary>
        public void Play(string clip)
        {
            foreach (var state in states.Values) state.enabled = false;
            this[clip].enabled = true;
        }
    }

    /// <summary>Moves its object straight towards the destination; no navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 velocity;

        public bool SetDestination(Vector3 target)
        {
            Vector3 way = target - transform.position;
            float step = speed * Time.deltaTime;
            Vector3 move = way.magnitude <= step ? way : way.normalized * step;
            transform.position = transform.position + move;
            if (Time.deltaTime > 0) velocity = move / Time.deltaTime;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>A screen-space image; drawn by nothing here, hit-tested on its pixelInset.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest SphereCollider on the ray, skipping one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            Vector3 dir = direction.normalized;
            float nearest = maxDistance;
            foreach (var o in Player.objects.Where(o => o.activeSelf))
                foreach (var sphere in o.components.OfType<SphereCollider>())
                {
                    Vector3 toCenter = o.transform.position - origin;
                    float r2 = sphere.radius * sphere.radius, along = Vector3.Dot(toCenter, dir);
                    float miss2 = Vector3.Dot(toCenter, toCenter) - along * along;
                    if (Vector3.Dot(toCenter, toCenter) <= r2 || along < 0 || miss2 > r2) continue;
                    float distance = along - MathF.Sqrt(r2 - miss2);
                    if (distance > nearest) continue;
                    nearest = distance;
                    hit = new RaycastHit { point = origin + dir * distance, transform = o.transform };
                }
            return hit.transform != null;
        }
    }
}
