/*
 * Stores a train-mode trigger's local transform, its collider center and size, and a start and end
 * position. Serialize passes all seven fields by ref, each under its field name, in declaration
 * order.
 */
using Howin.Dev;
using UnityEngine;
public class TrainModeTriggerData : IDataSerializable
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
    public Vector3  colliderCenter;
    /// <summary>
    /// 碰撞盒的大小
    /// </summary>
    [DataSerializable]
    public Vector3 colliderSize;
    /// <summary>
    /// 开门的位置
    /// </summary>
    [DataSerializable]
    public Vector3 startPos;
    /// <summary>
    /// 关门的位置
    /// </summary>
    [DataSerializable]
    public Vector3 endPos;
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        // Here the collider keys are colliderCenter and colliderSize, not center and size as in
        // StoryControlData and SwitchRoadModeData, so serialized data is not interchangeable
        // between these types.
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
        // No relation between startPos and endPos is checked here; each is passed as a plain
        // Vector3.
        dataSerializer.Serialize("startPos", ref startPos);
        dataSerializer.Serialize("endPos", ref endPos);
    }
}
