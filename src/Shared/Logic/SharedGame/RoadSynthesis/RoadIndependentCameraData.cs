/*
 * Holds a road camera's mount position, id, trigger mode, trigger distance and animation bone
 * name. Serialize passes all five fields by ref, each under its field name.
 */
using Howin.Dev;
using UnityEngine;
/// <summary>
/// 道路独立摄像机的数据类
/// </summary>
public class RoadIndependentCameraData : IDataSerializable
{
    /// <summary>
    /// load进来时需要挂载到的节点的localposition
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition;
    /// <summary>
    /// 摄像机对应的ID。
    /// </summary>
    [DataSerializable]
    public int ID;
    /// <summary>
    /// 摄像机开始的触发方式。
    /// </summary>
    [DataSerializable]
    public int triggerType;
    /// <summary>
    /// 摄像机开始播放的距离限制。
    /// </summary>
    [DataSerializable]
    public float triggerDis;
    /// <summary>
    /// This is the only reference-type field in the class, so unlike the others it can hold null.
    /// </summary>
    [DataSerializable]
    public string animBoneName;
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("ID", ref ID);
        dataSerializer.Serialize("triggerType", ref triggerType);
        dataSerializer.Serialize("triggerDis", ref triggerDis);
        dataSerializer.Serialize("animBoneName", ref animBoneName);
    }
}
