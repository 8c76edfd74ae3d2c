/*
 * Handles the product picker's save, tree, grid and sort events: saving merges the picked rows
 * into the print-label list owned by `_printLaberList`, rebinds it and closes the form. Clicking a
 * category node toggles its check state, syncs the parent's box and then either clears the results
 * or reruns the search through `selectBtn_Click`. The `Sorting` and `SortingName` setters accept
 * only whitelisted values and write each accepted change to the executable's appSettings through
 * `UpsetConfigSetting`. `SortDataGridProdutList` reads both properties to order a result list.
 */
using ComBusinessLayer.BaseBusiness;
using Microsoft.WinControls.Base;
using Newtonsoft.Json;
using Models.LabelModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValroFen.WinModules.LabelBuilder.IndexHelper;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    public partial class SelectProductForm : FlatDefaultBase
    {
        /// <summary>
        /// A form opened for a product group hands the whole save to `SaveByProductGroupForm`.
        /// Otherwise a current row and a data source are both needed before anything is merged.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (this._productGroupForm != null)
            {
                this.SaveByProductGroupForm();
                return;
            }
            if (selectedProductDgv.CurrentRow == null)
            {
                MessageBox.Show("请选择行");
                return;
            }

            if (selectedProductDgv.DataSource == null)
            {
                MessageBox.Show("没有数据");
                return;
            }

            List<DataGridProdutList> selectList = (List<DataGridProdutList>)selectedProductDgv.DataSource;
            // The print grid may hold no list yet, so a fresh one stands in. The rows are later
            // added to this list, and it is then rebound to the grid.
            List<DataGridProdutList> printList = _printLaberList.dg.GetDataSource() as List<DataGridProdutList>;
            if (printList == null)
                printList = new List<DataGridProdutList>();

            if (CommBusiness.PrintInfo == null)
            {
                MessageBox.Show("设置异常");
                return;
            }

            // `DefaultBarCodeTipSettings` picks how duplicates are handled. 0 asks first and then
            // sums counts, 1 sums without asking, 2 resets the count of a duplicate, and 3 appends
            // every row unmerged. Any other value adds nothing, though the list is still rebound.
            // A duplicate means the same `Id` plus the same `colorcodevalue` when `version` is 2
            // or 4, and the same `Id` plus `productsizeid` otherwise.
            if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 0)
            {
                if (version == 2 || version == 4)
                {
                    // The prompt appears once for the whole selection, not per row. Answering No
                    // leaves the print list untouched, since the merge has not started yet.
                    if (printList.Where(i => selectList.Any(j => j.Id == i.Id && i.colorcodevalue == j.colorcodevalue)).Count() > 0)
                    {
                        if (MessageBox.Show("重复条码是否添加", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    if (printList.Where(i => selectList.Any(j => i.Id == j.Id && i.productsizeid == j.productsizeid)).Count() > 0)
                    {
                        if (MessageBox.Show("重复条码是否添加", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                // Each selected row is either appended as a `DeepClone` or folded into the row
                // with the same key. For example, an existing count of 2 plus a selected count of
                // 3 gives 5.
                foreach (var item in selectList)
                {
                    if (version == 2 || version == 4)
                    {
                        var existing = printList.FirstOrDefault(i => i.Id == item.Id && i.colorcodevalue == item.colorcodevalue);
                        if (existing == null)
                        {
                            printList.Add(item.DeepClone());
                        }
                        else
                        {
                            existing.PrintCount += item.PrintCount;
                        }
                    }
                    else
                    {
                        var existing = printList.FirstOrDefault(i => i.Id == item.Id && i.productsizeid == item.productsizeid);
                        if (existing == null)
                        {
                            printList.Add(item.DeepClone());
                        }
                        else
                        {
                            existing.PrintCount += item.PrintCount;
                        }
                    }
                }
            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 1)
            {
                // Same merge as setting 0, without the duplicate prompt.
                foreach (var item in selectList)
                {
                    if (version == 2 || version == 4)
                    {
                        var existing = printList.FirstOrDefault(i => i.Id == item.Id && i.colorcodevalue == item.colorcodevalue);
                        if (existing == null)
                        {
                            printList.Add(item.DeepClone());
                        }
                        else
                        {
                            existing.PrintCount += item.PrintCount;
                        }
                    }
                    else
                    {
                        var existing = printList.FirstOrDefault(i => i.Id == item.Id && i.productsizeid == item.productsizeid);
                        if (existing == null)
                        {
                            printList.Add(item.DeepClone());
                        }
                        else
                        {
                            existing.PrintCount += item.PrintCount;
                        }
                    }
                }
            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 2)
            {
                // A duplicate's count is reset to `DefaultCopies`, not summed, and a configured 0
                // becomes 1. For example, an existing count of 4 with `DefaultCopies` 0 ends at 1,
                // whatever the selected row's count was.
                foreach (var item in selectList)
                {
                    if (version == 2 || version == 4)
                    {
                        var existing = printList.FirstOrDefault(i => i.Id == item.Id && i.colorcodevalue == item.colorcodevalue);
                        if (existing == null)
                        {
                            printList.Add(item.DeepClone());
                        }
                        else
                        {
                            existing.PrintCount = CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies;
                        }
                    }
                    else
                    {
                        var existing = printList.FirstOrDefault(i => i.Id == item.Id && i.productsizeid == item.productsizeid);
                        if (existing == null)
                        {
                            printList.Add(item.DeepClone());
                        }
                        else if (CommBusiness.PrintInfo.PrintedGoodsInventory == 0)
                        {
                            existing.PrintCount = CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies;
                        }
                    }
                }
            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 3)
            {
                // No duplicate check: the same product can appear several times in the print list.
                foreach (var dg in selectList)
                {
                    printList.Add(dg.DeepClone());
                }
            }

            if (CommBusiness.PrintInfo != null)
            {
                if (CommBusiness.PrintInfo.IsDisplayStockType == 1)
                {
                    // Stock is loaded only after merging, so it covers every row in the final
                    // list, including rows that were already there.
                    _printLaberList.GetProductStock(printList);
                }
            }
            // When the flag is "1", `sort` is renumbered 1..n in current list order. This covers
            // both the old rows and the newly appended ones.
            if (CommBusiness.GetLQHXParmFlag() == "1")
            {
                for (int i = 0; i < printList.Count; i++)
                {
                    printList[i].sort = i + 1;
                }
            }

            // Rebinding and selecting all marks every print row, old and new, before the picker
            // closes.
            this._printLaberList.dg.SetBindSource<DataGridProdutList>(printList);
            this._printLaberList.SelectAll();

            this.Close();
        }

        private void productTypeTv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The toggle only fires when the click lands inside the node's label bounds. Clicks
            // elsewhere on the row, such as on the expand glyph, change nothing.
            if (e.Node.Bounds.Contains(e.Location))
            {
                if (e.Node.Checked)
                {
                    e.Node.Checked = false;
                }
                else
                {
                    e.Node.Checked = true;
                }

                // `check` is a running tally passed by reference to `CheckAllChildNodes` along
                // with the node's new state. The sibling loop below adds to it as well.
                int check = 0;
                CheckAllChildNodes(e.Node, e.Node.Checked, ref check);

                var parentCheck = true;
                if (e.Node.Parent != null)
                {
                    // The parent ends up checked only if every sibling is checked. Each checked
                    // sibling, the clicked node included, raises `check`.
                    for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                    {
                        if (!e.Node.Parent.Nodes[i].Checked)
                        {
                            parentCheck = false;
                        }
                        else
                        {
                            check++;
                        }
                    }
                    e.Node.Parent.Checked = parentCheck;
                }
                
                // With nothing counted, the result grid is cleared, unless incremental query is
                // on, in which case earlier results stay. Any count above 0 reruns the search with
                // null sender and args.
                if (check == 0)
                {
                    if (!this.IncrementalQueryCbx.Checked)
                    {
                        documentsListDgv.DataSource = null;
                        TotalCount = 0;
                    }
                    return;
                }

                selectBtn_Click(null, null);
            }
        }

        private void clearListBtn_Click(object sender, EventArgs e)
        {
            // Resets the count and the result grid, then focuses and selects the search text so
            // the next typed keyword replaces it.
            TotalCount = 0;
            documentsListDgv.DataSource = null;

            wsSearch.TextBox.Focus();
            wsSearch.TextBox.SelectAll();
        }

        private void productTypeTv_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {

        }
        
        private void documemtsListDgv_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // While paged display is active the label and sum rows are not added to the document
            // grid.
            if (IsPagingShow)
            {
                return;
            }
            DataGridViewHelper.AddLable(documentsListDgv, true);
            DataGridViewHelper.SetSUM(documentsListDgv);
        }

        /// <summary>
        /// On a primary screen exactly 1080 pixels high the document grid gets a fixed height of
        /// 645. Other heights keep the designer size.
        /// </summary>
        private void SelectProductForm_Load(object sender, EventArgs e)
        {
            var height = Screen.PrimaryScreen.Bounds.Height;
            if (height == 1080)
            {
                documentsListDgv.Height = 645;
            }
            // Both grids get a label column and a sum row after every bind. Only the document
            // grid's handler honours `IsPagingShow`.
            documentsListDgv.DataBindingComplete += documemtsListDgv_DataBindingComplete;
            selectedProductDgv.DataBindingComplete += (object s, DataGridViewBindingCompleteEventArgs args) =>
            {
                DataGridViewHelper.AddLable(selectedProductDgv, true);
                DataGridViewHelper.SetSUM(selectedProductDgv);
            };
        }

        private void produtSelcetTc_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Adds the key when it is missing and overwrites it when present, then saves only the
        /// modified sections. The existence check reads the cached
        /// `ConfigurationManager.AppSettings`, not the opened `config`.
        /// </summary>
        private void UpsetConfigSetting(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (ConfigurationManager.AppSettings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(ConfigurationSaveMode.Modified);
            // Reloading the section makes later `ConfigurationManager.AppSettings` reads return
            // the value just saved, not the one cached at startup.
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Stores and persists only "Asc" or "Desc". Null, empty or any other text is ignored, and
        /// setting the current value again skips the config write.
        /// </summary>
        private string Sorting
        {
            get { return sorting; }
            set
            {
                if (!string.IsNullOrEmpty(value)&&!value.Equals(sorting))
                {
                    if (value.Equals("Asc")|| value.Equals("Desc"))
                    {
                        sorting = value;
                        var key = "Sorting";
                        UpsetConfigSetting(key, sorting);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only the listed column names are stored and persisted. An unchanged or unlisted name
        /// leaves `sortingName` and the config as they were.
        /// </summary>
        private string SortingName
        {
            get { return sortingName; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !value.Equals(sortingName))
                {
                    if (value.Equals("code")||
                        value.Equals("productcode")||
                        value.Equals("productname")||
                        value.Equals("productunit")||
                        value.Equals("colorname")||
                        value.Equals("sizename")||
                        value.Equals("sellprice")||
                        value.Equals("mprice1")||
                        value.Equals("validdate")||
                        value.Equals("specialPrice")||
                        value.Equals("promotionprice")||
                        value.Equals("promotionbegintime")||
                        value.Equals("promotionendtime")||
                        value.Equals("createtime"))
                    {
                        sortingName = value;
                        var key = "SortingName";
                        UpsetConfigSetting(key, sortingName);
                    }
                }
            }
        }

        /// <summary>
        /// Always sorts descending first and then reverses in place for "Asc". The list is
        /// reassigned, so the caller must use the returned list.
        /// </summary>
        private List<DataGridProdutList> SortDataGridProdutList(List<DataGridProdutList> list)
        {
            if (list.Any())
            {
                // `createtime`, though accepted by `SortingName`, has no case here. Like any
                // unmatched name it keeps the input order, which "Asc" then just reverses.
                switch (SortingName)
                {
                    case "code":
                        list = list.OrderByDescending(i => i.code).ToList();
                        break;
                    case "productcode":
                        list = list.OrderByDescending(i => i.productcode).ToList();
                        break;
                    case "productname":
                        list = list.OrderByDescending(i => i.productname).ToList();
                        break;
                    case "productunit":
                        list = list.OrderByDescending(i => i.productunit).ToList();
                        break;
                    case "colorname":
                        list = list.OrderByDescending(i => i.colorname).ToList();
                        break;
                    case "sizename":
                        list = list.OrderByDescending(i => i.sizename).ToList();
                        break;
                    case "sellprice":
                        // Price columns hold text and are parsed to decimal so they compare by
                        // value. For example, "5", "12" and "7" sort to 12, 7, 5 rather than the
                        // string order 7, 5, 12. A value that is not a number makes
                        // `decimal.Parse` throw.
                        list = list.OrderByDescending(i => decimal.Parse(i.sellprice)).ToList();
                        break;
                    case "mprice1":
                        list = list.OrderByDescending(i => decimal.Parse(i.mprice1)).ToList();
                        break;
                    case "validdate":
                        list = list.OrderByDescending(i => i.validdate).ToList();
                        break;
                    case "specialPrice":
                        list = list.OrderByDescending(i => decimal.Parse(i.specialPrice)).ToList();
                        break;
                    case "promotionprice":
                        list = list.OrderByDescending(i => decimal.Parse(i.promotionprice)).ToList();
                        break;
                    case "promotionbegintime":
                        list = list.OrderByDescending(i => i.promotionbegintime).ToList();
                        break;
                    case "promotionendtime":
                        list = list.OrderByDescending(i => i.promotionendtime).ToList();
                        break;
                }
                // Reversing a descending result gives ascending order. For example, 12, 7, 5
                // becomes 5, 7, 12.
                if(Sorting.Equals("Asc"))
                    list.Reverse();
            }
            return list;
        }
    }
}
