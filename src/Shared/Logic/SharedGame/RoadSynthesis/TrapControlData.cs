/*
 * Holds a trap's local transform and collider box, plus its id, activation mode and distance, and
 * attack level. It also holds motion parameters for synchronized traps, including drop time
 * points. Serialize passes fields by ref under their names, but the collider center and size are
 * passed only when activeType is 1. For any other activation type those two fields are not passed
 * to the serializer at all.
 */
using Howin.Dev;
using UnityEngine;
/// <summary>
/// 陷阱的数据类
/// </summary>
public class TrapControlData : IDataSerializable
{
    /// <summary>
    /// 陷阱的位置
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition;
    /// <summary>
    /// 陷阱的角度
    /// </summary>
    [DataSerializable]
    public Quaternion localRotation;
    /// <summary>
    /// 陷阱的大小
    /// </summary>
    [DataSerializable]
    public Vector3 localScale;
    /// <summary>
    /// 陷阱攻击碰撞盒的位置
    /// </summary>
    [DataSerializable]
    public Vector3 colliderCenter;
    /// <summary>
    /// 陷阱攻击碰撞盒的大小
    /// </summary>
    [DataSerializable]
    public Vector3 colliderSize;
    /// <summary>
    /// 陷阱的ID
    /// </summary>
    [DataSerializable]
    public int trapId;
    /// <summary>
    /// 陷阱激活的类型
    /// </summary>
    [DataSerializable]
    public int activeType;
    /// <summary>
    /// 陷阱距离玩家激活的距离
    /// </summary>
    [DataSerializable]
    public float activeDis;
    /// <summary>
    /// 陷阱的攻击等级。
    /// </summary>
    [DataSerializable]
    public int attack;
    /// <summary>
    /// 触发碰撞激活陷阱的陷阱间隔
    /// </summary>
    [DataSerializable]
    public float interval;
    /// <summary>
    /// 同步陷阱的s移动速度
    /// </summary>
    [DataSerializable]
    public float speed;
    /// <summary>
    /// 同步陷阱左右旋转的角速度
    /// </summary>
    [DataSerializable]
    public float angle;
    /// <summary>
    /// 同步陷阱上下升降的加速度
    /// </summary>
    [DataSerializable]
    public float accelerate;
    /// <summary>
    /// 同步陷阱的最大持续时间。
    /// </summary>
    [DataSerializable]
    public float totalTime;
    /// <summary>
    /// 同步陷阱掉落的时间点
    /// </summary>
    [DataSerializable]
    public float[] dropTimes;
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("trapId", ref trapId);
        dataSerializer.Serialize("activeType", ref activeType);
        dataSerializer.Serialize("activeDis", ref activeDis);
        dataSerializer.Serialize("attack", ref attack);
        // activeType is passed before this check, so by the time it is tested it already holds the
        // value just handled. Example: with activeType 0 the keys run trapId, activeType,
        // activeDis, attack, then interval, with no collider entries between them.
        if (activeType == 1)
        {
            dataSerializer.Serialize("colliderCenter", ref colliderCenter);
            dataSerializer.Serialize("colliderSize", ref colliderSize);
        }
        // interval through dropTimes are always passed, whatever activeType is.
        dataSerializer.Serialize("interval", ref interval);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("angle", ref angle);
        dataSerializer.Serialize("accelerate", ref accelerate);
        dataSerializer.Serialize("totalTime", ref totalTime);
        // No length or time range is enforced here between dropTimes and totalTime.
        dataSerializer.Serialize("dropTimes", ref dropTimes);
    }
}
