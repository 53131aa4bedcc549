/*
 * Builds the floor mesh for one track chunk from cross-section points, each with left,
 * leftSegment, rightSegment and right positions. GenerateMesh emits one four-vertex row per point
 * through StartDefaultTrack and then AddDefaultTrack. Each row has two UV sets: one whose V
 * ping-pongs between the rect's V bounds, and one whose V runs once across the chunk. For lava
 * material it first calls GenerateMeshRiver, which splits each row into strips via AddRiverAllUV,
 * pads all rows to equal section sizes and emits them through StartEndless/AddEndless. The static
 * UV offset and sign carry texture continuity from chunk to chunk, and OnStartGeneratorType resets
 * them after a generator of another type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dortanor;

/// <summary>
/// 默认道路生成器.
/// </summary>
public class TrackMeshGeneratorDefault : TrackMeshGenerator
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
    /// 碰撞体生成器.
    /// </summary>
    private MeshBuilder colliderMeshBuilder;

    /// <summary>
    /// 构造函数.
    /// </summary>
    public TrackMeshGeneratorDefault() : base(TrackMeshGeneratorType.Default)
    {
    }

    /// <summary>
    /// 设置碰撞体生成器.
    /// </summary>
    /// <param name="meshBuilder">碰撞体.</param>
    public void SetColliderMeshCollider(MeshBuilder meshBuilder)
    {
        // Read only when the material is Lava: the floor rows then go into this builder, while the
        // river strips still go to the main one.
        this.colliderMeshBuilder = meshBuilder;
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
        // 如果之前的道路不是默认道路生成器, 则重置UV偏移.
        if (lastTrackMeshGenerator == null || lastTrackMeshGenerator.type != this.type)
        {
            // The statics are shared by all instances, so a chunk following another Default chunk
            // keeps the previous offset and direction.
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
    /// <param name="chunk">当前道路区块.</param>
    protected override void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        // 传入的为岩浆道路, 则生成岩浆网格模型.
        if (trackMaterial.type == TrackMaterialType.Lava)
        {
            // Runs first and overwrites lastUVoffset and lastUVsign, so the floor pass below
            // starts from the offset the river pass ended on. Lava chunks get both the river
            // strips and the four-vertex floor.
            GenerateMeshRiver(builder, trackPoints, trackMaterial, chunk);
        }

        // Converts the floor's pixel rect into U bounds; xMax - 1 is the last texel column inside
        // the rect. Example: TextureWidth 512, x 0, xMax 256 gives U from 0 to 255/512 ≈ 0.498.
        float fUMin       = trackMaterial.FloorTextureRect.x / trackMaterial.TextureWidth;         // U的最小值.
        float fUMax       = (trackMaterial.FloorTextureRect.xMax - 1) / trackMaterial.TextureWidth;  // U的最大值.
        // V is 1 minus the pixel row, so fVMax is below fVMin whenever the rect is taller than one
        // pixel.
        float fVMin       = 1 - trackMaterial.FloorTextureRect.y / trackMaterial.TextureHeight;
        float fVMax       = 1 - (trackMaterial.FloorTextureRect.yMax - 1) / trackMaterial.TextureHeight;
        TrackPoint curPt  = trackPoints[0];
        Color32 trackColor= curPt.trackColor; // 道路颜色.
        int nPtCount      = trackPoints.Length;
        Vector3 vLeftSeg, vRightSeg;
        vLeftSeg  = curPt.leftSegment;
        vRightSeg = curPt.rightSegment;
        // nUVchange is how many point steps cover one texture length, and fUVscale is the signed V
        // step per point. Example: FloorTextureLen 10 and WAYPOINT_INTERPOLATION_RESOLUTION 2.5
        // give 4 steps of 0.25.
        int nUVchange = Mathf.CeilToInt(trackMaterial.FloorTextureLen / trackMaterial.WAYPOINT_INTERPOLATION_RESOLUTION); // 一段道路上的UV变化次数.
        float fUVscale = 1f / nUVchange * lastUVsign;
        // Share of the chunk per point for the second UV set; 5 points give 0.25.
        float fTexUnit = 1f / (nPtCount - 1);
        // 初始化UV偏移.
        float fUVOffset = lastUVoffset;
        float fCountDis = 0f;

        // 生成起始模型面.
        float posV        = Mathf.Lerp(fVMin, fVMax, fUVOffset);                 // 当前坐标的UV纹理位置.
        // The row's U split follows the three section widths. Example: widths 1, 4 and 1 put pos2
        // at 1/6 and pos3 at 5/6 of the way from fUMin to fUMax.
        float distanceLeft = Vector3.Distance(curPt.left, vLeftSeg);
        float distanceMiddle = Vector3.Distance(vLeftSeg, vRightSeg);
        float distanceRight = Vector3.Distance(curPt.right, vRightSeg);
        float distanceSum = distanceLeft + distanceMiddle + distanceRight;

        float pos2 = Mathf.Lerp(fUMin, fUMax, distanceLeft / distanceSum);
        float pos3 = Mathf.Lerp(fUMin, fUMax, 1f - distanceRight / distanceSum);
        Vector2 uv1 = new Vector2(fUMin, posV);
        Vector2 uv2 = new Vector2(fUMax, posV);
        Vector2 uv3 = new Vector2(pos2, posV);
        Vector2 uv4 = new Vector2(pos3, posV);
        if (trackMaterial.type == TrackMaterialType.Lava && this.colliderMeshBuilder != null)
        {
            this.colliderMeshBuilder.StartDefaultTrack(curPt.left, vLeftSeg, vRightSeg, curPt.right, trackColor, trackColor, trackColor, trackColor, uv1, uv3, uv4, uv2, uv1, uv3, uv4, uv2);
        }
        else
        {
            builder.StartDefaultTrack(curPt.left, vLeftSeg, vRightSeg, curPt.right, trackColor, trackColor, trackColor, trackColor, uv1, uv3, uv4, uv2, uv1, uv3, uv4, uv2);
        }

        // 计算护栏方向.
        Vector3 targetFence = trackPoints[trackPoints.Length - 1].position - trackPoints[0].position;
        // The chunk's overall direction, first to last point, flattened to XZ so slopes do not
        // count.
        targetFence.y = 0;
        targetFence.Normalize();
        Vector2 targetFence2 = new Vector2(targetFence.x, targetFence.z);

        // 生成剩下的模型.
        for (int i = 1; i < nPtCount; i++)
        {
            // 计算UV坐标.
            curPt = trackPoints[i];
            trackColor = curPt.trackColor; // 道路颜色.
            // V ping-pong: the offset moves one step per point and, on reaching 0.99 or 0.01,
            // snaps to 1 or 0 and reverses. With step 0.25 from 0: 0.25, 0.5, 0.75, 1 (reverse),
            // 0.75, and so on.
            fUVOffset += fUVscale;
            if (fUVOffset >= 0.99f)
            {
                fUVOffset = 1f;
                fUVscale = -fUVscale;
            }
            else if (fUVOffset <= 0.01f)
            {
                fUVOffset = 0f;
                fUVscale = -fUVscale;
            }

            // Runs from 0 to 1 across this chunk only; the snap at 0.99 lands the last point on
            // exactly 1 despite float rounding.
            fCountDis += fTexUnit;
            if (fCountDis >= 0.99)
            {
                fCountDis = 1f;
            }
            TrackPoint prePt = trackPoints[i - 1];
            Vector2 current = new Vector2(curPt.position.x, curPt.position.z);
            Vector2 pre = new Vector2(prePt.position.x, prePt.position.z);
            Vector2 directionFence = (current - pre).normalized;
            // A step shorter than 0.5 on XZ, or one turning more than 75 degrees from targetFence,
            // paints this row red.
            if ((current - pre).magnitude < 0.5f || Vector2.Angle(directionFence, targetFence2) > 75f)
                trackColor = Color.red;

            posV           = Mathf.Lerp(fVMin, fVMax, fUVOffset);    // 当前坐标的UV纹理位置.
            uv1               = new Vector2(fUMin, posV);
            uv2               = new Vector2(fUMax, posV);

            vLeftSeg  = curPt.leftSegment;
            vRightSeg = curPt.rightSegment;
            distanceLeft = Vector3.Distance(curPt.left, vLeftSeg);
            distanceMiddle = Vector3.Distance(vLeftSeg, vRightSeg);
            distanceRight = Vector3.Distance(curPt.right, vRightSeg);
            distanceSum = distanceLeft + distanceMiddle + distanceRight;

            pos2 = Mathf.Lerp(fUMin, fUMax, distanceLeft / distanceSum);
            pos3 = Mathf.Lerp(fUMin, fUMax, 1f - distanceRight / distanceSum);

            uv3 = new Vector2(pos2, posV);
            uv4 = new Vector2(pos3, posV);

            float posTexture = Mathf.Lerp(fVMin, fVMax, fCountDis);  // 当前坐标的UV纹理位置.
            Vector2 uv5 = new Vector2(fUMin, posTexture);
            Vector2 uv6 = new Vector2(fUMax, posTexture);
            Vector2 uv7 = new Vector2(pos2, posTexture);
            Vector2 uv8 = new Vector2(pos3, posTexture);

            // 生成当前模型面.
            if (trackMaterial.type == TrackMaterialType.Lava && this.colliderMeshBuilder != null)
            {
                this.colliderMeshBuilder.AddDefaultTrack(curPt.left, vLeftSeg, vRightSeg, curPt.right, trackColor, trackColor, trackColor, trackColor, uv1, uv3, uv4, uv2, uv5, uv7, uv8, uv6);
            }
            else
            {
                builder.AddDefaultTrack(curPt.left, vLeftSeg, vRightSeg, curPt.right, trackColor, trackColor, trackColor, trackColor, uv1, uv3, uv4, uv2, uv5, uv7, uv8, uv6);
            }

        }

        // 更新UV偏移.
        lastUVoffset = fUVOffset;
        // Keeping the final offset and step direction lets the next Default chunk continue the
        // ping-pong where this one stopped.
        lastUVsign = Mathf.Sign(fUVscale);
    }

    /// <summary>
    /// 生成岩浆道路的模型.
    /// </summary>
    /// <param name="builder">模型生成器.</param>
    /// <param name="trackPoints">单段道路点.</param>
    /// <param name="trackMaterial">道路材质.</param>
    /// <param name="chunk"></param>
    private void GenerateMeshRiver(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        TrackPoint curPt = trackPoints[0];
        Color32 trackColor = curPt.trackColor;
        int nPtCount = trackPoints.Length;
        Vector3 vLeftSeg = curPt.leftSegment;
        Vector3 vRightSeg = curPt.rightSegment;
        int nUVchange = Mathf.CeilToInt(trackMaterial.FloorTextureLen / trackMaterial.WAYPOINT_INTERPOLATION_RESOLUTION); // 一段道路上的UV变化次数.
        // Same step as the floor, but here the offset only accumulates, with no clamp or reversal,
        // and is every vertex's V.
        float fUVscale = 1f / nUVchange * lastUVsign;

        // 初始化UV偏移.
        float fUVOffset = lastUVoffset;

        VerticesAttribute[] vertices = new VerticesAttribute[nPtCount];

        // 初始化DEFAULT新增模型.
        vertices[0] = new VerticesAttribute();

        AddRiverAllUV(curPt, trackMaterial, trackColor, fUVOffset, vertices[0]);

        // Largest vertex count per section over all rows of the chunk, seeded from row 0.
        int[] longestCounts = new int[3];

        System.Array.Copy(vertices[0].counts, longestCounts, longestCounts.Length);

        // 计算护栏方向.
        Vector3 targetFence = trackPoints[trackPoints.Length - 1].position - trackPoints[0].position;
        targetFence.y = 0;
        targetFence.Normalize();
        Vector2 targetFence2 = new Vector2(targetFence.x, targetFence.z);
        
        // 生成剩下的模型.
        for (int i = 1; i < nPtCount; i++)
        {
            // 计算UV坐标.
            curPt = trackPoints[i];
            trackColor = curPt.trackColor; // 道路颜色.
            fUVOffset += fUVscale;
            TrackPoint prePt = trackPoints[i - 1];
            Vector2 current = new Vector2(curPt.position.x, curPt.position.z);
            Vector2 pre = new Vector2(prePt.position.x, prePt.position.z);
            Vector2 directionFence = (current - pre).normalized;
            if ((current - pre).magnitude < 0.5f || Vector2.Angle(directionFence, targetFence2) > 75f)
                trackColor = Color.red;

            // 计算当前模型面.
            vertices[i] = new VerticesAttribute();
            AddRiverAllUV(curPt, trackMaterial, trackColor, fUVOffset, vertices[i]);

            for (int j = 0; j < longestCounts.Length; j++)
            {
                longestCounts[j] = Mathf.Max(longestCounts[j], vertices[i].counts[j]);
            }
        }

        // Pads every section shorter than the longest so all rows have equal length and section
        // boundaries at the same indices. Example: longest {4, 3, 2} and a row {2, 3, 0} gets two
        // copies of its first vertex at index 0 and two copies of section 1's last vertex as
        // section 2.
        for (int i = 0; i < vertices.Length; i++)
        {
            int index = 0;
            for (int j = 0; j < longestCounts.Length; j++)
            {
                int padCount = longestCounts[j] - vertices[i].counts[j];
                // 长度为0的支路没有顶点, 用上一段支路的最后一个顶点补齐.
                int from = vertices[i].counts[j] > 0 ? index : index - 1;
                // counts[0] is at least 1 because AddRiverAllUV adds one, so index - 1 is never
                // negative.
                var vertex = vertices[i].vertices[from];
                var uv = vertices[i].uvs[from];
                while (padCount > 0)
                {
                    vertices[i].vertices.Insert(index, vertex);
                    vertices[i].colors.Insert(index, trackColor);
                    vertices[i].uvs.Insert(index, uv);
                    padCount--;
                }

                index += longestCounts[j];
            }
        }

        // Rows are built right to left; Reverse flips each list in place before copying, so the
        // builder gets them left to right. Row 0 opens the strip through StartEndless.
        for (int i = 0; i < vertices.Length; i++)
        {
            if (i == 0)
            {
                builder.StartEndless(vertices[i].Reverse(vertices[i].vertices).ToArray(), vertices[i].Reverse(vertices[i].colors).ToArray(), vertices[i].Reverse(vertices[i].uvs).ToArray());
            }
            else
            {
                builder.AddEndless(vertices[i].Reverse(vertices[i].vertices).ToArray(), vertices[i].Reverse(vertices[i].colors).ToArray(), vertices[i].Reverse(vertices[i].uvs).ToArray());
            }
        }

        // 更新UV偏移.
        lastUVoffset = fUVOffset;
        lastUVsign = Mathf.Sign(fUVscale);
    }

    /// <summary>
    /// Fills one row right to left: the right point, then a vertex every RIVER_MESH_WIDTH back to
    /// rightSegment, on to leftSegment, then to left, each section ending exactly on its start
    /// point. U grows from 0 at the right edge by the share of total width covered; V is uvY
    /// throughout. counts[0] is the right section, 1 the middle, 2 the left.
    /// </summary>
    private void AddRiverAllUV(TrackPoint trackPoint, TrackMaterial trackMaterial, Color32 trackColor, float uvY, VerticesAttribute verticesAttribute)
    {
        float fUMin = 0;  // U的最小值.
        float fUMax = 1;  // U的最大值.

        float[] distances = new float[3];
        Vector3[] directions = new Vector3[3];
        distances[0] = Vector3.Distance(trackPoint.left, trackPoint.leftSegment);
        directions[0] = (trackPoint.leftSegment - trackPoint.left).normalized;
        distances[1] = Vector3.Distance(trackPoint.leftSegment, trackPoint.rightSegment);
        directions[1] = (trackPoint.rightSegment - trackPoint.leftSegment).normalized;
        distances[2] = Vector3.Distance(trackPoint.rightSegment, trackPoint.right);
        directions[2] = (trackPoint.right - trackPoint.rightSegment).normalized;
        float distanceSum = distances[0] + distances[1] + distances[2];
        float countDistance = 0;

        for (int i = 2; i >= 0; i--)
        {
            // Width over strip width, rounded up: width 2.5 with strip width 1 gives 3 vertices,
            // at 1 and 2 back and then the start point; zero width gives none.
            verticesAttribute.counts[2 - i] = Mathf.CeilToInt(distances[i] / trackMaterial.RIVER_MESH_WIDTH);

            Vector3 startVertex;
            Vector3 endVertex;

            if (i == 0)
            {
                startVertex = trackPoint.left;
                endVertex = trackPoint.leftSegment;
            }
            else if (i == 1)
            {
                startVertex = trackPoint.leftSegment;
                endVertex = trackPoint.rightSegment;
            }
            else
            {
                startVertex = trackPoint.rightSegment;
                endVertex = trackPoint.right;
                // Only this section adds its end point first, which is why counts[0] is raised by
                // one at the end.
                verticesAttribute.vertices.Add(endVertex);
                verticesAttribute.colors.Add(trackColor);
                verticesAttribute.uvs.Add(new Vector2(fUMin, uvY));
            }

            for (int j = 0; j < verticesAttribute.counts[2 - i]; j++)
            {
                Vector3 current = endVertex - directions[i] * trackMaterial.RIVER_MESH_WIDTH;
                Vector3 currentVertex = j == verticesAttribute.counts[2 - i] - 1 ? startVertex : current;

                countDistance += Vector3.Distance(currentVertex, endVertex) / distanceSum;

                verticesAttribute.vertices.Add(currentVertex);
                verticesAttribute.colors.Add(trackColor);
                float pos = Mathf.Lerp(fUMin, fUMax, countDistance);
                verticesAttribute.uvs.Add(new Vector2(pos, uvY));
                endVertex = currentVertex;
            }
        }

        verticesAttribute.counts[0]++;
    }
}

public class VerticesAttribute
{
    /// <summary>
    /// Reverses the list in place and returns the same list, so the stored data changes; a second
    /// call restores the order.
    /// </summary>
    public List<T> Reverse<T>(List<T> list)
    {
        list.Reverse();
        return list;
    }

    public List<Vector3> vertices = new List<Vector3>();
    public List<Color32> colors = new List<Color32>();
    public List<Vector2> uvs = new List<Vector2>();
    /// <summary>
    /// 0:左支路	1:中左侧支路	2:中右侧支路
    /// </summary>
    public int[] counts = new int[3];
}
