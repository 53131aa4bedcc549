// Unity 引擎运行环境与场景对象的替身: Debug, Application, GameObject, Animation, WrapMode, HideInInspector.
// 引擎本身不重建, 数据类只持有这些对象.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// 运行环境: 作为播放器运行, 不是编辑器.
    /// </summary>
    public static class Application
    {
        public static bool isEditor = false;
        public static bool isPlaying = true;
    }

    public class GameObject
    {
    }

    public class Animation
    {
    }

    public enum WrapMode
    {
        Once = 1,
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

// 空命名空间不会写进程序集, 各放一个内部类型, 让 using 能编译.
namespace UnityEngine.Rendering
{
    internal class RenderingNamespace
    {
    }
}

// Axis.Debugging: 外部库, 道路系统代码只 using 它, 不调用其中任何成员.
namespace Axis.Debugging
{
    internal class DebuggingNamespace
    {
    }
}
