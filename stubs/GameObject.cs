// Plain stand-in for the Unity engine: GameObject, the node of the scene hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keepOnLoad;
        internal bool isPrefab;
        private readonly Transform ownTransform;

        /// <summary>A new GameObject is a root of the current scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool asRoot)
        {
            this.name = name;
            ownTransform = new RectTransform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (asRoot)
                Engine.roots.Add(this);
        }

        /// <summary>Always a RectTransform, also the first component.</summary>
        public Transform transform { get { return ownTransform; } }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; !(t is null); t = t.parentTransform)
                    if (!t.owner.active)
                        return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && !InPrefab)
            {
                Engine.Register(behaviour);
                Engine.Send(behaviour, "Awake");
            }
            return component;
        }

        /// <summary>The first component assignable to T, or null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.isDestroyed && c is T found)
                    return found;
            return default(T);
        }

        /// <summary>The first GameObject active in the hierarchy with that name, depth first from the roots.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.ActiveInScene())
                if (go.name == name)
                    return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Engine.ActiveInScene())
                if (go.tag == tag)
                    return go;
            return null;
        }

        /// <summary>True when the root of its hierarchy was taken out of the scene as a prefab.</summary>
        internal bool InPrefab
        {
            get
            {
                Transform t = ownTransform;
                while (!(t.parentTransform is null))
                    t = t.parentTransform;
                return t.owner.isPrefab;
            }
        }
    }
}
