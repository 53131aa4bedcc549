/*
 * Defines the record stored for each obstacle and the smaller records nested in it.
 * ObstacleComponentFieldInfoData gathers placement, collider, trigger, movement and type-specific
 * settings, and its Serialize hands each [DataSerializable] field to the DataSerializer under a
 * key equal to the field name. Every nested record or record array also gets a
 * DefaultDataSerializableFactory for its type. ObstacleMultiAnimTriggerData,
 * ObstacleMultiAnimData, ObstacleAnimClipData and TriggerTargetData follow the same pattern, and
 * the first two also have SetData to copy stored values from another instance. GameObject and
 * Animation fields are neither serialized nor copied.
 */
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Fields without an initializer start at C# defaults, while those with one (collider shape, car
/// speeds, accTime, totem settings, isRender, AutoClose and the eagerly created nested records)
/// keep that value unless assigned.
/// </summary>
public class ObstacleComponentFieldInfoData : IDataSerializable
{
    /// <summary>
    /// Defaults give a radius of 1 and a 3 by 3 by 1 box centred on the local origin; Serialize
    /// writes these three after the transform fields rather than in declaration order.
    /// </summary>
    [DataSerializable]
    public float colliderRadius = 1f;
    [DataSerializable]
    public Vector3 colliderCenter = Vector3.zero;
    [DataSerializable]
    public Vector3 colliderSize = new Vector3(3, 3, 1);
    [DataSerializable]
    public bool isSpawned;
    [DataSerializable]
    public bool isHide;

    /// <summary>
    /// All id fields default to 0, so an unset id reads the same as a real id of 0.
    /// </summary>
    [DataSerializable]
    public int containerId;
    [DataSerializable]
    public int obstacleID;
    [DataSerializable]
    public int fieldID;
    [DataSerializable]
    public int enemyContainerID;
    [DataSerializable]
    public int obstacleContainerID;
    [DataSerializable]
    public float moveSpeed;
    [DataSerializable]
    public float activeDistance;
    [DataSerializable]
    public float activeTime;
    [DataSerializable]
    public int activeEnemyID;
    [DataSerializable]
    public float enemyHpRate;
    /// <summary>
    /// localPosition and localScale default to zero vectors and localRotation to the all-zero
    /// quaternion, not Quaternion.identity, so a record built in code needs these set before it is
    /// used as a transform.
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;
    [DataSerializable]
    public Vector3 localScale;
    [DataSerializable]
    public int activeType;
    /// <summary>
    /// Starts null; as a nested IDataSerializable it is serialized together with
    /// DefaultDataSerializableFactory&lt;TriggerTargetData&gt;.Instance.
    /// </summary>
    [DataSerializable]
    public TriggerTargetData triggerTargetInfo;

    //移动分为 H V 和自由移动
    //移动类型时起作用
    [DataSerializable]
    public int spaceType;
    [DataSerializable]
    public Vector3 moveStart;
    [DataSerializable]
    public Vector3 moveEnd;
    [DataSerializable]
    public Vector3 PointB;
    [DataSerializable]
    public float rotationSmooth;
    /// <summary>
    /// isLoop and isRestart start false and AutoClose true, whereas ObstacleContainerFieldInfoData
    /// declares matching flags (its restart flag is isRetart) that all start false, so copying
    /// between the two must set AutoClose explicitly.
    /// </summary>
    [DataSerializable]
    public bool isLoop = false;
    [DataSerializable]
    public bool isRestart = false;
    [DataSerializable]
    public bool AutoClose = true;

    //自由移动数据
    [DataSerializable]
    public Vector3[] splineNodePos;
    /// <summary>
    /// splineNodePos and splineNodeRot are two separate arrays that start null; nothing here keeps
    /// their lengths equal, so code walking one by the other's index must check both.
    /// </summary>
    [DataSerializable]
    public Quaternion[] splineNodeRot;

    //折线移动时起作用
    [DataSerializable]
    public BrokenLinePointData[] brokenLinePoints;

    //飞镖、粒子相关
    [DataSerializable]
    public bool autoRecycle;

    //汽车相关
    [DataSerializable]
    public float upSpeed = 15;
    /// <summary>
    /// upSpeed, flySpeed and gravity all default to 15 and are serialized together after the
    /// mechanism fields; speedSteering, declared in this group, is written last in Serialize beside
    /// isSteering.
    /// </summary>
    [DataSerializable]
    public float flySpeed = 15;
    [DataSerializable]
    public float gravity = 15;
    [DataSerializable]
    public float speedSteering;

    //弹板
    [DataSerializable]
    public float accTime = .7f;
    [DataSerializable]
    public Vector3 bounceTarget;
    [DataSerializable]
    public Vector3 bounceStart;
    /// <summary>
    /// Four fixed mechanism slots sit beside mechanismCount, a plain int that nothing here bounds
    /// to the number of slots.
    /// </summary>
    [DataSerializable]
    public Vector3 openMechanism1;
    [DataSerializable]
    public Vector3 openMechanism2;
    [DataSerializable]
    public Vector3 openMechanism3;
    [DataSerializable]
    public Vector3 openMechanism4;
    [DataSerializable]
    public int mechanismCount;
    [DataSerializable]
    public float delay;
    [DataSerializable]
    public bool isBounceCameraMode;
    /// <summary>
    /// Starts null; like triggerTargetInfo it is passed to the serializer with its own default
    /// factory.
    /// </summary>
    [DataSerializable]
    public BounceCameraEffectData bounceCameraEffectData;

    //走马灯
    [DataSerializable]
    public bool up;
    /// <summary>
    /// The four direction flags are independent bools, so any combination, including none or all
    /// four, can be stored.
    /// </summary>
    [DataSerializable]
    public bool down;
    [DataSerializable]
    public bool left;
    [DataSerializable]
    public bool right;

    //Ai
    [DataSerializable]
    public int aiType;
    /// <summary>
    /// random is a bool and randomRate an unbounded float; no range is enforced here.
    /// </summary>
    [DataSerializable]
    public bool random;
    [DataSerializable]
    public float randomRate;

    //图腾
    [DataSerializable]
    public int totemsAniID = 1;
    /// <summary>
    /// Totem settings default to animation id 1, activation distance 1, with isFowardPlay and
    /// isActiveTargetEffect both on.
    /// </summary>
    [DataSerializable]
    public float activeAnimDis = 1;
    [DataSerializable]
    public bool isFowardPlay = true;
    [DataSerializable]
    public bool isActiveTargetEffect = true;


    [DataSerializable]
    public int resurrectionType;
    [DataSerializable]
    public Vector3 resurrectPos;
    [DataSerializable]
    public bool isActiveEnabled;   //是否判断满足插入的条件
    [DataSerializable]
    public bool isFall;
    [DataSerializable]
    public bool isTriggerOnce;
    /// <summary>
    /// Starts as an empty array rather than null, so Length is 0 on a freshly constructed record;
    /// each element is an ObstacleMoreData serialized through its own factory.
    /// </summary>
    [DataSerializable]
    public ObstacleMoreData[] moreDataList  = new ObstacleMoreData[0];

    //新物件留的conmonent 元素
    [DataSerializable]
    public ObstacleComponentCurvedVO obstacleCurved = new ObstacleComponentCurvedVO();
    /// <summary>
    /// obstacleCurved and obstacleDebuff are created with the instance, so before any load they are
    /// non-null and carry their own defaults.
    /// </summary>
    [DataSerializable]
    public ObstacleComponentDebuffVO obstacleDebuff = new ObstacleComponentDebuffVO();

    //----动画相关----
    [DataSerializable]
    public int animType;
    /// <summary>
    /// animClip and activeAnimClip start null, unlike multiAnimDef, multiAnimList and
    /// multiAnimTriggerData, which are created with the instance.
    /// </summary>
    [DataSerializable]
    public ObstacleAnimClipData animClip;
    [DataSerializable]
    public ObstacleAnimClipData activeAnimClip;
    /// <summary>
    /// Starts null; as a string array it is passed to Serialize without a factory.
    /// </summary>
    [DataSerializable]
    public string[] idleAnimNames;
    [DataSerializable]
    public ObstacleMultiAnimData multiAnimDef = new ObstacleMultiAnimData();
    [DataSerializable]
    public ObstacleMultiAnimData[] multiAnimList = new ObstacleMultiAnimData[0];
    [DataSerializable]
    public ObstacleMultiAnimTriggerData multiAnimTriggerData = new ObstacleMultiAnimTriggerData();
    /// <summary>
    /// Two independent floats; nothing here checks that minRandomTime does not exceed
    /// maxRandomTime.
    /// </summary>
    [DataSerializable]
    public float minRandomTime;
    [DataSerializable]
    public float maxRandomTime;
    [DataSerializable]
    public bool autoRecycleAfterAnim;

    [DataSerializable]
    public int particleType;
    [DataSerializable]
    public float activeParticleDis;

    /// <summary>
    /// Defaults to true, unlike the other flags in this group.
    /// </summary>
    [DataSerializable]
    public bool isRender = true;   //是否渲染
    [DataSerializable]
    public bool openDistanceMode;   //是否显示距离触发控制(选项隐藏)
    [DataSerializable]
    public bool isSteering;//是否需要转向
    [DataSerializable]
    public KeyframeAnimAttributeData keyframeAttribute;

    [DataSerializable]
    public int cameraParamType;

    /// <summary>
    /// Starts null; the same record type appears as the cameraParameterRecord array in
    /// ObstacleGroupData.
    /// </summary>
    [DataSerializable]
    public CameraParameterRecorderData cameraParameterRecorderData;

    [DataSerializable]
    public bool skillProtected;

    /// <summary>
    /// Each [DataSerializable] field of this class is passed exactly once, grouped by feature
    /// rather than in declaration order, with isSteering and speedSteering last. Plain values and
    /// value-type arrays go by ref alone, while nested records and record arrays also take a
    /// DefaultDataSerializableFactory. Because this list is kept apart from the attributes, a new
    /// field needs its own line here too.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("isSpawned", ref isSpawned);
        dataSerializer.Serialize("isHide", ref isHide);
        dataSerializer.Serialize("containerId", ref containerId);
        dataSerializer.Serialize("obstacleID", ref obstacleID);
        dataSerializer.Serialize("fieldID", ref fieldID);
        dataSerializer.Serialize("enemyContainerID", ref enemyContainerID);
        dataSerializer.Serialize("obstacleContainerID", ref obstacleContainerID);
        dataSerializer.Serialize("moveSpeed", ref moveSpeed);
        dataSerializer.Serialize("activeDistance", ref activeDistance);
        dataSerializer.Serialize("activeTime", ref activeTime);
        dataSerializer.Serialize("activeEnemyID", ref activeEnemyID);
        dataSerializer.Serialize("enemyHpRate", ref enemyHpRate);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderRadius", ref colliderRadius);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
        dataSerializer.Serialize("activeType", ref activeType);
        dataSerializer.Serialize<TriggerTargetData>("triggerTargetInfo", ref triggerTargetInfo, DefaultDataSerializableFactory<TriggerTargetData>.Instance);
        dataSerializer.Serialize("spaceType", ref spaceType);

        dataSerializer.Serialize("moveStart", ref moveStart);
        dataSerializer.Serialize("moveEnd", ref moveEnd);
        dataSerializer.Serialize("PointB", ref PointB);
        dataSerializer.Serialize("rotationSmooth", ref rotationSmooth);
        dataSerializer.Serialize("isLoop", ref isLoop);
        dataSerializer.Serialize("isRestart", ref isRestart);
        dataSerializer.Serialize("AutoClose", ref AutoClose);

        // Vector3 and Quaternion arrays are passed without a factory, unlike the record arrays
        // that follow.
        dataSerializer.Serialize("splineNodePos", ref splineNodePos);
        dataSerializer.Serialize("splineNodeRot", ref splineNodeRot);
        // brokenLinePoints starts null and is serialized as an array of records with the
        // BrokenLinePointData default factory.
        dataSerializer.Serialize("brokenLinePoints", ref brokenLinePoints, DefaultDataSerializableFactory<BrokenLinePointData>.Instance);
        dataSerializer.Serialize("autoRecycle", ref autoRecycle);

        dataSerializer.Serialize("bounceTarget", ref bounceTarget);
        dataSerializer.Serialize("bounceStart", ref bounceStart);
        dataSerializer.Serialize("openMechanism1", ref openMechanism1);
        dataSerializer.Serialize("openMechanism2", ref openMechanism2);
        dataSerializer.Serialize("openMechanism3", ref openMechanism3);
        dataSerializer.Serialize("openMechanism4", ref openMechanism4);
        dataSerializer.Serialize("mechanismCount", ref mechanismCount);

        dataSerializer.Serialize("upSpeed", ref upSpeed);
        dataSerializer.Serialize("flySpeed", ref flySpeed);
        dataSerializer.Serialize("gravity", ref gravity);

        dataSerializer.Serialize("delay", ref delay);
        dataSerializer.Serialize("isBounceCameraMode", ref isBounceCameraMode);
        dataSerializer.Serialize("bounceCameraEffectData", ref bounceCameraEffectData, DefaultDataSerializableFactory<BounceCameraEffectData>.Instance);
        // accTime defaults to 0.7 and is written after bounceCameraEffectData, not beside the
        // other bounce fields.
        dataSerializer.Serialize("accTime", ref accTime);

        dataSerializer.Serialize("up", ref up);
        dataSerializer.Serialize("down", ref down);
        dataSerializer.Serialize("left", ref left);
        dataSerializer.Serialize("right", ref right);

        dataSerializer.Serialize("aiType", ref aiType);
        dataSerializer.Serialize("random", ref random);
        dataSerializer.Serialize("randomRate", ref randomRate);

        dataSerializer.Serialize("totemsAniID", ref totemsAniID);
        dataSerializer.Serialize("activeAnimDis", ref activeAnimDis);
        dataSerializer.Serialize("isFowardPlay", ref isFowardPlay);
        dataSerializer.Serialize("isActiveTargetEffect", ref isActiveTargetEffect);

        dataSerializer.Serialize("resurrectionType", ref resurrectionType);
        dataSerializer.Serialize("resurrectPos", ref resurrectPos);
        dataSerializer.Serialize("isActiveEnabled", ref isActiveEnabled);
        dataSerializer.Serialize("isFall", ref isFall);
        dataSerializer.Serialize("isTriggerOnce", ref isTriggerOnce);
        // moreDataList, obstacleCurved and obstacleDebuff start non-null, but passing them by ref
        // lets the serializer replace those instances.
        dataSerializer.Serialize("moreDataList", ref moreDataList, DefaultDataSerializableFactory<ObstacleMoreData>.Instance);
        dataSerializer.Serialize("obstacleCurved", ref obstacleCurved, DefaultDataSerializableFactory<ObstacleComponentCurvedVO>.Instance);
        dataSerializer.Serialize("obstacleDebuff", ref obstacleDebuff, DefaultDataSerializableFactory<ObstacleComponentDebuffVO>.Instance);

        dataSerializer.Serialize("animType", ref animType);
        dataSerializer.Serialize("animClip", ref animClip, DefaultDataSerializableFactory<ObstacleAnimClipData>.Instance);
        dataSerializer.Serialize("activeAnimClip", ref activeAnimClip, DefaultDataSerializableFactory<ObstacleAnimClipData>.Instance);
        dataSerializer.Serialize("idleAnimNames", ref idleAnimNames);
        dataSerializer.Serialize("multiAnimDef", ref multiAnimDef, DefaultDataSerializableFactory<ObstacleMultiAnimData>.Instance);
        dataSerializer.Serialize("multiAnimList", ref multiAnimList, DefaultDataSerializableFactory<ObstacleMultiAnimData>.Instance);
        dataSerializer.Serialize("multiAnimTriggerData", ref multiAnimTriggerData, DefaultDataSerializableFactory<ObstacleMultiAnimTriggerData>.Instance);
        dataSerializer.Serialize("minRandomTime", ref minRandomTime);
        dataSerializer.Serialize("maxRandomTime", ref maxRandomTime);
        dataSerializer.Serialize("autoRecycleAfterAnim", ref autoRecycleAfterAnim);
        dataSerializer.Serialize("particleType", ref particleType);
        dataSerializer.Serialize("activeParticleDis", ref activeParticleDis);
        dataSerializer.Serialize("isRender", ref isRender);
        dataSerializer.Serialize("openDistanceMode", ref openDistanceMode);
        dataSerializer.Serialize("keyframeAttribute", ref keyframeAttribute, DefaultDataSerializableFactory<KeyframeAnimAttributeData>.Instance);

        //----额外特征---
        dataSerializer.Serialize("cameraParamType", ref cameraParamType);
        dataSerializer.Serialize("cameraParameterRecorderData", ref cameraParameterRecorderData, DefaultDataSerializableFactory<CameraParameterRecorderData>.Instance);
        dataSerializer.Serialize("skillProtected", ref skillProtected);
        // isSteering and speedSteering are written last, although they are declared among other
        // groups.
        dataSerializer.Serialize("isSteering", ref isSteering);
        dataSerializer.Serialize("speedSteering", ref speedSteering);
    }

}
/// <summary>
/// activeTime defaults to 2; SetData copies it from another instance.
/// </summary>
[System.Serializable]
public class ObstacleMultiAnimTriggerData : IDataSerializable
{
    [DataSerializable]
    public float activeTime = 2;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("activeTime", ref activeTime);
    }

    /// <summary>
    /// other is dereferenced directly, so a null argument throws NullReferenceException.
    /// </summary>
    public void SetData(ObstacleMultiAnimTriggerData other)
    {
        activeTime = other.activeTime;
    }
}

/// <summary>
/// animTarget and anim hold scene object references and are left out of Serialize and SetData; the
/// remaining fourteen fields are both serialized and copied.
/// </summary>
[System.Serializable]
public class ObstacleMultiAnimData : IDataSerializable
{
    public GameObject animTarget;
    [DataSerializable]
    public Vector3 animTargetPos;
    public Animation anim;

    [DataSerializable]
    public bool isActive = false;
    /// <summary>
    /// nextTime defaults to 0.2; the move and rotation durations below default to 0.8, and speed to
    /// 1.
    /// </summary>
    [DataSerializable]
    public float nextTime = 0.2f;

    [DataSerializable]
    public bool defShow = true;
    [DataSerializable]
    public bool activeShow = true;
    [DataSerializable]
    public string animName = "";
    [DataSerializable]
    public float speed = 1;
    /// <summary>
    /// Stored as Unity's WrapMode enum, defaulting to Once, while ObstacleAnimClipData keeps its
    /// wrapMode as a plain int.
    /// </summary>
    [DataSerializable]
    public WrapMode wrapMode = WrapMode.Once;

    [DataSerializable]
    public bool isMove = false;
    [DataSerializable]
    public Vector3 moveVec = Vector3.zero;
    [DataSerializable]
    public float moveTime = 0.8f;
    [DataSerializable]
    public bool isRot = false;
    [DataSerializable]
    public Vector3 rotVec = Vector3.zero;
    [DataSerializable]
    public float rotTime = 0.8f;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("animTargetPos", ref animTargetPos);
        dataSerializer.Serialize("isActive", ref isActive);
        dataSerializer.Serialize("nextTime", ref nextTime);

        dataSerializer.Serialize("defShow", ref defShow);
        dataSerializer.Serialize("activeShow", ref activeShow);
        dataSerializer.Serialize("animName", ref animName);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("wrapMode", ref wrapMode);

        dataSerializer.Serialize("isMove", ref isMove);
        dataSerializer.Serialize("moveVec", ref moveVec);
        dataSerializer.Serialize("moveTime", ref moveTime);
        dataSerializer.Serialize("isRot", ref isRot);
        dataSerializer.Serialize("rotVec", ref rotVec);
        dataSerializer.Serialize("rotTime", ref rotTime);
    }

    /// <summary>
    /// Copies the same fourteen fields Serialize writes; animTarget and anim on this instance stay
    /// as they were, and a null argument throws.
    /// </summary>
    public void SetData(ObstacleMultiAnimData other)
    {
        animTargetPos = other.animTargetPos;
        isActive = other.isActive;
        nextTime = other.nextTime;
        defShow = other.defShow;
        activeShow = other.activeShow;
        animName = other.animName;
        speed = other.speed;
        wrapMode = other.wrapMode;
        isMove = other.isMove;
        moveVec = other.moveVec;
        moveTime = other.moveTime;
        isRot = other.isRot;
        rotVec = other.rotVec;
        rotTime = other.rotTime;
    }
}

/// <summary>
/// Holds a clip name, a speed defaulting to 1 and an int wrap mode; there is no SetData, so copying
/// one means assigning its three fields.
/// </summary>
[System.Serializable]
public class ObstacleAnimClipData : IDataSerializable
{
    [DataSerializable]
    public string name;
    [DataSerializable]
    public float speed = 1;
    [DataSerializable]
    public int wrapMode;
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("wrapMode", ref wrapMode);
    }
}

/// <summary>
/// A transform plus a center and size pair; every field starts at zero, including size and the
/// all-zero localRotation.
/// </summary>
public class TriggerTargetData : IDataSerializable
{
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;
    [DataSerializable]
    public Vector3 localScale;
    [DataSerializable]
    public Vector3 center;
    [DataSerializable]
    public Vector3 size;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("center", ref center);
        dataSerializer.Serialize("size", ref size);
    }
}
