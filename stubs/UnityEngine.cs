// Stand-in for the Unity engine, which cannot run here: only the members that
// WheelSlipController and the example call. The world is one flat ground at y = 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class Transform
    {
        public Vector3 position;
        /// <summary>
        /// This stays fixed here, while Unity's Transform.up turns with the object's rotation.
        /// </summary>
        public Vector3 up = new Vector3(0, 1, 0);
    }

    public class Component
    {
        public Transform transform = new Transform();
    }

    public class MonoBehaviour : Component { }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public class WheelCollider : Component
    {
        /// <summary>
        /// rpm can be set here, while Unity's WheelCollider.rpm is read-only.
        /// </summary>
        public float radius, rpm, suspensionDistance;
        /// <summary>
        /// These are fields here, so a stiffness can be set in place; Unity's are properties whose
        /// copies must be assigned back whole.
        /// </summary>
        public WheelFrictionCurve forwardFriction, sidewaysFriction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default(RaycastHit);
            // Distance along the ray to y = 0, in units of the direction's length.
            float t = -origin.y / direction.y;
            var length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            if (!(t >= 0) || t * length > maxDistance)
                return false;
            hit.point = origin + direction * t;
            return true;
        }
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }
}
