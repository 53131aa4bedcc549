/*
 * Describes a road-mode switch trigger by its local transform, a box collider center and size, and
 * a roadType code. Serialize passes the six fields by ref under their own names.
 */
using Howin.Dev;
using UnityEngine;
public class SwitchRoadModeData : IDataSerializable
{
    /// <summary>
    /// trigger的位置
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition;
    /// <summary>
    /// trigger的旋转
    /// </summary>
    [DataSerializable]
    public Quaternion localRotation;
    /// <summary>
    /// trigger的大小
    /// </summary>
    [DataSerializable]
    public Vector3 localScale;
    /// <summary>
    /// collider的中心位置
    /// </summary>
    [DataSerializable]
    public Vector3 center;
    /// <summary>
    /// 碰撞盒的大小
    /// </summary>
    [DataSerializable]
    public Vector3 size;
    /// <summary>
    /// 换道的类型，3d转2d，2d转3d
    /// </summary>
    [DataSerializable]
    public int roadType;
    /// <summary>
    /// The first five keys here are identical to StoryControlData's; only the last one, roadType,
    /// differs between the two.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("center", ref center);
        dataSerializer.Serialize("size", ref size);
        dataSerializer.Serialize("roadType", ref roadType);
    }
}
