/*
 * Handles the product picker's two grids: a candidate grid (documentsListDgv) and a selected grid
 * (selectedProductDgv), each bound to a List<DataGridProdutList>. Rows move into the selected list
 * by double-click or by the add button, which takes every candidate whose Checked is "1". Rows
 * leave it by double-click or by the remove button. A row counts as a duplicate when its Id
 * matches and so does its colorcodevalue (version 2 or 4) or its productsizeid (any other
 * version). CommBusiness.PrintInfo.DefaultBarCodeTipSettings decides whether a duplicate asks the
 * user, raises PrintCount, resets PrintCount or is added again. After each change the grid is
 * rebound by setting DataSource to null and back, so it redraws the edited list.
 */
using RenraFen.Microsoft.WinControls.Helper;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBisoness;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.SelectControl;
using Models.DBModels;
using Models.LabelModel;
using Models.SetModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace ValroFen.WinModules.LabelBuilder.Index
{
    public partial class SelectProductForm : FlatDefaultBase
    {
        /// <summary>
        /// 备选商品单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentsListDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the clicked row's product comment in lblProductComment, then toggles the row's
            // check mark if the click landed in the check column.
            if (documentsListDgv.CurrentRow != null)
            {
                // Any exception here is swallowed, and the label keeps its previous text. This
                // includes a current row whose bound item is not a DataGridProdutList, because
                // item is then null and reading item.comment throws.
                try
                {
                    DataGridProdutList item = (documentsListDgv.CurrentRow.DataBoundItem) as DataGridProdutList;

                    if (!string.IsNullOrEmpty(item.comment))
                    {
                        string productComment = item.comment;
                        // Paragraph tags become line breaks: "<p>Soft</p><p>Warm</p>" turns into
                        // "Soft\r\nWarm\r\n" before the SubStringByCharRight(120, " ") call.
                        productComment = productComment.Replace("<p>", "");
                        productComment = productComment.Replace("</p>", "\r\n");
                        productComment = productComment.SubStringByCharRight(120, " ");

                        lblProductComment.Text = "产品说明：" + productComment;
                    }
                    else
                    {
                        lblProductComment.Text = "";
                    }
                }
                catch
                {


                }


            }
            // RowIndex >= 0 skips header clicks; only a click in the column named by
            // CheckColumnName toggles the check state.
            if (e.RowIndex >= 0 && documentsListDgv.Columns[documentsListDgv.CheckColumnName].Index == e.ColumnIndex)
            {
                documentsListDgv.SwitchCellCheckStatus(e.RowIndex);
            }
        }

        /// <summary>
        /// 已选商品单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectedProductDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (selectedProductDgv.CurrentRow == null)
            {
                return;
            }
            // Same comment formatting as the candidate grid's click handler, so both grids show
            // the comment in the same form.
            try
            {
                DataGridProdutList item = (selectedProductDgv.CurrentRow.DataBoundItem) as DataGridProdutList;

                if (!string.IsNullOrEmpty(item.comment))
                {
                    string productComment = item.comment;
                    productComment = productComment.Replace("<p>", "");
                    productComment = productComment.Replace("</p>", "\r\n");
                    productComment = productComment.SubStringByCharRight(120, " ");

                    lblProductComment.Text = "产品说明：" + productComment;
                }
                else
                {
                    lblProductComment.Text = "";
                }
            }
            catch
            {


            }


            // Unlike the candidate grid, the toggle here fires for a click in any read-only
            // column, not only the check column.
            if (e.RowIndex >= 0 && selectedProductDgv.Columns[e.ColumnIndex].ReadOnly)
            {
                selectedProductDgv.SwitchCellCheckStatus(e.RowIndex);
            }
        }

        /// <summary>
        /// 备选商品双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentsListDgv_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Adds the double-clicked candidate to the selected grid, and how a duplicate is
            // handled depends on DefaultBarCodeTipSettings.
            if (documentsListDgv.CurrentRow == null) { return; }
            DataGridProdutList selectItem = documentsListDgv.CurrentRow.DataBoundItem as DataGridProdutList;
            // The selected grid's bound list is edited in place; when nothing is bound yet, a new
            // list is started and bound at the end.
            List<Models.LabelModel.DataGridProdutList> modelList = selectedProductDgv.DataSource as List<Models.LabelModel.DataGridProdutList>;
            if (modelList == null)
            {
                modelList = new List<DataGridProdutList>();
            }
            // Without print settings no row is added and nothing is rebound.
            if (CommBusiness.PrintInfo == null)
            {
                MessageBox.Show("设置异常");
                return;
            }
            // Mode 0: a new row is added as a deep clone; for a duplicate the user is asked, and
            // Yes adds one to the existing row's PrintCount.
            if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 0)
            {
                // Versions 2 and 4 match duplicates by Id plus colorcodevalue; every other version
                // matches by Id plus productsizeid.
                if (version == 2 || version == 4)
                {
                    var temp = modelList.FirstOrDefault(i => i.Id == selectItem.Id && i.colorcodevalue == selectItem.colorcodevalue);
                    if (temp == null)
                    {
                        modelList.Add(selectItem.DeepClone());
                    }
                    else
                    {
                        if (temp != null && MessageBox.Show("重复条码是否添加", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            temp.PrintCount++;

                        }

                    }
                }
                else
                {
                    var temp = modelList.FirstOrDefault(i => i.Id == selectItem.Id && i.productsizeid == selectItem.productsizeid);
                    if (temp == null)
                    {
                        modelList.Add(selectItem.DeepClone());
                    }
                    // This sits outside an else, but it still runs only for duplicates, because
                    // temp stays null after the Add above.
                    if (temp != null && MessageBox.Show("重复条码是否添加", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        temp.PrintCount++;

                    }
                }


            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 1)
            {
                // Mode 1: a duplicate silently adds one to the existing row's PrintCount.
                if (version == 2 || version == 4)
                {
                    var temp = modelList.FirstOrDefault(i => i.Id == selectItem.Id && i.colorcodevalue == selectItem.colorcodevalue);
                    if (temp == null)
                    {
                        modelList.Add(selectItem.DeepClone());
                    }
                    else
                    {

                        temp.PrintCount++;


                    }
                }
                else
                {
                    var temp = modelList.FirstOrDefault(i => i.Id == selectItem.Id && i.productsizeid == selectItem.productsizeid);
                    if (temp == null)
                    {
                        modelList.Add(selectItem.DeepClone());
                    }
                    else
                    {

                        temp.PrintCount++;


                    }
                }

            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 2)
            {
                // Mode 2: a duplicate is not added again. When PrintedGoodsInventory is 0, its
                // PrintCount is reset to DefaultCopies, or to 1 if DefaultCopies is 0. Example: a
                // row with PrintCount 5 and DefaultCopies 0 goes back to 1.
                if (version == 2 || version == 4)
                {
                    var temp = modelList.FirstOrDefault(i => i.Id == selectItem.Id && i.colorcodevalue == selectItem.colorcodevalue);
                    if (temp == null)
                    {
                        modelList.Add(selectItem.DeepClone());
                    }
                    else if (CommBusiness.PrintInfo.PrintedGoodsInventory == 0)
                    {
                        temp.PrintCount = (CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies);


                    }
                }
                else
                {
                    var temp = modelList.FirstOrDefault(i => i.Id == selectItem.Id && i.productsizeid == selectItem.productsizeid);
                    if (temp == null)
                    {
                        modelList.Add(selectItem.DeepClone());
                    }
                    else if (CommBusiness.PrintInfo.PrintedGoodsInventory == 0)
                    {
                        temp.PrintCount = (CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies);


                    }
                }

            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 3)
            {
                // Mode 3: every double-click appends another clone, so the same product can appear
                // in several rows.
                modelList.Add(selectItem.DeepClone());

            }

            // The candidate row is marked checked, while the clone already added keeps the flags
            // it had when copied. Any other DefaultBarCodeTipSettings value adds nothing but still
            // reaches this step.
            selectItem.IsChecked = true;
            selectItem.Checked = "1";

            // Clearing DataSource first makes the grid rebind, because the list object is the same
            // one it already shows.
            selectedProductDgv.DataSource = null;
            selectedProductDgv.DataSource = modelList;

        }

        /// <summary>
        /// 已选商品双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectedProductDgv_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Removes from the bound list every row selected in the selected grid, not only the
            // one double-clicked.
            if (selectedProductDgv.CurrentRow == null) { return; }
            var selectItem = selectedProductDgv.CurrentRow.DataBoundItem;
            List<Models.LabelModel.DataGridProdutList> modelList = selectedProductDgv.DataSource as List<Models.LabelModel.DataGridProdutList>;
            try
            {
                // Indexes come from SelectedRows read from last to first. The grid is not rebound
                // until after the loop, so each row keeps its old Index while the list shrinks.
                for (int i = selectedProductDgv.SelectedRows.Count; i > 0; i--)
                {
                    (this.selectedProductDgv.DataSource as List<Models.LabelModel.DataGridProdutList>).RemoveAt(selectedProductDgv.SelectedRows[i - 1].Index);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("删除异常");
            }

            // modelList is the same list the loop edited, so this rebind shows what is left after
            // removal, even when the removal failed partway.
            this.selectedProductDgv.DataSource = null;
            this.selectedProductDgv.DataSource = modelList;

        }

        /// <summary>
        /// 添加商品列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addCheckListBtn_Click(object sender, EventArgs e)
        {
            // Moves every checked candidate into the selected grid, optionally widening the
            // selection to all pages of the search.
            List<DataGridProdutList> dataGridProdutListsAll = documentsListDgv.DataSource as List<DataGridProdutList>;

            if (dataGridProdutListsAll == null || !dataGridProdutListsAll.Any())
            {
                MessageBox.Show("暂无商品可添加");
                return;
            }
            // Nothing proceeds unless at least one candidate row has Checked "1".
            if (!dataGridProdutListsAll.Any(i => i.Checked == "1"))
            {
                MessageBox.Show("请先选择商品行！确定");
                return;
            }
            var selectList = dataGridProdutListsAll.Where(i => i.Checked == "1").ToList();
            // When paging is on, "default check" is ticked and the search has more results than
            // one page, the checked rows on screen are replaced by the full result set from the
            // business layer.
            if (IsPagingShow && defaultCheckCbx.Checked && TotalCount > PageSize)
            {
                LoadingHelper.ShowLoadingScreen();

                ProductTypeModels productTypeModels = new ProductTypeModels();
                productTypeModels.code = "-1";
                List<TreeNode> productTypeChecked = new List<TreeNode>();
                List<TreeNode> vendorChecked = new List<TreeNode>();
                List<TreeNode> produtBrandChecked = new List<TreeNode>();
                string[] productTypeIds;
                string[] vendorIds;
                string[] produtBrandIds;
                ForTree(this.productTypeTv, productTypeChecked);
                // Checked tree nodes become quoted values such as "'12'" for the query; types and
                // vendors use the node Name, brands use its Text.
                productTypeIds = productTypeChecked.Select(i => "'" + i.Name + "'").ToArray();
                ForTree(this.vendorTv, vendorChecked);
                vendorIds = vendorChecked.Select(i => "'" + i.Name + "'").ToArray();
                ForTree(this.produtBrandTv, produtBrandChecked);
                produtBrandIds = produtBrandChecked.Select(i => "'" + i.Text + "'").ToArray();
                var shopid = ((int)shopListCbx.SelectedValue);
                var dataGridProdutListsNotSelected = dataGridProdutListsAll.Where(i => i.Checked != "1");
                // The query uses the same filters as the current search: tree selections,
                // SearchText, the shop picked in shopListCbx and version.
                selectList = labelPrintBusiness.GetLabelProductList(productTypeIds, vendorIds, produtBrandIds, SearchText, shopid, version);
                // Rows the user left unchecked on the visible page are taken out of the full list,
                // so only their manual unchecking is kept. Per unchecked row, only the first entry
                // with that Id is removed.
                foreach (var item in dataGridProdutListsNotSelected)
                {
                    if (!string.IsNullOrWhiteSpace(item.Id))
                    {
                        var temp = selectList.FirstOrDefault(d => !string.IsNullOrWhiteSpace(d.Id) && d.Id.Equals(item.Id));
                        if (temp != null)
                        {
                            selectList.Remove(temp);

                        }
                    }
                }

                // PrintedGoodsInventory 1 hands the print counts to
                // _printLaberList.SetPrintCountProductStock; otherwise each row gets
                // DefaultCopies, or 1 when that is 0. Rows picked without this paging path keep
                // their own PrintCount.
                if (CommBusiness.PrintInfo != null && CommBusiness.PrintInfo.PrintedGoodsInventory == 1)
                {
                    _printLaberList.SetPrintCountProductStock(selectList);

                }
                else if (CommBusiness.PrintInfo != null)
                {
                    foreach (var item in selectList)
                    {
                        item.PrintCount = CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies;
                    }
                }
                // Closes the loading screen opened before the query.
                LoadingHelper.CloseForm();

            }

            // As with double-click, the selected grid's bound list is edited in place, or a new
            // list is started when none is bound.
            List<DataGridProdutList> modelList = selectedProductDgv.DataSource as List<DataGridProdutList>;
            if (modelList == null)
            {
                modelList = new List<DataGridProdutList>();
            }
            // This check runs after the paging block above, which leaves the print counts
            // unset when the settings are missing.
            if (CommBusiness.PrintInfo == null)
            {
                MessageBox.Show("设置异常");
                return;
            }
            if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 0)
            {
                // Mode 0 asks once for the whole batch if any incoming product shares a
                // productcode with a row already selected. No cancels the entire add; Yes merges
                // the batch.
                if (modelList.Where(i => selectList.Any(j => j.productcode == i.productcode)).Count() > 0 && MessageBox.Show("重复条码是否添加", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                // Merging uses the Id plus color or size key, not productcode. An incoming row
                // that matches adds one to the existing PrintCount instead of adding a row.
                foreach (var item in selectList)
                {
                    if (version == 2 || version == 4)
                    {
                        var temp = modelList.FirstOrDefault(i => i.Id == item.Id && i.colorcodevalue == item.colorcodevalue);
                        if (temp == null)
                        {
                            modelList.Add(item.DeepClone());
                        }
                        else
                        {

                            temp.PrintCount++;


                        }
                    }
                    else
                    {
                        var temp = modelList.FirstOrDefault(i => i.Id == item.Id && i.productsizeid == item.productsizeid);
                        if (temp == null)
                        {
                            modelList.Add(item.DeepClone());
                        }
                        else
                        {

                            temp.PrintCount++;


                        }
                    }

                }
            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 1)
            {
                // Mode 1 merges the same way as mode 0 but never asks.
                foreach (var item in selectList)
                {
                    if (version == 2 || version == 4)
                    {
                        var temp = modelList.FirstOrDefault(i => i.Id == item.Id && i.colorcodevalue == item.colorcodevalue);
                        if (temp == null)
                        {
                            modelList.Add(item.DeepClone());
                        }
                        else
                        {

                            temp.PrintCount++;


                        }
                    }
                    else
                    {
                        var temp = modelList.FirstOrDefault(i => i.Id == item.Id && i.productsizeid == item.productsizeid);
                        if (temp == null)
                        {
                            modelList.Add(item.DeepClone());
                        }
                        else
                        {

                            temp.PrintCount++;


                        }
                    }
                }
            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 2)
            {
                // Mode 2 resets a duplicate's PrintCount to DefaultCopies (or 1) only when
                // PrintedGoodsInventory is 0; otherwise the duplicate is ignored.
                foreach (var item in selectList)
                {
                    if (version == 2 || version == 4)
                    {
                        var temp = modelList.FirstOrDefault(i => i.Id == item.Id && i.colorcodevalue == item.colorcodevalue);
                        if (temp == null)
                        {
                            modelList.Add(item.DeepClone());
                        }
                        else
                        if (CommBusiness.PrintInfo.PrintedGoodsInventory == 0)
                        {
                            temp.PrintCount = (CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies);


                        }
                    }
                    else
                    {
                        var temp = modelList.FirstOrDefault(i => i.Id == item.Id && i.productsizeid == item.productsizeid);
                        if (temp == null)
                        {
                            modelList.Add(item.DeepClone());
                        }
                        else
                        if (CommBusiness.PrintInfo.PrintedGoodsInventory == 0)
                        {
                            temp.PrintCount = (CommBusiness.PrintInfo.DefaultCopies == 0 ? 1 : CommBusiness.PrintInfo.DefaultCopies);


                        }
                    }
                }
            }
            else if (CommBusiness.PrintInfo.DefaultBarCodeTipSettings == 3)
            {
                // Mode 3 appends every checked item as a new clone, duplicates included.
                foreach (var item in selectList)
                {
                    modelList.Add(item.DeepClone());
                }
            }

            // Rebinding shows the merged list; focus then returns to the search box with its text
            // selected, ready for the next query.
            selectedProductDgv.DataSource = null;
            selectedProductDgv.DataSource = modelList;
            wsSearch.TextBox.Focus();
            this.wsSearch.TextBox.SelectAll();
            // With "default check" ticked, every row in the selected grid is checked after the
            // add.
            if (defaultCheckCbx.Checked)
            {
                selectedProductDgv.CheckedAll();
            }
        }

        /// <summary>
        /// 移除已选商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectedRemovesBtn_Click(object sender, EventArgs e)
        {

            // Removes every selected-grid row whose Checked is "1" from the bound list.
            List<DataGridProdutList> productGetList = selectedProductDgv.DataSource as List<DataGridProdutList>;

            if (productGetList == null || !productGetList.Any())
            {
                MessageBox.Show("暂无商品可移除");
                return;
            }
            if (!productGetList.Any(i => i.Checked == "1"))
            {
                MessageBox.Show("请先选择商品行！确定");
                return;
            }
            var productList = productGetList.Where(i => i.Checked == "1").ToList();
            // Walking backward keeps lower indexes valid after each RemoveAt. Example: flags
            // [1,0,1] remove index 2, keep index 1, remove index 0, which leaves one row.
            for (int i = productGetList.Count - 1; i >= 0; i--)
            {
                if (productGetList[i].Checked != "1")
                {
                    continue;
                }
                productGetList.RemoveAt(i);
            }

            // The list is edited in place, so clearing DataSource first forces the grid to show
            // the shorter list.
            selectedProductDgv.DataSource = null;
            selectedProductDgv.DataSource = productGetList;
            wsSearch.TextBox.Focus();
            this.wsSearch.TextBox.SelectAll();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelbtn_Click(object sender, EventArgs e)
        {
            // Closes the form without any further check.
            this.Close();
        }
    }
}
