/*
 * Builds a water surface mesh for one chunk as a strip of two-vertex rows, left and right, using
 * StartSharedQuads1 and AddSharedQuads1. It needs a TrackMaterialWater, and it collapses a uniform
 * wide chunk into a single quad. Like the default generator, it keeps a static V offset and sign
 * shared by all instances, reset by OnStartGeneratorType when the previous generator had another
 * type.
 */
using UnityEngine;
using Dortanor;

/// <summary>
/// 水道生成器.
/// </summary>
public class TrackMeshGeneratorWater : TrackMeshGenerator
{
    /// <summary>
    /// 上次道路的UV偏移, 初始为0.
    /// </summary>
    private static float lastUVoffset = 0f;

    /// <summary>
    /// 上次道路的UVoffset变化并不总是增加, 增加到1之后要矫正为-1, 记录sign.
    /// </summary>
    private static float lastUVsign = 1f;

    /// <summary>
    /// 构造函数.
    /// </summary>
    public TrackMeshGeneratorWater() : base(TrackMeshGeneratorType.Water)
    {
        this.hasFloor = false;
    }

    /// <summary>
    /// 初始化.
    /// </summary>
    /// <param name="lastTrackMeshGenerator"></param>
    /// <param name="builder"></param>
    /// <param name="trackPoints"></param>
    /// <param name="trackMaterial"></param>
    /// <param name="chunk"></param>
    protected override void OnStartGeneratorType(TrackMeshGenerator lastTrackMeshGenerator, MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        // 如果之前的道路不是水道生成器, 则重置UV偏移.
        if (lastTrackMeshGenerator == null || lastTrackMeshGenerator.type != this.type)
        {
            // A chunk after another Water chunk keeps the stored offset and direction instead.
            lastUVoffset = 0f;
            lastUVsign = 1f;
        }
    }

    /// <summary>
    /// 生成道路模型.
    /// </summary>
    /// <param name="builder">模型生成器.</param>
    /// <param name="trackPoints">道路点.</param>
    /// <param name="trackMaterial">道路材质.</param>
    /// <param name="chunk"></param>
    protected override void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        // Any other material logs an error and returns before building anything or touching the
        // shared UV state.
        if (!(trackMaterial is TrackMaterialWater))
        {
            Debug.LogError("错误: 道路类型应设为Water类型!");
            return;
        }

        TrackMaterialWater mat = trackMaterial as TrackMaterialWater;

        TrackPoint curPt  = trackPoints[0];

        float fUMin = 0f;
        // Width comes from the first point only; width 20 with WaterTextureWidth 10 gives U from 0
        // to 2.
        float fUMax = curPt.width / mat.WaterTextureWidth;

        // v
        float fVMin       = 0f;
        float fVMax       = 1f;

        Color32 trackColor= curPt.trackColor; // 道路颜色.

        int nPtCount      = trackPoints.Length;

        // 每段UV变化次数.
        int nUVchange = Mathf.CeilToInt(mat.WaterTextureLen / trackMaterial.WAYPOINT_INTERPOLATION_RESOLUTION); 
        // Same ping-pong step as the default floor, measured against WaterTextureLen.
        float scale = 1f / nUVchange * lastUVsign;

        // tex
        float tex = 1f / (nPtCount - 1);

        // 初始化UV偏移.
        float v = lastUVoffset;
        float countDis = 0f;

        // 生成起始模型面.
        float posV        = Mathf.Lerp(fVMin, fVMax, v); // 当前U坐标的UV纹理位置.
        Vector2 uv1       = new Vector2(fUMin, posV);
        Vector2 uv2       = new Vector2(fUMax, posV);
        builder.StartSharedQuads1(curPt.left, curPt.right, trackColor, trackColor, uv1, uv2, uv1, uv2);

        // Collapses when every later point has width at least 1000 and the first point's RGB,
        // alpha ignored; a single-point chunk qualifies and gets a quad from the point to itself.
        bool hasConstantColor = true;
        Color32 color = trackPoints[0].trackColor;
        for (int i = 1; i < nPtCount; ++i)
        {
            if (trackPoints[i].width >= 1000 && trackPoints[i].trackColor.r == color.r && trackPoints[i].trackColor.g == color.g && trackPoints[i].trackColor.b == color.b)
            {
                 continue; 
            }
            else
            {
                hasConstantColor = false;
                break;
            }
        }

        if (hasConstantColor)
        {
            curPt = trackPoints[trackPoints.Length - 1];
            // Reuses the first row's UVs at both ends; v and scale stay unchanged, so the stored
            // offset passes through.
            builder.AddSharedQuads1(curPt.left, curPt.right, trackColor, trackColor, uv1, uv2, uv1, uv2);
        }
        else
        {
            // 生成剩下的模型.
            for (int i = 1; i < nPtCount; i++)
            {
                // 计算UV坐标.
                curPt = trackPoints[i];
                trackColor = curPt.trackColor; // 道路颜色.

                // 限制U坐标在[0, 1]范围内.
                v += scale;
                // Snaps to 1 or 0 near the ends and reverses, as in the default floor.
                if (v >= 0.99f)
                {
                    v = 1f;
                    scale = -scale;
                }
                else if (v <= 0.01f)
                {
                    v = 0f;
                    scale = -scale;
                }

                // U
                posV = Mathf.Lerp(fVMin, fVMax, v); // 当前坐标的UV纹理位置.
                uv1 = new Vector2(fUMin, posV);
                uv2 = new Vector2(fUMax, posV);

                // 当前坐标的UV纹理位置.
                countDis += tex;
                // Starts at 0 for each chunk and reaches exactly 1 on the last point.
                if (countDis >= 0.99)
                {
                    countDis = 1f;
                }

                float posTexture = Mathf.Lerp(fVMin, fVMax, countDis);
                Vector2 uv3 = new Vector2(fUMin, posTexture);
                Vector2 uv4 = new Vector2(fUMax, posTexture);

                // 生成当前模型面.
                builder.AddSharedQuads1(curPt.left, curPt.right, trackColor, trackColor, uv1, uv2, uv3, uv4);
            }
        }

        // 更新UV偏移.
        lastUVoffset = v;
        lastUVsign = Mathf.Sign(scale);
    }
}
