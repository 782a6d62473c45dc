// Part of the plain stand-in for the Unity engine: the transform hierarchy (2D: position, scale, rotation about z).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        float angle; // local rotation about z, degrees

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        /// <summary>
        /// Matches only a direct child's name; Unity also follows paths such as "a/b" down the
        /// hierarchy.
        /// </summary>
        public Transform Find(string n) => children.Find(c => c.name == n);

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            float rot = worldAngle;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                angle = rot - (p == null ? 0 : p.worldAngle);
                Vector3 ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            if (was != gameObject.activeInHierarchy) Messages.Refresh(gameObject);
        }

        float worldAngle => angle + (_parent == null ? 0 : _parent.worldAngle);

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = _parent == null ? new Vector3(1, 1, 1) : _parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        // local point of this transform -> world
        internal Vector3 TransformPoint(Vector3 v)
        {
            double r = angle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            float x = v.x * localScale.x, y = v.y * localScale.y;
            var w = new Vector3(localPosition.x + (float)(c * x - s * y), localPosition.y + (float)(s * x + c * y), localPosition.z + v.z * localScale.z);
            return _parent == null ? w : _parent.TransformPoint(w);
        }

        // world -> local point of this transform
        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            if (_parent != null) w = _parent.InverseTransformPoint(w);
            double r = -angle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            float x = w.x - localPosition.x, y = w.y - localPosition.y;
            return new Vector3((float)(c * x - s * y) / localScale.x, (float)(s * x + c * y) / localScale.y, (w.z - localPosition.z) / localScale.z);
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion localRotation { get => Quaternion.Euler(0, 0, angle); set => angle = value.eulerAngles.z; }
        public Quaternion rotation { get => Quaternion.Euler(0, 0, worldAngle); set => angle += value.eulerAngles.z - worldAngle; }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => angle = value.z; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(0, 0, value.z); }
        /// <summary>
        /// Only the z angle is used; Unity also turns about x and y.
        /// </summary>
        public void Rotate(Vector3 eulers) => angle += eulers.z;
    }
}
