/*
 * Holds one enemy wave's transform, its start and end poses, an optional pair of boss-side poses,
 * a limit-count flag, the contained enemy waves and a protected NPC control, and passes them by
 * name through a DataSerializer. Serialize handles isBossRange before the four boss poses and
 * handles those poses only when the flag is true. When the flag is false, they are neither written
 * nor read. Nested data goes through the default factory instance for its type.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class EnemyFieldData : IDataSerializable
{
    // EnemyWave节点信息
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;

    [DataSerializable]
    public Vector3 localScale;


    // 波的开始和结束节点
    [DataSerializable]
    public Vector3 startPos;
    /// <summary>
    /// Starts as true from its initializer, before any Serialize call, although it is handled after
    /// the boss block rather than beside startPos.
    /// </summary>
    [DataSerializable]
    public bool isLimitCount = true;
    [DataSerializable]
    public Quaternion startRot;

    [DataSerializable]
    public Vector3 endPos;
    [DataSerializable]
    public Quaternion endRot;
    // 战斗场景坐标
    [DataSerializable]
    public bool isBossRange;
    [DataSerializable]
    public Vector3 bossLeftPos;
    [DataSerializable]
    public Quaternion bossLeftRot;
    [DataSerializable]
    public Vector3 bossRightPos;
    [DataSerializable]
    public Quaternion bossRightRot;
    // 波包含的敌人数据
    [DataSerializable]
    public EnemyContainerData[] enemyWaves;

    [DataSerializable]
    public ProtectedNpcControlData protectedNpcControl;
    /// <summary>
    /// Deserializes from the specified serializer.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref this.localPosition);
        dataSerializer.Serialize("localRotation", ref this.localRotation);

        dataSerializer.Serialize("localScale", ref this.localScale);


        dataSerializer.Serialize("startPos", ref this.startPos);
        dataSerializer.Serialize("startRot", ref this.startRot);
        dataSerializer.Serialize("endPos", ref this.endPos);
        dataSerializer.Serialize("endRot", ref this.endRot);

        dataSerializer.Serialize("isBossRange", ref this.isBossRange);
        // The branch depends on isBossRange having been handled on the line above. When reading,
        // the flag therefore decides whether the four boss poses are read at all. For example, a
        // stored false skips all four and leaves them at their defaults.
        if (this.isBossRange)
        {
            dataSerializer.Serialize("bossLeftPos", ref this.bossLeftPos);
            dataSerializer.Serialize("bossLeftRot", ref this.bossLeftRot);
            dataSerializer.Serialize("bossRightPos", ref this.bossRightPos);
            dataSerializer.Serialize("bossRightRot", ref this.bossRightRot);
        }
        dataSerializer.Serialize("isLimitCount", ref this.isLimitCount);

        // enemyWaves and protectedNpcControl come last and are handled whatever isBossRange holds.
        dataSerializer.Serialize<EnemyContainerData>("enemyWaves", ref this.enemyWaves, DefaultDataSerializableFactory<EnemyContainerData>.Instance);
        dataSerializer.Serialize<ProtectedNpcControlData>("protectedNpcControl", ref this.protectedNpcControl, DefaultDataSerializableFactory<ProtectedNpcControlData>.Instance);
    }
}

/// <summary>
/// Declares EnemyFieldFactory as DefaultDataSerializableFactory for EnemyFieldData, adding no
/// members.
/// </summary>
public class EnemyFieldFactory : DefaultDataSerializableFactory<EnemyFieldData>
{

}
