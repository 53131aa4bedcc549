/*
 * Attribute allowed only on fields; it keeps the label text passed to its constructor in the
 * public label field.
 */
using System;

namespace Howin
{
    /// <summary>
    /// 编辑器中字段显示的标签.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HowinInspectorLabel : Attribute
    {
        /// <summary>
        /// 标签文字.
        /// </summary>
        public string label;

        public HowinInspectorLabel(string label)
        {
            this.label = label;
        }
    }
}
