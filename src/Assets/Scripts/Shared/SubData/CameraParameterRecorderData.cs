/*
 * Records one camera state as plain fields. They cover a name and local transform, a state type
 * and trigger flags, and distance, height and shift values with their dampings. They also cover
 * collider, view and clip settings, target position and rotation, and restore options. Serialize
 * handles every field under a key equal to its field name. No field has an initializer, so a new
 * instance holds only type defaults.
 */
using UnityEngine;

/// <summary>
/// 摄像机参数记录
/// </summary>
public class CameraParameterRecorderData : IDataSerializable
{
    /// <summary>
    /// name is the only reference-type field and is null on a fresh instance.
    /// </summary>
    [DataSerializable] public string name;
    [DataSerializable] public Vector3 localPosition;
    /// <summary>
    /// Stays the all-zero Quaternion, not identity, until set or deserialized.
    /// </summary>
    [DataSerializable] public Quaternion localRotation;
    [DataSerializable] public Vector3 localScale;

    /// <summary>
    /// 摄像机状态类型
    /// </summary>
    [DataSerializable] public int type;
    /// <summary>
    /// 玩家是否只触发一次
    /// </summary>
    [DataSerializable] public bool isOnce;
    /// <summary>
    /// 是否禁止移动
    /// </summary>
    [DataSerializable] public bool playerStop;
    /// <summary>
    /// 玩家与摄像机的距离
    /// </summary>
    [DataSerializable] public float distance;
    /// <summary>
    /// 摄像机的高度
    /// </summary>
    [DataSerializable] public float height;
    /// <summary>
    /// 摄像机摆动角度
    /// </summary>
    [DataSerializable] public float shiftAngle;
    /// <summary>
    /// 距离的阻尼
    /// </summary>
    [DataSerializable] public float distanceDamping;
    /// <summary>
    /// 高度的阻尼
    /// </summary>
    [DataSerializable] public float heightDamping;
    /// <summary>
    /// 摆动的阻尼
    /// </summary>
    [DataSerializable] public float shiftDamping;
    /// <summary>
    /// 摄像机是否跟随玩家运动
    /// </summary>
    [DataSerializable] public bool isFollowTarget;
    /// <summary>
    /// 是否启用插值阻尼
    /// </summary>
    [DataSerializable] public bool isLerpDamping;
    /// <summary>
    /// 位置与旋转的补值阻尼
    /// </summary>
    [DataSerializable] public float lerpDamping;
    /// <summary>
    /// 状态类型时间到了自动恢复
    /// </summary>
    [DataSerializable] public bool isAutoReset;
    /// <summary>
    /// 状态类型的持续时间 小于0为不判断
    /// </summary>
    [DataSerializable] public float duration;
    /// <summary>
    /// 自动旋转朝向到玩家的后面
    /// </summary>
    [DataSerializable] public bool isAutoRotate;
    /// <summary>
    /// 恢复之前的数据
    /// </summary>
    [DataSerializable] public bool restorePreParam;
    /// <summary>
    /// 摄像机SphereCollider碰撞体中心
    /// </summary>
    [DataSerializable] public Vector3 colliderCenter;
    /// <summary>
    /// 摄像机SphereCollider碰撞体半径
    /// </summary>
    [DataSerializable] public float colliderRadius;
    /// <summary>
    /// 镜头视野
    /// </summary>
    [DataSerializable] public float fileOfView;
    /// <summary>
    /// 远视距离
    /// </summary>
    [DataSerializable] public float farClipPlane;
    /// <summary>
    /// 目标位置
    /// </summary>
    [DataSerializable] public Vector3 targetPos;
    /// <summary>
    /// 目标方向
    /// </summary>
    [DataSerializable] public Vector3 targetRot;

    [DataSerializable] public float targetPosDamping;
    [DataSerializable] public float targetRotDamping;
    [DataSerializable] public float fieldOfViewDamping;
    [DataSerializable] public float farDamping;
    /// <summary>
    /// 恢复的阻尼
    /// </summary>
    [DataSerializable] public bool restoreDemping;

    /// <summary>
    ///达到半径范围或角度范围自动恢复之前状态
    /// </summary>
    [DataSerializable] public bool isAutoRestore;
    [DataSerializable] public float autoRestoreTime;

    /// <summary>
    /// Serializes all 33 fields in declaration order; keys are string literals, so renaming a field
    /// does not change the key it is stored under.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("isOnce", ref isOnce);
        dataSerializer.Serialize("playerStop", ref playerStop);
        dataSerializer.Serialize("distance", ref distance);
        dataSerializer.Serialize("height", ref height);
        dataSerializer.Serialize("shiftAngle", ref shiftAngle);
        dataSerializer.Serialize("distanceDamping", ref distanceDamping);
        dataSerializer.Serialize("heightDamping", ref heightDamping);
        dataSerializer.Serialize("shiftDamping", ref shiftDamping);
        dataSerializer.Serialize("isFollowTarget", ref isFollowTarget);
        dataSerializer.Serialize("isLerpDamping", ref isLerpDamping);
        dataSerializer.Serialize("lerpDamping", ref lerpDamping);
        dataSerializer.Serialize("isAutoReset", ref isAutoReset);
        // A fresh instance has duration 0, not a negative value, so the not-checked case needs an
        // explicit negative value.
        dataSerializer.Serialize("duration", ref duration);
        dataSerializer.Serialize("isAutoRotate", ref isAutoRotate);
        dataSerializer.Serialize("restorePreParam", ref restorePreParam);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderRadius", ref colliderRadius);
        // Keys keep the field spellings fileOfView and restoreDemping exactly; changing either
        // string changes where that value is stored.
        dataSerializer.Serialize("fileOfView", ref fileOfView);
        dataSerializer.Serialize("farClipPlane", ref farClipPlane);
        dataSerializer.Serialize("targetPos", ref targetPos);
        dataSerializer.Serialize("targetRot", ref targetRot);
        dataSerializer.Serialize("targetPosDamping", ref targetPosDamping);
        dataSerializer.Serialize("targetRotDamping", ref targetRotDamping);
        dataSerializer.Serialize("fieldOfViewDamping", ref fieldOfViewDamping);
        dataSerializer.Serialize("farDamping", ref farDamping);
        dataSerializer.Serialize("restoreDemping", ref restoreDemping);
        dataSerializer.Serialize("isAutoRestore", ref isAutoRestore);
        dataSerializer.Serialize("autoRestoreTime", ref autoRestoreTime);
    }
}
