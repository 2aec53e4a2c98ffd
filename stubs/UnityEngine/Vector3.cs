// A plain stand-in for the UnityEngine members that this project calls, written from its callers and
// not from Unity's code: the value types.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        // Two vectors are equal when they lie within 1e-5 of each other.
        public static bool operator ==(Vector3 a, Vector3 b) => distance(a, b) < 1e-5f;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float length = distance(current, target);
            if(length <= maxDistanceDelta || length == 0){
                return target;
            }
            float step = maxDistanceDelta / length;
            return new Vector3(current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step, current.z + (target.z - current.z) * step);
        }

        internal static float distance(Vector3 a, Vector3 b)
        {
            return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public static readonly Color red = new Color();
    }

    public struct RaycastHit
    {
    }
}
