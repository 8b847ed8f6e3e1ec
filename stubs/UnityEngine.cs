// Stand-in for the Unity engine's core (UnityEngine): objects, components, transforms and the
// player loop that runs the scripts. It is not Unity; it holds what the game's scripts call, and
// PlayerLoop, which lets the example and the tests drive frames and the mouse.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                PlayerLoop.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here: no OnEnable or OnDisable is sent, as Unity would.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next RunFrame here, while Unity calls it inside AddComponent
            // when the object is active.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped in silence; Unity's SendMessage by default
            // logs an error when no component has the method.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain flag; in Unity, changing it also sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.waits.Add(new PlayerLoop.Wait { behaviour = this, methodName = methodName, at = Time.time + time });
        }

        public bool IsInvoking()
        {
            return PlayerLoop.waits.Exists(w => w.behaviour == this && w.routine == null);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.waits.RemoveAll(w => w.behaviour == this && w.methodName == methodName);
        }

        public void StartCoroutine(string methodName, object value)
        {
            PlayerLoop.Step(new PlayerLoop.Wait { behaviour = this, routine = (IEnumerator)Call(methodName, value) });
        }

        internal object Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            // DoNotWrapExceptions lets a script's exception leave RunFrame and stop the rest of
            // the frame; Unity logs such an exception and goes on with the next script.
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // Only offsets add up here: a parent's rotation and scale do not touch a child's world
            // position, as they would in Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        internal void Remove()
        {
            parentTransform?.children.Remove(this);
            foreach (Transform child in children.ToArray())
                Object.Destroy(child.gameObject);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's own part: runs one frame of the scripts and feeds them the mouse.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Wait
        {
            public MonoBehaviour behaviour;
            public string methodName;
            public IEnumerator routine;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Wait> waits = new List<Wait>();
        static int frameCount;
        static bool buttonDown, wasDown;
        static GameObject pressed;

        public const float frameRate = 60f;
        public const float timeTolerance = 0.0001f;

        /// <summary>
        /// Every object, the inactive ones too, as the host sees the scene.
        /// </summary>
        public static GameObject[] allObjects
        {
            get { return objects.ToArray(); }
        }

        public static void Reset()
        {
            objects.Clear();
            toDestroy.Clear();
            waits.Clear();
            frameCount = 0;
            Time.time = 0f;
            buttonDown = wasDown = false;
            pressed = null;
            Input.mousePosition = Vector3.zero;
            PlayerPrefs.values.Clear();
            AudioListener.volume = 1f;
            Application.platform = RuntimePlatform.LinuxPlayer;
            SceneManager.Reset();
        }

        public static void Press(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            buttonDown = true;
        }

        public static void Move(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
        }

        public static void Release()
        {
            buttonDown = false;
        }

        public static void RunFrame()
        {
            frameCount++;
            Time.time = frameCount / frameRate;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            }
            SendMouseEvents();
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.awoken || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
                    continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
            foreach (Wait wait in waits.Where(w => w.at <= Time.time + timeTolerance).OrderBy(w => w.at).ToArray())
            {
                waits.Remove(wait);
                if (wait.behaviour.destroyed)
                    continue;
                if (wait.routine == null)
                    wait.behaviour.Call(wait.methodName);
                else
                    Step(wait);
            }
            DestroyPending();
        }

        internal static void Step(Wait wait)
        {
            if (!wait.routine.MoveNext())
                return;
            WaitForSeconds seconds = wait.routine.Current as WaitForSeconds;
            wait.at = Time.time + (seconds == null ? 0.0001f : seconds.seconds);
            waits.Add(wait);
        }

        internal static void Unload()
        {
            foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
                Object.Destroy(gameObject);
            DestroyPending();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.destroyed);
        }

        static void SendMouseEvents()
        {
            if (buttonDown && !wasDown)
            {
                pressed = HitObject();
                pressed?.SendMessage("OnMouseDown", null);
            }
            else if (buttonDown && pressed != null)
                pressed.SendMessage("OnMouseDrag", null);
            else if (!buttonDown && wasDown && pressed != null)
                pressed.SendMessage("OnMouseUp", null);
            wasDown = buttonDown;
        }

        static GameObject HitObject()
        {
            // Only BoxCollider boxes are tested, by x and y alone, and the one with the lowest min
            // z wins; Unity casts a ray from the camera against every kind of collider.
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return objects
                .Select(o => o.GetComponent<BoxCollider>())
                .Where(c => c != null && c.enabled && c.gameObject.activeInHierarchy)
                .Where(c => point.x >= c.bounds.min.x && point.x <= c.bounds.max.x && point.y >= c.bounds.min.y && point.y <= c.bounds.max.y)
                .OrderBy(c => c.bounds.min.z)
                .Select(c => c.gameObject)
                .FirstOrDefault();
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj.destroyed)
                    continue;
                // No OnDestroy is called on the removed scripts, unlike Unity.
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    objects.Remove(gameObject);
                    gameObject.transform.Remove();
                    foreach (Component component in gameObject.components)
                        component.destroyed = true;
                }
                else
                    ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }
    }
}
