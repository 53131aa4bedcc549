/// <summary>
/// 段的装饰方案. 没有代码读取它的字段, 所以不保存字段.
/// </summary>
public class BuildGroupData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}

public class BuildGroupFactory : DefaultDataSerializableFactory<BuildGroupData>
{

}
