// Stand-in for the Unity engine, not Unity itself: the object hierarchy that the scripts use
// (Object, GameObject, Component, Transform, MonoBehaviour), kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Only a GameObject can be copied here; any other Object, a component included, throws
        /// InvalidCastException, unlike Unity, which copies a component's whole object and returns
        /// the copy's component.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Engine.Clone((GameObject)original, parent); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        // Carried out at the end of the frame.
        public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }
        /// <summary>
        /// Destroy here takes only a GameObject, so a component passed to it or to this throws
        /// InvalidCastException, unlike Unity, where that removes just the component.
        /// </summary>
        public static void DestroyObject(Object obj) { Destroy(obj); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true, asset, destroyed;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.roots.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        internal GameObject(string name, bool active) { this.name = name; this.active = active; }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component component = Attach((Component)Activator.CreateInstance(componentType, true));
            Engine.Refresh(this);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // The object itself always; its children only while active in the hierarchy, unless
        // includeInactive.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Engine.Tree(this).Where(g => g == this || includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.Scene().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                // The local position is left as it was, so the world position follows the new
                // parent, unlike Unity's parent setter, which keeps the world position.
                if (_parent == null) Engine.roots.Remove(gameObject); else _parent.children.Remove(this);
                _parent = value;
                if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
                Engine.Refresh(gameObject);
            }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }
        /// <summary>
        /// Only local positions are summed, with no rotation or scale, unlike Unity.
        /// </summary>
        public Vector3 position { get { return _parent == null ? localPosition : _parent.position + localPosition; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A path of child names, "a/b/c", through children active or not.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool awoken, enabled, started;
    }
}
