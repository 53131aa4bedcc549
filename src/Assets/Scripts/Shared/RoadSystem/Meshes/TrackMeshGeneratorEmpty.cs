using UnityEngine;
using Dortanor;

/// <summary>
/// 空道路生成器.
/// </summary>
public class TrackMeshGeneratorEmpty : TrackMeshGenerator
{
    /// <summary>
    /// 构造函数.
    /// </summary>
    public TrackMeshGeneratorEmpty() : base(TrackMeshGeneratorType.Empty)
    {
        // Chunks using this generator have no floor.
        this.hasFloor = false;
    }

    /// <summary>
    /// 生成道路模型.
    /// </summary>
    /// <param name="builder">模型生成器.</param>
    /// <param name="trackPoints">道路点.</param>
    /// <param name="trackMaterial">道路材质.</param>
    /// <param name="chunk">道路段对象.</param>
    protected override void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        // Emits no geometry. The static UV state of other generators is left untouched.
        return;
    }
}
