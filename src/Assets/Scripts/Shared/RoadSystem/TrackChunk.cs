/*
 * Describes one piece of road that is either straight or a circular arc turning turnAngle degrees
 * over its length. Only its configuration is serialized. Its placement (start position, rotation,
 * distance) and its sampled waypoints are runtime state, set in order by InitPosition and then
 * Init. IsPointInside and IntersectsBounds read interpolatedWaypoints, so they need Init to have
 * run. CloneConfiguration, Flip and GetStraightChunk create variants of a configuration.
 */
using UnityEngine;

/// <summary>
/// 道路区块: 一段直道或弯道.
/// </summary>
public class TrackChunk : IDataSerializable
{
    /// <summary>
    /// 道路材质类型.
    /// </summary>
    [DataSerializable]
    public TrackMaterialType trackType;

    /// <summary>
    /// 长度.
    /// </summary>
    [DataSerializable]
    public float length;

    /// <summary>
    /// 转弯角度(度), 正为右转, 直道为0.
    /// </summary>
    [DataSerializable]
    public float turnAngle;

    /// <summary>
    /// 道路宽度.
    /// </summary>
    [DataSerializable]
    public float width = 10f;

    /// <summary>
    /// 路点修改器.
    /// </summary>
    [DataSerializable(factory = typeof(WaypointModifierFactory))]
    public WaypointModifier[] modifiers;

    /// <summary>
    /// 调试信息.
    /// </summary>
    public TrackChunkDebugInfo debugInfo = new TrackChunkDebugInfo();

    /// <summary>
    /// Init后沿区块插值出的路点, 含两端.
    /// </summary>
    public TrackWaypoint[] interpolatedWaypoints;

    /// <summary>
    /// 起点位置.
    /// </summary>
    public Vector3 startPosition;

    /// <summary>
    /// 起点朝向.
    /// </summary>
    public Quaternion startRotation = Quaternion.identity;

    /// <summary>
    /// 起点的道路距离.
    /// </summary>
    public float startDistance;

    public TrackChunk()
    {
    }

    /// <summary>
    /// Only the five configuration fields are saved, so a loaded chunk needs InitPosition and Init
    /// before use. WaypointModifierFactory records each modifier's type and creates it again when
    /// reading.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("trackType", ref trackType);
        dataSerializer.Serialize("length", ref length);
        dataSerializer.Serialize("turnAngle", ref turnAngle);
        dataSerializer.Serialize("width", ref width);
        dataSerializer.Serialize("modifiers", ref modifiers, WaypointModifierFactory.Instance);
    }

    /// <summary>
    /// 复制配置, 不复制位置和路点.
    /// </summary>
    public TrackChunk CloneConfiguration()
    {
        TrackChunk chunk = new TrackChunk();
        chunk.trackType = trackType;
        chunk.length = length;
        chunk.turnAngle = turnAngle;
        chunk.width = width;
        // The array reference is shared, so a change to an element shows up in both chunks.
        chunk.modifiers = modifiers;
        return chunk;
    }

    /// <summary>
    /// 镜像: 向另一边转弯.
    /// </summary>
    public void Flip()
    {
        // Flipping twice restores the chunk, and a straight (0) does not change.
        turnAngle = -turnAngle;
    }

    /// <summary>
    /// 直道区块.
    /// </summary>
    /// <param name="len">长度.</param>
    /// <param name="chunkCopyLookFrom">复制外观(材质, 宽度, 修改器)的区块, 可为空.</param>
    public static TrackChunk GetStraightChunk(float len, TrackChunk chunkCopyLookFrom)
    {
        // Length and turn are overwritten below, so only material, width and modifiers carry over.
        TrackChunk chunk = chunkCopyLookFrom != null ? chunkCopyLookFrom.CloneConfiguration() : new TrackChunk();
        chunk.length = len;
        chunk.turnAngle = 0f;
        return chunk;
    }

    /// <summary>
    /// 配置能否生成路点.
    /// </summary>
    public bool CanBeInitialized()
    {
        // A zero-length chunk would still give 2 waypoints, both at its start.
        return length > 0f;
    }

    /// <summary>
    /// 放置区块: 接在prev的终点和朝向上, 距离接着prev; 没有prev时放在position和rotation, 距离从0开始.
    /// </summary>
    public void InitPosition(TrackChunk prev, Vector3 position, Quaternion rotation)
    {
        if (prev != null)
        {
            // prev's end is computed from prev's own start values, so prev must already be
            // positioned.
            startPosition = prev.GetPosition(prev.length);
            // The turn is a yaw about Y, so a chunk that follows a 90° right curve starts facing
            // +x.
            startRotation = prev.startRotation * Quaternion.Euler(0f, prev.turnAngle, 0f);
            startDistance = prev.startDistance + prev.length;
        }
        else
        {
            startPosition = position;
            startRotation = rotation;
            startDistance = 0f;
        }
    }

    /// <summary>
    /// 沿区块插值路点, 间距不超过resolution, 然后应用每个修改器.
    /// </summary>
    /// <param name="resolution">路点间距.</param>
    public void Init(float resolution)
    {
        // For length 30 at resolution 2 this gives 15 spans and 16 waypoints; length 5 gives
        // ceil(2.5) = 3 spans about 1.67 apart. The minimum of 1 keeps both ends.
        int count = Mathf.Max(1, Mathf.CeilToInt(length / resolution));
        interpolatedWaypoints = new TrackWaypoint[count + 1];
        for (int i = 0; i <= count; i++)
        {
            // The spacing is even and the last waypoint lands exactly at length, which is where
            // the next chunk starts.
            float distance = length * i / count;
            TrackWaypoint waypoint = new TrackWaypoint();
            waypoint.position = GetPosition(distance);
            waypoint.trackDistanceAbsolute = startDistance + distance;
            waypoint.trackColor = Color.white;
            waypoint.sidewallColor = Color.white;
            interpolatedWaypoints[i] = waypoint;
        }

        if (modifiers != null)
        {
            foreach (WaypointModifier modifier in modifiers)
            {
                // Modifiers run in array order, after all waypoints exist.
                modifier.Modify(this);
            }
        }
    }

    /// <summary>
    /// 点是否在道路中心线两侧半个宽度之内.
    /// </summary>
    /// <param name="position">点.</param>
    /// <param name="hit">最近的路点.</param>
    public bool IsPointInside(Vector3 position, out TrackChunkHitInfo hit)
    {
        hit = new TrackChunkHitInfo();
        // Squared distances avoid square roots: a width of 10 gives a half-width of 5, squared 25.
        float halfWidthSqr = width * width * 0.25f;
        float nearestSqr = float.MaxValue;
        bool inside = false;
        for (int i = 0; i < interpolatedWaypoints.Length; i++)
        {
            Vector3 point = interpolatedWaypoints[i].position;
            float dsq = (position - point).sqrMagnitude;
            if (dsq < nearestSqr)
            {
                nearestSqr = dsq;
                hit.waypoint = interpolatedWaypoints[i];
            }

            if (i > 0)
            {
                // 到中心线这一小段的距离.
                Vector3 start = interpolatedWaypoints[i - 1].position;
                Vector3 segment = point - start;
                // The point is projected onto this span and clamped to its ends. A zero-length
                // span uses its start.
                float t = segment.sqrMagnitude > 0f ? Mathf.Clamp01(Vector3.Dot(position - start, segment) / segment.sqrMagnitude) : 0f;
                // A point is inside if any span lies within half the width. hit holds the nearest
                // waypoint whether or not the point is inside.
                inside |= (start + segment * t - position).sqrMagnitude <= halfWidthSqr;
            }
        }

        return inside;
    }

    /// <summary>
    /// 是否有路点在包围盒内.
    /// </summary>
    public bool IntersectsBounds(Bounds bounds)
    {
        foreach (TrackWaypoint waypoint in interpolatedWaypoints)
        {
            // Only waypoint positions are tested, so a box that overlaps the road between two
            // waypoints returns false.
            if (bounds.Contains(waypoint.position))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 区块上某距离处的位置: 直道沿前方, 弯道沿圆弧.
    /// </summary>
    private Vector3 GetPosition(float distance)
    {
        Vector3 local = new Vector3(0f, 0f, distance);
        if (turnAngle != 0f && length > 0f)
        {
            // The radius is the arc length divided by the angle in radians: 30 at 90° gives 19.10.
            // A negative angle gives a negative radius, which bends the arc toward -x.
            float radius = length / (turnAngle * Mathf.Deg2Rad);
            // For the chunk above at distance 30: (19.10·(1 − cos 90°), 0, 19.10·sin 90°) =
            // (19.10, 0, 19.10).
            local = new Vector3(radius * (1f - Mathf.Cos(distance / radius)), 0f, radius * Mathf.Sin(distance / radius));
        }

        // The local offset is rotated by the start rotation and then moved to the start position.
        return startPosition + startRotation * local;
    }
}

/// <summary>
/// Gives every chunk type id 0 and always creates a new TrackChunk.
/// </summary>
public class TrackChunkFactory : DefaultDataSerializableFactory<TrackChunk>
{

}

/// <summary>
/// 点落在区块上的信息.
/// </summary>
public struct TrackChunkHitInfo
{
    /// <summary>
    /// 最近的路点.
    /// </summary>
    public TrackWaypoint waypoint;
}

/// <summary>
/// 区块的调试信息.
/// </summary>
public class TrackChunkDebugInfo
{
    public int chunkNumber;
    public bool flipped;
    public int itemSetNumber;
}
