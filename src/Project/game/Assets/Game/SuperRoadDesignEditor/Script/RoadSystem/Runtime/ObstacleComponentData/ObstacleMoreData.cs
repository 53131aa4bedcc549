/*
 * Holds one entry of an obstacle's moreDataList: a state, a type, gapTime, time, a vector and a
 * string, written through Serialize and copied value by value through SetData; the target
 * GameObject is left out of both.
 */
#region

using System;

#endregion

[System.Serializable]
public class ObstacleMoreData : IDataSerializable
{
    [DataSerializable]
    public ObstacleMoreState state = ObstacleMoreState.初始化;
    public float gapTime;
    [DataSerializable]
    public ObstacleMoreItemType type = ObstacleMoreItemType.显示;
    public UnityEngine.Vector3 Vec;
    public float time;
    public string str;

    public UnityEngine.GameObject target;

    /// <summary>
    /// Also writes gapTime, Vec, time and str, which carry no [DataSerializable] attribute, so this
    /// key list is wider than the attributed fields.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("state", ref state);
        dataSerializer.Serialize("gapTime", ref gapTime);
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("Vec", ref Vec);
        dataSerializer.Serialize("time", ref time);
        dataSerializer.Serialize("str", ref str);
    }

    public void SetData(ObstacleMoreData other)
    {
        state = other.state;
        gapTime = other.gapTime;
        type = other.type;
        Vec = other.Vec;
        time = other.time;
        str = other.str;
    }
}
