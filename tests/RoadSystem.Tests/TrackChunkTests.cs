/*
 * Tests of the road layout. They walk a SegmentSequence chunk by chunk with a seeded flip and
 * build a straight segment that copies another chunk's look. They also lay chunks end to end from
 * their length and turn angle, find the chunk that holds a point or a box, and check the colours
 * CaveLighting writes into waypoints. Chunks are set up with InitPosition and then Init with a
 * waypoint spacing before interpolatedWaypoints is read.
 */
using System.Linq;
using Howin.Dev;
using UnityEngine;
using Xunit;

public class TrackChunkTests
{
    /// <summary>
    /// Returns the first seed from 0 upward whose first value from RandomGenerator is above 0.5
    /// when overHalf is true, or at most 0.5 when it is false. The comparison parses as (value &gt;
    /// 0.5f) == overHalf. The walk test expects an over-half seed to flip a flippable segment and
    /// any other seed not to.
    /// </summary>
    private static int SeedWhoseValue(bool overHalf)
    {
        RandomGenerator rnd = new RandomGenerator();
        for (int seed = 0; ; seed++)
        {
            rnd.Init(seed);
            if (rnd.value > 0.5f == overHalf)
            {
                return seed;
            }
        }
    }

    /// <summary>
    /// Wraps the chunks into a sequence with one empty obstacle group and one build group.
    /// </summary>
    private static SegmentSequence Segment(params TrackChunk[] chunks)
    {
        SegmentSequence segment = new SegmentSequence();
        segment.chunks = chunks;
        segment.obstacles = new[] { new ObstacleGroupData() };
        segment.builds = new[] { new BuildGroupData() };
        return segment;
    }

    private static void AssertClose(Vector3 expected, Vector3 actual)
    {
        // A squared distance under 1e-6 means the two points lie within 0.001 of each other. The
        // message prints both vectors.
        Assert.True((expected - actual).sqrMagnitude < 1e-6f, $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
    }

    [Fact]
    public void WalkingASegmentHandsOutNumberedCopiesFlippedBySeed()
    {
        TrackChunk straight = new TrackChunk { length = 10f };
        TrackChunk curve = new TrackChunk { length = 10f, turnAngle = 30f };
        SegmentSequence segment = Segment(straight, curve);
        segment.flippable = true;

        // With an over-half seed, both handed-out chunks are flipped. The curve's copy turns -30
        // while the stored curve keeps 30, so GetNextChunk returns copies numbered 0 and 1 and
        // leaves segment.chunks untouched.
        segment.Init(SeedWhoseValue(true));
        TrackChunk first = segment.GetNextChunk();
        TrackChunk second = segment.GetNextChunk();
        Assert.False(segment.HasNextChunk());
        Assert.NotSame(curve, second);
        Assert.Equal(new[] { 0, 1 }, new[] { first.debugInfo.chunkNumber, second.debugInfo.chunkNumber });
        Assert.True(first.debugInfo.flipped && second.debugInfo.flipped);
        Assert.Equal(-30f, second.turnAngle);
        Assert.Equal(30f, curve.turnAngle);

        // Calling Init again restarts the walk at the first chunk. With a seed at or below 0.5,
        // nothing is flipped.
        segment.Init(SeedWhoseValue(false));
        Assert.True(segment.HasNextChunk());
        Assert.False(segment.GetNextChunk().debugInfo.flipped);

        // With flippable false, even an over-half seed leaves the turn angle at 30.
        segment.flippable = false;
        segment.Init(SeedWhoseValue(true));
        segment.GetNextChunk();
        TrackChunk kept = segment.GetNextChunk();
        Assert.False(kept.debugInfo.flipped);
        Assert.Equal(30f, kept.turnAngle);

        // The obstacle and build arrays are handed out as the same instances, not as copies.
        Assert.Same(segment.obstacles, segment.GetObstacles());
        Assert.Same(segment.builds, segment.GetBuilds());
    }

    [Fact]
    public void StraightSegmentTakesTheLookOfTheGivenChunk()
    {
        WaypointModifier[] modifiers = { new WaypointModifierCaveLighting() };
        TrackChunk look = new TrackChunk { length = 5f, turnAngle = 20f, width = 7f, trackType = TrackMaterialType.Water, modifiers = modifiers };

        // The result is a single straight chunk 40 long with a turn of 0. It takes its width, its
        // material and the very same modifiers array from look. The segment has no obstacles and
        // cannot flip, and look itself keeps its 20-degree turn.
        SegmentSequence segment = SegmentSequence.GenerateStraightSegment(40f, look);

        TrackChunk chunk = segment.chunks.Single();
        Assert.Equal(40f, chunk.length);
        Assert.Equal(0f, chunk.turnAngle);
        Assert.Equal(7f, chunk.width);
        Assert.Equal(TrackMaterialType.Water, chunk.trackType);
        Assert.Same(modifiers, chunk.modifiers);
        Assert.Empty(segment.obstacles);
        Assert.False(segment.flippable);
        Assert.Equal(20f, look.turnAngle);
        // Without a chunk to copy, the material is Default.
        Assert.Equal(TrackMaterialType.Default, SegmentSequence.GenerateStraightSegment(3f).chunks[0].trackType);
    }

    [Fact]
    public void ChunksJoinEndToEndAlongTheirShape()
    {
        // This is the arc length of a quarter circle of radius 10: 90 degrees in radians times 10,
        // about 15.708. A 90-degree curve of this length therefore bends around a circle of radius
        // 10.
        float quarter = Mathf.Deg2Rad * 90f * 10f;
        TrackChunk curve = new TrackChunk { length = quarter, turnAngle = 90f };
        TrackChunk straight = new TrackChunk { length = 10f };

        // The curve starts at the origin facing +z. A positive turn of 90 degrees ends it at (10,
        // 0, 10), heading +x.
        curve.InitPosition(null, Vector3.zero, Quaternion.identity);
        curve.Init(2f);
        // straight is given a zero position and the identity rotation, yet the test expects it to
        // start at the curve's end, (10, 0, 10), and run 10 along +x to (20, 0, 10). A previous
        // chunk therefore decides where the next one begins.
        straight.InitPosition(curve, Vector3.zero, Quaternion.identity);
        straight.Init(3f);

        AssertClose(Vector3.zero, curve.interpolatedWaypoints[0].position);
        AssertClose(new Vector3(10f, 0f, 10f), curve.interpolatedWaypoints.Last().position);
        AssertClose(new Vector3(10f, 0f, 10f), straight.interpolatedWaypoints[0].position);
        AssertClose(new Vector3(20f, 0f, 10f), straight.interpolatedWaypoints.Last().position);
        // The distance keeps counting across chunks: the last straight waypoint sits at quarter +
        // 10, about 25.708, to four decimals.
        Assert.Equal(quarter + 10f, straight.interpolatedWaypoints.Last().trackDistanceAbsolute, 4);
        TrackWaypoint[] waypoints = curve.interpolatedWaypoints.Concat(straight.interpolatedWaypoints).ToArray();
        // Consecutive waypoints, including the pair across the join, lie at most the larger
        // spacing of 3 apart, plus rounding. Their distances never go down.
        for (int i = 1; i < waypoints.Length; i++)
        {
            Assert.True(Vector3.Distance(waypoints[i - 1].position, waypoints[i].position) <= 3.0001f);
            Assert.True(waypoints[i].trackDistanceAbsolute >= waypoints[i - 1].trackDistanceAbsolute);
        }

        TrackChunkHitInfo hit;
        // A point at z 14.9 counts as inside and one at z 15.1 does not, so the edge lies five
        // units from the centre line z = 10. The hit reports the waypoint at (15, 0, 10).
        Assert.True(straight.IsPointInside(new Vector3(14.2f, 0f, 14.9f), out hit));
        AssertClose(new Vector3(15f, 0f, 10f), hit.waypoint.position);
        Assert.False(straight.IsPointInside(new Vector3(14.2f, 0f, 15.1f), out hit));

        // Flip mirrors the turn, and Init must run again to rebuild the waypoints. The curve now
        // ends at (-10, 0, 10), turning toward -x.
        curve.Flip();
        curve.Init(2f);
        AssertClose(new Vector3(-10f, 0f, 10f), curve.interpolatedWaypoints.Last().position);
    }

    [Fact]
    public void FindingInASegmentGivesTheChunkThatHoldsThePoint()
    {
        // Three chunks of 20 start at distances 0, 20 and 40. The first two run along +z from the
        // origin, and the third turns 90 degrees starting from (0, 0, 40).
        SegmentSequence segment = Segment(new TrackChunk { length = 20f }, new TrackChunk { length = 20f }, new TrackChunk { length = 20f, turnAngle = 90f });
        int number;

        // (1, 0, 10) lies in chunk 0, and (0, 0, 21.5), just past the first join, lies in chunk 1.
        // A point far off at x 100 gives null with number -1.
        Assert.Equal(0f, segment.FindClosestTrackChunk(new Vector3(1f, 0f, 10f), out number).startDistance);
        Assert.Equal(0, number);
        Assert.Equal(20f, segment.FindClosestTrackChunk(new Vector3(0f, 0f, 21.5f), out number).startDistance);
        Assert.Equal(1, number);
        Assert.Null(segment.FindClosestTrackChunk(new Vector3(100f, 0f, 0f), out number));
        Assert.Equal(-1, number);

        // A box of size 8 centred at (3, 0, 45) falls in the turning chunk, number 2. A unit box
        // at x 50 finds nothing.
        Assert.Equal(40f, segment.FindClosestTrackChunk(new Bounds(new Vector3(3f, 0f, 45f), new Vector3(8f, 2f, 8f)), out number).startDistance);
        Assert.Equal(2, number);
        Assert.Null(segment.FindClosestTrackChunk(new Bounds(new Vector3(50f, 0f, 0f), Vector3.one), out number));
        Assert.Equal(-1, number);

        // GetTrackChunkByNumber hands out a chunk with startDistance and waypoints already set, or
        // null past the last number. The test expects GetFirstTrackChunkNumber to find chunks[1]
        // but give -1 for the chunk just handed out. GetMaxChunkNumber equals the chunk count, 3.
        TrackChunk third = segment.GetTrackChunkByNumber(2);
        Assert.Equal(40f, third.startDistance);
        Assert.NotNull(third.interpolatedWaypoints);
        Assert.Null(segment.GetTrackChunkByNumber(3));
        Assert.Equal(1, segment.GetFirstTrackChunkNumber(segment.chunks[1]));
        Assert.Equal(-1, segment.GetFirstTrackChunkNumber(third));
        Assert.Equal(3, segment.GetMaxChunkNumber());

        // A zero-length first chunk makes the search give null and -1 even for a point on the
        // second chunk, and it makes GetTrackChunkByNumber(0) return null. With false as the
        // second argument, chunk 0 is returned, but chunk 1 still is not.
        SegmentSequence broken = Segment(new TrackChunk { length = 0f }, new TrackChunk { length = 20f });
        Assert.Null(broken.FindClosestTrackChunk(new Vector3(0f, 0f, 10f), out number));
        Assert.Equal(-1, number);
        Assert.Null(broken.GetTrackChunkByNumber(0));
        Assert.NotNull(broken.GetTrackChunkByNumber(0, false));
        Assert.Null(broken.GetTrackChunkByNumber(1, false));
    }

    [Fact]
    public void CaveLightingLightsAWaypointEveryLightsDistance()
    {
        // A chunk of 40 with spacing 2 gives 21 waypoints at distances 0, 2, ..., 40. With lights
        // 9 apart, the test expects the lit waypoints where i % 5 == 0, at distances 0, 10, 20, 30
        // and 40. Each of these is the first waypoint at least 9 past the previous lit one, and
        // both the track colour and the sidewall colour are set.
        Color32 lit = new Color32(255, 200, 0, 255);
        Color32 dark = new Color32(10, 10, 10, 255);
        WaypointModifierCaveLighting cave = new WaypointModifierCaveLighting { lightsDistance = 9f, lightColor = lit, noLightColor = dark };
        TrackChunk chunk = new TrackChunk { length = 40f, modifiers = new WaypointModifier[] { cave } };
        chunk.InitPosition(null, Vector3.zero, Quaternion.identity);

        chunk.Init(2f);

        Assert.Equal(21, chunk.interpolatedWaypoints.Length);
        for (int i = 0; i < chunk.interpolatedWaypoints.Length; i++)
        {
            Color32 expected = i % 5 == 0 ? lit : dark;
            Assert.Equal(expected, chunk.interpolatedWaypoints[i].trackColor);
            Assert.Equal(expected, chunk.interpolatedWaypoints[i].sidewallColor);
        }

        // Modify on a chunk whose only waypoint is dark leaves that waypoint dark, unlike waypoint
        // 0 of the full chunk above.
        TrackWaypoint single = new TrackWaypoint { trackColor = dark };
        chunk.interpolatedWaypoints = new[] { single };
        cave.Modify(chunk);
        Assert.Equal(dark, single.trackColor);
    }
}
