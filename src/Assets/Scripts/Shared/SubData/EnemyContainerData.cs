/*
 * Holds one enemy container: local transform, containerID, an interval and an array of
 * EnemyControlData, serialized by name.
 */
using UnityEngine;

public class EnemyContainerData : IDataSerializable
{
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;
    [DataSerializable]
    public Vector3 localScale;

    [DataSerializable]
    public int containerID;
    [DataSerializable]
    public float interval;
    [DataSerializable]
    public EnemyControlData[] enemys;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);

        dataSerializer.Serialize("containerID", ref containerID);
        dataSerializer.Serialize("interval", ref interval);
        // The element array is serialized with
        // DefaultDataSerializableFactory<EnemyControlData>.Instance passed alongside, unlike the
        // plain fields above.
        dataSerializer.Serialize("enemys", ref enemys, DefaultDataSerializableFactory<EnemyControlData>.Instance);
    }
}
