// Unity 引擎 UnityEngine.Vector2 的替身: 只含道路系统调用到的成员.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y); }
        }

        public Vector2 normalized
        {
            get
            {
                float len = magnitude;
                return len > 1E-05f ? new Vector2(x / len, y / len) : zero;
            }
        }

        public void Set(float newX, float newY)
        {
            x = newX;
            y = newY;
        }

        /// <summary>
        /// 两个向量之间的夹角(度), 0到180.
        /// </summary>
        public static float Angle(Vector2 from, Vector2 to)
        {
            float denominator = from.magnitude * to.magnitude;
            if (denominator < 1E-15f)
            {
                return 0f;
            }
            float cos = (from.x * to.x + from.y * to.y) / denominator;
            return (float)Math.Acos(Math.Clamp(cos, -1f, 1f)) * 57.29578f;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }
    }
}
