/*
 * Holds a node-based movement setup for an obstacle: moveType and moveStyle as plain ints, node
 * positions and rotations in two arrays, a speed, a close flag, a loopTimer int and an isLineDir
 * flag, each serialized under its field name. Nothing here keeps nodesPos and nodesRot the same
 * length.
 */
using UnityEngine;

public class ObstacleMoveComponentData : IDataSerializable
{
    [DataSerializable]
    public int moveType;
    [DataSerializable]
    public Vector3[] nodesPos;
    [DataSerializable]
    public Quaternion[] nodesRot;
    [DataSerializable]
    public int moveStyle;
    [DataSerializable]
    public float speed;
    [DataSerializable]
    public bool close;
    [DataSerializable]
    public int loopTimer;
    [DataSerializable]
    public bool isLineDir;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("moveType", ref moveType);
        dataSerializer.Serialize("nodesPos", ref nodesPos);
        dataSerializer.Serialize("nodesRot", ref nodesRot);
        dataSerializer.Serialize("moveStyle", ref moveStyle);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("close", ref close);
        dataSerializer.Serialize("loopTimer", ref loopTimer);
        dataSerializer.Serialize("isLineDir", ref isLineDir);
    }
}
