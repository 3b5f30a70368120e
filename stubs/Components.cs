// Plain stand-in for the Unity engine: Component, Transform, MonoBehaviour and AudioSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        protected Component() { }

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        internal override string GetName() { return owner.name; }
        internal override void SetName(string value) { owner.name = value; }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Transform parent { get { return parentTransform; } }

        public int childCount { get { return children.Count; } }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return children[index];
        }

        /// <summary>Null makes it a root; otherwise it goes last among the parent's children.</summary>
        public void SetParent(Transform parent)
        {
            Detach();
            parentTransform = parent;
            if (parent is null)
                Engine.roots.Add(owner);
            else
                parent.children.Add(this);
        }

        /// <summary>
        /// The worldPositionStays argument is ignored in this stub, so reparenting never adjusts
        /// the transform, unlike Unity, which keeps the world position when it is true.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            SetParent(parent);
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = parentTransform?.children;
            if (siblings != null)
            {
                siblings.Remove(this);
                siblings.Add(this);
            }
            else if (Engine.roots.Remove(owner))
            {
                Engine.roots.Add(owner);
            }
        }

        /// <summary>Takes it from its parent's children, or from the roots.</summary>
        internal void Detach()
        {
            if (!(parentTransform is null))
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(owner);
            parentTransform = null;
        }
    }

    public class RectTransform : Transform
    {
        internal RectTransform() { }
    }

    public class MonoBehaviour : Component
    {
        internal bool registered;
        internal bool started;

        /// <summary>Runs at once up to the first yield; later steps run in the frame's coroutine step.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new ArgumentNullException(nameof(routine));
            // No check for an inactive GameObject here, unlike Unity, which refuses to start a
            // coroutine on an inactive object and logs an error.
            Engine.StartCoroutine(this, routine);
            return new Coroutine();
        }

        /// <summary>Starts the parameterless instance method of that name that returns IEnumerator.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.FindMessage(GetType(), methodName, Type.EmptyTypes);
            if (method != null && method.ReturnType == typeof(IEnumerator))
                return StartCoroutine((IEnumerator)method.Invoke(this, null));
            Console.Error.WriteLine("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Nothing is played in this stub: it only logs the clip's name.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
                Debug.Log("Sound: " + clip.name);
        }
    }
}
