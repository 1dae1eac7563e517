/*
 * Two MonoBehaviours relay events: one wraps an inspector-configured UnityEvent so listeners can
 * be added, removed and fired at runtime, and the other holds one OnSender delegate and forwards a
 * string to it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace EscapeSystem
{
    //動的にイベントを登録するためのクラス
    public class AddEventSystem : MonoBehaviour
    {
        [SerializeField]
        private UnityEvent addevent = null;

        public void AddEvent(UnityAction unityaction)
        {
            addevent.AddListener(unityaction);
        }

        public void RemoveEvent(UnityAction unityaction)
        {
            addevent.RemoveListener(unityaction);
        }

        public void Execute()
        {
            addevent.Invoke();
        }
    }

    public class SenderSystem : MonoBehaviour
    {
        protected OnSender sender = null;

        public void AddEvent(OnSender senderevent)
        {
            // Assignment replaces any earlier delegate instead of combining, so only the most
            // recent one receives values.
            sender = senderevent;
        }

        public void OnStartEvent(string value)
        {
            // Does nothing until AddEvent has stored a delegate.
            if (sender != null) sender(value);
        }
    }
}
