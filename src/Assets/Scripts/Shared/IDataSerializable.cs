/// <summary>
/// 可序列化的数据. 同一个Serialize方法既用于保存也用于读取.
/// </summary>
public interface IDataSerializable
{
    /// <summary>
    /// 用序列化器保存或读取每个字段.
    /// </summary>
    /// <param name="dataSerializer">序列化器.</param>
    void Serialize(DataSerializer dataSerializer);
}
