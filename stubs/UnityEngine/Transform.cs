// Stand-in for the Unity engine, not Unity: transforms in 2D (rotation about z only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds one local angle about z where Unity holds a full 3D rotation, so any turn about x or y
    /// set through rotation or eulerAngles is lost.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] float m_LocalAngle;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        float Angle { get { return (parentTransform is null ? 0 : parentTransform.Angle) + m_LocalAngle; } }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, Angle); }
            set { m_LocalAngle = value.eulerAngles.z - (parentTransform is null ? 0 : parentTransform.Angle); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return parentTransform is null ? m_LocalScale : Vector3.Scale(parentTransform.lossyScale, m_LocalScale); }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? m_LocalPosition : parentTransform.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * Vector3.Scale(lossyScale, p);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 d = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }

        /// <summary>
        /// Iterates a copy, so children may be reparented during the loop; Unity walks the live
        /// child list.
        /// </summary>
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            float angle = Angle;
            bool wasTemplate = gameObject.IsTemplate;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                m_LocalAngle = angle - (p is null ? 0 : p.Angle);
                Vector3 ps = p is null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
            if (!wasTemplate && gameObject.IsTemplate) World.ForgetTree(gameObject);
        }

        /// <summary>Takes the place of another transform on the same object (a UI widget's RectTransform).</summary>
        internal void CopyFrom(Transform t)
        {
            m_LocalPosition = t.m_LocalPosition;
            m_LocalAngle = t.m_LocalAngle;
            m_LocalScale = t.m_LocalScale;
            parentTransform = t.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
            children.AddRange(t.children);
            foreach (Transform child in children) child.parentTransform = this;
        }

        internal void Attach(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }
    }

    /// <summary>
    /// Adds nothing to Transform here; Unity's RectTransform also has anchors, pivot and size.
    /// </summary>
    public class RectTransform : Transform { }
}
