using System;

/// <summary>
/// 标记需要保存的字段.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DataSerializableAttribute : Attribute
{
    /// <summary>
    /// 创建字段数据的工厂类型.
    /// </summary>
    public Type factory;

    /// <summary>
    /// 编辑器中显示的名字.
    /// </summary>
    public string editorName;

    /// <summary>
    /// 编辑器中是否显示.
    /// </summary>
    public bool visible = true;
}
