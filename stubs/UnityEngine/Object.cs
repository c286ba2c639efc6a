// Stand-in for the engine's objects (UnityEngine), not the engine: only the members the game's
// scripts call, plus what the host (example/) needs to build a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            // Only a GameObject can be copied here, and a component original fails the cast,
            // unlike Unity, which copies the component's whole object and returns the copied
            // component.
            GameObject go = Clone((GameObject)original, map);
            foreach (object copy in map.Values)
                if (copy is Component) Remap(copy, map);
            go.transform.position = position;
            go.transform.rotation = rotation;
            Engine.Awake(go);
            return go;
        }

        static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.eulerAngles = source.transform.eulerAngles;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // Every field is copied, private and unserialized ones too, and references other
                // than arrays and engine objects stay shared, unlike Unity, which copies only
                // serialized fields.
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, map).transform.parent = go.transform;
            return go;
        }

        // References inside the clone point at the clone's own parts, as the engine does.
        static void Remap(object copy, Dictionary<object, object> map)
        {
            for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is System.Array array)
                    {
                        array = (System.Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) is Object o && map.ContainsKey(o)) array.SetValue(map[o], i);
                        field.SetValue(copy, array);
                    }
                    else if (value is Object o && map.ContainsKey(o)) field.SetValue(copy, map[o]);
                }
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            // Destroying anything but a GameObject, a component say, does nothing here, unlike
            // Unity, which removes the component.
            if (obj is GameObject go) Engine.destroys.Add((go, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        internal bool kept, prefab, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.loading) Engine.Awake(this);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Engine.loading) Engine.Awake(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.Live().Find(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.Live().Find(go => go.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Live().FindAll(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Transform : Component
    {
        Vector3 _position;
        Transform _parent;
        public Vector3 eulerAngles;
        public readonly List<Transform> children = new List<Transform>();

        // Positions are world positions; moving a transform carries its children along.
        public Vector3 position
        {
            get { return _position; }
            set
            {
                foreach (Transform child in children) child.position = child.position + (value - _position);
                _position = value;
            }
        }

        public Vector3 localEulerAngles
        {
            // Local angles equal world angles here, unlike Unity, where localEulerAngles are
            // relative to the parent.
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
            // Turning a transform leaves its children where they are, unlike Unity, where children
            // turn and move with their parent.
            set { eulerAngles = value.eulerAngles; }
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }
    }
}
