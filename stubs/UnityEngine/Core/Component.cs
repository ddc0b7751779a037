// Stand-in for the Unity engine: Component, something attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        // Lifecycle state kept by the frame driver: Awake sent, OnEnable sent (and no OnDisable since).
        internal bool m_Awoken;
        internal bool m_EnableSent;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return (object)m_GameObject != null ? m_GameObject.m_Transform : null; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            m_GameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            m_GameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            m_GameObject.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            m_GameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            m_GameObject.BroadcastMessage(methodName, parameter);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            m_GameObject.BroadcastMessage(methodName, options);
        }

        // Hooks for the engine's own components (stand-in only, not Unity API): called by the frame driver
        // at the same points as the MonoBehaviour messages.
        internal virtual void StandInAwake()
        {
        }

        internal virtual void StandInOnEnable()
        {
        }

        internal virtual void StandInOnDisable()
        {
        }

        internal virtual void StandInOnDestroy()
        {
        }

        internal virtual void StandInUpdate()
        {
        }
    }
}
