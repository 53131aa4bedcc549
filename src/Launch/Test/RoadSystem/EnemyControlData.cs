/*
 * Holds one enemy's transform, type and ids, boss stats, activation rules, drop settings and move
 * component, and passes them by name through a DataSerializer. Serialize visits the fields in a
 * fixed order. It handles hp, attack and the two boss arrays only when enemyType is 1, so for any
 * other type those four fields are never touched and keep the values the object already has.
 * Nested objects and arrays are each paired with the default factory instance for their own type.
 * EnemyControlFactory at the end names that same default factory behavior for EnemyControlData.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class EnemyControlData : IDataSerializable
{
    // EnemyWave节点信息
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;
    
    [DataSerializable]
    public Vector3 localScale;

    //敌人类型
    [DataSerializable]
    public int enemyType;
    [DataSerializable]
    public int enemyID;
    [DataSerializable]
    public int actionID;
    //血量上限
    [DataSerializable]
    public int hp;
    //攻击力
    [DataSerializable]
    public int attack;

    //激活时机类型 0==即时触发 1== 时间后触发 2==距离剩余后触发
    [DataSerializable]
    public int activeType;
    //激活时间
    [DataSerializable]
    public float activeTime;
    //激活距离
    [DataSerializable]
    public float activeDistance;
    //激活后是否为屏幕坐标列队
    [DataSerializable]
    public bool isScreenMode;
    //激活后的屏幕坐标
    [DataSerializable]
    public float screenPosX;
    //激活后延迟消失离场的时间
    [DataSerializable]
    public float activeDelay;
    //是否包含关键敌人
    [DataSerializable]
    public bool isKeyEnemy;
    //是否包含连动敌人
    [DataSerializable]
    public bool isActiveEnemy;
    //连动敌人移动到指定hp百分比位置
    [DataSerializable]
    public float lastHpRate;
    //连动敌人在控制数组中的位置
    [DataSerializable]
    public int[] activeEnemyIndex;

    //是否开启关卡摄像机
    [DataSerializable]
    public bool openIndependentCamera;
    //关卡摄像机ID
    [DataSerializable]
    public int independentCameraID;
    //是否需要完成招式再离开出现位置
    [DataSerializable]
    public bool hasEndSkillMust;

    //降低防御值位置 boss防御区域 
    [DataSerializable]
    public BossWeakData[] bossWeakLastBlood;
    //boss攻击位置
    [DataSerializable]
    public BossAttackData[] bossAttackData;
    #region 敌人掉落
    //敌人掉落总的控制数据
    [DataSerializable]
    public EnemyLostItemData lostItemData = null;
    //掉落道具
    [DataSerializable]
    public EnemyLostPropData[] lostPropData = null;
    #endregion

    [DataSerializable]
    public ObstacleMoveComponentData obstacleMoveComponent;

    /// <summary>
    /// Every field is passed by ref, so the serializer can both read the current value and assign a
    /// new one into the field. Each string key pairs a stored entry with its field, so a key must
    /// stay unchanged for existing data to keep matching.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref this.localPosition);
        dataSerializer.Serialize("localRotation", ref this.localRotation);
        dataSerializer.Serialize("localScale", ref this.localScale);

        dataSerializer.Serialize("enemyType", ref this.enemyType);
        dataSerializer.Serialize("enemyID", ref this.enemyID);
        dataSerializer.Serialize("actionID", ref this.actionID);

        //BOSS血量和攻击数据
        if (this.enemyType == 1)
        {
            dataSerializer.Serialize("hp", ref this.hp);
            dataSerializer.Serialize("attack", ref this.attack);

            // Both boss arrays are handled only inside this branch, each paired with the default
            // factory instance for its element type.
            dataSerializer.Serialize<BossWeakData>("bossWeakLastBlood", ref this.bossWeakLastBlood, DefaultDataSerializableFactory<BossWeakData>.Instance);
            dataSerializer.Serialize<BossAttackData>("bossAttackData", ref this.bossAttackData, DefaultDataSerializableFactory<BossAttackData>.Instance);
        }

        
        // From here on, the activation, screen, linked-enemy, camera, drop and move data are
        // handled for every enemyType, outside the boss branch.
        dataSerializer.Serialize("activeType", ref this.activeType);
        dataSerializer.Serialize("activeTime", ref this.activeTime);
        dataSerializer.Serialize("activeDistance", ref this.activeDistance);
        dataSerializer.Serialize("isScreenMode", ref this.isScreenMode);
        dataSerializer.Serialize("screenPosX", ref this.screenPosX);
        dataSerializer.Serialize("activeDelay", ref this.activeDelay);
        dataSerializer.Serialize("isKeyEnemy", ref this.isKeyEnemy);
        dataSerializer.Serialize("isActiveEnemy", ref this.isActiveEnemy);
        dataSerializer.Serialize("lastHpRate", ref this.lastHpRate);
        // activeEnemyIndex is a plain int array, so unlike the nested data arrays it is passed
        // without a factory.
        dataSerializer.Serialize("activeEnemyIndex", ref this.activeEnemyIndex);
        dataSerializer.Serialize("openIndependentCamera", ref this.openIndependentCamera);
        dataSerializer.Serialize("independentCameraID", ref this.independentCameraID);
        dataSerializer.Serialize("hasEndSkillMust", ref this.hasEndSkillMust);

        // The drop settings and the move component are handled last and are not tied to enemyType.
        dataSerializer.Serialize<EnemyLostItemData>("lostItemData", ref this.lostItemData, DefaultDataSerializableFactory<EnemyLostItemData>.Instance);
        dataSerializer.Serialize<EnemyLostPropData>("lostPropData", ref this.lostPropData, DefaultDataSerializableFactory<EnemyLostPropData>.Instance);
        dataSerializer.Serialize<ObstacleMoveComponentData>("obstacleMoveComponent", ref this.obstacleMoveComponent, DefaultDataSerializableFactory<ObstacleMoveComponentData>.Instance);
    }
}

/// <summary>
/// Declares EnemyControlFactory as DefaultDataSerializableFactory for EnemyControlData, adding no
/// members.
/// </summary>
public class EnemyControlFactory : DefaultDataSerializableFactory<EnemyControlData> { }
