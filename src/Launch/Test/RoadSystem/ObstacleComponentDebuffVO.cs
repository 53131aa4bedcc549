/*
 * Holds the settings of a slowing debuff: lifetime, add and remove speeds, minimum, maximum and
 * current values, a type, another id, a removal distance and a list of ids. Serialize passes all
 * ten fields by ref in declaration order. The enum goes through the generic overload. SetData
 * copies another instance into this one. It copies the id list element by element, so the two
 * objects never share that array.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;


/// <summary>
/// 减速效果组件
/// </summary>
[System.Serializable]
public class ObstacleComponentDebuffVO : IDataSerializable
{
    /// <summary>
    /// debuff时间多少
    /// </summary>
    [DataSerializable]
    public float debuffLifeTime = 2f;

    /// <summary>
    /// debuff添加速度
    /// </summary>
    [DataSerializable]
    public float debuffAddSpeed = 1f;

    /// <summary>
    /// debuff移除速度
    /// </summary>
    [DataSerializable]
    public float debuffRemoveSpeed = 1f;

    /// <summary>
    /// debuff最小值
    /// </summary>
    [DataSerializable]
    public float debuffMin = 0f;

    /// <summary>
    /// debuff最大值
    /// </summary>
    [DataSerializable]
    public float debuffMax = 100;

    /// <summary>
    /// debuff当前值
    /// </summary>
    [DataSerializable]
    public float debuffCurr = 50f;

    /// <summary>
    /// debuff类型
    /// </summary>
    [DataSerializable]
    public ObstacleDebuffType debuffType = ObstacleDebuffType.NPC;

    /// <summary>
    /// 其他id
    /// </summary>
    [DataSerializable]
    public int debuffOtherId = 1;

    /// <summary>
    /// Starts at 48 from its initializer and is serialized and copied like the other fields.
    /// </summary>
    [DataSerializable]
    public int debuffOtherRemoveDistance = 48;

    /// <summary>
    /// 多个self
    /// </summary>
    [DataSerializable]
    public int[] debuffSeflLiveIdList = new int[0];

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("debuffLifeTime", ref this.debuffLifeTime);
        dataSerializer.Serialize("debuffAddSpeed", ref this.debuffAddSpeed);
        dataSerializer.Serialize("debuffRemoveSpeed", ref this.debuffRemoveSpeed);
        dataSerializer.Serialize("debuffMin", ref this.debuffMin);
        dataSerializer.Serialize("debuffMax", ref this.debuffMax);
        dataSerializer.Serialize("debuffCurr", ref this.debuffCurr);
        // The enum field uses the explicitly typed generic Serialize call.
        dataSerializer.Serialize<ObstacleDebuffType>("debuffType", ref this.debuffType);
        dataSerializer.Serialize("debuffOtherId", ref this.debuffOtherId);
        dataSerializer.Serialize("debuffOtherRemoveDistance", ref this.debuffOtherRemoveDistance);
        dataSerializer.Serialize("debuffSeflLiveIdList", ref this.debuffSeflLiveIdList);
    }

    /// <summary>
    /// other must not be null, and neither may its debuffSeflLiveIdList. The array's Length is read
    /// directly, so a null list throws before any element is copied. By that point, however, the
    /// scalar fields above have already been overwritten.
    /// </summary>
    public void SetData(ObstacleComponentDebuffVO other)
    {
        debuffLifeTime = other.debuffLifeTime;
        debuffAddSpeed = other.debuffAddSpeed;
        debuffRemoveSpeed = other.debuffRemoveSpeed;
        debuffMin = other.debuffMin;
        debuffMax = other.debuffMax;
        debuffCurr = other.debuffCurr;
        debuffType = other.debuffType;
        debuffOtherId = other.debuffOtherId;
        debuffOtherRemoveDistance = other.debuffOtherRemoveDistance;

        // Builds a new array instead of taking other's reference, so later edits to either list do
        // not show in the other. For example, with other's list {3, 7}, this creates a new int[2]
        // and fills it with 3 and 7. An empty list yields a new empty array.
        debuffSeflLiveIdList = new int[other.debuffSeflLiveIdList.Length];
        for (int i = 0; i < debuffSeflLiveIdList.Length; i++)
        {
            debuffSeflLiveIdList[i] = other.debuffSeflLiveIdList[i];
        }
    }
}

/// <summary>
/// Declares ObstacleComponentDebuffFactory as DefaultDataSerializableFactory for
/// ObstacleComponentDebuffVO, adding no members.
/// </summary>
public class ObstacleComponentDebuffFactory : DefaultDataSerializableFactory<ObstacleComponentDebuffVO> { }
