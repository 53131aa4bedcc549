/*
 * Collects the data for a mesh built as strips of vertex rows. Each Start call appends a row and
 * remembers where it begins. Each Add call appends a row of the same width and joins it to the
 * remembered row with two triangles for every adjacent vertex pair, and the new row then becomes
 * the remembered one. Every row adds one entry to each of the four vertex lists, so index i in
 * each list refers to the same vertex.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dortanor
{
    /// <summary>
    /// 模型生成器: 收集一个模型的顶点, 颜色, uv, uv2和三角形.
    /// 每个Start调用开始一条新的带, 只有一行顶点; 每个Add调用加一行顶点, 并用朝上的四边形(两个三角形)连到上一行.
    /// </summary>
    public class MeshBuilder
    {
        /// <summary>
        /// Callers read these lists once building is done. Triangles holds vertex indices, three
        /// per triangle.
        /// </summary>
        public List<Vector3> vertices = new List<Vector3>();
        public List<Color32> colors = new List<Color32>();
        public List<Vector2> uv = new List<Vector2>();
        public List<Vector2> uv2 = new List<Vector2>();
        public List<int> triangles = new List<int>();

        /// <summary>
        /// 上一行第一个顶点的下标.
        /// </summary>
        private int lastRowStart;

        /// <summary>
        /// 开始默认道路: 一行4个顶点.
        /// </summary>
        public void StartDefaultTrack(Vector3 v1, Vector3 v2, Vector3 v3, Vector3 v4, Color32 c1, Color32 c2, Color32 c3, Color32 c4, Vector2 uv1, Vector2 uv2, Vector2 uv3, Vector2 uv4, Vector2 uv21, Vector2 uv22, Vector2 uv23, Vector2 uv24)
        {
            StartRow(new[] { v1, v2, v3, v4 }, new[] { c1, c2, c3, c4 }, new[] { uv1, uv2, uv3, uv4 }, new[] { uv21, uv22, uv23, uv24 });
        }

        /// <summary>
        /// 默认道路加一行4个顶点, 3个四边形.
        /// </summary>
        public void AddDefaultTrack(Vector3 v1, Vector3 v2, Vector3 v3, Vector3 v4, Color32 c1, Color32 c2, Color32 c3, Color32 c4, Vector2 uv1, Vector2 uv2, Vector2 uv3, Vector2 uv4, Vector2 uv21, Vector2 uv22, Vector2 uv23, Vector2 uv24)
        {
            AddRow(new[] { v1, v2, v3, v4 }, new[] { c1, c2, c3, c4 }, new[] { uv1, uv2, uv3, uv4 }, new[] { uv21, uv22, uv23, uv24 });
        }

        /// <summary>
        /// 开始任意长度的带, uv2同uv.
        /// </summary>
        public void StartEndless(Vector3[] vertices, Color32[] colors, Vector2[] uvs)
        {
            // The same uvs fill both uv and uv2.
            StartRow(vertices, colors, uvs, uvs);
        }

        /// <summary>
        /// 任意长度的带加一行, 长度与开始时相同.
        /// </summary>
        public void AddEndless(Vector3[] vertices, Color32[] colors, Vector2[] uvs)
        {
            // The row must be as long as the row before it, because the triangles index previous +
            // i across the whole new row.
            AddRow(vertices, colors, uvs, uvs);
        }

        /// <summary>
        /// 开始一行2个顶点的带.
        /// </summary>
        public void StartSharedQuads1(Vector3 v1, Vector3 v2, Color32 c1, Color32 c2, Vector2 uv1, Vector2 uv2, Vector2 uv21, Vector2 uv22)
        {
            StartRow(new[] { v1, v2 }, new[] { c1, c2 }, new[] { uv1, uv2 }, new[] { uv21, uv22 });
        }

        /// <summary>
        /// 加一行2个顶点, 1个四边形.
        /// </summary>
        public void AddSharedQuads1(Vector3 v1, Vector3 v2, Color32 c1, Color32 c2, Vector2 uv1, Vector2 uv2, Vector2 uv21, Vector2 uv22)
        {
            AddRow(new[] { v1, v2 }, new[] { c1, c2 }, new[] { uv1, uv2 }, new[] { uv21, uv22 });
        }

        private void StartRow(Vector3[] rowVertices, Color32[] rowColors, Vector2[] rowUv, Vector2[] rowUv2)
        {
            // This is set before the vertices are added, so it points at this row's first vertex.
            lastRowStart = vertices.Count;
            vertices.AddRange(rowVertices);
            colors.AddRange(rowColors);
            uv.AddRange(rowUv);
            uv2.AddRange(rowUv2);
        }

        private void AddRow(Vector3[] rowVertices, Color32[] rowColors, Vector2[] rowUv, Vector2[] rowUv2)
        {
            // The earlier row's start is saved here because StartRow overwrites lastRowStart.
            int previous = lastRowStart;
            StartRow(rowVertices, rowColors, rowUv, rowUv2);
            // With rows of 4 starting at indices 0 and 4, this adds the triangles (0,4,5)(0,5,1),
            // (1,5,6)(1,6,2) and (2,6,7)(2,7,3): 3 quads, 18 indices. A row of one vertex adds no
            // triangles.
            for (int i = 0; i + 1 < rowVertices.Length; i++)
            {
                // 从左到右, 从后到前: 顺时针即朝上.
                triangles.AddRange(new[] { previous + i, lastRowStart + i, lastRowStart + i + 1 });
                triangles.AddRange(new[] { previous + i, lastRowStart + i + 1, previous + i + 1 });
            }
        }
    }
}
