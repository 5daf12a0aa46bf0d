// Stand-in for UnityEngine (Unity's engine API): Transform (hierarchy, local and world position, rotation, scale).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion localRotationValue = Quaternion.identity;

        public Transform parent
        {
            get => parentT;
            set => SetParent(value, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentT))
            {
                return;
            }
            if (parent != null && (parent.IsChildOf(this) || parent.go.isAsset != go.isAsset))
            {
                Debug.LogError("Can't set the parent of " + name + " to " + parent.name);
                return;
            }
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            bool wasLive = go.Live;
            AttachRaw(parent);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                localScale = Divide(s, parent != null ? parent.lossyScale : Vector3.one);
            }
            Engine.ActivationChanged(go, wasLive);
        }

        // Keeps local values, no lifecycle calls.
        internal void AttachRaw(Transform parent)
        {
            if (parentT != null)
            {
                parentT.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(go);
            }
            parentT = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else if (!go.isAsset && !go.destroyed)
            {
                Engine.roots.Add(go);
            }
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(Divide(a.x, b.x), Divide(a.y, b.y), Divide(a.z, b.z));
        }

        static float Divide(float a, float b) => Math.Abs(b) < 1e-12f ? a : a / b;

        public int childCount => children.Count;
        /// <summary>
        /// A bad index throws ArgumentOutOfRangeException from the list here, whereas Unity throws
        /// its own out-of-bounds exception.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.parentT)
            {
                if (ReferenceEquals(t, parent))
                {
                    return true;
                }
            }
            return false;
        }

        // Inactive ones included.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Transform FindChild(string name) => Find(name);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public Vector3 localPosition { get; set; }

        public Quaternion localRotation
        {
            get => localRotationValue;
            set => localRotationValue = value.Normalized();
        }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parentT != null ? parentT.TransformPoint(localPosition) : localPosition;
            set => localPosition = parentT != null ? parentT.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => parentT != null ? parentT.rotation * localRotationValue : localRotationValue;
            set => localRotation = parentT != null ? Quaternion.Inverse(parentT.rotation) * value : value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>
        /// This is private here, unlike Unity, where lossyScale is a public read-only property.
        /// </summary>
        Vector3 lossyScale => parentT != null ? Vector3.Scale(parentT.lossyScale, localScale) : localScale;

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = localRotationValue * Vector3.Scale(localScale, position) + localPosition;
            return parentT != null ? parentT.TransformPoint(p) : p;
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = parentT != null ? parentT.InverseTransformPoint(position) : position;
            return Divide(Quaternion.Inverse(localRotationValue) * (p - localPosition), localScale);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotationValue * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        // No roll (world up).
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f)
            {
                float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Mathf.Deg2Rad;
                rotation = Quaternion.Euler(pitch, MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
            }
        }
    }
}
