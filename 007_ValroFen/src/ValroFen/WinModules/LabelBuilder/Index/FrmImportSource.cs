using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Composite.Common;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 单据导入：选来源 → 查询（商品档案为商品、其余为单据） → 导入勾选的商品或所选单据的明细
    /// </summary>
    public class FrmImportSource : Form
    {
        private readonly ImportSourceProxyBase _proxy;
        public ComboBox cmbSource;
        public TextBox txtOrderNo;
        public DataGridView grid;
        public Button btnQuery;
        public Button btnImport;

        /// <summary>
        /// 导入的明细
        /// </summary>
        public List<object> Result { get; private set; } = new List<object>();

        public FrmImportSource(ImportSourceProxyBase proxy)
        {
            _proxy = proxy;
            this.Text = "单据导入";
            this.Size = new Size(900, 560);
            this.Font = new Font("微软雅黑", 9F);
            cmbSource = new ComboBox() { Name = "cmbSource", DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, DisplayMember = "Text" };
            txtOrderNo = new TextBox() { Name = "txtOrderNo", Width = 180 };
            btnQuery = new Button() { Name = "btnQuery", Text = "查询", Width = 80 };
            btnImport = new Button() { Name = "btnImport", Text = "导入", Width = 80 };
            btnQuery.Click += (s, e) => Query();
            btnImport.Click += (s, e) => Import();
            var top = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 36 };
            var lblOrderNo = new Label() { Text = "单号", AutoSize = true, Margin = new Padding(8, 8, 0, 0) };
            top.Controls.AddRange(new Control[] { cmbSource, lblOrderNo, txtOrderNo, btnQuery, btnImport });
            grid = new DataGridView() { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true };
            this.Controls.Add(grid);
            this.Controls.Add(top);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var sources = _proxy == null ? null : _proxy.SelectImportSources();
            if (sources != null && sources.Data != null)
            {
                foreach (var item in sources.Data.OfType<ImportSourceData>().Where(i => i.Enabled))
                {
                    cmbSource.Items.Add(item);
                }
            }
            if (cmbSource.Items.Count > 0)
                cmbSource.SelectedIndex = 0;
        }

        private ImportSourceData Source
        {
            get { return cmbSource.SelectedItem as ImportSourceData; }
        }

        /// <summary>
        /// 查询当前来源的第一页（最多500条，页号从0起）；单据按输入的单号筛选
        /// </summary>
        public void Query()
        {
            if (Source == null)
                return;
            var query = new ImportSourceQuery() { SoruceData = Source, FilterList = new List<object>() };
            if (Source.Group == "order")
            {
                query.FilterList.Add(new FilterFieldData() { FieldName = "OrderNo", FieldValue = txtOrderNo.Text.Trim() });
            }
            PaginationResult<List<object>> result = _proxy.SelectPage(query, 0, 500, true);
            if (result == null)
                return;
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                MessageBox.Show(result.ErrMessage);
            }
            grid.DataSource = result.Data ?? new List<object>();
        }

        /// <summary>
        /// 商品档案：导入所选商品；单据：导入所选单据的明细
        /// </summary>
        public void Import()
        {
            var rows = grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(i => i.Index).Select(i => i.DataBoundItem).Where(i => i != null).ToList();
            if (rows.Count == 0)
            {
                MessageBox.Show("请先选择行！");
                return;
            }
            Result.Clear();
            if (Source.Group == "order")
            {
                foreach (var order in rows)
                {
                    var detail = _proxy.SelectReturnResult(new ImportSourceQuery() { SoruceData = Source, Tag = order, FilterList = new List<object>() });
                    if (detail != null && detail.Data != null)
                        Result.AddRange(detail.Data);
                }
            }
            else
            {
                Result.AddRange(rows);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
