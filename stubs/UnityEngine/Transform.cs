// Stand-in for the Unity engine (plain: lets the code run, renders nothing): UnityEngine.Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Place in the tree. World position = parent world position + localPosition (parent rotation
    /// and scale do not move children here); rotation and scale are kept.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parenttr;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localpos;
        Quaternion localrot = Quaternion.identity;
        Vector3 localscale = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition
        {
            get { return localpos; }
            set { localpos = value; }
        }

        public Vector3 position
        {
            get { return parenttr == null ? localpos : parenttr.position + localpos; }
            set { localpos = parenttr == null ? value : value - parenttr.position; }
        }

        public Quaternion localRotation
        {
            get { return localrot; }
            set { localrot = value; }
        }

        internal Quaternion rotation
        {
            get { return parenttr == null ? localrot : Quaternion.Mul(parenttr.rotation, localrot); }
            set { localrot = parenttr == null ? value : Quaternion.Mul(Quaternion.Inverse(parenttr.rotation), value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Vector3 localScale
        {
            get { return localscale; }
            set { localscale = value; }
        }

        /// <summary>
        /// Multiplies each axis by the matching parent axis and ignores rotation. Unity's
        /// lossyScale mixes the axes when a parent is rotated.
        /// </summary>
        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = localscale;
                for (Transform p = parenttr; p != null; p = p.parenttr)
                {
                    s = new Vector3(s.x * p.localscale.x, s.y * p.localscale.y, s.z * p.localscale.z);
                }
                return s;
            }
        }

        public Transform parent
        {
            get { return parenttr; }
            set { SetParent(value, true); }
        }

        internal Transform root
        {
            get
            {
                Transform t = this;
                while (t.parenttr != null) t = t.parenttr;
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>worldPositionStays keeps the world position (and rotation); false keeps the local values.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            // Parenting only records the link: the child's world position is the parent's position
            // plus the local offset, unlike Unity, where the parent's rotation and scale also move
            // the child.
            if (p == parenttr) return;
            Vector3 worldpos = position;
            Quaternion worldrot = rotation;
            if (parenttr != null) parenttr.children.Remove(this);
            else if (p != null) gameObject.sceneData = null;
            if (p == null) gameObject.sceneData = root.gameObject.sceneData;
            parenttr = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = worldpos;
                rotation = worldrot;
            }
            Engine.Refresh(gameObject);
        }

        /// <summary>A child by name, or by a path "child/grandchild".</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        /// <summary>Turns the forward (+z) axis to the point.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double len = d.Length;
            if (len < 1e-6) return;
            double pitch = -Math.Asin(d.y / len) * 180.0 / Math.PI;
            double yaw = Math.Atan2(d.x, d.z) * 180.0 / Math.PI;
            rotation = Quaternion.Euler((float)pitch, (float)yaw, 0f);
        }
    }
}
