// Stand-in for the Unity engine (plain: lets the code run, renders nothing): Component and Behaviour.
namespace UnityEngine
{
    /// <summary>A part of a GameObject; the lookups and SendMessage go to its object.</summary>
    public class Component : Object
    {
        internal GameObject go;

        /// <summary>
        /// Unity gives a component made with new no object; here the constructor takes it from
        /// Engine.constructingowner.
        /// </summary>
        public Component()
        {
            go = Engine.constructingowner;
        }

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go?.transform; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return go.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            go.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            go.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            go.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            go.SendMessage(methodName, value, options);
        }
    }

    /// <summary>A component that can be switched on and off (OnEnable / OnDisable).</summary>
    public class Behaviour : Component
    {
        internal bool enabledvalue = true;

        public bool enabled
        {
            get { return enabledvalue; }
            set
            {
                if (enabledvalue == value) return;
                enabledvalue = value;
                Engine.RefreshComponent(this);
            }
        }

        /// <summary>
        /// Internal here, whereas Unity's Behaviour.isActiveAndEnabled is public, so game scripts
        /// cannot read it from this stub.
        /// </summary>
        internal bool isActiveAndEnabled
        {
            get { return enabledvalue && !destroyed && go != null && go.activeInHierarchy; }
        }
    }
}
