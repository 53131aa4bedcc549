/*
 * Stores one push point's local position and rotation, its type, two reference distances and a
 * prompt id. Serialize passes all six fields by ref to the serializer, each under its own field
 * name, in declaration order.
 */
using Howin.Dev;
using UnityEngine;
/// <summary>
/// 推力点的数据
/// </summary>
public class PushPointData : IDataSerializable
{
    /// <summary>
    /// 推力点的位置
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition;
    /// <summary>
    /// 推力点的旋转
    /// </summary>
    [DataSerializable]
    public Quaternion localRotation;
    /// <summary>
    /// 推力点的类型
    /// </summary>
    [DataSerializable]
    public int pushType;
    /// <summary>
    /// 推力点startDistance和createDistance的参考距离
    /// </summary>
    [DataSerializable]
    public float createDisatnce;
    /// <summary>
    /// 推力点播放提示语距离参考点的距离
    /// </summary>
    [DataSerializable]
    public float startDistance;
    /// <summary>
    /// 提示案件对应的提示语id
    /// </summary>
    [DataSerializable]
    public int speakId;
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("pushType", ref pushType);
        // Keys are the literal field names, including the "createDisatnce" spelling. Renaming the
        // field therefore means keeping this key string unchanged.
        dataSerializer.Serialize("createDisatnce", ref createDisatnce);
        dataSerializer.Serialize("startDistance", ref startDistance);
        dataSerializer.Serialize("speakId", ref speakId);
    }
}
