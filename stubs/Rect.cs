// Unity 引擎 UnityEngine.Rect 与 Bounds 的替身: 只含道路系统调用到的成员.
namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float xMax
        {
            get { return x + width; }
        }

        public float yMax
        {
            get { return y + height; }
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>
        /// 点是否在包围盒内(含边界).
        /// </summary>
        public bool Contains(Vector3 point)
        {
            Vector3 d = point - center;
            return System.Math.Abs(d.x) <= size.x * 0.5f && System.Math.Abs(d.y) <= size.y * 0.5f && System.Math.Abs(d.z) <= size.z * 0.5f;
        }
    }
}
