/// <summary>
/// 物件额外数据的状态.
/// </summary>
public enum ObstacleMoreState
{
    初始化,
}

/// <summary>
/// 物件额外数据的类型.
/// </summary>
public enum ObstacleMoreItemType
{
    显示,
}
