using Dortanor;

/// <summary>
/// 道路模型生成器的类型.
/// </summary>
public enum TrackMeshGeneratorType
{
    Default,
    Empty,
    Water,
}

/// <summary>
/// 道路模型生成器.
/// </summary>
public abstract class TrackMeshGenerator
{
    /// <summary>
    /// 生成器类型.
    /// </summary>
    public TrackMeshGeneratorType type;

    /// <summary>
    /// 是否有地面.
    /// </summary>
    public bool hasFloor = true;

    /// <summary>
    /// 构造函数.
    /// </summary>
    /// <param name="type">生成器类型.</param>
    protected TrackMeshGenerator(TrackMeshGeneratorType type)
    {
        this.type = type;
    }

    /// <summary>
    /// 生成一个道路区块的模型.
    /// </summary>
    /// <param name="lastTrackMeshGenerator">上一个区块的生成器, 没有则为空.</param>
    /// <param name="builder">模型生成器.</param>
    /// <param name="trackPoints">道路点.</param>
    /// <param name="trackMaterial">道路材质.</param>
    /// <param name="chunk">当前道路区块.</param>
    public void Generate(TrackMeshGenerator lastTrackMeshGenerator, MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        OnStartGeneratorType(lastTrackMeshGenerator, builder, trackPoints, trackMaterial, chunk);
        GenerateMesh(builder, trackPoints, trackMaterial, chunk);
    }

    /// <summary>
    /// 初始化.
    /// </summary>
    protected virtual void OnStartGeneratorType(TrackMeshGenerator lastTrackMeshGenerator, MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
    }

    /// <summary>
    /// 生成道路模型.
    /// </summary>
    protected abstract void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk);
}
