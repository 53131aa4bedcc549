using UnityEngine;

/// <summary>
/// 道路区块上插值出的路点.
/// </summary>
public class TrackWaypoint
{
    /// <summary>
    /// 位置.
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// 从段起点算起的道路距离.
    /// </summary>
    public float trackDistanceAbsolute;

    /// <summary>
    /// 道路颜色.
    /// </summary>
    public Color32 trackColor;

    /// <summary>
    /// 护墙颜色.
    /// </summary>
    public Color32 sidewallColor;
}
