/*
 * Holds an enemy's drop limits: a minimum and maximum count per drop, plus a count and a chance
 * for diamonds and for stones. Serialize passes all six fields by ref in declaration order, with
 * no conditions. The class is also marked System.Serializable, so Unity's own serializer can store
 * it too.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

[System.Serializable]
public class EnemyLostItemData : IDataSerializable
{

    #region 敌人掉落
    //一次性最低掉落
    [DataSerializable]
    public int minLostCount ;
    //一次性最高掉落
    [DataSerializable]
    public int maxLostCount ;
    //一次性最高钻石数
    [DataSerializable]
    public int lostDiamondCount ;
    //钻石掉率
    [DataSerializable]
    public float lostDiamondRate ;
    //一次性最高石头 旧版为分数 新版为石头
    [DataSerializable]
    public int lostStoneCount ;
    //单次石头掉落概率
    [DataSerializable]
    public float lostStoneRate ;

    #endregion

    public void Serialize(DataSerializer dataSerializer)
    {

        dataSerializer.Serialize("minLostCount", ref this.minLostCount);
        dataSerializer.Serialize("maxLostCount", ref this.maxLostCount);
        dataSerializer.Serialize("lostDiamondCount", ref this.lostDiamondCount);
        dataSerializer.Serialize("lostDiamondRate", ref this.lostDiamondRate);
        dataSerializer.Serialize("lostStoneCount", ref this.lostStoneCount);
        dataSerializer.Serialize("lostStoneRate", ref this.lostStoneRate);
    }
}


/// <summary>
/// Declares EnemyLostItemFactory as DefaultDataSerializableFactory for EnemyLostItemData, adding no
/// members.
/// </summary>
public class EnemyLostItemFactory : DefaultDataSerializableFactory<EnemyLostItemData> { }
