/*
 * Serves as the factory for a single type. Every object is given type id 0, and GetInstance
 * ignores the id it is passed and always creates a new T with its parameterless constructor.
 * GetTypes names only that one id.
 */
using System.Collections.Generic;

/// <summary>
/// 只有一种类型的默认工厂.
/// </summary>
/// <typeparam name="T">数据类型.</typeparam>
public class DefaultDataSerializableFactory<T> : IDataSerializableFactory where T : IDataSerializable, new()
{
    static DefaultDataSerializableFactory<T> factory = new DefaultDataSerializableFactory<T>();
    public static DefaultDataSerializableFactory<T> Instance
    {
        get
        {
            return factory;
        }
    }

    public int GetSerializableType(IDataSerializable data)
    {
        return 0;
    }

    public IDataSerializable GetInstance(int type)
    {
        return new T();
    }

    public Dictionary<int, string> GetTypes()
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        dic[0] = typeof(T).Name;
        return dic;
    }
}
