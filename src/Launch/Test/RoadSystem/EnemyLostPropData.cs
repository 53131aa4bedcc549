/*
 * Holds one dropped prop's id, count and chance. Serialize passes the three fields by ref in
 * declaration order, with no conditions.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

[System.Serializable]
public class EnemyLostPropData : IDataSerializable
{

    #region 敌人掉落
    //掉落道具数据
    //道具ID
    [DataSerializable]
    public int propID;
    //道具掉落数量
    [DataSerializable]
    public int num;
    //道具掉率
    [DataSerializable]
    public float rate;

    #endregion

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("propID", ref this.propID);
        dataSerializer.Serialize("num", ref this.num);
        dataSerializer.Serialize("rate", ref this.rate);
    }
}


/// <summary>
/// Declares EnemyLostPropFactory as DefaultDataSerializableFactory for EnemyLostPropData, adding no
/// members.
/// </summary>
public class EnemyLostPropFactory : DefaultDataSerializableFactory<EnemyLostPropData> { }
