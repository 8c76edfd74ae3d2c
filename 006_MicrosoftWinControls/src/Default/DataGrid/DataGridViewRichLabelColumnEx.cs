/*
 * Provides a text-box-based column for rich label cells, plus extension methods that attach a
 * height value to a DataGridViewRow. The column keeps a cell padding and a RichLabelItem list, and
 * checks CellTemplate assignments against RichLabelExCell. SetHeight and GetHeight share state
 * through the row's DefaultCellStyle.Tag, where SetHeight places a RowPropertyExData that
 * GetHeight reads back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 支持富文本标签控件的表格列
    /// </summary>
    public class DataGridViewRichLabelColumnEx : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Starts as an empty list for each column; the Items setter swaps in the caller's list
        /// reference, null included.
        /// </summary>
        private List<RichLabelItem> m_items = new List<RichLabelItem>();

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // 确保用户设置只用于“RichLabelExCell”
                if ((value != null) &&!value.GetType().IsAssignableFrom(typeof(RichLabelExCell)))
                {
                    throw new InvalidCastException("Must be TextBoxExCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// 单元格的文字与单元格边框的距离
        /// </summary>
        public Padding CellPadding { get; set; }


        public List<RichLabelItem> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                m_items = value;
            }
        }
    }
    /// <summary>
    /// DataGridView行属性获取与设置的扩展
    /// </summary>
    public static class DataGridViewRowExtension
    {
        /// <summary>
        /// 设置高度属性
        /// </summary>
        public static void SetHeight(this DataGridViewRow _row, int _value)
        {
            // 用DataGridViewRow的DefaultCellStyle的Tag属性存放高度属性
            if (_row.DefaultCellStyle.Tag == null)
            {
                // Created only when Tag is empty. If Tag already holds another type, the cast on
                // the next line yields null and the assignment throws NullReferenceException, so
                // Tag must be null or a RowPropertyExData. The row's real Height is never changed
                // here.
                _row.DefaultCellStyle.Tag = new RowPropertyExData();
            }
            (_row.DefaultCellStyle.Tag as RowPropertyExData).Height = _value;
        }

        /// <summary>
        /// 获取高度属性
        /// </summary>
        public static int GetHeight(this DataGridViewRow _row)
        {
            if ((_row.DefaultCellStyle != null) && (_row.DefaultCellStyle.Tag != null))
            {
                // 用DataGridViewRow的DefaultCellStyle的Tag属性存放高度属性
                RowPropertyExData rpd = _row.DefaultCellStyle.Tag as RowPropertyExData;
                // A Tag of another type reads as 0, the same as no Tag; after SetHeight(row, 40)
                // this returns 40.
                if (rpd == null)
                {
                    return 0;
                }
                else
                {
                    return rpd.Height;
                }
            }
            else
            {
                return 0;
            }
        }
    }
}
