/*
 * Defines a DataGridView column whose cells come from a ComboBoxExCell template and which carries
 * the list settings for them: display and value member names, a drop-down style, a data source,
 * and a mark member with its true and false texts. The column only stores these values. Its one
 * check runs when CellTemplate is assigned.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.WinControls.Common;
using System.ComponentModel.Design.Serialization;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 增强了DataGridView的ComboBox列
    /// </summary>

    public class DatGridViewComboBoxColumnEx : DataGridViewColumn
    {
        /// <summary>
        /// A public delegate field, not an event, so any code holding the column can assign,
        /// replace or invoke it directly.
        /// </summary>
        public DataGridViewCellEventHandler CellValueChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatGridViewComboBoxColumnEx"/> class.
        /// </summary>
        public DatGridViewComboBoxColumnEx()
            : base(new ComboBoxExCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // 确保用户设置只用于“ComboBoxCellExCell”
                if ((value != null) &&
                    !value.GetType().IsAssignableFrom(typeof(ComboBoxExCell)))
                {
                    // Reached for a non-null template that fails the IsAssignableFrom test against
                    // ComboBoxExCell. The throw comes before the base assignment, so the current
                    // template stays in place.
                    throw new InvalidCastException("Must be ComboBoxCellExCell");
                }
                // A null value skips the check and goes straight to the base setter.
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// 显示字段-提交时的值
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 正常值段-提交时的值
        /// </summary>
        public string ValueMember { get; set; }


        /// <summary>
        /// Defaults to DropDownList; the DropDownStyle property only reads and writes this field.
        /// </summary>
        private ComboBoxStyle m_dropDownStyle = ComboBoxStyle.DropDownList;

        /// <summary>
        /// 获取或设置此控件的显示样式
        /// </summary>
        public ComboBoxStyle DropDownStyle { get { return m_dropDownStyle; } set { m_dropDownStyle = value; } }

        /// <summary>
        /// 数据源1
        /// </summary>
        public Object DataSource { get; set; }

        /// <summary>
        /// DataSource中显示字段的属性名
        /// </summary>
        public string DataSourceDisplayMember { get; set; }

        /// <summary>
        /// 变量DataSource中正常值字段的属性名
        /// </summary>
        public string DataSourceValueMember { get; set; }

        /// <summary>
        /// 变量DataSource中的标志字段属性名
        /// </summary>
        public string DataSourceMarkMember { get; set; }
        /// <summary>
        /// 变量DataSource中的标识字段的真值
        /// </summary>
        public string DataSourceMarkTrueValue { get; set; }
        /// <summary>
        /// 变量DataSource中的标识字段的假值
        /// </summary>
        public string DataSourceMarkFalseValue { get; set; }

    }
}
