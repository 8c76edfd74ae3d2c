/*
 * Defines a DataGridView column built on a WinSelectCell template. It stores the settings its
 * cells use for a dialog-based selection: display and value member names, a dialog configuration
 * object and a SelectDialogBase instance. Apart from the CellTemplate type check, every member is
 * plain storage.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.WinControls.Common;
using System.ComponentModel.Design.Serialization;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 增强了DataGridView的弹出对话框的选择列
    /// </summary>
    public class DatGridViewWinSelectColumnEx : DataGridViewColumn
    {
        /// <summary>
        /// A public delegate field rather than an event; anything holding the column may overwrite
        /// or call it.
        /// </summary>
        public DataGridViewCellEventHandler CellValueChanged;
        /// <summary>
        /// Initializes a new instance of the <see cref="DatGridViewWinSelectColumnEx"/> class.
        /// </summary>
        public DatGridViewWinSelectColumnEx()
            : base(new WinSelectCell())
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
                // 确保用户设置只用于“WinSelectCell”
                if ((value != null) &&
                    !value.GetType().IsAssignableFrom(typeof(WinSelectCell)))
                {
                    // Thrown before the base assignment, so a rejected template leaves the current
                    // one in place; null bypasses the check.
                    throw new InvalidCastException("Must be WinSelectCell");
                }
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
        /// 对话框相关的配置
        /// </summary>
        public Object DialogConfig { get; set; }

        /// <summary>
        /// 对话框配置
        /// </summary>
        public SelectDialogBase Dialog { get; set; }
    }
}
