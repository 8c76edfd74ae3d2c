using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBisoness;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Models.LabelModel;
using SeviceLayer.InterfaceService;
using ValroFen.WinModules.LabelBuilder.AppFace.Face;
using ValroFen.WinModules.LabelBuilder.IndexHelper;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using WinModules.LabelBuilder.Common.AssistTool;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 标签打印列表：选择商品、导入、Excel导入、打印
    /// </summary>
    public class PrintLaberList : UserControl
    {
        private readonly LabelManageForm _form;
        public ILabelPrintBusiness labelPrintBusiness = new LabelPrintBusiness();

        public DataGridViewEx dg;
        public ToolStrip toolbar;

        public PrintLaberList(LabelManageForm form)
        {
            _form = form;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Font = new Font("微软雅黑", 10F);
            dg = new DataGridViewEx()
            {
                Name = "dg",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                BackgroundColor = Color.White,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            toolbar = new ToolStrip() { Name = "toolbar", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(24, 24) };
            AddButton("tbbSelect", "选择商品");
            AddButton("tbbImport", "单据导入");
            AddButton("tbbExcel", "Excel导入");
            AddButton("tbbDelete", "删除选中");
            AddButton("tbbClear", "清空列表");
            AddButton("tbbPrint", "打印标签");
            toolbar.ItemClicked += toolbar_itemClicked;
            this.Controls.Add(dg);
            this.Controls.Add(toolbar);
        }

        private void AddButton(string _name, string _text)
        {
            toolbar.Items.Add(new ToolStripButton(_text) { Name = _name, DisplayStyle = ToolStripItemDisplayStyle.Text, Padding = new Padding(8, 4, 8, 4) });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var present = GetPresent();
            if (present != null)
            {
                GridAssistor.SetGridStyle(dg, present.PrintListPresent);
            }
            dg.DataBindingComplete += (s, args) =>
            {
                DataGridViewHelper.AddLable(dg, true);
                DataGridViewHelper.SetSUM(dg);
            };
        }

        private PrintItemPresentData GetPresent()
        {
            var result = _form.Config.PrintItemProxy.GetPresent();
            return result == null ? null : result.Data;
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "tbbSelect":
                    SelectProduct();
                    break;
                case "tbbImport":
                    ImportFromSource();
                    break;
                case "tbbExcel":
                    ImportExcel();
                    break;
                case "tbbDelete":
                    DeleteChecked();
                    break;
                case "tbbClear":
                    dg.SetBindSource(new List<DataGridProdutList>());
                    break;
                case "tbbPrint":
                    PrintLabel();
                    break;
            }
        }

        /// <summary>
        /// 打印列表中的数据
        /// </summary>
        public List<DataGridProdutList> GetPrintList()
        {
            return dg.GetDataSource() as List<DataGridProdutList> ?? new List<DataGridProdutList>();
        }

        /// <summary>
        /// 全部勾选
        /// </summary>
        public void SelectAll()
        {
            var list = GetPrintList();
            foreach (var item in list)
            {
                item.Checked = "1";
            }
            dg.Refresh();
        }

        /// <summary>
        /// 打印份数取商品库存（库存为空或小于1时打印1份）
        /// </summary>
        public void SetPrintCountProductStock(List<DataGridProdutList> list)
        {
            foreach (var item in list)
            {
                decimal stock;
                item.PrintCount = decimal.TryParse(item.stockinqty, out stock) && stock >= 1 ? (int)stock : 1;
            }
        }

        /// <summary>
        /// 刷新库存：按条码重新读取商品（含库存字段）
        /// </summary>
        public void GetProductStock(List<DataGridProdutList> list)
        {
            int sid = CommBusiness.GetSID();
            foreach (var item in list)
            {
                if (string.IsNullOrEmpty(item.productcode))
                    continue;
                var product = labelPrintBusiness.GetLabelProductByBarCode(item.productcode, sid);
                if (product != null)
                {
                    item.stockinqty = product.stockinqty;
                }
            }
        }

        /// <summary>
        /// 选择商品
        /// </summary>
        public void SelectProduct()
        {
            using (var frm = new SelectProductForm(this, GetPresent()))
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this.FindForm());
            }
        }

        /// <summary>
        /// 把商品加入打印列表
        /// </summary>
        public void AddProducts(IEnumerable<DataGridProdutList> _list)
        {
            var printList = GetPrintList();
            var list = _list.ToList();
            int copies = CommBusiness.PrintInfo == null || CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies;
            // 重复条码按设置处理（同选择商品）：0 提示是否添加后累加份数，1 累加份数，2 份数改为默认份数，3 直接追加
            int tip = CommBusiness.PrintInfo == null ? 3 : CommBusiness.PrintInfo.DefaultBarCodeTipSettings;
            int version = CommBusiness.GetCloudVersion();
            Func<DataGridProdutList, DataGridProdutList> existing = item => tip == 3 ? null : printList.FirstOrDefault(i => i.Id == item.Id
                && (version == 2 || version == 4 ? i.colorcodevalue == item.colorcodevalue : i.productsizeid == item.productsizeid));
            if (tip == 0 && list.Any(i => existing(i) != null) && MessageBox.Show("重复条码是否添加", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            foreach (var item in list)
            {
                if (item.PrintCount <= 0)
                {
                    item.PrintCount = copies;
                }
                item.Checked = "1";
                var row = existing(item);
                if (row == null)
                    printList.Add(item);
                else if (tip == 2)
                    row.PrintCount = copies;
                else
                    row.PrintCount += item.PrintCount;
            }
            dg.SetBindSource(printList);
        }

        private void DeleteChecked()
        {
            var list = GetPrintList().Where(i => i.Checked != "1").ToList();
            dg.SetBindSource(list);
        }

        /// <summary>
        /// 从导入来源（商品档案、采购收货单、促销单、调价单、采集单）导入
        /// </summary>
        public void ImportFromSource()
        {
            using (var frm = new FrmImportSource(_form.Config.ImportSourceProxy))
            {
                if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    AddProducts(frm.Result.Select(ConvertToPrintItem));
                }
            }
        }

        /// <summary>
        /// 导入明细 → 打印行（按同名属性复制，再补齐货号、品名、价格等）
        /// </summary>
        public static DataGridProdutList ConvertToPrintItem(object _detail)
        {
            var item = new DataGridProdutList();
            item.productcode = Convert.ToString(_detail.GetProperty("ItemCode"));
            item.Id = item.productcode;
            item.printProductcode = item.productcode;
            item.code = Convert.ToString(_detail.GetProperty("SelfCode"));
            item.productname = Convert.ToString(_detail.GetProperty("ItemName"));
            item.productunit = Convert.ToString(_detail.GetProperty("UnitName"));
            item.productsize = Convert.ToString(_detail.GetProperty("Specification"));
            item.home = Convert.ToString(_detail.GetProperty("Producer"));
            item.brandname = Convert.ToString(_detail.GetProperty("BrandName"));
            item.sellprice = Convert.ToString(_detail.GetProperty("SalePrice"));
            item.mprice1 = Convert.ToString(_detail.GetProperty("VipPrice"));
            item.specialPrice = Convert.ToString(_detail.GetProperty("SpecialPrice"));
            item.promotionbegintime = Convert.ToString(_detail.GetProperty("SpecialBeginDate"));
            item.promotionendtime = Convert.ToString(_detail.GetProperty("SpecialEndDate"));
            item.PrintCount = Convert.ToInt32(_detail.GetProperty("PrintCount") ?? 0);
            // 明细没带的货号、品名、单位（采集单只有条码、售价、份数）按条码从商品资料补齐，售价为空或 0 时取商品售价；
            // 行的 Id 取该商品的 Id（明细的 ItemId 是主程序的 id），查不到商品时按条码区分
            var product = string.IsNullOrEmpty(item.productcode) ? null : new LabelPrintBusiness().GetLabelProductByBarCode(item.productcode, CommBusiness.GetSID());
            if (product != null)
            {
                item.Id = product.Id;
                item.productid = product.productid;
                item.colorcodevalue = product.colorcodevalue;
                item.code = string.IsNullOrEmpty(item.code) ? product.code : item.code;
                item.productname = string.IsNullOrEmpty(item.productname) ? product.productname : item.productname;
                item.productunit = string.IsNullOrEmpty(item.productunit) ? product.productunit : item.productunit;
                decimal price;
                item.sellprice = decimal.TryParse(item.sellprice, out price) && price != 0 ? item.sellprice : product.sellprice;
            }
            return item;
        }

        /// <summary>
        /// Excel（.xls）导入：按表头（商品条形码、打印数量……）读取，条码查商品
        /// </summary>
        public void ImportExcel()
        {
            var dlg = new OpenFileDialog() { Filter = "Excel 97-2003|*.xls", Title = "Excel导入" };
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            List<ImportProductError> errors;
            var list = ReadExcel(dlg.FileName, out errors);
            AddProducts(list);
            if (errors.Count > 0)
            {
                MessageBox.Show(string.Join(Environment.NewLine, errors.Take(20).Select(i => string.Format("第{0}行 {1} {2}：{3}", i.Row, i.ProductBarCode, i.ProductName, i.ErrorMsg))),
                    "导入错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 读取 Excel 中的商品行；找不到的条码、错误的数量记入 errors
        /// </summary>
        public List<DataGridProdutList> ReadExcel(string _fileName, out List<ImportProductError> errors)
        {
            errors = new List<ImportProductError>();
            var result = new List<DataGridProdutList>();
            DataTable dt = ExcelService.ExcelToDataTableHelper(_fileName, null, 1);
            if (dt == null)
            {
                errors.Add(new ImportProductError() { Row = 0, ErrorMsg = "文件读取失败（仅支持 .xls）" });
                return result;
            }
            int sid = CommBusiness.GetSID();
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                DataRow row = dt.Rows[r];
                var error = new ImportProductError() { Row = r + 2 };
                var values = new Dictionary<string, string>();
                string printCount = null;
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    string caption = dt.Columns[c].ColumnName.Trim();
                    string value = Convert.ToString(row[c]).Trim();
                    if (caption == "打印数量" || caption == "打印份数")
                    {
                        printCount = value;
                        continue;
                    }
                    string field = ExcelService.GetFieldName(caption);
                    if (!string.IsNullOrEmpty(field))
                    {
                        values[field] = value;
                    }
                }
                string barcode;
                values.TryGetValue("productcode", out barcode);
                error.ProductBarCode = barcode;
                string name;
                values.TryGetValue("productname", out name);
                error.ProductName = name;
                error.PrintCount = printCount;
                if (string.IsNullOrEmpty(barcode))
                {
                    if (values.Values.All(string.IsNullOrEmpty))
                        continue;
                    error.ErrorMsg = "商品条码为空";
                    errors.Add(error);
                    continue;
                }
                int count = 0;
                if (!string.IsNullOrEmpty(printCount) && (!int.TryParse(printCount, out count) || count < 0))
                {
                    error.Column = dt.Columns.IndexOf(dt.Columns.Cast<DataColumn>().First(i => i.ColumnName.Trim() == "打印数量" || i.ColumnName.Trim() == "打印份数")) + 1;
                    error.ErrorMsg = "打印数量不正确";
                    errors.Add(error);
                    continue;
                }
                var product = labelPrintBusiness.GetLabelProductByBarCode(barcode, sid);
                if (product == null)
                {
                    error.ErrorMsg = "商品不存在";
                    errors.Add(error);
                    continue;
                }
                product.PrintCount = count;
                result.Add(product);
            }
            return result;
        }

        /// <summary>
        /// 打开打印窗口，打印勾选的行（未勾选任何行时打印全部）
        /// </summary>
        public void PrintLabel()
        {
            var list = GetPrintList();
            var printList = list.Where(i => i.Checked == "1").ToList();
            if (printList.Count == 0)
                printList = list;
            if (printList.Count == 0)
            {
                MessageBox.Show("没有数据可打印！", "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var frm = new FrmMain() { PrintList = printList, LabelProxy = _form.Config.LabelProxy };
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog(this.FindForm());
        }
    }
}
