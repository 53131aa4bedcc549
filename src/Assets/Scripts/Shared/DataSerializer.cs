/*
 * Turns IDataSerializable objects into nested JSON and back through a single Serialize method per
 * class. That method calls the typed Serialize overloads; a writing serializer stores each ref
 * value under its name, and a reading serializer overwrites the value from that key. WriteObject
 * and ReadObject wrap every object in its own JObject, store the factory's type id under "$type"
 * and recurse through a fresh serializer, so child objects and arrays nest as JSON objects and
 * arrays. Fields are matched by name rather than by position. Keys that are missing while reading
 * leave a field as the constructor set it.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 数据序列化器. 一个序列化器要么写要么读, 所以每个Serialize方法既用于保存也用于读取.
/// 保存为JSON: 每个IDataSerializable一个JSON对象, 键为Serialize方法传入的名字.
/// </summary>
public class DataSerializer
{
    /// <summary>
    /// 对象中保存工厂类型ID的键.
    /// </summary>
    private const string TYPE_KEY = "$type";

    /// <summary>
    /// 当前对象的JSON数据.
    /// </summary>
    private JObject data;

    /// <summary>
    /// 是否为读取, 否则为写入.
    /// </summary>
    private bool isReading;

    /// <summary>
    /// Instances are created only by WriteObject and ReadObject, one for each object, and data is
    /// that object's own JObject.
    /// </summary>
    private DataSerializer(JObject data, bool isReading)
    {
        this.data = data;
        this.isReading = isReading;
    }

    /// <summary>
    /// 把根数据保存为文本.
    /// </summary>
    /// <param name="root">根数据.</param>
    /// <param name="factory">根数据的工厂.</param>
    /// <returns>JSON文本.</returns>
    public static string Save(IDataSerializable root, IDataSerializableFactory factory)
    {
        // JToken.ToString writes indented JSON.
        return WriteObject(root, factory).ToString();
    }

    /// <summary>
    /// 从文本读取新的根数据.
    /// </summary>
    /// <param name="text">Save保存的JSON文本.</param>
    /// <param name="factory">根数据的工厂.</param>
    /// <returns>根数据.</returns>
    public static T Load<T>(string text, IDataSerializableFactory factory) where T : IDataSerializable
    {
        // The text must hold an object with a "$type" key. The text "null" loads as null.
        return (T)ReadObject(JToken.Parse(text), factory);
    }

    public void Serialize(string name, ref int value)
    {
        Field(name, ref value, v => v, t => (int)t);
    }

    public void Serialize(string name, ref float value)
    {
        Field(name, ref value, v => v, t => (float)t);
    }

    public void Serialize(string name, ref bool value)
    {
        Field(name, ref value, v => v, t => (bool)t);
    }

    public void Serialize(string name, ref string value)
    {
        Field(name, ref value, v => v, t => (string)t);
    }

    public void Serialize(string name, ref Vector2 value)
    {
        // Stored as [x, y], and read back by position.
        Field(name, ref value, v => new JArray(v.x, v.y), t => new Vector2((float)t[0], (float)t[1]));
    }

    public void Serialize(string name, ref Vector3 value)
    {
        Field(name, ref value, WriteVector3, ReadVector3);
    }

    public void Serialize(string name, ref Quaternion value)
    {
        Field(name, ref value, WriteQuaternion, ReadQuaternion);
    }

    public void Serialize(string name, ref Color32 value)
    {
        // Stored as [r, g, b, a], with each channel cast back to a byte when read.
        Field(name, ref value, v => new JArray(v.r, v.g, v.b, v.a), t => new Color32((byte)t[0], (byte)t[1], (byte)t[2], (byte)t[3]));
    }

    /// <summary>
    /// 枚举按数值保存.
    /// </summary>
    public void Serialize<T>(string name, ref T value) where T : struct, Enum
    {
        // For example, TrackMaterialType.Water is saved as 2. Reading casts any stored int to T,
        // even one that no member is defined for.
        Field(name, ref value, v => Convert.ToInt32(v), t => (T)Enum.ToObject(typeof(T), (int)t));
    }

    public void Serialize(string name, ref int[] value)
    {
        ArrayField(name, ref value, v => v, t => (int)t);
    }

    public void Serialize(string name, ref float[] value)
    {
        ArrayField(name, ref value, v => v, t => (float)t);
    }

    public void Serialize(string name, ref string[] value)
    {
        ArrayField(name, ref value, v => v, t => (string)t);
    }

    public void Serialize(string name, ref Vector3[] value)
    {
        ArrayField(name, ref value, WriteVector3, ReadVector3);
    }

    public void Serialize(string name, ref Quaternion[] value)
    {
        ArrayField(name, ref value, WriteQuaternion, ReadQuaternion);
    }

    /// <summary>
    /// 保存或读取子数据, 同时保存工厂给出的类型ID, 读取时由同一工厂按类型ID创建.
    /// </summary>
    public void Serialize<T>(string name, ref T value, IDataSerializableFactory factory) where T : IDataSerializable
    {
        // A null child is written as JSON null and is read back as null.
        Field(name, ref value, v => WriteObject(v, factory), t => (T)ReadObject(t, factory));
    }

    /// <summary>
    /// 保存或读取子数据数组, 每个元素同单个子数据.
    /// </summary>
    public void Serialize<T>(string name, ref T[] value, IDataSerializableFactory factory) where T : IDataSerializable
    {
        ArrayField(name, ref value, v => WriteObject(v, factory), t => (T)ReadObject(t, factory));
    }

    /// <summary>
    /// 写入时按名字保存字段, 读取时按名字设置字段, 没有该名字则字段不变.
    /// </summary>
    private void Field<T>(string name, ref T value, Func<T, JToken> write, Func<JToken, T> read)
    {
        if (!isReading)
        {
            // Writing the same name twice in one object keeps the last value.
            data[name] = write(value);
        }
        else if (data.TryGetValue(name, out JToken token))
        {
            // When the key is missing the field keeps its current value; a stored null string is
            // read back as null.
            value = read(token);
        }
    }

    private void ArrayField<T>(string name, ref T[] value, Func<T, JToken> write, Func<JToken, T> read)
    {
        // A null array maps to JSON null and an empty array maps to []. Reading builds a new array
        // whose length matches the JSON array.
        Field(name, ref value,
            v => v == null ? JValue.CreateNull() : new JArray(v.Select(write)),
            t => t.Type == JTokenType.Null ? null : t.Select(read).ToArray());
    }

    private static JToken WriteObject(IDataSerializable value, IDataSerializableFactory factory)
    {
        if (value == null)
        {
            return JValue.CreateNull();
        }

        JObject obj = new JObject();
        // The factory picks the id, and ReadObject passes the same id back to that factory's
        // GetInstance.
        obj[TYPE_KEY] = factory.GetSerializableType(value);
        // The child serializer writes into obj, which is returned as this object's JSON.
        value.Serialize(new DataSerializer(obj, false));
        return obj;
    }

    private static IDataSerializable ReadObject(JToken token, IDataSerializableFactory factory)
    {
        if (token.Type == JTokenType.Null)
        {
            return null;
        }

        IDataSerializable value = factory.GetInstance((int)token[TYPE_KEY]);
        // The token must be a JSON object, or this cast throws InvalidCastException.
        value.Serialize(new DataSerializer((JObject)token, true));
        return value;
    }

    private static JToken WriteVector3(Vector3 v)
    {
        return new JArray(v.x, v.y, v.z);
    }

    private static Vector3 ReadVector3(JToken t)
    {
        return new Vector3((float)t[0], (float)t[1], (float)t[2]);
    }

    private static JToken WriteQuaternion(Quaternion q)
    {
        // The order x, y, z, w matches the Quaternion constructor used by ReadQuaternion.
        return new JArray(q.x, q.y, q.z, q.w);
    }

    private static Quaternion ReadQuaternion(JToken t)
    {
        return new Quaternion((float)t[0], (float)t[1], (float)t[2], (float)t[3]);
    }
}
