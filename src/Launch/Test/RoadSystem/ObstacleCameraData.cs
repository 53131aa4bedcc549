/*
 * Holds an obstacle's transform, two ids, per-node local positions with time and delay arrays, a
 * center and size pair, a rotate array and a return-to-start flag. Serialize passes each field by
 * ref with no conditions. The order in which it visits the fields differs from the order in which
 * they are declared. Arrays of floats and Vector3 are passed without a factory.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleCameraData : IDataSerializable
{
    // Obstacle节点信息
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;

    [DataSerializable]
    public Vector3 localScale;

    [DataSerializable]
    public int fildID;
    [DataSerializable]
    public int enemyContainerID;
    [DataSerializable]
    public float[] time;
    [DataSerializable]
    public float[] delay;
    [DataSerializable]
    public Vector3[] nodesLocalPosition;

    // fld中心点控制数据
    [DataSerializable]
    public Vector3 center;
    [DataSerializable]
    public Vector3 size;
    [DataSerializable]
    public Vector3[] rotate;

    /// <summary>
    /// Initialized to true, so a newly built object has this flag set before Serialize runs.
    /// </summary>
    [DataSerializable]
    public bool isReturnStart = true;
    /// <summary>
    /// Deserializes from the specified serializer.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref this.localPosition);
        dataSerializer.Serialize("localRotation", ref this.localRotation);

        dataSerializer.Serialize("localScale", ref this.localScale);

        dataSerializer.Serialize("fildID", ref this.fildID);
        dataSerializer.Serialize("enemyContainerID", ref this.enemyContainerID);
        // Serialize handles nodesLocalPosition before time and delay, which is the reverse of
        // their declaration order. Any edit should keep this call order in step with data that was
        // already stored.
        dataSerializer.Serialize("nodesLocalPosition", ref this.nodesLocalPosition);
        dataSerializer.Serialize("time", ref this.time);
        dataSerializer.Serialize("delay", ref this.delay);

        dataSerializer.Serialize("center", ref this.center);
        dataSerializer.Serialize("size", ref this.size);
        dataSerializer.Serialize("rotate", ref this.rotate);

        dataSerializer.Serialize("isReturnStart", ref this.isReturnStart);
    }
}

/// <summary>
/// Declares ObstacleCameraFactory as DefaultDataSerializableFactory for ObstacleCameraData, adding
/// no members.
/// </summary>
public class ObstacleCameraFactory : DefaultDataSerializableFactory<ObstacleCameraData>
{

}
