using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 表格：勾选列（绑定对象的勾选属性存 "1"/"0"）、绑定列表、编辑控件显示前后的回调
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        public DataGridViewEx()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 勾选列名（同名属性存 "1"/"0"）
        /// </summary>
        public string CheckColumnName { get; set; } = "Checked";

        /// <summary>
        /// 单元格编辑控件显示前
        /// </summary>
        public DataGridViewCellEventHandler BeforeShowCellEditControl;

        /// <summary>
        /// 单元格编辑控件显示后
        /// </summary>
        public DataGridViewCellEventHandler AfterShowCellEditControl;

        /// <summary>
        /// 全部勾选
        /// </summary>
        public void CheckedAll()
        {
            SetAllChecked("1");
        }

        /// <summary>
        /// 全部取消勾选
        /// </summary>
        public void ClearChecked()
        {
            SetAllChecked("0");
        }

        /// <summary>
        /// 切换一行的勾选状态
        /// </summary>
        public void SwitchCellCheckStatus(int _rowIndex)
        {
            object item = this.Rows[_rowIndex].DataBoundItem;
            if (item == null)
            {
                return;
            }
            string status = System.Convert.ToString(item.GetProperty(CheckColumnName));
            item.SetProperty(CheckColumnName, status == "1" ? "0" : "1");
            this.InvalidateRow(_rowIndex);
        }

        /// <summary>
        /// 当前绑定的数据源
        /// </summary>
        public object GetDataSource()
        {
            return this.DataSource;
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        public void SetBindSource<T>(List<T> _list)
        {
            this.DataSource = null;
            this.DataSource = _list;
        }

        /// <summary>
        /// 取勾选的（_isChecked）或选中的行对象；_isAll 为 true 时返回全部行对象
        /// </summary>
        public List<T> GetSelectedList<T>(bool _isChecked, bool _isAll)
        {
            List<T> list = new List<T>();
            foreach (DataGridViewRow row in this.Rows)
            {
                object item = row.DataBoundItem;
                if (!(item is T))
                {
                    continue;
                }
                bool selected = _isAll
                    || (_isChecked ? System.Convert.ToString(item.GetProperty(CheckColumnName)) == "1" : row.Selected);
                if (selected)
                {
                    list.Add((T)item);
                }
            }
            return list;
        }

        private void SetAllChecked(string _value)
        {
            IEnumerable items = this.DataSource as IEnumerable;
            if (items == null)
            {
                return;
            }
            foreach (object item in items)
            {
                item.SetProperty(CheckColumnName, _value);
            }
            this.Invalidate();
        }

        #region 外观设置（设计器写入）
        public Color CellBorderColor { get; set; }
        public int CellBorderIndent { get; set; }
        public float[] CellBorderPattern { get; set; }
        public int CellBorderWidth { get; set; }
        public int CellOffsetHeight { get; set; }
        public int ClickSpeedSpan { get; set; }
        public int ColumnHeaderRowCount { get; set; }
        public int CurrentRowOffsetHeight { get; set; }
        public bool CurrentRowOffsetHeightVisible { get; set; }
        public bool CustomCellBorderVisible { get; set; }
        public Color DisableBackColor { get; set; }
        public int DisableBorderWidth { get; set; }
        public int DisableCircleScale { get; set; }
        public Font DisableFont { get; set; }
        public Color DisableForeColor { get; set; }
        public CellDisableMode DisableMode { get; set; }
        public Image HeaderBackgroundImage { get; set; }
        public Color HeaderHorizontalBorderColor { get; set; }
        public Color HeaderVerticalBorderColor { get; set; }
        public bool HideSelection { get; set; }
        public bool IgnoreCustomDraw { get; set; }
        public bool IsApplyCustomMutilSelect { get; set; }
        public bool IsChangeCursorWhenMouseMove { get; set; }
        public bool IsDrawCellOutBorder { get; set; }
        public bool IsIgnoreCurrentCellBackground { get; set; }
        public bool IsIgnoreEc { get; set; }
        public bool IsIgnoreHalfRow { get; set; }
        public bool IsRefreshVisibleRangeWhenEc { get; set; }
        public bool IsRepairBorder { get; set; }
        public bool IsSetFocusWhenClick { get; set; }
        public bool IsSuspending { get; set; }
        public GridListViewItemParameters ListViewItemParameters { get; set; }
        public int MinRowHeight { get; set; }
        public string PrimaryKeyField { get; set; }
        public Color RepairBottomLineColor { get; set; }
        public int RepairBottomLineOffsetY { get; set; }
        public string RowStateIconFieldName { get; set; }
        public ImageList RowStateIconList { get; set; }
        public int RowStateIconOffsetX { get; set; }
        public int RowStateIconOffsetY { get; set; }
        public Color SelectedCellBorderColor { get; set; }
        public int SelectedCellBorderWidth { get; set; }
        public bool SuppressKeyPress { get; set; }
        public int SuspendFirstVisibleIndex { get; set; }
        public TextRenderingHint TextQuality { get; set; }
        public ListTreeViewConfig TreeConfig { get; set; }
        public GridViewMode ViewMode { get; set; }
        #endregion
    }

    /// <summary>
    /// 单元格禁用显示方式
    /// </summary>
    public enum CellDisableMode
    {
        None
    }

    /// <summary>
    /// 表格显示方式
    /// </summary>
    public enum GridViewMode
    {
        GridView,
        ListView
    }

    /// <summary>
    /// 列表视图项参数
    /// </summary>
    public class GridListViewItemParameters
    {
        public int Height { get; set; }
        public int Radius { get; set; }
        public int Space { get; set; }
        public int Width { get; set; }
    }
}
