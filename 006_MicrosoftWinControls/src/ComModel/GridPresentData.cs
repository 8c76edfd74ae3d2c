using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 表格展示配置
    /// </summary>
    public class GridPresentData
    {
        /// <summary>
        /// 主键属性名
        /// </summary>
        public string PrimaryName { get; set; }

        /// <summary>
        /// 上级属性名
        /// </summary>
        public string ParentName { get; set; }

        /// <summary>
        /// 勾选属性名
        /// </summary>
        public string CheckName { get; set; }

        /// <summary>
        /// 行对象类型
        /// </summary>
        public Type DataObjectType { get; set; }

        /// <summary>
        /// 列
        /// </summary>
        public List<GridColumnData> Columns { get; set; } = new List<GridColumnData>();
    }

    /// <summary>
    /// 表格列配置
    /// </summary>
    public class GridColumnData
    {
        public CustomColumType ColumnType { get; set; }
        public string HeaderText { get; set; }
        public Type DataType { get; set; }
        public string DataPropertyName { get; set; }
        public object TrueValue { get; set; }
        public object FalseValue { get; set; }
        public string Format { get; set; }
        public int MinWidth { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public bool ReadOnly { get; set; }
        public DataGridViewContentAlignment ContentAlign { get; set; }
        public DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>
    /// 列类型
    /// </summary>
    public enum CustomColumType
    {
        TextBoxColumn,
        CheckBoxColumn
    }
}
