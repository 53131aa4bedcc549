/*
 * Maps segment type codes to segment objects for the serializer. GetSerializableType reads a
 * segment's type as an int, GetInstance turns an int back into a new segment through GetGenerator,
 * and GetTypes lists the editor label for each known code.
 */
using System.Collections.Generic;
public class SegmentFactory : IDataSerializableFactory
{
    static SegmentFactory factory = new SegmentFactory();
    public static SegmentFactory Instance
    {
        get
        {
            return factory;
        }
    }
    public static Segment GetGenerator(SegmentType type)
    {
        switch (type)
        {
            case SegmentType.Sequence:
                return new SegmentSequence();
        }
        // Any type other than Sequence falls back to a plain Segment tagged None, so an unknown
        // code still produces an object.
        return new Segment(SegmentType.None);
    }
    public int GetSerializableType(IDataSerializable data)
    {
        return (int)((data as Segment).type);
    }
    public IDataSerializable GetInstance(int type)
    {
        return GetGenerator((SegmentType)type);
    }
    public Dictionary<int, string> GetTypes()
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        dic[(int)SegmentType.None] = "无";
        dic[(int)SegmentType.Sequence] = "序列";
        return dic;
    }
}
