// Stand-in for the Unity engine, which is not rebuilt here: the object model (Object, GameObject,
// Component, Transform, MonoBehaviour) with only the members the game's scripts call, plus
// AddComponent and the child list that a host needs to build and read its scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";

        /// <summary>
        /// Only a GameObject can be copied here, because of the cast below; Unity's Instantiate
        /// also accepts a component and copies its whole object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = GameObject.CopyTree((GameObject)original, copies);
            copy.name += "(Clone)";
            // Fields that point inside the original point at the copy's own parts.
            foreach (Component component in copies.Values.OfType<Component>())
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    field.SetValue(component, Remap(field.GetValue(component), copies));
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object target)
                return copies.TryGetValue(target, out Object copy) ? copy : target;
            if (value is not Array array)
                return value;
            var result = (Array)array.Clone();
            for (int i = 0; i < result.Length; i++)
                result.SetValue(Remap(result.GetValue(i), copies), i);
            return result;
        }

        /// <summary>
        /// Takes only a GameObject, which is removed at the end of the frame. Unity's Destroy also
        /// accepts a component and removes just that component, whereas this cast throws.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        /// <summary>
        /// With no argument the name stays empty here, whereas Unity names a new object "New Game
        /// Object".
        /// </summary>
        public GameObject(string name = "") : this(name, true)
        {
            Attach(new Transform());
        }

        GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf = active;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            // As Unity's serializer does, public arrays and strings start empty, not null.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (field.GetValue(component) == null && (field.FieldType.IsArray || field.FieldType == typeof(string)))
                    field.SetValue(component, field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : "");
            return component;
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name, original.activeSelf);
            copies[original] = copy;
            foreach (Component component in original.components)
            {
                Component clone = copy.Attach((Component)component.Clone());
                copies[component] = clone;
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
            }
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found)
                    return found;
            return default;
        }
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Adds the angles straight onto eulerAngles with no wrapping, so they can grow past 360.
        /// Unity composes a rotation and reads eulerAngles back within 0 to 360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Engine.log.WriteLine(message);

        // Awake, Start and Update are private in the scripts, as Unity allows.
        internal void Call(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.CreateDelegate<Action>(this)();
    }
}
