/*
 * Runs the track mesh generators on small hand-built point lists and checks the vertex counts,
 * triangle winding, texture coordinates and colours they write into a MeshBuilder. Point and
 * Straight build the input rows, Material gets a material from the factory's shared instance, and
 * AssertFacingUp checks the winding of any result. Some tests call Generate more than once. They
 * either pass an earlier generator as the first argument, to see how the texture position carries
 * over, or first attach a separate collider builder.
 */
using System;
using System.IO;
using System.Linq;
using Dortanor;
using UnityEngine;
using Xunit;

public class TrackMeshTests
{
    private static readonly Color32 White = Color.white;

    /// <summary>
    /// Lays the point across the track along x. The edges sit at ±halfWidth and the segment marks
    /// stay fixed at ±2, so halfWidth 2 puts each edge on its segment mark and halfWidth 6 leaves 4
    /// units outside each mark.
    /// </summary>
    private static TrackPoint Point(float x, float z, float halfWidth = 5f)
    {
        TrackPoint point = new TrackPoint();
        point.position = new Vector3(x, 0f, z);
        point.left = new Vector3(x - halfWidth, 0f, z);
        point.leftSegment = new Vector3(x - 2f, 0f, z);
        point.rightSegment = new Vector3(x + 2f, 0f, z);
        point.right = new Vector3(x + halfWidth, 0f, z);
        point.trackColor = White;
        point.width = halfWidth * 2f;
        return point;
    }

    private static TrackPoint[] Straight(int count)
    {
        // Rows are 2 units apart along z, and every row has half width 5.
        return Enumerable.Range(0, count).Select(i => Point(0f, i * 2f)).ToArray();
    }

    private static TrackMaterial Material(TrackMaterialType type)
    {
        return TrackMaterialFactory.Instance.GetMaterial(type);
    }

    private static void AssertFacingUp(MeshBuilder builder)
    {
        for (int i = 0; i < builder.triangles.Count; i += 3)
        {
            // 补齐行长的重复顶点给出面积为0的三角形.
            Vector3 a = builder.vertices[builder.triangles[i]];
            Vector3 ab = builder.vertices[builder.triangles[i + 1]] - a;
            Vector3 ac = builder.vertices[builder.triangles[i + 2]] - a;
            // This is the y part of ab × ac, so a triangle passes when its normal points up or its
            // area is zero.
            Assert.True(ab.z * ac.x - ab.x * ac.z >= 0f);
        }
    }

    [Fact]
    public void DefaultRoadHasFourVerticesAPointWithTextureCarriedOn()
    {
        TrackMaterial material = Material(TrackMaterialType.Default);
        TrackMeshGeneratorDefault generator = new TrackMeshGeneratorDefault();
        MeshBuilder first = new MeshBuilder();
        generator.Generate(null, first, Straight(4), material, null);

        Assert.True(generator.hasFloor);
        // Four rows of four vertices give 16 vertices; 3 gaps between rows, each with 3 quads of 2
        // triangles of 3 indices, give 54 indices.
        Assert.Equal(16, first.vertices.Count);
        Assert.Equal(first.vertices.Count, first.colors.Count);
        Assert.Equal(3 * 3 * 2 * 3, first.triangles.Count);
        AssertFacingUp(first);
        Rect rect = material.FloorTextureRect;
        foreach (Vector2 uv in first.uv.Concat(first.uv2))
        {
            Assert.InRange(uv.x, rect.x / material.TextureWidth, rect.xMax / material.TextureWidth);
            // V is flipped: a rect edge at y maps to 1 - y / TextureHeight, so the first row
            // starts at the top edge of the rect.
            Assert.InRange(uv.y, 1f - rect.yMax / material.TextureHeight, 1f - rect.y / material.TextureHeight);
        }
        Assert.Equal(1f - rect.y / material.TextureHeight, first.uv[0].y);
        Assert.True(first.colors.All(c => c.Equals(White)));

        MeshBuilder next = new MeshBuilder();
        // Passing the same generator as the previous chunk makes the new chunk continue from the
        // last row's v, while a chunk after a water generator starts again at the rect's top.
        generator.Generate(generator, next, Straight(4), material, null);
        Assert.Equal(first.uv.Last().y, next.uv[0].y);
        Assert.NotEqual(first.uv[0].y, next.uv[0].y);

        MeshBuilder afterWater = new MeshBuilder();
        generator.Generate(new TrackMeshGeneratorWater(), afterWater, Straight(4), material, null);
        Assert.Equal(first.uv[0].y, afterWater.uv[0].y);
    }

    [Fact]
    public void DefaultRoadColoursStepsTooShortOrOffTheChunkDirectionRed()
    {
        // The third point is only 0.3 past the second and the fourth swings 3 units sideways, so
        // exactly those two rows should be red.
        TrackPoint[] points = { Point(0f, 0f), Point(0f, 2f), Point(0f, 2.3f), Point(3f, 2.5f), Point(0f, 5f), Point(0f, 8f) };
        MeshBuilder builder = new MeshBuilder();
        new TrackMeshGeneratorDefault().Generate(null, builder, points, Material(TrackMaterialType.Default), null);

        Color32 red = Color.red;
        // Each row starts at every fourth vertex, which holds because the default road writes four
        // vertices a row.
        bool[] redRows = Enumerable.Range(0, points.Length).Select(row => builder.colors[row * 4].Equals(red)).ToArray();
        Assert.Equal(new[] { false, false, true, true, false, false }, redRows);
    }

    [Fact]
    public void LavaRoadAddsEvenRowsOfLavaAndItsFloorGoesToTheColliderBuilder()
    {
        TrackPoint[] points = { Point(0f, 0f), Point(0f, 2f, 6f), Point(0f, 4f) };
        MeshBuilder builder = new MeshBuilder();
        new TrackMeshGeneratorDefault().Generate(null, builder, points, Material(TrackMaterialType.Lava), null);

        // 最宽的一行: 右侧4格加边缘点, 中间4格, 左侧4格.
        int row = 5 + 4 + 4;
        // With halfWidth 6 in the middle, the widest row has 13 vertices and every lava row is
        // padded to that width, giving 3 × 13 lava vertices plus 3 × 4 floor vertices. Indices: 2
        // gaps × (12 lava quads + 3 floor quads) × 6 = 180.
        Assert.Equal(points.Length * row + points.Length * 4, builder.vertices.Count);
        Assert.Equal((points.Length - 1) * ((row - 1) + 3) * 6, builder.triangles.Count);
        AssertFacingUp(builder);

        MeshBuilder lava = new MeshBuilder();
        MeshBuilder collider = new MeshBuilder();
        TrackMeshGeneratorDefault generator = new TrackMeshGeneratorDefault();
        // Once a collider builder is set, the floor vertices land there, so the main builder holds
        // only the 39 lava vertices and the collider holds 12.
        generator.SetColliderMeshCollider(collider);
        generator.Generate(null, lava, points, Material(TrackMaterialType.Lava), null);
        Assert.Equal(points.Length * row, lava.vertices.Count);
        Assert.Equal(points.Length * 4, collider.vertices.Count);

        // 中间的点两侧支路长度为0: 补齐的顶点留在它的路面上.
        TrackPoint[] narrow = { Point(0f, 0f), Point(0f, 2f, 2f), Point(0f, 4f) };
        MeshBuilder padded = new MeshBuilder();
        new TrackMeshGeneratorDefault().Generate(null, padded, narrow, Material(TrackMaterialType.Lava), null);
        row = 4 + 4 + 3;
        Assert.Equal(narrow.Length * row + narrow.Length * 4, padded.vertices.Count);
        // The second row is the 11 vertices after the first row, and all of them stay at z 2
        // within that point's ±2 edges.
        Assert.All(padded.vertices.Skip(row).Take(row), v => Assert.True(v.z == 2f && Math.Abs(v.x) <= 2f));
    }

    [Fact]
    public void WaterRoadHasTwoVerticesAPointAndNeedsTheWaterMaterial()
    {
        TrackMeshGeneratorWater generator = new TrackMeshGeneratorWater();
        MeshBuilder builder = new MeshBuilder();
        generator.Generate(null, builder, Straight(5), Material(TrackMaterialType.Water), null);

        Assert.False(generator.hasFloor);
        // Two vertices a row: 5 rows give 10 vertices, and 4 quads of 6 indices give 24 indices.
        Assert.Equal(10, builder.vertices.Count);
        Assert.Equal(4 * 6, builder.triangles.Count);
        AssertFacingUp(builder);

        TrackPoint[] wide = Enumerable.Range(0, 5).Select(i => Point(0f, i * 2f, 600f)).ToArray();
        MeshBuilder single = new MeshBuilder();
        // At half width 600 the middle rows are dropped and only the first and last rows remain,
        // so vertex 3 is the last point's right edge.
        generator.Generate(null, single, wide, Material(TrackMaterialType.Water), null);
        Assert.Equal(4, single.vertices.Count);
        Assert.Equal(wide[4].right, single.vertices[3]);

        // A colour change on the middle point keeps all five rows, giving 10 vertices again.
        wide[2].trackColor = Color.red;
        MeshBuilder coloured = new MeshBuilder();
        generator.Generate(null, coloured, wide, Material(TrackMaterialType.Water), null);
        Assert.Equal(10, coloured.vertices.Count);

        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        // Console.Error is swapped for a StringWriter to catch the wrong-material message, and it
        // is put back in finally so later tests still write to the real stream.
        Console.SetError(log);
        MeshBuilder none = new MeshBuilder();
        try
        {
            generator.Generate(null, none, Straight(5), Material(TrackMaterialType.Default), null);
        }
        finally
        {
            Console.SetError(error);
        }
        // A non-water material logs a message naming Water and adds no vertices.
        Assert.Contains("Water", log.ToString());
        Assert.Empty(none.vertices);
    }

    [Fact]
    public void EmptyRoadBuildsNothing()
    {
        TrackMeshGeneratorEmpty generator = new TrackMeshGeneratorEmpty();
        MeshBuilder builder = new MeshBuilder();
        generator.Generate(null, builder, Straight(4), Material(TrackMaterialType.Default), null);

        Assert.False(generator.hasFloor);
        Assert.Empty(builder.vertices);
        Assert.Empty(builder.triangles);
    }
}
