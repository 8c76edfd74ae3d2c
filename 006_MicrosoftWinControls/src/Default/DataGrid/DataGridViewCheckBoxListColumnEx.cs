using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 复选框列表列：编辑时显示复选框列表，勾选结果写回行对象
    /// </summary>
    public class DataGridViewCheckBoxListColumnEx : DataGridViewColumn
    {
        /// <summary>
        /// 单元格值改变后
        /// </summary>
        public DataGridViewCellEventHandler CellValueChanged;

        public DataGridViewCheckBoxListColumnEx()
            : base(new CheckBoxListCellExCell())
        {
        }

        /// <summary>
        /// 行对象中存显示文本的属性
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 行对象中存值的属性
        /// </summary>
        public string ValueMember { get; set; }

        /// <summary>
        /// 复选项数据源
        /// </summary>
        public Object DataSource { get; set; }

        public string DataSourceDisplayMember { get; set; }
        public string DataSourceValueMember { get; set; }
        public string DataSourceMarkMember { get; set; }
        public object DataSourceMarkTrueValue { get; set; }
        public object DataSourceMarkFalseValue { get; set; }
        public string DataSourceDisabledMember { get; set; }
        public object DataSourceDisabledValue { get; set; }
    }
}
