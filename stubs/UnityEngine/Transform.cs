// Stand-in for UnityEngine.Transform in 2D: parent and children, position, z rotation and scale.
// A child's world position is its parent's position plus the local position scaled by the
// parent's scale and turned by the parent's z angle. Euler angles are kept in 0..360 as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localEuler;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position, angles = eulerAngles, scale = lossyScale;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                eulerAngles = angles;
                var over = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(Divide(scale.x, over.x), Divide(scale.y, over.y), Divide(scale.z, over.z));
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localEuler; }
            set { localEuler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 eulerAngles
        {
            // Only z takes in the parent's angle in this stub, and x and y stay local, while Unity
            // composes full 3D rotations. Right and up likewise turn by z alone.
            get { return parentTransform == null ? localEuler : new Vector3(localEuler.x, localEuler.y, Wrap(localEuler.z + parentTransform.eulerAngles.z)); }
            set { localEulerAngles = parentTransform == null ? value : value - new Vector3(0, 0, parentTransform.eulerAngles.z); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = eulerAngles }; }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 lossyScale
        {
            get
            {
                var s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 right { get { return Turn(Vector3.right, eulerAngles.z); } }
        public Vector3 up { get { return Turn(Vector3.up, eulerAngles.z); } }

        public void Translate(Vector3 translation)
        {
            position = position + right * translation.x + up * translation.y + new Vector3(0, 0, translation.z);
        }

        public void Rotate(Vector3 eulers) { localEulerAngles = localEuler + eulers; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        Vector3 TransformPoint(Vector3 p)
        {
            var q = localPosition + Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), localEuler.z);
            return parentTransform == null ? q : parentTransform.TransformPoint(q);
        }

        Vector3 InverseTransformPoint(Vector3 w)
        {
            var q = Turn((parentTransform == null ? w : parentTransform.InverseTransformPoint(w)) - localPosition, -localEuler.z);
            return new Vector3(Divide(q.x, localScale.x), Divide(q.y, localScale.y), Divide(q.z, localScale.z));
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
        }

        static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }
        static float Divide(float a, float b) { return b == 0 ? a : a / b; }
    }
}
