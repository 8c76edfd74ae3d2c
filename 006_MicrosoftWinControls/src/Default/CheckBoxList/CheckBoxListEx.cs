using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    /// 复选框列表：按数据源生成复选框，勾选状态可写回数据源的状态属性
    /// </summary>
    public class CheckBoxListEx : FlowLayoutPanel
    {
        /// <summary>
        /// 表格传入的参数（作为表格编辑控件时）
        /// </summary>
        public GridParameterData GridParameter { get; set; }

        /// <summary>
        /// 所在表格
        /// </summary>
        public DataGridView GridView { get; set; }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string StatusMember { get; set; }
        public object StatusTrueValue { get; set; }
        public object StatusFalseValue { get; set; }
        public string DisabledMember { get; set; }
        public object DisabledValue { get; set; }
        public object DataSource { get; set; }

        /// <summary>
        /// 勾选改变后（sender 为复选框）
        /// </summary>
        public EventHandler AfterChecked;

        public CheckBoxListEx()
        {
            this.AutoScroll = true;
        }

        /// <summary>
        /// 按数据源生成复选框
        /// </summary>
        public void Create()
        {
            this.Controls.Clear();
            IEnumerable items = DataSource as IEnumerable;
            if (items == null)
            {
                return;
            }
            foreach (object item in items)
            {
                CheckBox chk = new CheckBox()
                {
                    AutoSize = true,
                    Text = Convert.ToString(item.GetComplexProperty(DisplayMember)),
                    Tag = item
                };
                if (!string.IsNullOrEmpty(StatusMember))
                {
                    chk.Checked = IsEqual(item.GetComplexProperty(StatusMember), StatusTrueValue);
                }
                if (!string.IsNullOrEmpty(DisabledMember))
                {
                    chk.Enabled = !IsEqual(item.GetComplexProperty(DisabledMember), DisabledValue);
                }
                chk.CheckedChanged += chk_checkedChanged;
                this.Controls.Add(chk);
            }
        }

        /// <summary>
        /// 勾选项的显示文本，逗号分隔
        /// </summary>
        public string GetText()
        {
            return string.Join(",", GetChecked().Select(c => c.Text));
        }

        /// <summary>
        /// 勾选项的值，逗号分隔
        /// </summary>
        public string GetValue()
        {
            return string.Join(",", GetChecked().Select(c => Convert.ToString(c.Tag.GetComplexProperty(ValueMember))));
        }

        /// <summary>
        /// 设置文本或值在列表（逗号分隔）中的项的勾选状态
        /// </summary>
        public void SetStauts(string _values, bool _status)
        {
            HashSet<string> values = new HashSet<string>(_values.Split(','));
            foreach (CheckBox chk in this.Controls.OfType<CheckBox>())
            {
                if (values.Contains(chk.Text) || values.Contains(Convert.ToString(chk.Tag.GetComplexProperty(ValueMember))))
                {
                    chk.Checked = _status;
                }
            }
        }

        /// <summary>
        /// 显示全部复选框所需的高度
        /// </summary>
        public int GetContentHeight()
        {
            int bottom = 0;
            foreach (Control ctl in this.Controls)
            {
                bottom = Math.Max(bottom, ctl.Bottom + ctl.Margin.Bottom);
            }
            return bottom + this.Padding.Bottom;
        }

        private IEnumerable<CheckBox> GetChecked()
        {
            return this.Controls.OfType<CheckBox>().Where(c => c.Checked);
        }

        private void chk_checkedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (!string.IsNullOrEmpty(StatusMember))
            {
                chk.Tag.SetComplexProperty(StatusMember, chk.Checked ? StatusTrueValue : StatusFalseValue);
            }
            AfterChecked?.Invoke(chk, e);
        }

        private static bool IsEqual(object _a, object _b)
        {
            return Convert.ToString(_a) == Convert.ToString(_b);
        }
    }
}
