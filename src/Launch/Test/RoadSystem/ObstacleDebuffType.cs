/// <summary>
/// debuff类型.
/// </summary>
public enum ObstacleDebuffType
{
    NPC,
}
