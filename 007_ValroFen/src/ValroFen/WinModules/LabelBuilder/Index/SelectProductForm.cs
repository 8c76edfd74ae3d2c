/*
 * Lets the user pick products for label printing by filtering on category, supplier or brand
 * trees, a store and a search box. The constructor builds the trees, store list and page-size
 * list, then applies app settings and a version-specific column layout. Checking a category node,
 * pressing Enter or clicking search all run selectBtn_Click. That method turns the checked tree
 * nodes into quoted id or name arrays. It then either merges a fresh query into the current grid
 * or hands the arrays to the paged query, depending on IncrementalQueryCbx.
 */
using RenraFen.Microsoft.WinControls.Default;
using RenraFen.Microsoft.WinControls.Helper;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using ComBusinessLayer;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBisoness;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.SelectControl;
using Models;
using Models.DBModels;
using Models.LabelModel;
using Models.SetModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using WinModules.LabelBuilder.AppFace.Child;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.Common.AssistTool;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    public partial class SelectProductForm : FlatDefaultBase
    {
        /// <summary>
        /// Header checkbox overlaid on documentsListDgv's first column; toggling it checks or
        /// clears every row.
        /// </summary>
        private CheckBox ckBox;
        /// <summary>
        /// Header checkbox for selectedProductDgv, wired to selectedProduct_CheckedChanged.
        /// </summary>
        private CheckBox selectedProductBox;

        private PrintLaberList _printLaberList;
        private PrintItemPresentData _printItemPresentData;
        private ProductGroupForm _productGroupForm;

        public IProductDBBusiness productBusiness = new ProductDBBusiness();
        public ILabelPrintBusiness labelPrintBusiness = new LabelPrintBusiness();
        public IStoreBusiness storeBusiness = new StoreBusiness();
        private readonly bool _isInitAccomplish;
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchText { get; set; } = "";
        private string sortingName;

        /// <summary>
        /// Paging defaults before app settings apply: 10 rows per page, starting on page 1.
        /// </summary>
        private int m_PageSize = 10;
        private int m_TotalCount = 0;
        private int m_PageIndex = 1;
        public int m_PageTotalCount = 1;
        private bool m_IsPagingShow = true;
        /// <summary>
        /// Read once per form; 2 and 4 switch the size/colour column layout, the duplicate key and
        /// the barcode check in selectBtn_Click.
        /// </summary>
        private int version = CommBusiness.GetCloudVersion();
        /// <summary>
        /// Default sort direction, replaced by the "Sorting" app setting when present.
        /// </summary>
        private string sorting = "Desc";
        private IContainer components;
        public ICompareSynBusiness comparmSynBusiness = new CompareSynBusiness();

        private SysLabel lblTitle;
        private Panel panel1;
        private Panel panel2;
        private DataGridViewEx selectedProductDgv;
        private PanelEx panelEx5;
        private SysLabel sysLabel1;
        private DataGridViewEx documentsListDgv;
        private PanelEx panelEx1;
        private ComboBox shopListCbx;
        private SysLabel sysLabel2;
        private ButtonEx selectedRemovesBtn;
        private ButtonEx addCheckListBtn;
        public WinSelect wsSearch;
        private PanelEx panelEx4;
        private SysLabel sysLabel4;
        private PanelEx panelEx6;
        private ButtonEx saveBtn;
        private ButtonEx cancelbtn;
        private ButtonEx selectBtn;
        private ButtonEx clearListBtn;
        private DataGridViewTextBoxColumn productcode;
        private DataGridViewTextBoxColumn code;
        private DataGridViewTextBoxColumn productname;
        private DataGridViewTextBoxColumn productunit;
        private DataGridViewTextBoxColumn specifications;
        private DataGridViewTextBoxColumn colorname;
        private DataGridViewTextBoxColumn productsize;
        private DataGridViewTextBoxColumn sellprice;
        private DataGridViewTextBoxColumn validdate;
        private DataGridViewTextBoxColumn selectedproductcode;
        private DataGridViewTextBoxColumn selectedcode;
        private DataGridViewTextBoxColumn selectedproductname;
        private DataGridViewTextBoxColumn selectedproductunit;
        private DataGridViewTextBoxColumn selectspecifications;
        private DataGridViewTextBoxColumn selectedcolorname;
        private DataGridViewTextBoxColumn selectedproductsize;
        private DataGridViewTextBoxColumn selectedsellprice;
        private DataGridViewTextBoxColumn selectedvaliddate;
        private DataGridViewTextBoxColumn printCount;
        private DataGridViewTextBoxColumn createproducttime;
        private CheckBox IncrementalQueryCbx;
        private CheckBox defaultCheckCbx;
        private PanelEx panelEx2;
        private ComboBox productSelcetListCbx;
        private PanelEx panelEx3;
        private TreeView productTypeTv;
        private TreeView vendorTv;
        private TreeView produtBrandTv;
        private SysLabel lblProductComment;
        private ButtonEx pageUpBtn;
        private ButtonEx pageDownBtn;
        private ButtonEx goPageBtn;
        private SysLabel pageCountLbl;
        private SysLabel totalCountLbl;
        private TextBoxEx pageTxt;
        private ComboBox pageSizeCbx;
        private ButtonEx buttonEx1;
        private ButtonEx buttonEx2;

        public SelectProductForm(PrintLaberList printLaberList, PrintItemPresentData printItemPresentData, ProductGroupForm productGroupForm = null)
        {
            // Designer controls must exist before the Init calls below bind data or add nodes to
            // them.
            InitializeComponent();

            // InitFullSelect reads _printItemPresentData, so these assignments must come before
            // it.
            _printLaberList = printLaberList;
            _printItemPresentData = printItemPresentData;
            _productGroupForm = productGroupForm;
            InitSelectProductTreeType();
            InitProductType();
            InitVendor();
            InitProductBrand();
            InitShopList();
            InitFullSelect();
            // The page-size list is bound here, before the "PageSize" setting below sets
            // pageSizeCbx.SelectedValue, so that value can match a bound item.
            InitPageSize();

            if (ConfigurationManager.AppSettings["ProductTagIndex"] != null)
            {
                // int.Parse throws FormatException on a non-numeric value; the index picks
                // category, supplier or brand filtering (0, 1, 2 from InitSelectProductTreeType).
                productSelcetListCbx.SelectedIndex = int.Parse(ConfigurationManager.AppSettings["ProductTagIndex"]);
            }
            if (ConfigurationManager.AppSettings["IncrementalQuery"] != null)
            {
                // Incremental mode and paging are exclusive: a true setting hides the paging
                // controls. Without the setting, paging is hidden and the checkbox keeps its
                // designer state.
                IncrementalQueryCbx.Checked = bool.Parse(ConfigurationManager.AppSettings["IncrementalQuery"]);
                IsPagingShow = !IncrementalQueryCbx.Checked;
            }
            else
            {
                IsPagingShow = false;
            }

            if (ConfigurationManager.AppSettings["defaultCheck"] != null)
            {
                defaultCheckCbx.Checked = bool.Parse(ConfigurationManager.AppSettings["defaultCheck"]);
            }
            if (ConfigurationManager.AppSettings["SortingName"] != null)
            {
                SortingName = ConfigurationManager.AppSettings["SortingName"];
            }
            if (ConfigurationManager.AppSettings["Sorting"] != null)
            {
                Sorting = ConfigurationManager.AppSettings["Sorting"];
            }
            if (ConfigurationManager.AppSettings["PageSize"] != null)
            {
                var pageSize = int.Parse(ConfigurationManager.AppSettings["PageSize"]);
                pageSizeCbx.SelectedValue = pageSize;
                PageSize = pageSize;
            }

            documentsListDgv.RowHeadersVisible = false;
            documentsListDgv.AutoGenerateColumns = false;
            selectedProductDgv.RowHeadersVisible = false;
            selectedProductDgv.AutoGenerateColumns = false;

            // Version 2 or 4 shows size and colour in both grids and hides specifications; any
            // other version does the reverse.
            if (version == 2 || version == 4)
            {
               this.productsize.Visible = true;
               this.colorname.Visible = true;
               this.selectedproductsize.Visible = true;
               this.selectedcolorname.Visible = true;
               this.specifications.Visible = false;
               this.selectspecifications.Visible = false;
            }
            else
            {
                this.productsize.Visible = false;
                this.colorname.Visible = false;
                this.selectedproductsize.Visible = false;
                this.selectedcolorname.Visible = false;
                this.specifications.Visible = true;
                this.selectspecifications.Visible = true;
            }
            // The search box's own button and Enter key both run the same search as selectBtn.
            this.wsSearch.button.MouseClick += selectBtn_Click;
            this.wsSearch.TextBox.KeyDown += TextBox_KeyDown;
            this.wsSearch.TextBox.Focus();
            this.wsSearch.TextBox.SelectAll();

            // On screens 1024 pixels wide or narrower, the search box shrinks by 120 and the four
            // buttons to its right move left by the same amount to stay aligned.
            if(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width <= 1024)
            {
                this.wsSearch.Width = this.wsSearch.Width - 120;
                this.selectBtn.Location = new System.Drawing.Point(this.selectBtn.Location.X - 120, this.selectBtn.Location.Y);
                this.addCheckListBtn.Location = new System.Drawing.Point(this.addCheckListBtn.Location.X - 120, this.addCheckListBtn.Location.Y);
                this.selectedRemovesBtn.Location = new System.Drawing.Point(this.selectedRemovesBtn.Location.X - 120, this.selectedRemovesBtn.Location.Y);
                this.clearListBtn.Location = new System.Drawing.Point(this.clearListBtn.Location.X - 120, this.clearListBtn.Location.Y);
            }
            // Set last, after all the setup above, to mark that construction has finished.
            _isInitAccomplish = true;
        }
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts a search with null sender and args, as the tree and button paths also
            // do.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                selectBtn_Click(null, null);
            }
        }
        /// <summary>
        /// 商品类别数据
        /// </summary>
        private void InitProductType()
        {
            // Builds a four-level category tree under a root named "-1". A level-2 type joins a
            // level-1 node when their typeid1 match, and level 3 joins level 2 on typeid2. For
            // example, a level-2 type with typeid1 = 7 goes under every level-1 type whose typeid1
            // is 7. Each node's Name holds the typeid as text, which selectBtn_Click later sends
            // as the category filter.
            List<t_bi_type_Model> typeListAll = productBusiness.QueryProductTypeAll(false);
            List<t_bi_type_Model> modeList1 = typeListAll.Where(i => i.level == 1).ToList();
            List<t_bi_type_Model> modeList2 = typeListAll.Where(i => i.level == 2).ToList();
            List<t_bi_type_Model> modeList3 = typeListAll.Where(i => i.level == 3).ToList();
            List<t_bi_type_Model> modeList4 = typeListAll.Where(i => i.level == 4).ToList();
            var fatherTreeNode = new TreeNode();
            fatherTreeNode.Name = "-1";
            fatherTreeNode.Text = "全部商品类别";
            this.productTypeTv.Nodes.Add(fatherTreeNode);

            foreach (var type1 in modeList1)
            {
                var parent1 = new TreeNode();
                parent1.Name = type1.typeid.ToString();
                parent1.Text = type1.name;
                foreach (var type2 in modeList2)
                {
                    if (type1.typeid1 == type2.typeid1)
                    {
                        TreeNode children2 = new TreeNode();
                        children2.Name = type2.typeid.ToString();
                        children2.Text = type2.name;
                        foreach (var type3 in modeList3)
                        {
                            if (type2.typeid2 == type3.typeid2)
                            {
                                TreeNode children3 = new TreeNode();
                                children3.Name = type3.typeid.ToString();
                                children3.Text = type3.name;
                                // 判断是否使用4级类型
                                if (CommBusiness.GetLastMiniVerFlag() == "2")
                                {
                                    foreach (var type4 in modeList4)
                                    {
                                        if (type3.typeid3 == type4.typeid3)
                                        {
                                            TreeNode children4 = new TreeNode();
                                            children4.Name = type4.typeid.ToString();
                                            children4.Text = type4.name;
                                            children3.Nodes.Add(children4);
                                        }
                                    }
                                }
                                children2.Nodes.Add(children3);
                            }
                        }
                        parent1.Nodes.Add(children2);
                    }
                }
                fatherTreeNode.Nodes.Add(parent1);
            }
            // Expands only the root so the level-1 categories are visible.
            this.productTypeTv.Nodes[0].Expand();
        }
        /// <summary>
        /// 供应商
        /// </summary>
        private void InitVendor()
        {
            List<t_supplier_info_Model> vendorList = productBusiness.GetvendorList();
            // A fixed supplier entry is inserted at the front whenever no returned supplier has
            // this supid, so the list has at least one item from here on.
            if(!vendorList.Any(i=>i.supid== "00000000000000000000"))
            {
                vendorList.Insert(0,new t_supplier_info_Model() { supid = "00000000000000000000", name = "店内自采", code = "0000"});
            }
            if (vendorList == null || vendorList.Count == 0) return;
            TreeNode fatherTreeNode = new TreeNode();
            fatherTreeNode.Name = "-1";
            fatherTreeNode.Text = "全部供应商";
            this.vendorTv.Nodes.Add(fatherTreeNode);
            foreach (var item in vendorList)
            {
                TreeNode childrenTreeNode = new TreeNode();
                childrenTreeNode.Text = item.name;
                // The node Name carries supid, which selectBtn_Click sends as the supplier filter.
                childrenTreeNode.Name = item.supid.ToString();
                fatherTreeNode.Nodes.Add(childrenTreeNode);
            }
            this.vendorTv.Nodes[0].Expand();
        }
        /// <summary>
        /// 品牌
        /// </summary>
        private void InitProductBrand()
        {
            List<t_bi_brand_Model> brandnameList = productBusiness.GetbrandnameList();
            // With no brands the brand tree stays empty and has no root node.
            if (brandnameList == null || brandnameList.Count == 0) return;
            TreeNode fatherTreeNode = new TreeNode();
            fatherTreeNode.Name = "-1";
            fatherTreeNode.Text = "全部品牌";
            this.produtBrandTv.Nodes.Add(fatherTreeNode);
            foreach (var item in brandnameList)
            {
                TreeNode childrenTreeNode = new TreeNode();
                childrenTreeNode.Text = item.name;
                // The brand id is stored in Name, but selectBtn_Click sends the node Text (the
                // brand name) as the brand filter.
                childrenTreeNode.Name = item.id.ToString();
                fatherTreeNode.Nodes.Add(childrenTreeNode);
            }
            this.produtBrandTv.Nodes[0].Expand();
        }

        /// <summary>
        /// 门店列表
        /// </summary>
        private void InitShopList()
        {
            List<sys_store_Model> storeList = storeBusiness.QueryStoreList<sys_store_Model>();
            // When GetSID differs from GetSPID and the store list contains the GetSID store, the
            // combo is narrowed to that one store. Otherwise every queried store is offered.
            if(ComBusinessLayer.BaseBusiness.CommBusiness.GetSID()!= ComBusinessLayer.BaseBusiness.CommBusiness.GetSPID())
            {
                if (storeList.Where(c => c.id == ComBusinessLayer.BaseBusiness.CommBusiness.GetSID()).Count() > 0)
                {
                    storeList = storeList.Where(c => c.id == ComBusinessLayer.BaseBusiness.CommBusiness.GetSID()).ToList();
                }
            }
            // The selected id is read back as an int in selectBtn_Click through SelectedValue.
            this.shopListCbx.DataSource = storeList;
            this.shopListCbx.DisplayMember = "name";
            this.shopListCbx.ValueMember = "id";
        }

        private void InitPageSize()
        {
            try
            {
                // Keys are rows per page and values the display text; each pair becomes a
                // ComboBoxItem whose ValueMember is the int, so SelectedValue compares against
                // ints such as the parsed "PageSize" setting.
                var mapping = new Dictionary<int, string>
                {
                    { 10,"10条/页"},
                    { 20,"20条/页"},
                    { 40,"40条/页"},
                    { 60,"60条/页"},
                    { 80,"80条/页"},
                    { 100,"100条/页"},
                    { 200,"200条/页"}
                };
                List<ComboBoxItem> list = new List<ComboBoxItem>();
                foreach (var item in mapping)
                {
                    list.Add(new ComboBoxItem(item.Value, item.Key));
                }
                pageSizeCbx.DataSource = list;
                pageSizeCbx.DisplayMember = "DisplayMember";
                pageSizeCbx.ValueMember = "ValueMember";
            }
            catch (Exception ex)
            {
                // A failure here is only logged, leaving the page-size combo unbound.
                Log4NetService.NotesToFile(ex.ToString());
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // PageUp and PageDown page through results only while paging is shown. The key is
            // still passed to the base, so other handling of it still runs.
            if (IsPagingShow)
            {
                if (keyData == Keys.PageUp)
                {
                    pageUpBtn.PerformClick();
                }
                else if (keyData == Keys.PageDown)
                {
                    pageDownBtn.PerformClick();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// 初始化分类/供应商/品牌下拉框
        /// </summary>
        private void InitSelectProductTreeType()
        {
            List<Models.DBModels.t_bi_type_Model> typeModelList = new List<Models.DBModels.t_bi_type_Model>();
            // The ids 0, 1 and 2 index category, supplier and brand filtering; the
            // "ProductTagIndex" setting selects one of them by position.
            typeModelList.Add(new t_bi_type_Model { id = 0, name = "按分类" });
            typeModelList.Add(new t_bi_type_Model { id = 1, name = "按货商" });
            typeModelList.Add(new t_bi_type_Model { id = 2, name = "按品牌" });
            this.productSelcetListCbx.DataSource = typeModelList;
            this.productSelcetListCbx.DisplayMember = "name";
            this.productSelcetListCbx.ValueMember = "id";
        }
        public void InitFullSelect()
        {
            // Both grids take their column style from the same SelectProductPresent settings.
            GridAssistor.SetGridStyle(documentsListDgv, _printItemPresentData.SelectProductPresent);
            GridAssistor.SetGridStyle(selectedProductDgv, _printItemPresentData.SelectProductPresent);

            ckBox = new CheckBox();
            ckBox.Checked = false;
            // Column 0, row -1 is the header cell; the checkbox is drawn inside it, offset 10
            // right and 8 down.
            Rectangle rect = documentsListDgv.GetCellDisplayRectangle(0, -1, true);
            ckBox.Size = new System.Drawing.Size(documentsListDgv.Columns[0].Width - 15, 15);
            ckBox.Location = new System.Drawing.Point(rect.Location.X + 10, rect.Location.Y + 8);
            ckBox.CheckedChanged += new EventHandler(ckBox_CheckedChanged);
            documentsListDgv.Controls.Add(ckBox);
            documentsListDgv.RowTemplate.Height = 23;


            selectedProductBox = new CheckBox();
            selectedProductBox.Checked = false;
            rect = documentsListDgv.GetCellDisplayRectangle(0, -1, true);
            selectedProductBox.Size = new System.Drawing.Size(documentsListDgv.Columns[0].Width - 15, 15);
            selectedProductBox.Location = new System.Drawing.Point(rect.Location.X + 10, rect.Location.Y + 8);
            selectedProductBox.CheckedChanged += new EventHandler(selectedProduct_CheckedChanged);
            selectedProductDgv.Controls.Add(selectedProductBox);
            selectedProductDgv.Font = new Font("微软雅黑", 11);
        }
        private void productTypeTv_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Action is Unknown when Checked is set in code, as CheckAllChildNodes and the parent
            // update below do. Returning then stops those nested events from cascading or starting
            // extra searches.
            if (e.Action == TreeViewAction.Unknown) { return; }
            int selectCount = 0;
            // Pushes the new state down to every descendant and counts the ones checked.
            CheckAllChildNodes(e.Node, e.Node.Checked, ref selectCount);
            if (e.Node.Parent != null)
            {
                bool blag = true;
                // The parent is checked only when all its children are checked. selectCount also
                // gains one per checked sibling, the clicked node included.
                for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                {
                    if (!e.Node.Parent.Nodes[i].Checked)
                    {
                        blag = false;
                    }
                    else
                    {
                        selectCount++;
                    }
                }
                e.Node.Parent.Checked = blag;
            }
            // Nothing checked: for example, unchecking a leaf whose siblings are all unchecked
            // gives 0 from both counts. In paged mode the grid and total are cleared; in
            // incremental mode existing rows stay.
            if (selectCount == 0)
            {
                if (!IncrementalQueryCbx.Checked)
                {
                    documentsListDgv.DataSource = null;
                    TotalCount = 0;
                }
                return;
            }
            selectBtn_Click(null, null);
        }
        /// <summary>
        /// Recursively sets every descendant to nodeChecked. selectCount grows by one per
        /// descendant only when checking, so unchecking adds nothing.
        /// </summary>
        public void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked, ref int selectCount)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (nodeChecked)
                {
                    selectCount++;
                }
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked, ref selectCount);
                }
            }
        }
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            // With no rows the header checkbox changes state but touches no rows.
            if (documentsListDgv.Rows.Count < 1) return;
            if (ckBox.Checked)
            {
                documentsListDgv.CheckedAll();
            }
            else
            {
                documentsListDgv.ClearChecked();
            }
        }
        private void selectedProduct_CheckedChanged(object sender, EventArgs e)
        {
            if (selectedProductDgv.Rows.Count < 1) return;
            if (selectedProductBox.Checked)
            {
                selectedProductDgv.CheckedAll();
            }
            else
            {
                selectedProductDgv.ClearChecked();
            }
        }

        /// <summary>
        /// 确认搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectBtn_Click(object sender, EventArgs e)
        {
            // For versions other than 2 and 4, a DefaultBarcodePrintingKey of 3 or 4 blocks the
            // search with a message to reset printing settings.
            if (CommBusiness.PrintInfo != null && version != 2 && version != 4)
            {
                if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 3 || ComBusinessLayer.BaseBusiness.CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 4)
                {
                    MessageBox.Show("当前版本设置中条码打印不匹配，请到设置页面重新设置");
                    return;
                }
            }
            ProductTypeModels productModels = new ProductTypeModels();
            productModels.code = "-1";
            List<TreeNode> typeListNode = new List<TreeNode>();
            List<TreeNode> vendorListNode = new List<TreeNode>();

            List<TreeNode> brandListNode = new List<TreeNode>();
            ForTree(this.productTypeTv, typeListNode);
            // Each checked node's Name is wrapped in single quotes, e.g. typeid 12 becomes '12'. A
            // checked root adds '-1' to the array.
            string[] typeids = typeListNode.Select(i => ("'" + i.Name + "'")).ToArray();
            ForTree(this.vendorTv, vendorListNode);
            string[] vendorids = vendorListNode.Select(i => ("'" + i.Name + "'")).ToArray();
            ForTree(this.produtBrandTv, brandListNode);
            // Brands are filtered by node Text (the brand name), unlike categories and suppliers,
            // which use Name.
            string[] brandNames = brandListNode.Select(i => "'" + i.Text + "'").ToArray();
            // The cast expects the store combo to have a selected int id; an empty store list
            // leaves SelectedValue null and this cast throws.
            int sid = (int)shopListCbx.SelectedValue;
            LoadingHelper.ShowLoadingScreen();
            List<DataGridProdutList> productList = null;

            // Incremental mode adds new results to the rows already shown instead of replacing
            // them.
            if (IncrementalQueryCbx.Checked)
            {
                productList = labelPrintBusiness.GetLabelProductList(typeids, vendorids, brandNames, wsSearch.Text.Trim(), sid, version);
                // A grid with no data source, or one bound to another type, starts from an empty
                // list.
                System.Collections.Generic.List<DataGridProdutList> dataSourceList = this.documentsListDgv.DataSource as List<DataGridProdutList>;
                if (dataSourceList == null)
                {
                    dataSourceList = new List<DataGridProdutList>();
                }
                List<DataGridProdutList> union;
                if(version == 2 || version == 4)
                {
                    // Two rows count as the same product when Id, sellprice and colorcodevalue
                    // match. For example, Id 5 at 3.5 already shown and Id 5 at 3.5 returned again
                    // stays one row, while Id 5 at 4.0 is added as a new row.
                    union = dataSourceList.Union(productList, new Compare<DataGridProdutList>((x, y) => x != null && y != null && x.Id == y.Id && x.sellprice == y.sellprice && x.colorcodevalue == y.colorcodevalue)).ToList();
                }
                else
                {
                    // For other versions the size id replaces the colour code in the match.
                    union = dataSourceList.Union(productList, new Compare<DataGridProdutList>((x, y) => x != null && y != null && x.Id == y.Id && x.sellprice == y.sellprice && x.productsizeid == y.productsizeid)).ToList();
                }

                // PrintCount is recomputed for every merged row, old rows included. The
                // stock-based path delegates to the owning list; otherwise each row gets
                // DefaultCopies, or 1 when no print info exists or DefaultCopies is 0.
                if (CommBusiness.PrintInfo != null && CommBusiness.PrintInfo.PrintedGoodsInventory == 1)
                {
                    _printLaberList.SetPrintCountProductStock(union);
                }
                else
                {
                    foreach (var item in union)
                    {
                        item.PrintCount = ComBusinessLayer.BaseBusiness.CommBusiness.PrintInfo == null || ComBusinessLayer.BaseBusiness.CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 :
                                          ComBusinessLayer.BaseBusiness.CommBusiness.PrintInfo.DefaultCopies;
                    }
                }
                // The merged list is sorted before binding, so new rows do not simply follow the
                // existing ones.
                union = SortDataGridProdutList(union);
                documentsListDgv.DataSource = union;
            }
            else
            {

                // Paged mode stores the search text for the paged query and passes the same filter
                // arrays, replacing the grid contents.
                SearchText = wsSearch.TextBox.Text ?? "";
                PagingTotalCountChanged(typeids, vendorids, brandNames);
            }
            // The search box is cleared and refocused after either mode, ready for the next scan
            // or keyword.
            LoadingHelper.CloseForm();
            wsSearch.TextBox.Clear();
            wsSearch.TextBox.Focus();

            //如果默认选中的话，全选商品列表
            if (defaultCheckCbx.Checked)
            {
                // Runs after the grid is rebound, so the freshly loaded rows are checked.
                this.documentsListDgv.CheckedAll();
            }
        }

        /// <summary>
        /// Collects checked nodes from every root of the tree in depth-first pre-order, so a parent
        /// is listed before its children.
        /// </summary>
        private void ForTree(TreeView treeView, List<TreeNode> selectlistNodes)
        {
            foreach (TreeNode treeNode in treeView.Nodes)
            {
                this.FindCheckNode(treeNode, selectlistNodes);
            }
        }
        private void FindCheckNode(TreeNode node, List<TreeNode> listNodes)
        {
            // A checked parent and its checked children are all added; descendants are visited
            // whether or not this node is checked.
            if (node.Checked)
            {
                listNodes.Add(node);
            }
            foreach (TreeNode tn in node.Nodes)
            {
                this.FindCheckNode(tn, listNodes);
            }
        }
    }
}
