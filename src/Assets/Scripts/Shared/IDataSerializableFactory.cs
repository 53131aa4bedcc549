using System.Collections.Generic;

/// <summary>
/// 可序列化数据的工厂: 保存时给出数据的类型ID, 读取时按类型ID创建数据.
/// </summary>
public interface IDataSerializableFactory
{
    /// <summary>
    /// 数据的类型ID.
    /// </summary>
    int GetSerializableType(IDataSerializable data);

    /// <summary>
    /// 按类型ID创建数据.
    /// </summary>
    IDataSerializable GetInstance(int type);

    /// <summary>
    /// 类型ID -> 编辑器中显示的名字.
    /// </summary>
    Dictionary<int, string> GetTypes();
}
