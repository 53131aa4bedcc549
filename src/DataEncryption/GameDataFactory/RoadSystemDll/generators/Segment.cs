/*
 * Base track segment that carries a type, a selection probability and an id. Init seeds the
 * segment's own random generator and then calls the OnInit hook. The default chunk, obstacle and
 * build queries return null, so subclasses override them to supply content.
 */
using Howin.Dev;
using UnityEngine;
public class Segment : IDataSerializable
{
    public SegmentType type;
    /// <summary>
    /// 概率，随机选段时用到
    /// </summary>
    public float probability;
    /// <summary>
    /// 段的ID。供外部代码读取和引用某个段。
    /// </summary>
    public string id;

    protected RandomGenerator rnd = new RandomGenerator();

    public Segment(SegmentType type)
    {
        this.type = type;
    }

    /// <summary>
    /// rnd is seeded before OnInit runs, so a subclass can already draw from it during its own
    /// setup.
    /// </summary>
    public void Init(int randomSeed)
    {
        rnd.Init(randomSeed);
        OnInit();
    }

    protected virtual void OnInit()
    {

    }

    public virtual bool HasNextChunk()
    {
        return true;
    }

    public virtual TrackChunk GetNextChunk()
    {
        return null;
    }

    public virtual ObstacleGroupData[] GetObstacles()
    {
        return null;
    }

    public virtual BuildGroupData[] GetBuilds()
    {
        return null;
    }
    public virtual void Serialize(DataSerializer dataSerializer)
    {
    }
}
