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

        public bool CompareTag(string tag)
        {
            return m_GameObject.CompareTag(tag);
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

        public bool TryGetComponent<T>(out T component)
        {
            return m_GameObject.TryGetComponent(out component);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            m_GameObject.GetComponents(results);
        }

        public Component[] GetComponents(Type type)
        {
            return m_GameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type t)
        {
            return m_GameObject.GetComponentInChildren(t);
        }

        public Component GetComponentInChildren(Type t, bool includeInactive)
        {
            return m_GameObject.GetComponentInChildren(t, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            m_GameObject.GetComponentsInChildren(results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            m_GameObject.GetComponentsInChildren(includeInactive, result);
        }

        public Component[] GetComponentsInChildren(Type t)
        {
            return m_GameObject.GetComponentsInChildren(t);
        }

        public Component[] GetComponentsInChildren(Type t, bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren(t, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentInParent<T>(includeInactive);
        }

        public Component GetComponentInParent(Type t)
        {
            return m_GameObject.GetComponentInParent(t);
        }

        public T[] GetComponentsInParent<T>()
        {
            return m_GameObject.GetComponentsInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInParent<T>(includeInactive);
        }

        public Component[] GetComponentsInParent(Type t, bool includeInactive)
        {
            return m_GameObject.GetComponentsInParent(t, includeInactive);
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

        public void SendMessageUpwards(string methodName)
        {
            m_GameObject.SendMessageUpwards(methodName);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            m_GameObject.SendMessageUpwards(methodName, value);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            m_GameObject.SendMessageUpwards(methodName, options);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            m_GameObject.SendMessageUpwards(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            m_GameObject.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            m_GameObject.BroadcastMessage(methodName, parameter);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            m_GameObject.BroadcastMessage(methodName, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            m_GameObject.BroadcastMessage(methodName, parameter, options);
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
