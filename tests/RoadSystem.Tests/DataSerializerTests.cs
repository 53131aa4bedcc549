/*
 * Tests for saving and loading the road data. DataSerializer.Save turns an IDataSerializable into
 * JSON text with the help of a factory, and DataSerializer.Load<T> rebuilds an object from that
 * text with the same factory. The cases check that a whole obstacle group survives a round trip
 * and that some fields are written only when another field allows it. They also check that names
 * missing from the text leave a new object's values in place, that enums are written as numbers,
 * that segment and modifier subclasses come back as their own class, and that SetData copies every
 * saved field.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class DataSerializerTests
{
    /// <summary>
    /// Saves and loads with one factory. The factory gives the type ID when saving and builds the
    /// object from that ID when loading. T may be a base class such as Segment, and the result is
    /// then whatever class the factory built.
    /// </summary>
    private static T RoundTrip<T>(T data, IDataSerializableFactory factory) where T : IDataSerializable
    {
        return DataSerializer.Load<T>(DataSerializer.Save(data, factory), factory);
    }

    /// <summary>
    /// Builds an enemy whose ID comes from enemyType, so Enemy(1) gets enemyID 31 and Enemy(0) gets
    /// 30. Both get hp 500 and attack 40. Only the later test's loaded hp of 0 for Enemy(0) shows
    /// that these two fields are dropped for it.
    /// </summary>
    private static EnemyControlData Enemy(int enemyType)
    {
        EnemyControlData enemy = new EnemyControlData();
        enemy.enemyType = enemyType;
        enemy.enemyID = 30 + enemyType;
        enemy.hp = 500;
        enemy.attack = 40;
        enemy.activeEnemyIndex = new[] { 2, 3 };
        // A unit rotation: 0.6² + 0.8² = 1.
        enemy.localRotation = new Quaternion(0f, 0.6f, 0f, 0.8f);
        return enemy;
    }

    /// <summary>
    /// Builds an obstacle group that uses many kinds of value the serializer handles: ints, floats,
    /// bools, strings, Vector2, Vector3, Quaternion, arrays of these, nested objects and arrays of
    /// nested objects. triggerTargetInfo and brokenLinePoints are left unset so that the first test
    /// can check they load as null.
    /// </summary>
    private static ObstacleGroupData Design()
    {
        ObstacleComponentFieldInfoData obstacle = new ObstacleComponentFieldInfoData();
        obstacle.obstacleID = 12;
        obstacle.localPosition = new Vector3(1.5f, 2f, -3.25f);
        obstacle.splineNodeRot = new[] { new Quaternion(0.1f, 0.2f, 0.3f, 0.9f) };
        obstacle.idleAnimNames = new[] { "idle", "wave" };
        // obstacleCurved and obstacleDebuff are written into without being created here, so this
        // relies on a new ObstacleComponentFieldInfoData already holding both objects.
        // keyframeAttribute, by contrast, is given a new object.
        obstacle.obstacleCurved.target = new Vector2(4f, -5f);
        obstacle.obstacleDebuff.debuffSeflLiveIdList = new[] { 8, 9 };
        obstacle.moreDataList = new[] { new ObstacleMoreData { gapTime = 1.5f, str = "open", Vec = Vector3.one } };
        obstacle.multiAnimList = new[] { new ObstacleMultiAnimData { animName = "jump", speed = 2f } };
        obstacle.keyframeAttribute = new KeyframeAnimAttributeData { keyframe = 6, runAnimName = "run" };

        EnemyControlData boss = Enemy(1);
        // The boss extras go on Enemy(1) only. The plain Enemy(0) in the same wave has none of
        // them.
        boss.bossWeakLastBlood = new[] { new BossWeakData { weakType = new[] { 1, 2 }, lastBloodRate = 0.5f } };
        boss.bossAttackData = new[] { new BossAttackData { damage = new[] { 10, 20 }, lastHp = 0.3f } };
        boss.lostItemData = new EnemyLostItemData { maxLostCount = 4, lostStoneRate = 0.25f };
        boss.lostPropData = new[] { new EnemyLostPropData { propID = 3, rate = 0.75f } };

        EnemyFieldData field = new EnemyFieldData();
        // isBossRange is true here. The second test expects bossLeftPos to survive loading only on
        // a field where this flag is true.
        field.isBossRange = true;
        field.bossLeftPos = new Vector3(-8f, 0f, 2f);
        field.enemyWaves = new[] { new EnemyContainerData { containerID = 5, enemys = new[] { boss, Enemy(0) } } };

        TrapControlData trap = new TrapControlData();
        // activeType is 1 and a collider size is set. The second test pairs this trap with an
        // activeType 0 trap, whose colliderSize does not survive.
        trap.activeType = 1;
        trap.colliderSize = new Vector3(2f, 3f, 4f);
        trap.dropTimes = new[] { 0.5f, 1.5f };

        ObstacleGroupData group = new ObstacleGroupData();
        group.canUseDriver = false;
        group.obstacleInfoList = new[] { obstacle };
        group.obstacleContainerList = new[] { new ObstacleContainerFieldInfoData { containerId = 2, splineNodePos = new[] { Vector3.one } } };
        group.propSpawnInfos = new[] { new PropSpawnInfoData { spawnID = 44, showRate = 0.5f } };
        group.enemyFields = new[] { field };
        group.trapControls = new[] { trap };
        return group;
    }

    [Fact]
    public void RoadDesignComesBackWithEqualValues()
    {
        ObstacleGroupData design = Design();
        string text = DataSerializer.Save(design, ObstacleGroupFactory.Instance);
        ObstacleGroupData loaded = DataSerializer.Load<ObstacleGroupData>(text, ObstacleGroupFactory.Instance);

        // Saving the loaded object must give the very same text, so every saved field comes back
        // with a value that saves identically.
        Assert.Equal(text, DataSerializer.Save(loaded, ObstacleGroupFactory.Instance));
        Assert.False(loaded.canUseDriver);
        ObstacleComponentFieldInfoData obstacle = loaded.obstacleInfoList.Single();
        Assert.Equal(12, obstacle.obstacleID);
        Assert.Equal(new Vector3(1.5f, 2f, -3.25f), obstacle.localPosition);
        Assert.Equal(new Quaternion(0.1f, 0.2f, 0.3f, 0.9f), obstacle.splineNodeRot.Single());
        Assert.Equal(new[] { "idle", "wave" }, obstacle.idleAnimNames);
        Assert.Equal(new Vector2(4f, -5f), obstacle.obstacleCurved.target);
        Assert.Equal(new[] { 8, 9 }, obstacle.obstacleDebuff.debuffSeflLiveIdList);
        Assert.Equal("open", obstacle.moreDataList.Single().str);
        Assert.Equal(2f, obstacle.multiAnimList.Single().speed);
        Assert.Equal("run", obstacle.keyframeAttribute.runAnimName);
        // Fields never set in Design come back null.
        Assert.Null(obstacle.triggerTargetInfo);
        Assert.Null(obstacle.brokenLinePoints);
        Assert.Equal(Vector3.one, loaded.obstacleContainerList.Single().splineNodePos.Single());
        Assert.Equal(0.5f, loaded.propSpawnInfos.Single().showRate);
        // Wave order is kept, so index 0 is the boss built by Enemy(1).
        EnemyControlData boss = loaded.enemyFields.Single().enemyWaves.Single().enemys[0];
        Assert.Equal(500, boss.hp);
        Assert.Equal(new[] { 1, 2 }, boss.bossWeakLastBlood.Single().weakType);
        Assert.Equal(new[] { 10, 20 }, boss.bossAttackData.Single().damage);
        Assert.Equal(0.25f, boss.lostItemData.lostStoneRate);
        Assert.Equal(3, boss.lostPropData.Single().propID);
        Assert.Equal(new[] { 0.5f, 1.5f }, loaded.trapControls.Single().dropTimes);
    }

    [Fact]
    public void DataClassesSaveOnlyWhatTheirConditionsAllow()
    {
        ObstacleGroupData design = Design();
        // Appends a trap with activeType 0 and a field with isBossRange false. Each is given a
        // non-zero vector that the test expects to be dropped when saving.
        TrapControlData idleTrap = new TrapControlData { activeType = 0, colliderSize = Vector3.one };
        design.trapControls = new[] { design.trapControls[0], idleTrap };
        EnemyFieldData plainField = new EnemyFieldData { isBossRange = false, bossLeftPos = Vector3.one };
        design.enemyFields = new[] { design.enemyFields[0], plainField };

        ObstacleGroupData loaded = RoundTrip(design, ObstacleGroupFactory.Instance);

        // enemies[0] is the boss and enemies[1] is the plain Enemy(0). The plain enemy's hp of 500
        // and attack of 40 load as 0, while its activeEnemyIndex {2, 3} is still saved.
        EnemyControlData[] enemies = loaded.enemyFields[0].enemyWaves[0].enemys;
        Assert.Equal(500, enemies[0].hp);
        Assert.Equal(0, enemies[1].hp);
        Assert.Equal(0, enemies[1].attack);
        Assert.Equal(new[] { 2, 3 }, enemies[1].activeEnemyIndex);
        Assert.Equal(new Vector3(-8f, 0f, 2f), loaded.enemyFields[0].bossLeftPos);
        // bossLeftPos on the plain field and colliderSize on the idle trap were both Vector3.one.
        // Both read back as zero, while the first field and the first trap keep their vectors.
        Assert.Equal(Vector3.zero, loaded.enemyFields[1].bossLeftPos);
        Assert.Equal(new Vector3(2f, 3f, 4f), loaded.trapControls[0].colliderSize);
        Assert.Equal(Vector3.zero, loaded.trapControls[1].colliderSize);
    }

    [Fact]
    public void ReadingKeepsFieldsWhoseNameIsAbsentAndStoresEnumsAsNumbers()
    {
        // Hand-written text with a $type of 0 and speed only. speed comes from the text, while
        // moveTime 0.8 and animName are the values the newly created object already held, because
        // reading skips names that are not in the text instead of clearing them.
        ObstacleMultiAnimData anim = DataSerializer.Load<ObstacleMultiAnimData>("{\"$type\":0,\"speed\":3}", ObstacleMultiAnimDataFactory.Instance);
        Assert.Equal(3f, anim.speed);
        Assert.Equal(0.8f, anim.moveTime);
        Assert.Equal("", anim.animName);

        // wrapMode was not in the input, so the saved value is the new object's default. The test
        // expects it written as a JSON integer equal to WrapMode.Once, which is 1, not as a name.
        JObject saved = JObject.Parse(DataSerializer.Save(anim, ObstacleMultiAnimDataFactory.Instance));
        Assert.Equal(JTokenType.Integer, saved["wrapMode"].Type);
        Assert.Equal((int)WrapMode.Once, (int)saved["wrapMode"]);

        // JObject.ToString indents with a space after each colon, which is why the search text is
        // "wrapMode": 1. No WrapMode member has the value 0, yet the test expects the value to
        // load as (WrapMode)0 rather than fail or fall back to Once.
        ObstacleMultiAnimData loaded = DataSerializer.Load<ObstacleMultiAnimData>(saved.ToString().Replace("\"wrapMode\": 1", "\"wrapMode\": 0"), ObstacleMultiAnimDataFactory.Instance);
        Assert.Equal((WrapMode)0, loaded.wrapMode);
    }

    [Fact]
    public void SegmentComesBackAsTheKindItsFactoryNames()
    {
        // All twelve colour channels differ, so a swap between lightColor and noLightColor, or
        // between channels, would show.
        WaypointModifierCaveLighting cave = new WaypointModifierCaveLighting { lightsDistance = 7f, lightColor = new Color32(1, 2, 3, 4), noLightColor = new Color32(5, 6, 7, 8) };
        SegmentSequence sequence = new SegmentSequence();
        // One chunk with non-default length, a negative turn, a width and the Lava material. Its
        // modifier list mixes the CaveLighting subclass with a plain WaypointModifier of type
        // None, so each element must come back as its own class.
        sequence.chunks = new[] { new TrackChunk { length = 30f, turnAngle = -45f, width = 6f, trackType = TrackMaterialType.Lava, modifiers = new WaypointModifier[] { cave, new WaypointModifier(WaypointModifierType.None) } } };
        sequence.obstacles = new[] { new ObstacleGroupData() };
        sequence.builds = new[] { new BuildGroupData() };

        // The sequence is saved and loaded through the Segment base type, and SegmentFactory's
        // type ID makes it come back as a SegmentSequence.
        SegmentSequence loaded = Assert.IsType<SegmentSequence>(RoundTrip<Segment>(sequence, SegmentFactory.Instance));
        TrackChunk chunk = loaded.chunks.Single();
        Assert.Equal(30f, chunk.length);
        Assert.Equal(-45f, chunk.turnAngle);
        Assert.Equal(6f, chunk.width);
        Assert.Equal(TrackMaterialType.Lava, chunk.trackType);
        WaypointModifierCaveLighting loadedCave = Assert.IsType<WaypointModifierCaveLighting>(chunk.modifiers[0]);
        Assert.Equal(7f, loadedCave.lightsDistance);
        Assert.Equal(new Color32(1, 2, 3, 4), loadedCave.lightColor);
        Assert.Equal(new Color32(5, 6, 7, 8), loadedCave.noLightColor);
        Assert.Equal(WaypointModifierType.None, Assert.IsType<WaypointModifier>(chunk.modifiers[1]).type);
        // obstacles and builds come back with one element each. BuildGroupData saves no fields, so
        // only the count can be checked.
        Assert.Single(loaded.obstacles);
        Assert.Single(loaded.builds);

        // A Segment of type None comes back as exactly Segment, not as a subclass.
        Segment none = RoundTrip(new Segment(SegmentType.None), SegmentFactory.Instance);
        Assert.Equal(typeof(Segment), none.GetType());
        Assert.Equal(SegmentType.None, none.type);

        // The same modifier saved on its own through WaypointModifierFactory keeps its subclass
        // and its values.
        WaypointModifierCaveLighting alone = Assert.IsType<WaypointModifierCaveLighting>(RoundTrip<WaypointModifier>(cave, WaypointModifierFactory.Instance));
        Assert.Equal(7f, alone.lightsDistance);
        Assert.Equal(new Color32(5, 6, 7, 8), alone.noLightColor);

        // These are the editor type lists. SegmentFactory offers exactly IDs 0 and 1, the values
        // of SegmentType.None and Sequence, and the display names are pinned as written.
        Assert.Equal(new[] { 0, 1 }, SegmentFactory.Instance.GetTypes().Keys.OrderBy(k => k));
        Assert.Equal("序列", SegmentFactory.Instance.GetTypes()[(int)SegmentType.Sequence]);
        Assert.Equal("CaveLightning", WaypointModifierFactory.Instance.GetTypes()[(int)WaypointModifierType.CaveLighting]);
        Assert.Equal("无", WaypointModifierFactory.Instance.GetTypes()[(int)WaypointModifierType.None]);
    }

    [Fact]
    public void SetDataCopiesEveryField()
    {
        // Each pair fills a source with values, copies it with SetData into a new object and
        // compares the saved texts. Any saved field that SetData misses makes the two texts
        // differ.
        ObstacleComponentCurvedVO curved = new ObstacleComponentCurvedVO { isOpen = false, target = new Vector2(1f, 2f), distance = 3f, duration = 4f };
        ObstacleComponentCurvedVO curvedCopy = new ObstacleComponentCurvedVO();
        curvedCopy.SetData(curved);
        Assert.Equal(DataSerializer.Save(curved, ObstacleComponentCurvedFactory.Instance), DataSerializer.Save(curvedCopy, ObstacleComponentCurvedFactory.Instance));

        ObstacleComponentDebuffVO debuff = new ObstacleComponentDebuffVO { debuffLifeTime = 5f, debuffAddSpeed = 6f, debuffRemoveSpeed = 7f, debuffMin = 8f, debuffMax = 9f, debuffCurr = 10f, debuffOtherId = 11, debuffOtherRemoveDistance = 12, debuffSeflLiveIdList = new[] { 13, 14 } };
        ObstacleComponentDebuffVO debuffCopy = new ObstacleComponentDebuffVO();
        debuffCopy.SetData(debuff);
        Assert.Equal(DataSerializer.Save(debuff, ObstacleComponentDebuffFactory.Instance), DataSerializer.Save(debuffCopy, ObstacleComponentDebuffFactory.Instance));
        // The ID list is copied into a new array rather than shared, so changing one object's list
        // leaves the other's alone.
        Assert.NotSame(debuff.debuffSeflLiveIdList, debuffCopy.debuffSeflLiveIdList);

        ObstacleMoreData more = new ObstacleMoreData { gapTime = 1f, Vec = Vector3.one, time = 2f, str = "s" };
        ObstacleMoreData moreCopy = new ObstacleMoreData();
        moreCopy.SetData(more);
        Assert.Equal(DataSerializer.Save(more, ObstacleMoreDataFactory.Instance), DataSerializer.Save(moreCopy, ObstacleMoreDataFactory.Instance));

        // wrapMode (WrapMode)0 differs from the Once a new object holds, and moveTime 3 differs
        // from its 0.8. The comparison therefore catches these two fields if they are not copied.
        ObstacleMultiAnimData anim = new ObstacleMultiAnimData { animTargetPos = Vector3.one, isActive = true, nextTime = 1f, defShow = false, activeShow = false, animName = "a", speed = 2f, wrapMode = (WrapMode)0, isMove = true, moveVec = Vector3.one, moveTime = 3f, isRot = true, rotVec = Vector3.one, rotTime = 4f };
        ObstacleMultiAnimData animCopy = new ObstacleMultiAnimData();
        animCopy.SetData(anim);
        Assert.Equal(DataSerializer.Save(anim, ObstacleMultiAnimDataFactory.Instance), DataSerializer.Save(animCopy, ObstacleMultiAnimDataFactory.Instance));

        // For the trigger data, only activeTime is checked, by reading the field directly.
        ObstacleMultiAnimTriggerData trigger = new ObstacleMultiAnimTriggerData { activeTime = 9f };
        ObstacleMultiAnimTriggerData triggerCopy = new ObstacleMultiAnimTriggerData();
        triggerCopy.SetData(trigger);
        Assert.Equal(9f, triggerCopy.activeTime);
    }
}
