/*
 * Defines a container record and the group record that bundles arrays of element records for one
 * obstacle group. ObstacleContainerFieldInfoData holds a container's ids, transform, trigger box,
 * activation and movement data. ObstacleGroupData holds fourteen record arrays plus canUseDriver;
 * its Serialize writes the flag first, then each array with the DefaultDataSerializableFactory of
 * its element type. ObstacleComponentFieldInfoData and ObstacleContainerFieldInfoData records are
 * both stored inside it.
 */
using UnityEngine;

public class ObstacleContainerFieldInfoData : IDataSerializable
{
    [DataSerializable]
    public int containerId;
    [DataSerializable]
    public int enemyFieldId;
    [DataSerializable]
    public int enemyContainerId;
    /// <summary>
    /// type and activeType are plain ints, so any value can be stored.
    /// </summary>
    [DataSerializable]
    public int type;
    /// <summary>
    /// Transform fields default to zero, with the all-zero quaternion for localRotation rather than
    /// identity.
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition;
    [DataSerializable]
    public Quaternion localRotation;
    [DataSerializable]
    public Vector3 localScale;
    [DataSerializable]
    public bool openDistanceMode;//是否显示距离触发控制(选项隐藏)
    /// <summary>
    /// center and size default to zero vectors.
    /// </summary>
    [DataSerializable]
    public Vector3 center;
    [DataSerializable]
    public Vector3 size;
    [DataSerializable]
    public int activeType;
    [DataSerializable]
    public float activeDistance;
    [DataSerializable]
    public float moveSpeed;

    //移动分为 H V 和自由移动
    //移动类型时起作用
    [DataSerializable]
    public Vector3 moveStart;
    /// <summary>
    /// moveEnd and PointB, like moveStart above, default to zero vectors and are serialized in
    /// declaration order.
    /// </summary>
    [DataSerializable]
    public Vector3 moveEnd;
    [DataSerializable]
    public Vector3 PointB;
    [DataSerializable]
    public float rotationSmooth;
    /// <summary>
    /// All three flags default to false, including AutoClose, which defaults to true in
    /// ObstacleComponentFieldInfoData; the key string for isRetart matches the field name as
    /// written.
    /// </summary>
    [DataSerializable]
    public bool isLoop;
    [DataSerializable]
    public bool isRetart;
    [DataSerializable]
    public bool AutoClose;

    //自由移动数据
    [DataSerializable]
    public Vector3[] splineNodePos;
    /// <summary>
    /// splineNodePos and splineNodeRot are separate arrays that start null; nothing keeps their
    /// lengths equal.
    /// </summary>
    [DataSerializable]
    public Quaternion[] splineNodeRot;

    /// <summary>
    /// Every field is passed once, under a key equal to its field name, in declaration order.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("containerId", ref containerId);
        dataSerializer.Serialize("enemyFieldId", ref enemyFieldId);
        dataSerializer.Serialize("enemyContainerId", ref enemyContainerId);
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("openDistanceMode", ref openDistanceMode);
        dataSerializer.Serialize("center", ref center);
        dataSerializer.Serialize("size", ref size);
        dataSerializer.Serialize("activeType", ref activeType);
        dataSerializer.Serialize("activeDistance", ref activeDistance);
        dataSerializer.Serialize("moveSpeed", ref moveSpeed);

        dataSerializer.Serialize("moveStart", ref moveStart);
        dataSerializer.Serialize("moveEnd", ref moveEnd);
        dataSerializer.Serialize("PointB", ref PointB);
        dataSerializer.Serialize("rotationSmooth", ref rotationSmooth);
        dataSerializer.Serialize("isLoop", ref isLoop);
        dataSerializer.Serialize("isRetart", ref isRetart);
        dataSerializer.Serialize("AutoClose", ref AutoClose);

        dataSerializer.Serialize("splineNodePos", ref splineNodePos);
        dataSerializer.Serialize("splineNodeRot", ref splineNodeRot);
    }
}

/// <summary>
/// All fourteen arrays start null, so code reading them before a load must handle null; only
/// canUseDriver has an initializer.
/// </summary>
public class ObstacleGroupData : IDataSerializable
{
    /// <summary>
    /// Each attribute names a type-specific factory and sets visible = false. Serialize below
    /// instead passes the DefaultDataSerializableFactory for the same element type, so the two
    /// factory choices are made in different places.
    /// </summary>
    [DataSerializable(factory=typeof(ObstacleComponentFieldInfoFactory),visible=false)]
    public ObstacleComponentFieldInfoData[] obstacleInfoList;
    [DataSerializable(factory = typeof(ObstacleContainerFieldInfoFactory), visible = false)]
    public ObstacleContainerFieldInfoData[] obstacleContainerList;
    [DataSerializable(factory = typeof(PropSpawnInfoFactory), visible = false)]
    public PropSpawnInfoData[] propSpawnInfos;
    [DataSerializable(factory = typeof(PickupSpawnGroupFactory), visible = false)]
    public PickupSpawnGroupData[] pickupGroups;
    [DataSerializable(factory = typeof(CameraParameterRecorderFactory), visible = false)]
    public CameraParameterRecorderData[] cameraParameterRecord;
    [DataSerializable(factory = typeof(SwicthRoadModeFactory), visible = false)]
    public SwitchRoadModeData[] roadModes;
    [DataSerializable(factory = typeof(StoryControlFactory), visible = false)]
    public StoryControlData[] storyControl;
    [DataSerializable(factory = typeof(EnemyFieldFactory), visible = false)]
    public EnemyFieldData[] enemyFields;
    [DataSerializable(factory = typeof(ObstacleCameraFactory), visible = false)]
    public ObstacleCameraData[] obstacleCameras;
    [DataSerializable(factory = typeof(ObstacleCGFactory), visible = false)]
    public ObstacleCGData[] obstacleCG;
    [DataSerializable(factory = typeof(TrainModeTriggerFactory), visible = false)]
    public TrainModeTriggerData[] trainModeTrigger;
    [DataSerializable(factory = typeof(PushPointFactory), visible = false)]
    public PushPointData[] pushPoints;
    [DataSerializable(factory = typeof(TrapControlFactory), visible = false)]
    public TrapControlData[] trapControls;
    [DataSerializable(factory = typeof(RoadIndependentCameraFactory), visible = false)]
    public RoadIndependentCameraData[] independentCameras;

    /// <summary>
    /// Defaults to true; HideInInspector keeps it out of Unity's inspector, and the data attribute
    /// also sets visible to false.
    /// </summary>
    [DataSerializable(visible = false), HideInInspector]
    public bool canUseDriver = true;

    /// <summary>
    /// canUseDriver is written first, then each array in declaration order with its element type's
    /// default factory; adding an array means a field, its attribute and a line here.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("canUseDriver", ref canUseDriver);
        dataSerializer.Serialize("obstacleInfoList", ref obstacleInfoList, DefaultDataSerializableFactory<ObstacleComponentFieldInfoData>.Instance);
        dataSerializer.Serialize("obstacleContainerList", ref obstacleContainerList, DefaultDataSerializableFactory<ObstacleContainerFieldInfoData>.Instance);
        dataSerializer.Serialize("propSpawnInfos", ref propSpawnInfos, DefaultDataSerializableFactory<PropSpawnInfoData>.Instance);
        dataSerializer.Serialize("pickupGroups", ref pickupGroups, DefaultDataSerializableFactory<PickupSpawnGroupData>.Instance);
        dataSerializer.Serialize("cameraParameterRecord", ref cameraParameterRecord, DefaultDataSerializableFactory<CameraParameterRecorderData>.Instance);
        dataSerializer.Serialize("roadModes", ref roadModes, DefaultDataSerializableFactory<SwitchRoadModeData>.Instance);
        dataSerializer.Serialize("storyControl", ref storyControl, DefaultDataSerializableFactory<StoryControlData>.Instance);
        dataSerializer.Serialize("enemyFields", ref enemyFields, DefaultDataSerializableFactory<EnemyFieldData>.Instance);
        dataSerializer.Serialize("obstacleCameras", ref obstacleCameras, DefaultDataSerializableFactory<ObstacleCameraData>.Instance);
        dataSerializer.Serialize("obstacleCG", ref obstacleCG, DefaultDataSerializableFactory<ObstacleCGData>.Instance);
        dataSerializer.Serialize("trainModeTrigger", ref trainModeTrigger, DefaultDataSerializableFactory<TrainModeTriggerData>.Instance);
        dataSerializer.Serialize("pushPoints", ref pushPoints, DefaultDataSerializableFactory<PushPointData>.Instance);
        dataSerializer.Serialize("trapControls", ref trapControls, DefaultDataSerializableFactory<TrapControlData>.Instance);
        dataSerializer.Serialize("independentCameras", ref independentCameras, DefaultDataSerializableFactory<RoadIndependentCameraData>.Instance);
    }
}
