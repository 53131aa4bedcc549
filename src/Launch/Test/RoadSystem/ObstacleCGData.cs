/*
 * Holds an obstacle's transform, an id, a center and size pair, and a second position, rotation
 * and scale set named for a boss. Serialize passes all ten fields by ref in declaration order,
 * with no branches. Its trailing comment says deserialize, but because each field goes by ref, the
 * same call also serves writing. ObstacleCGFactory names the default factory for this type.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleCGData : IDataSerializable
{
    // Obstacle节点信息
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;

    [DataSerializable]
    public Vector3 localScale;

    [DataSerializable]
    public int fildId;

    [DataSerializable]
    public Vector3 center;
    [DataSerializable]
    public Vector3 size;

    /// <summary>
    /// A separate transform set kept beside the first one. Both sets are always serialized, with
    /// nothing choosing between them here.
    /// </summary>
    [DataSerializable]
    public Vector3 localPositionBoss;
    [DataSerializable]
    public Quaternion localRotationBoss;

    [DataSerializable]
    public Vector3 localScaleBoss;

    /// <summary>
    /// Deserializes from the specified serializer.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref this.localPosition);
        dataSerializer.Serialize("localRotation", ref this.localRotation);

        dataSerializer.Serialize("localScale", ref this.localScale);

        dataSerializer.Serialize("fildId", ref this.fildId);

        dataSerializer.Serialize("center", ref this.center);
        dataSerializer.Serialize("size", ref this.size);

        dataSerializer.Serialize("localPositionBoss", ref this.localPositionBoss);
        dataSerializer.Serialize("localRotationBoss", ref this.localRotationBoss);

        dataSerializer.Serialize("localScaleBoss", ref this.localScaleBoss);
    }
}

/// <summary>
/// Declares ObstacleCGFactory as DefaultDataSerializableFactory for ObstacleCGData, adding no
/// members.
/// </summary>
public class ObstacleCGFactory : DefaultDataSerializableFactory<ObstacleCGData>
{

}
