/*
 * A segment that replays a fixed array of track chunks in order, optionally mirroring the whole
 * pass. Init resets the cursor and picks the flip once. Each GetNextChunk then returns a
 * configured clone of the next entry, stamped with debug info, until HasNextChunk turns false. The
 * lookup helpers reuse this same cursor: they call Init(0) and walk the chunks from the first,
 * placing each after the previous one. Because of this, calling a lookup restarts any iteration
 * already in progress.
 */
using Howin.Dev;
using System;
using UnityEngine;
public class SegmentSequence:Segment
{
    [DataSerializable(factory=typeof(TrackChunkFactory),editorName="路段")]
    public TrackChunk[] chunks;
    [DataSerializable(factory=typeof(ObstacleGroupFactory),editorName="障碍方案")]
    public ObstacleGroupData[] obstacles;
    [DataSerializable(factory=typeof(BuildGroupFactory),editorName="装饰方案")]
    public BuildGroupData[] builds;
    /// <summary>
    /// This only allows mirroring; SelectFlip also needs a random draw above 0.5 before it flips.
    /// </summary>
    public bool flippable;

    /// <summary>
    /// Index of the next entry in chunks to hand out; HasNextChunk compares it with chunks.Length.
    /// </summary>
    int chunkOffset;
    int chunkNumber;
    int currentItemSetNumber;
    bool currentFlip;

    public SegmentSequence()
        : base(SegmentType.Sequence)
    {
        
    }
    public override void Serialize(DataSerializer dataSerializer)
    {
        base.Serialize(dataSerializer);
        dataSerializer.Serialize<TrackChunk>("chunks",ref chunks,DefaultDataSerializableFactory<TrackChunk>.Instance);
        dataSerializer.Serialize<ObstacleGroupData>("obstacles", ref obstacles, DefaultDataSerializableFactory<ObstacleGroupData>.Instance);
        dataSerializer.Serialize<BuildGroupData>("builds", ref builds, DefaultDataSerializableFactory<BuildGroupData>.Instance);
    }
    public override bool HasNextChunk()
    {
        return chunks != null && chunkOffset < chunks.Length;
    }
    bool SelectFlip()
    {
        // In the editor outside play mode the sequence is never flipped, and no random value is
        // drawn.
        if (Application.isEditor && !Application.isPlaying) return false;
        if (rnd.value > 0.5f) return flippable;
        return false;
    }
    protected override void OnInit()
    {
        chunkOffset = 0;
        chunkNumber = 0;
        // The flip is chosen once per Init, so every chunk returned in one pass shares the same
        // mirroring.
        currentFlip = SelectFlip();
    }
    public override TrackChunk GetNextChunk()
    {
        // Callers must check HasNextChunk first, since an offset equal to chunks.Length indexes
        // past the array.
        TrackChunk chunk = chunks[chunkOffset].CloneConfiguration();
        chunkOffset ++;
        if (currentFlip) chunk.Flip();
        chunk.debugInfo.chunkNumber = chunkNumber;
        chunk.debugInfo.flipped = currentFlip;
        chunk.debugInfo.itemSetNumber = currentItemSetNumber;
        chunkNumber ++;
        return chunk;
    }
    public override ObstacleGroupData[] GetObstacles()
    {
        return obstacles;
    }
    public override BuildGroupData[] GetBuilds()
    {
        return builds;
    }
    /// <summary>
    /// Builds a one-chunk sequence around a straight chunk of length len that is never flipped;
    /// builds is left null.
    /// </summary>
    public static SegmentSequence GenerateStraightSegment(float len,TrackChunk chunkCopyLookFrom = null)
    {
        SegmentSequence seq = new SegmentSequence();
        TrackChunk c = TrackChunk.GetStraightChunk(len,chunkCopyLookFrom);
        seq.chunks = new TrackChunk[] { c };
        seq.obstacles = new ObstacleGroupData[0];
        seq.flippable = false;
        return seq;
    }

    public TrackChunk FindClosestTrackChunk(Vector3 position,out int chunkNumber)
    {
        // Init(0) restarts the cursor with a fixed seed, so repeated lookups see the same flip
        // choice.
        Init(0);

        TrackChunk prev = null;
        int number = 0;
        TrackChunkHitInfo thit;
        TrackChunk hitChunk = null;
        int hitNumber = -1;
        float hitDsq = 0.0f;
        while (HasNextChunk())
        {
            TrackChunk ch = GetNextChunk();
            // Any chunk that can't be initialized aborts the whole search with -1 and null, even
            // if an earlier chunk already matched.
            if (!ch.CanBeInitialized())
            {
                chunkNumber = -1;
                return null;
            }

            // prev is passed so each chunk is placed from its predecessor, which is why the walk
            // always starts at chunk 0.
            ch.InitPosition(prev,Vector3.zero,Quaternion.identity);
            ch.Init(TrackMaterialFactory.Instance.GetMaterial(ch.trackType).WAYPOINT_INTERPOLATION_RESOLUTION);

            if (ch.IsPointInside(position,out thit))
            {
                // Among chunks that contain the point, the one whose hit waypoint is nearest wins,
                // compared by squared distance. Because the test is a strict <, a tie keeps the
                // earlier chunk.
                float dsq = (position - thit.waypoint.position).sqrMagnitude;
                if (hitChunk == null || dsq < hitDsq)
                {
                    hitChunk = ch;
                    hitNumber = number;
                    hitDsq = dsq;
                }
            }

            number ++;
            prev = ch;
        }

        // Gives -1 and null when no chunk contains the point.
        chunkNumber = hitNumber;
        return hitChunk;
        
    }

    public TrackChunk FindClosestTrackChunk(Bounds bounds,out int chunkNumber)
    {
        Init(0);

        TrackChunk prev = null;
        chunkNumber = 0;
        while (HasNextChunk())
        {
            TrackChunk ch = GetNextChunk();
            if (!ch.CanBeInitialized())
            {
                chunkNumber = -1;
                return null;
            }

            ch.InitPosition(prev,Vector3.zero,Quaternion.identity);
            ch.Init(TrackMaterialFactory.Instance.GetMaterial(ch.trackType).WAYPOINT_INTERPOLATION_RESOLUTION);

            // Unlike the point search, this returns the first chunk whose bounds intersect, not
            // the closest one; chunkNumber is then its position in the walk.
            if (ch.IntersectsBounds(bounds)) return ch;

            chunkNumber ++;
            prev = ch;
        }

        chunkNumber = -1;
        return null;
    }

    public TrackChunk GetTrackChunkByNumber(int chunkNumber)
    {
        return GetTrackChunkByNumber(chunkNumber,true);
    }

    /// <summary>
    /// Counts chunkNumber down while walking, fully initializing every earlier chunk because later
    /// chunks are placed from them. Only the target chunk may skip waypoint init, when
    /// initWaypoints is false. Example: 2 inits chunks 0 and 1, then returns chunk 2. A negative or
    /// too-large number walks every chunk and returns null.
    /// </summary>
    public TrackChunk GetTrackChunkByNumber(int chunkNumber,bool initWaypoints)
    {
        Init(0);
        TrackChunk prev = null;
        while (HasNextChunk())
        {
            TrackChunk ch = GetNextChunk();

            ch.InitPosition(prev,Vector3.zero,Quaternion.identity);

            TrackMaterial mat = TrackMaterialFactory.Instance.GetMaterial(ch.trackType);
            if (chunkNumber == 0)
            {
                if (initWaypoints && !ch.CanBeInitialized()) return null;

                if (initWaypoints) ch.Init(mat.WAYPOINT_INTERPOLATION_RESOLUTION);
                return ch;
            }

            if (!ch.CanBeInitialized()) return null;
            ch.Init(mat.WAYPOINT_INTERPOLATION_RESOLUTION);

            chunkNumber --;
            prev = ch;
        }

        return null;
    }

    /// <summary>
    /// Gives -1 when trackChunk is not found in chunks.
    /// </summary>
    public int GetFirstTrackChunkNumber(TrackChunk trackChunk)
    {
        return Array.IndexOf<TrackChunk>(chunks,trackChunk);
    }

    /// <summary>
    /// This equals the number of chunks one full pass of GetNextChunk yields.
    /// </summary>
    public int GetMaxChunkNumber()
    {
        return chunks.Length;
    }
}
