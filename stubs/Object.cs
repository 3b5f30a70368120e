// Plain stand-in for the Unity engine: the base of every engine object.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool isDestroyed;

        protected Object() { }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return objectName; }
        internal virtual void SetName(string value) { objectName = value; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (original is null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go)
                return Engine.Clone(go, out _);
            if (original is Component component)
            {
                Engine.Clone(component.gameObject, out Dictionary<Object, Object> copies);
                return copies[component];
            }
            Object copy = (Object)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
                Engine.RequestDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Any GameObject gets the flag here, a child included, unlike Unity, which only keeps
            // root GameObjects and warns for others; LoadScene in this stub reads the flag only on
            // roots.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null))
                go.keepOnLoad = true;
        }

        /// <summary>The first component of type T on an active GameObject of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.ActiveInScene())
            {
                T found = go.GetComponent<T>();
                if (!(found is null))
                    return found;
            }
            return null;
        }

        private static bool IsNull(Object o)
        {
            return o is null || o.isDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }
    }
}
