/*
 * Holds the settings of a curve effect: an on/off flag, a 2D target, a distance and a duration.
 * Each field has an inspector label and a default. Serialize passes the four fields by ref in
 * declaration order. SetData copies another instance's four values into this one.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

/// <summary>
/// 弯曲效果组件
/// </summary>
[System.Serializable]
public class ObstacleComponentCurvedVO : IDataSerializable
{
    /// <summary>
    /// 按钮触发是否打开
    /// </summary>
    [DataSerializable]
    [HowinInspectorLabel("是否弯曲")]
    public bool isOpen = true;

    /// <summary>
    /// 弯曲目标点
    /// </summary>
    [HowinInspectorLabel("弯曲目标")]
    [DataSerializable]
    public Vector2 target = Vector2.zero;
    /// <summary>
    /// 弯曲距离，圆的半径
    /// </summary>
    [HowinInspectorLabel("弯曲距离")]
    [DataSerializable]
    public float distance = 100;
    /// <summary>
    /// 效果持续时间
    /// </summary>
    [HowinInspectorLabel("动画时间")]
    [DataSerializable]
    public float duration = 2;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("isOpen", ref this.isOpen);
        dataSerializer.Serialize("target", ref this.target);
        dataSerializer.Serialize("distance", ref this.distance);
        dataSerializer.Serialize("duration", ref this.duration);
    }

    /// <summary>
    /// Copies every field from other, so other must not be null. target is filled with Set from
    /// other's x and y, which leaves both objects holding equal but separate Vector2 values.
    /// </summary>
    public void SetData(ObstacleComponentCurvedVO other)
    {
        isOpen = other.isOpen;
        target.Set(other.target.x, other.target.y);
        distance = other.distance;
        duration = other.duration;
    }
}

/// <summary>
/// Declares ObstacleComponentCurvedFactory as DefaultDataSerializableFactory for
/// ObstacleComponentCurvedVO, adding no members.
/// </summary>
public class ObstacleComponentCurvedFactory : DefaultDataSerializableFactory<ObstacleComponentCurvedVO>
{ }
