// Stand-in for Unity's Transform in a 2D world: a parent and children, a position, a turn about z
// and a scale; children move, turn and scale with their parent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal float localAngle;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentTransform; }
        }

        float angle
        {
            get { return (parentTransform == null ? 0f : parentTransform.angle) + localAngle; }
        }

        Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform == null ? new Vector3(1f, 1f, 1f) : parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        internal float radiusScale
        {
            get { return Math.Max(Math.Abs(lossyScale.x), Math.Abs(lossyScale.y)); }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                    return localPosition;
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = Turn(new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z), parentTransform.angle);
                return parentTransform.position + p;
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = Turn(value - parentTransform.position, -parentTransform.angle);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0f, 0f, angle); }
            set { localAngle = value.eulerAngles.z - (parentTransform == null ? 0f : parentTransform.angle); }
        }

        public void Rotate(Vector3 axis, float degrees)
        {
            // Only the z part of axis counts and it scales the angle, so axis (0, 0, 2) turns by
            // twice the degrees; Unity turns by the given degrees about any axis.
            localAngle += axis.z * degrees;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        internal void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 oldPosition = position;
            Quaternion oldRotation = rotation;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            // World position and turn are kept but not scale, so a child under a scaled parent
            // changes size; Unity also adjusts localScale to keep the world scale.
            if (worldPositionStays)
            {
                position = oldPosition;
                rotation = oldRotation;
            }
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180.0;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
        }
    }
}
