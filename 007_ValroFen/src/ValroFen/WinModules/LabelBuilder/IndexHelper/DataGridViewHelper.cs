/*
 * Adds, fills and removes a summary label placed inside the bottom of a DataGridView. The label is
 * found by the grid's Name plus "____". AddLable must run before SetSUM or SetSUM1, which do
 * nothing when no such label exists, and RemoveCountLabel deletes the label. AddLable replaces any
 * earlier label, so calling it again lays the label out for the current grid size and visible
 * columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace ValroFen.WinModules.LabelBuilder.IndexHelper
{
    public static class DataGridViewHelper
    {
        /// <summary>
        /// 统计
        /// </summary>
        public static void AddLable(DataGridView dataGridView, bool isDefaultTop = false)
        {
            Label tablePanel;
            Label line;
            DataGridViewColumn column;
            int tabH = dataGridView.Height;
            int tabW = dataGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            // When the visible columns together are wider than the grid, 16 pixels are kept free
            // at the bottom.
            int isLiheng = dataGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) > dataGridView.Width ? 16 : 0;
            int headeW = dataGridView.RowHeadersVisible ? dataGridView.RowHeadersWidth : 0;
            int l = headeW;
            if (dataGridView.Controls[dataGridView.Name + "____"] != null)
            {
                dataGridView.Controls.Remove(dataGridView.Controls[dataGridView.Name + "____"]);
            }
            tablePanel = new Label();
            tablePanel.Name = dataGridView.Name + "____";
            tablePanel.BackColor = Color.Gainsboro;
            tablePanel.Left = 1;
            tablePanel.Height = 20;
            // Example with a grid height of 300 and no overflow: isDefaultTop gives Top 280,
            // otherwise 300 - 0 - 10 + 10 = 300, the grid's bottom edge.
            if (isDefaultTop)
            {
                tablePanel.Top = tabH - isLiheng - tablePanel.Height;
            }
            else
            {
                tablePanel.Top = tabH - isLiheng - tablePanel.Height / 2 + 10;
            }
            tablePanel.Width = tabW + headeW - 1;
            tablePanel.Font = new Font("微软雅黑", 10);
            dataGridView.Controls.Add(tablePanel);
            // One child label is added per visible column, placed near the column's centre at l +
            // width/2 - 9. l starts after the row headers, and hidden columns add no width. The
            // child labels get no text here.
            for (int i = 0; i <= dataGridView.Columns.Count - 1; i++)
            {
                column = dataGridView.Columns[i];
                if (column.Visible)
                {
                    //创建标签控件
                    line = new Label();
                    //标签名称用列名替代
                    line.Name = column.Name + "____";
                    line.BackColor = Color.Gainsboro;

                    line.AutoSize = true;

                    line.Left = l + column.Width / 2 - 10 + 1;
                    l += column.Width;//累加宽度
                    line.Top = 3;
                    tablePanel.Controls.Add(line);
                }
            }
        }
        public static void SetSUM(DataGridView dataGridView)
        {
            if (dataGridView.Controls[dataGridView.Name + "____"] != null)
            {
                decimal sum;
                sum = 0;
                int country = 0;
                // sum ends equal to Rows.Count, which includes the new-row placeholder when the
                // grid allows users to add rows.
                for (int i = 0; i <= dataGridView.Rows.Count - 1; i++)
                {
                    sum += 1;
                    if (dataGridView.Rows[i]?.Cells["PrintCount"]?.Value != null)
                    {
                        // Values are parsed from their string form, so a non-numeric value makes
                        // int.Parse throw a FormatException.
                        country += int.Parse(dataGridView.Rows[i].Cells["PrintCount"].Value.ToString());
                    }
                }
                // The print count is shown only when the PrintCount total is positive; otherwise
                // only the row total appears.
                if (country > 0)
                {
                    dataGridView.Controls[dataGridView.Name + "____"].Text = "打印份数：" + country.ToString() + "，商品合计：" + sum.ToString();
                }
                else
                {
                    dataGridView.Controls[dataGridView.Name + "____"].Text = "商品合计：" + sum.ToString();
                }
            }
        }
        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="dataGridView"></param>
        public static void SetSUM1(DataGridView dataGridView)
        {
            if (dataGridView.Controls[dataGridView.Name + "____"] != null)
            {
                decimal sum;
                sum = 0;
                // Same row total as SetSUM, without reading any PrintCount cells.
                for (int i = 0; i <= dataGridView.Rows.Count - 1; i++)
                {
                    sum += 1;
                }
                dataGridView.Controls[dataGridView.Name + "____"].Text = "商品合计：" + sum.ToString();
            }
        }
        public static void RemoveCountLabel(DataGridView dataGridView)
        {
            var label = dataGridView.Controls[dataGridView.Name + "____"];
            if (label != null)
                dataGridView.Controls.Remove(label);
        }
    }
}
