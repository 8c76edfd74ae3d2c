using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Models.LabelModel;
using RenraFen.Microsoft.WinControls.Helper;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 选择商品：分页、排序、同步价格及其余界面事件
    /// </summary>
    public partial class SelectProductForm : FlatDefaultBase
    {
        #region 分页属性
        /// <summary>
        /// 是否显示分页
        /// </summary>
        public bool IsPagingShow
        {
            get { return m_IsPagingShow; }
            set
            {
                m_IsPagingShow = value;
                pageUpBtn.Visible = value;
                pageDownBtn.Visible = value;
                goPageBtn.Visible = value;
                pageTxt.Visible = value;
                pageSizeCbx.Visible = value;
                pageCountLbl.Visible = value;
                totalCountLbl.Visible = value;
            }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value > 0 ? value : 10; }
        }

        /// <summary>
        /// 总条数（同时计算总页数）
        /// </summary>
        public int TotalCount
        {
            get { return m_TotalCount; }
            set
            {
                m_TotalCount = value;
                m_PageTotalCount = Math.Max(1, (int)Math.Ceiling((decimal)value / PageSize));
                if (m_PageIndex > m_PageTotalCount)
                {
                    m_PageIndex = m_PageTotalCount;
                }
                totalCountLbl.Text = "共" + value + "条";
                pageCountLbl.Text = "第" + m_PageIndex + "页/共" + m_PageTotalCount + "页";
            }
        }
        #endregion

        #region 分页查询
        /// <summary>
        /// 按条件查询总数和当前页
        /// </summary>
        private void PagingTotalCountChanged(string[] typeids, string[] vendorids, string[] brandNames)
        {
            m_typeids = typeids;
            m_vendorids = vendorids;
            m_brandNames = brandNames;
            m_PageIndex = 1;
            int sid = (int)shopListCbx.SelectedValue;
            TotalCount = labelPrintBusiness.GetLabelProductListCount(typeids, vendorids, brandNames, SearchText, sid, version);
            BindPage();
        }

        private string[] m_typeids = new string[0];
        private string[] m_vendorids = new string[0];
        private string[] m_brandNames = new string[0];

        /// <summary>
        /// 取当前页数据并绑定
        /// </summary>
        private void BindPage()
        {
            int sid = (int)shopListCbx.SelectedValue;
            List<DataGridProdutList> productList = labelPrintBusiness.GetLabelProductPagingList(m_typeids, m_vendorids, m_brandNames, SearchText, sid, version,
                SortingName, Sorting, m_PageIndex, PageSize) ?? new List<DataGridProdutList>();
            if (CommBusiness.PrintInfo != null && CommBusiness.PrintInfo.PrintedGoodsInventory == 1)
            {
                _printLaberList.SetPrintCountProductStock(productList);
            }
            else
            {
                foreach (var item in productList)
                {
                    item.PrintCount = CommBusiness.PrintInfo == null || CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies;
                }
            }
            documentsListDgv.DataSource = productList;
            pageTxt.Text = m_PageIndex.ToString();
            pageCountLbl.Text = "第" + m_PageIndex + "页/共" + m_PageTotalCount + "页";
        }

        private void GoPage(int _pageIndex)
        {
            if (_pageIndex < 1 || _pageIndex > m_PageTotalCount || _pageIndex == m_PageIndex || m_TotalCount == 0)
                return;
            m_PageIndex = _pageIndex;
            LoadingHelper.ShowLoadingScreen();
            BindPage();
            LoadingHelper.CloseForm();
            if (defaultCheckCbx.Checked)
            {
                this.documentsListDgv.CheckedAll();
            }
        }

        private void pageUpBtn_Click(object sender, EventArgs e)
        {
            GoPage(m_PageIndex - 1);
        }

        private void pageDownBtn_Click(object sender, EventArgs e)
        {
            GoPage(m_PageIndex + 1);
        }

        private void goPageBtn_Click(object sender, EventArgs e)
        {
            int page;
            if (int.TryParse(pageTxt.Text, out page))
            {
                GoPage(Math.Min(Math.Max(page, 1), m_PageTotalCount));
            }
        }

        private void pageTxt_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                goPageBtn_Click(sender, e);
            }
        }

        private void pageSizeCbx_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!(pageSizeCbx.SelectedValue is int))
                return;
            PageSize = (int)pageSizeCbx.SelectedValue;
            if (!_isInitAccomplish)
                return;
            UpsetConfigSetting("PageSize", PageSize.ToString());
            if (IsPagingShow && m_TotalCount > 0)
            {
                m_PageIndex = 1;
                TotalCount = m_TotalCount;
                BindPage();
            }
        }
        #endregion

        #region 查询条件
        private void productSelcetListCbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            var item = productSelcetListCbx.Items[e.Index] as t_bi_type_Model;
            using (var brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(item == null ? "" : item.name, e.Font, brush, e.Bounds);
            }
            e.DrawFocusRectangle();
        }

        private void productSelcetListCbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = productSelcetListCbx.SelectedIndex;
            productTypeTv.Visible = index == 0;
            vendorTv.Visible = index == 1;
            produtBrandTv.Visible = index == 2;
            if (_isInitAccomplish && index >= 0)
            {
                UpsetConfigSetting("ProductTagIndex", index.ToString());
            }
        }

        private void IncrementalQueryCbx_CheckedChanged(object sender, EventArgs e)
        {
            IsPagingShow = !IncrementalQueryCbx.Checked;
            if (_isInitAccomplish)
            {
                documentsListDgv.DataSource = null;
                TotalCount = 0;
                UpsetConfigSetting("IncrementalQuery", IncrementalQueryCbx.Checked.ToString().ToLower());
            }
        }

        private void defaultCheckCbx_CheckedChanged(object sender, EventArgs e)
        {
            if (_isInitAccomplish)
            {
                UpsetConfigSetting("defaultCheck", defaultCheckCbx.Checked.ToString().ToLower());
            }
        }

        private void shopListCbx_SelectedValueChanged(object sender, EventArgs e)
        {
            // 切换门店后按新门店的价格重新查询
            if (_isInitAccomplish && documentsListDgv.DataSource != null)
            {
                documentsListDgv.DataSource = null;
                selectBtn_Click(null, null);
            }
        }

        private void documentsListDgv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string name = documentsListDgv.Columns[e.ColumnIndex].DataPropertyName;
            if (name == SortingName)
            {
                Sorting = Sorting == "Asc" ? "Desc" : "Asc";
            }
            else
            {
                SortingName = name;
            }
            if (name != SortingName)
                return;
            if (IsPagingShow)
            {
                if (m_TotalCount > 0)
                {
                    BindPage();
                }
            }
            else
            {
                var list = documentsListDgv.DataSource as List<DataGridProdutList>;
                if (list != null)
                {
                    documentsListDgv.DataSource = SortDataGridProdutList(list);
                }
            }
        }
        #endregion

        #region 表格按键
        private void documentsListDgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 勾选列的值改为立即提交，使 Checked 马上生效
            if (e.RowIndex >= 0 && documentsListDgv.IsCurrentCellDirty)
            {
                documentsListDgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void documentsListDgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void documentsListDgv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && documentsListDgv.CurrentRow != null)
            {
                e.Handled = true;
                documentsListDgv_MouseDoubleClick(documentsListDgv, null);
            }
        }

        private void selectedProductDgv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && selectedProductDgv.CurrentRow != null)
            {
                e.Handled = true;
                selectedProductDgv_MouseDoubleClick(selectedProductDgv, null);
            }
        }
        #endregion

        #region 同步门店价格
        /// <summary>
        /// 同步门店最新价格（增量）
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            SyncStorePrice(true);
        }

        /// <summary>
        /// 同步门店全部价格（全量比对）
        /// </summary>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            SyncStorePrice(false);
        }

        private void SyncStorePrice(bool _incrementUpdate)
        {
            try
            {
                LoadingHelper.ShowLoadingScreen();
                DBBusiness.UpdateDataBusiness.UpdateData<t_bi_product_store_Model>("t_bi_product_store", _incrementUpdate);
                LoadingHelper.CloseForm();
                MessageBox.Show("门店价格同步完成");
                if (documentsListDgv.DataSource != null)
                {
                    documentsListDgv.DataSource = null;
                    selectBtn_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LoadingHelper.CloseForm();
                Log4NetService.NotesToFile(ex.ToString());
                MessageBox.Show("门店价格同步失败：" + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 商品组窗体调用时，把选中商品交给商品组
        /// </summary>
        private void SaveByProductGroupForm()
        {
            var selectList = selectedProductDgv.DataSource as List<DataGridProdutList>;
            if (selectList == null || !selectList.Any())
            {
                MessageBox.Show("没有数据");
                return;
            }
            _productGroupForm.ProductList = selectList;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }

    /// <summary>
    /// 商品组窗体（选择商品的接收方）
    /// </summary>
    public class ProductGroupForm : Form
    {
        /// <summary>
        /// 选定的商品
        /// </summary>
        public List<DataGridProdutList> ProductList { get; set; } = new List<DataGridProdutList>();
    }
}
