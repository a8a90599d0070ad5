// Stand-in for the Unity engine: the transform hierarchy (rotation is kept as Euler angles and
// does not turn positions, as the game's 2D board never needs it).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get => parent_; set => SetParent(value, true); }
        public Transform root => parent_ == null ? this : parent_.root;
        public int childCount => children.Count;
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException here, while Unity throws a
        /// UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Reparenting under an inactive parent sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Vector3 lossyScale => parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.position + Vector3.Scale(parent_.lossyScale, localPosition);
            set
            {
                if (parent_ == null) { localPosition = value; return; }
                Vector3 d = value - parent_.position, s = parent_.lossyScale;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 e = parent_ == null ? localEulerAngles : parent_.eulerAngles + localEulerAngles;
                return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
            }
            set => localEulerAngles = parent_ == null ? value : value - parent_.eulerAngles;
        }

        /// <summary>A direct child by name (a path with '/' walks down), inactive ones too.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t?.children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }

        public Transform FindChild(string n) => Find(n);

        /// <summary>This object and its descendants, depth first; inactive branches left out unless asked for.</summary>
        internal List<GameObject> Subtree(bool includeInactive)
        {
            var list = new List<GameObject>();
            void Walk(Transform t)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) return;
                list.Add(t.gameObject);
                foreach (var c in t.children.ToArray()) Walk(c);
            }
            Walk(this);
            return list;
        }
    }

    public class RectTransform : Transform { }
}
