// A stand-in for the Unity engine and TextMeshPro's TMP_Text, not part of the game: the members src/ calls,
// plus SendMessage, Engine.Load and Engine.Frame. No rendering, animation, physics, sound or scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scene's objects.
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();

        static void Each(string message)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeSelf && objects.Contains(go))
                {
                    go.SendMessage(message);
                }
            }
        }

        public static void Load()
        {
            Each("Awake");
            Each("OnEnable");
            Each("Start");
        }

        public static void Frame(float seconds)
        {
            Time.frameTime = seconds;
            Each("Update");
            coroutines.RemoveAll(c => !c.MoveNext());
            Each("LateUpdate");
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// The copy keeps the original's name and gets no Awake or OnEnable, unlike Unity, which
        /// appends "(Clone)" and wakes an active copy at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = position;
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at once, unlike Unity, which destroys it after the current
        /// frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.objects.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes, unlike Unity, which also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component gets no Awake or OnEnable, unlike Unity, which calls them at once
            // on an active object.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null)
                {
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }

        public static GameObject Find(string n) => Engine.objects.Find(g => g.activeSelf && g.name == n);
        public static GameObject FindGameObjectWithTag(string t) => Engine.objects.Find(g => g.activeSelf && g.tag == t);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        // Runs to the first yield now, then a step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever a routine yields, it resumes on the next Frame, unlike Unity, which honours
            // waits such as WaitForSeconds.
            if (routine.MoveNext())
            {
                Engine.coroutines.Add(routine);
            }
        }
    }

    public class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public enum Space
    {
        Self
    }

    public class Transform : Component
    {
        // No parents here, so localPosition is position.
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 localPosition { get => position; set => position = value; }

        /// <summary>
        /// relativeTo is ignored and each axis angle is summed modulo 360, keeping a negative sign,
        /// unlike Unity, which composes rotations and reports angles from 0 to 360.
        /// </summary>
        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dist = Distance(current, target);
            return dist <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / dist);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public struct Vector2
    {
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Animator : Component
    {
        public string playing;
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void Play(string stateName) => playing = stateName;
        public void SetInteger(string n, int value) => integers[n] = value;
        public int GetInteger(string n) => integers.GetValueOrDefault(n);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float frameTime;

        public static float deltaTime => frameTime * timeScale;
    }

    public static class Shader
    {
        static Dictionary<int, float> floats = new Dictionary<int, float>();

        public static int PropertyToID(string n) => n.GetHashCode();
        public static void SetGlobalFloat(int id, float value) => floats[id] = value;
        public static float GetGlobalFloat(string n) => floats.GetValueOrDefault(PropertyToID(n));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last asked for, by name or index.
        public static object requested;

        public static void LoadScene(string sceneName) => requested = sceneName;
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
