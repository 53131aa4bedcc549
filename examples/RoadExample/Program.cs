/*
 * Round-trips an obstacle group through DataSerializer as JSON text, walks a segment's chunks to
 * place them and sample their waypoints, and hands five hand-made road points to the default mesh
 * generator. It prints a summary after each step. Chunk placement depends on order: each chunk is
 * positioned from the one handled just before it, and only then is Init called, because waypoint
 * positions read the chunk's start position, rotation and distance.
 */
using System;
using Dortanor;
using UnityEngine;

/// <summary>
/// 道路系统示例: 保存并读回障碍方案, 遍历一个段的区块, 生成一段默认道路模型.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // 保存并读回障碍方案.
        ObstacleComponentFieldInfoData obstacle = new ObstacleComponentFieldInfoData();
        obstacle.obstacleID = 7;
        obstacle.localPosition = new Vector3(1f, 0f, 30f);
        ObstacleGroupData group = new ObstacleGroupData();
        group.obstacleInfoList = new[] { obstacle };
        // The root is written with ObstacleGroupFactory's type id, and Load needs that same
        // factory to create the root again from that id.
        string text = DataSerializer.Save(group, ObstacleGroupFactory.Instance);
        ObstacleGroupData loaded = DataSerializer.Load<ObstacleGroupData>(text, ObstacleGroupFactory.Instance);
        // Only fields named by each object's Serialize method come back, so the obstacle id and
        // position survive the round trip only if those methods name them.
        Console.WriteLine("saved {0} characters; loaded obstacle {1} at z = {2}", text.Length, loaded.obstacleInfoList[0].obstacleID, loaded.obstacleInfoList[0].localPosition.z);

        // 遍历段的区块: 一段直道接一段右弯.
        TrackChunk straight = new TrackChunk();
        straight.length = 20f;
        TrackChunk curve = new TrackChunk();
        curve.length = 30f;
        curve.turnAngle = 90f;
        SegmentSequence segment = new SegmentSequence();
        segment.chunks = new[] { straight, curve };
        segment.Init(1);
        TrackChunk prev = null;
        while (segment.HasNextChunk())
        {
            TrackChunk chunk = segment.GetNextChunk();
            // Passing null for the first chunk places it at the origin facing +z with distance 0.
            // Every later chunk starts where prev ends.
            chunk.InitPosition(prev, Vector3.zero, Quaternion.identity);
            // A Default-material chunk uses resolution 2, so a 20-long straight gets 10 spans and
            // 11 waypoints, ending at (0, 20) after 20.
            chunk.Init(TrackMaterialFactory.Instance.GetMaterial(chunk.trackType).WAYPOINT_INTERPOLATION_RESOLUTION);
            TrackWaypoint end = chunk.interpolatedWaypoints[chunk.interpolatedWaypoints.Length - 1];
            Console.WriteLine("chunk {0}: {1} waypoints, ends at ({2:F1}, {3:F1}) after {4:F1}", chunk.debugInfo.chunkNumber, chunk.interpolatedWaypoints.Length, end.position.x, end.position.z, end.trackDistanceAbsolute);
            prev = chunk;
        }

        // 生成一段默认道路模型.
        TrackPoint[] points = new TrackPoint[5];
        for (int i = 0; i < points.Length; i++)
        {
            float z = i * 2f;
            points[i] = new TrackPoint();
            // The points are 2 apart along z, and each point's four lateral positions sit at x =
            // -5, -2, 2 and 5.
            points[i].position = new Vector3(0f, 0f, z);
            points[i].left = new Vector3(-5f, 0f, z);
            points[i].leftSegment = new Vector3(-2f, 0f, z);
            points[i].rightSegment = new Vector3(2f, 0f, z);
            points[i].right = new Vector3(5f, 0f, z);
            points[i].trackColor = Color.white;
            points[i].width = 10f;
        }

        MeshBuilder builder = new MeshBuilder();
        // Null means there is no generator from a previous chunk.
        new TrackMeshGeneratorDefault().Generate(null, builder, points, TrackMaterialFactory.Instance.GetMaterial(TrackMaterialType.Default), straight);
        // Triangles are stored as three indices each, so the triangle count is the list length
        // divided by 3.
        Console.WriteLine("default road: {0} vertices, {1} triangles", builder.vertices.Count, builder.triangles.Count / 3);
    }
}
