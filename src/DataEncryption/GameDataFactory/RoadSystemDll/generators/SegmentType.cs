/// <summary>
/// 段的类型.
/// </summary>
public enum SegmentType
{
    None,
    Sequence,
}
