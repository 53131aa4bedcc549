/// <summary>
/// 路点修改器的类型.
/// </summary>
public enum WaypointModifierType
{
    None,
    CaveLighting,
}
