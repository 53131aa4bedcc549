using UnityEngine;

/// <summary>
/// 道路材质类型.
/// </summary>
public enum TrackMaterialType
{
    Default,
    Lava,
    Water,
}

/// <summary>
/// 道路材质: 道路模型生成器读取的贴图与网格设置.
/// </summary>
public class TrackMaterial
{
    public TrackMaterialType type;

    /// <summary>
    /// 贴图中地面的区域(像素).
    /// </summary>
    public Rect FloorTextureRect = new Rect(0f, 0f, 256f, 256f);

    /// <summary>
    /// 贴图宽度(像素).
    /// </summary>
    public float TextureWidth = 512f;

    /// <summary>
    /// 贴图高度(像素).
    /// </summary>
    public float TextureHeight = 512f;

    /// <summary>
    /// 地面贴图重复一次的道路长度.
    /// </summary>
    public float FloorTextureLen = 20f;

    /// <summary>
    /// 路点插值的间距.
    /// </summary>
    public float WAYPOINT_INTERPOLATION_RESOLUTION = 2f;

    /// <summary>
    /// 岩浆网格每格的宽度.
    /// </summary>
    public float RIVER_MESH_WIDTH = 1f;

    public TrackMaterial(TrackMaterialType type)
    {
        this.type = type;
    }
}

/// <summary>
/// 水道材质.
/// </summary>
public class TrackMaterialWater : TrackMaterial
{
    /// <summary>
    /// 水面贴图横向重复一次的宽度.
    /// </summary>
    public float WaterTextureWidth = 10f;

    /// <summary>
    /// 水面贴图重复一次的道路长度.
    /// </summary>
    public float WaterTextureLen = 20f;

    public TrackMaterialWater() : base(TrackMaterialType.Water)
    {
    }
}

/// <summary>
/// 道路材质工厂: 每种材质类型一个材质.
/// </summary>
public class TrackMaterialFactory
{
    static TrackMaterialFactory factory = new TrackMaterialFactory();
    public static TrackMaterialFactory Instance
    {
        get
        {
            return factory;
        }
    }

    private TrackMaterial[] materials = new TrackMaterial[]
    {
        new TrackMaterial(TrackMaterialType.Default),
        new TrackMaterial(TrackMaterialType.Lava),
        new TrackMaterialWater(),
    };

    public TrackMaterial GetMaterial(TrackMaterialType type)
    {
        return materials[(int)type];
    }
}
