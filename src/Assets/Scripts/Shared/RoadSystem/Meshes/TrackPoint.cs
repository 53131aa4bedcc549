using UnityEngine;

/// <summary>
/// 道路点: 道路横截面上的点, 从左到右为 left, leftSegment, rightSegment, right.
/// </summary>
public class TrackPoint
{
    /// <summary>
    /// 中心位置.
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// 左边缘.
    /// </summary>
    public Vector3 left;

    /// <summary>
    /// 右边缘.
    /// </summary>
    public Vector3 right;

    /// <summary>
    /// 左支路与中间路面的分界.
    /// </summary>
    public Vector3 leftSegment;

    /// <summary>
    /// 右支路与中间路面的分界.
    /// </summary>
    public Vector3 rightSegment;

    /// <summary>
    /// 道路颜色.
    /// </summary>
    public Color32 trackColor;

    /// <summary>
    /// 道路宽度.
    /// </summary>
    public float width;
}
