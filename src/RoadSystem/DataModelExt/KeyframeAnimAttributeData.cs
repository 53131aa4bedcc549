/*
 * Holds one keyframe animation entry: a type, a keyframe and total frame count, a time, two
 * animation names, a player speed, a waypoint index, a distance delta and a position. Serialize
 * passes all ten fields by ref in declaration order, with no conditions.
 * KeyframeAnimAttributeFactory names the default factory for this type.
 */
using Axis.Debugging;
using Howin;
using UnityEngine;

public class KeyframeAnimAttributeData : IDataSerializable
{
    [DataSerializable]
    public int keyframeAnimType;
    [DataSerializable]
    public int keyframe;
    [DataSerializable]
    public int totalFrame;
    [DataSerializable]
    public float time;
    [DataSerializable]
    public string runAnimName;
    [DataSerializable]
    public string keyframeAnimName;
    [DataSerializable]
    public float playerSpeed;
    [DataSerializable]
    public int wayPointIndex;
    [DataSerializable]
    public float deltaDistance;
    [DataSerializable]
    public Vector3 position;

    /// <summary>
    /// The two string fields go through the same by-ref call as the numbers. Each key string
    /// matches its field name, and changing a key would stop it matching entries stored under the
    /// old name.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("keyframeAnimType", ref this.keyframeAnimType);
        dataSerializer.Serialize("keyframe", ref this.keyframe);

        dataSerializer.Serialize("totalFrame", ref this.totalFrame);

        dataSerializer.Serialize("time", ref this.time);
        dataSerializer.Serialize("runAnimName", ref this.runAnimName);
        dataSerializer.Serialize("keyframeAnimName", ref this.keyframeAnimName);
        dataSerializer.Serialize("playerSpeed", ref this.playerSpeed);
        dataSerializer.Serialize("wayPointIndex", ref this.wayPointIndex);
        dataSerializer.Serialize("deltaDistance", ref this.deltaDistance);
        dataSerializer.Serialize("position", ref this.position);
    }
}

/// <summary>
/// Declares KeyframeAnimAttributeFactory as DefaultDataSerializableFactory for
/// KeyframeAnimAttributeData, adding no members.
/// </summary>
public class KeyframeAnimAttributeFactory : DefaultDataSerializableFactory<KeyframeAnimAttributeData>
{

}
