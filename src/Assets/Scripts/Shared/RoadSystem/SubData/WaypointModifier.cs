/*
 * Defines waypoint modifiers that rewrite a chunk's interpolated waypoints. The base
 * WaypointModifier carries only its type and does nothing. WaypointModifierCaveLighting marks
 * waypoints lit or unlit by distance along the track, setting both sidewall and track color.
 * Modify(chunk) is the public entry and hands chunk.interpolatedWaypoints to the virtual overload.
 */
using UnityEngine;

public class WaypointModifier : IDataSerializable
{
    public WaypointModifierType type = WaypointModifierType.None;
    public WaypointModifier(WaypointModifierType type)
    {
        this.type = type;
    }

    public void Modify(TrackChunk chunk)
    {
        // The base overload and base Serialize are empty, and type is not among the serialized
        // fields.
        this.Modify(chunk, chunk.interpolatedWaypoints);
    }

    protected virtual void Modify(TrackChunk chunk, TrackWaypoint[] waypoints)
    {
    }

    public virtual void Serialize(DataSerializer dataSerializer)
    {
    }
}



/// <summary>
/// 洞穴中灯光  (使用光源照射的舞台)
/// </summary>
public class WaypointModifierCaveLighting : WaypointModifier
{
    // 每隔lightsDistance距离, 点亮一个灯.
    [DataSerializable]
    public float lightsDistance                  = 20f;
    // 点亮的灯光颜色.
    [DataSerializable]
    public Color32 lightColor                    = Color.white;
    // 不亮时的颜色.
    [DataSerializable]
    public Color32 noLightColor                  = Color.gray;

    public WaypointModifierCaveLighting() : base(WaypointModifierType.CaveLighting)
    {
    }

    public override void Serialize(DataSerializer dataSerializer)
    {
        base.Serialize(dataSerializer);
        dataSerializer.Serialize("lightsDistance", ref this.lightsDistance);
        dataSerializer.Serialize("lightColor", ref lightColor);
        dataSerializer.Serialize("noLightColor", ref noLightColor);
    }

    protected override void Modify(TrackChunk chunk, TrackWaypoint[] waypoints)
    {
        // 若waypoint数量小于2, 则不是有效路途.
        if (waypoints.Length < 2) 
        {
            // Fewer than two waypoints leaves every color untouched.
            return;
        }

        float lightCountDistance = 0f;
        // nextLightDistance becomes waypoint i's distance from waypoint 0, one gap at a time;
        // lightCountDistance is where the last light was placed.
        float nextLightDistance = waypoints[1].trackDistanceAbsolute - waypoints[0].trackDistanceAbsolute;

        // 设置第一个waypoint.
        waypoints[0].sidewallColor     = this.lightColor;
        waypoints[0].trackColor        = this.lightColor;

        // 遍历剩下的waypoint, 计算轴向亮度.
        for (int i = 1; i < waypoints.Length; i++)
        {
            // Lights only when strictly more than lightsDistance past the last light. Example:
            // waypoints 5 apart with lightsDistance 20 light waypoints 0, 5 and 10, since 20 is
            // not past 20.
            if (nextLightDistance > lightCountDistance + this.lightsDistance)
            {
                waypoints[i].sidewallColor     = this.lightColor;
                waypoints[i].trackColor        = this.lightColor;
                lightCountDistance = nextLightDistance;
            }
            else
            {
                waypoints[i].sidewallColor     = this.noLightColor;
                waypoints[i].trackColor        = this.noLightColor;
            }

            if (i + 1 < waypoints.Length)
                nextLightDistance += waypoints[i + 1].trackDistanceAbsolute - waypoints[i].trackDistanceAbsolute;
        }
    }
}
