using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 下拉框：按文本或值查找数据项、标记数据项
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// 表格传入的参数（作为表格编辑控件时）
        /// </summary>
        public GridParameterData GridParameter { get; set; }

        /// <summary>
        /// 按显示文本（_by 为 "text"）或值（"value"）查找数据项，找不到返回 null
        /// </summary>
        public object GetComboBoxItem(string _text, string _by)
        {
            string member = _by == "value" ? this.ValueMember : this.DisplayMember;
            foreach (object item in GetItems())
            {
                if (Convert.ToString(GetMember(item, member)) == _text)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 把匹配的数据项的 _member 设为 _trueValue，其余设为 _falseValue
        /// </summary>
        public void MarkComboBoxItem(string _text, string _member, object _trueValue, object _falseValue, string _by)
        {
            object match = GetComboBoxItem(_text, _by);
            foreach (object item in GetItems())
            {
                object value = item == match ? _trueValue : _falseValue;
                DataRow row = item as DataRow;
                if (row != null)
                {
                    row[_member] = value ?? DBNull.Value;
                }
                else
                {
                    item.SetComplexProperty(_member, value);
                }
            }
        }

        /// <summary>
        /// 选中显示文本为 _text 的项；没有该项时（可输入样式）直接显示文本
        /// </summary>
        public void SetComboBoxText(string _displayMember, string _valueMember, string _text)
        {
            int index = 0;
            foreach (object item in GetItems())
            {
                if (Convert.ToString(GetMember(item, _displayMember)) == _text)
                {
                    this.SelectedIndex = index;
                    return;
                }
                index++;
            }
            this.SelectedIndex = -1;
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                this.Text = _text;
            }
        }

        private IEnumerable GetItems()
        {
            DataTable table = this.DataSource as DataTable;
            if (table != null)
            {
                return table.Rows;
            }
            return (this.DataSource as IEnumerable) ?? this.Items;
        }

        private static object GetMember(object _item, string _member)
        {
            DataRow row = _item as DataRow;
            if (row != null)
            {
                return row.Table.Columns.Contains(_member) ? row[_member] : null;
            }
            return string.IsNullOrEmpty(_member) ? _item : _item.GetComplexProperty(_member);
        }
    }
}
