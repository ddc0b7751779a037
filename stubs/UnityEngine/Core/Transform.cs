// Stand-in for the Unity engine: Transform, parent/children and local/world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        protected Transform()
        {
        }

        internal static Transform CreateFor(GameObject go)
        {
            Transform t = new Transform();
            t.m_GameObject = go;
            return t;
        }

        public bool hasChanged { get; set; }

        // Hierarchy

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent != null && parent.m_Destroyed)
            {
                parent = null;
            }
            if (ReferenceEquals(parent, m_Parent))
            {
                return;
            }
            if ((object)parent != null && parent.IsChildOf(this))
            {
                Debug.LogError("Cannot set the parent of " + name + " to one of its own children.");
                return;
            }
            GameObject go = m_GameObject;
            bool wasLive = go.IsLive;
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            if ((object)m_Parent != null)
            {
                go.m_SceneHandle = root.m_GameObject.m_SceneHandle;
                go.m_IsAsset = root.m_GameObject.m_IsAsset;
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = parent;
            if ((object)parent != null)
            {
                parent.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                rotation = worldRot;
                position = worldPos;
                if ((object)m_Parent == null)
                {
                    m_LocalScale = worldScale;
                }
                else
                {
                    Vector3 ps = m_Parent.lossyScale;
                    m_LocalScale = new Vector3(SafeDiv(worldScale.x, ps.x), SafeDiv(worldScale.y, ps.y), SafeDiv(worldScale.z, ps.z));
                }
            }
            MarkChanged();
            bool isLive = go.IsLive;
            if (!wasLive && isLive)
            {
                EngineStandIn.ActivateHierarchy(go);
            }
            else if (wasLive && !isLive)
            {
                EngineStandIn.DeactivateHierarchy(go);
            }
            EngineStandIn.OnTransformParentChanged(this);
        }

        private static float SafeDiv(float a, float b)
        {
            return Math.Abs(b) < 1E-12f ? a : a / b;
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return m_Children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }

        public Transform Find(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform current = this;
            string[] parts = n.Split('/');
            foreach (string part in parts)
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if ((object)next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public bool IsChildOf(Transform parent)
        {
            if ((object)parent == null)
            {
                return false;
            }
            Transform t = this;
            while ((object)t != null)
            {
                if (ReferenceEquals(t, parent))
                {
                    return true;
                }
                t = t.m_Parent;
            }
            return false;
        }

        public void DetachChildren()
        {
            foreach (Transform child in m_Children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public int GetSiblingIndex()
        {
            if ((object)m_Parent == null)
            {
                return EngineStandIn.RootSiblingIndex(this);
            }
            return m_Parent.m_Children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, unlike Unity, where this reorders root objects
            // within their scene.
            if ((object)m_Parent == null)
            {
                return;
            }
            List<Transform> siblings = m_Parent.m_Children;
            siblings.Remove(this);
            index = Mathf.Clamp(index, 0, siblings.Count);
            siblings.Insert(index, this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        // Local values

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set
            {
                m_LocalPosition = value;
                MarkChanged();
            }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set
            {
                m_LocalRotation = Quaternion.Normalize(value);
                MarkChanged();
            }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set
            {
                m_LocalScale = value;
                MarkChanged();
            }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        // World values

        public Vector3 position
        {
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set
            {
                localPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set
            {
                localRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Multiplies the scales per axis and ignores rotation, so under a rotated parent with
        /// non-uniform scale the result can differ from Unity's lossyScale, which takes rotation
        /// into account: a child turned 90° about z under a parent scaled (2, 1, 1), with local
        /// scale one, gets (2, 1, 1) here but (1, 2, 1) in Unity.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                if ((object)m_Parent == null)
                {
                    return m_LocalScale;
                }
                return Vector3.Scale(m_Parent.lossyScale, m_LocalScale);
            }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
                return (object)m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        // Conversions

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
            return (object)m_Parent == null ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = (object)m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(SafeDiv(p.x, m_LocalScale.x), SafeDiv(p.y, m_LocalScale.y), SafeDiv(p.z, m_LocalScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            return Quaternion.Inverse(rotation) * direction;
        }

        // Movement

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.World)
            {
                position += translation;
            }
            else
            {
                position += TransformDirection(translation);
            }
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z), Space.Self);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = m_LocalRotation * q;
            }
            else
            {
                Quaternion r = rotation;
                rotation = r * (Quaternion.Inverse(r) * q * r);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Rotate(axis, angle, Space.Self);
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
            }
            else
            {
                rotation = Quaternion.AngleAxis(angle, axis) * rotation;
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            Vector3 pos = position;
            position = point + q * (pos - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target)
        {
            if ((object)target != null)
            {
                LookAt(target.position, Vector3.up);
            }
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1E-12f)
            {
                rotation = Quaternion.LookRotation(dir, worldUp);
            }
        }

        /// <summary>
        /// Flags only this transform and its direct children, while Unity also sets hasChanged on
        /// deeper descendants, whose world values change too.
        /// </summary>
        private void MarkChanged()
        {
            hasChanged = true;
            foreach (Transform child in m_Children)
            {
                child.hasChanged = true;
            }
        }
    }
}
