// Stand-in for the Unity engine (plain: lets the code run, renders nothing): UnityEngine.Object.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        static int lastserial;

        // Creation order: later objects win ties (colliders) and run later (messages).
        internal int serial = ++lastserial;
        internal bool destroyed;
        string objname;

        public string name
        {
            get { return this is Component c && c.go != null ? c.go.name : objname; }
            set
            {
                if (this is Component c && c.go != null) c.go.name = value;
                else objname = value;
            }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, null)) return IsNull(b);
            if (ReferenceEquals(b, null)) return IsNull(a);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return serial;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal Object CloneShallow()
        {
            Object o = (Object)MemberwiseClone();
            o.serial = ++lastserial;
            return o;
        }

        /// <summary>Removed at the end of the frame (with OnDisable / OnDestroy).</summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        /// <summary>Moves a root object into the scene that single loads keep.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.sceneData = Engine.ddolscene;
        }

        /// <summary>The first live T on an active object, in creation order.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in Engine.components.ToArray())
            {
                if (c.destroyed || !c.go.activeInHierarchy) continue;
                if (c is T t) return t;
            }
            foreach (GameObject go in Engine.objects)
            {
                if (!go.destroyed && go.activeInHierarchy && go is T t) return t;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Engine.Clone(original, parent);
        }
    }
}
