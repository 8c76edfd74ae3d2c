/*
 * Edits the print layout rows in t_print_item_set. Each row is one print item of a report, placed
 * in an area (iAreaSort) with a print order (iPrnSortNo), a row number (iPrnItemRow) and a wrap
 * flag (iAutoWordrap), where 1 means the item ends its printed row. The wrap methods load one
 * area's items, recompute flags and row numbers in memory, then write everything back as one batch
 * of update statements. The delete, reorder and move methods change iPrnSortNo directly with SQL,
 * renumbering 1..n when duplicate sort numbers appear. Text is embedded in SQL through
 * QuoteSqlText, and store-scoped statements use CommBusiness.systemParam.sid. Apart from the three
 * wrap methods and QuoteSqlText, each method catches exceptions, logs them and returns normally or
 * with a default value.
 */
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;
using Models.PrintModels;
using System.Windows;
using ElecGetWeight;
using ComBusinessLayer.IBaseBusiness;
using System.Data;
using SeviceLayer;
using Models;
namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        #region ------------------------打印格式------------------------
        //设置某种报表某一项目名称为自动换行后所有小于iCurrAutoWordrap的置为0
        public static void SetFontByAutoWrap(string sRepName, int iTmpRepType, int iTmpAreaSort, int iCurrAutoWordrap, string sItemName)
        {
            //以下是获取当前报表当前区域的项目集合
            List<PrnItemSet> currItemSet = new List<PrnItemSet>();
            //默认获取数据库集合
            currItemSet = GetRepDBAreaItemSetList(sRepName, iTmpRepType, iTmpAreaSort);

            // With no items there is nothing to renumber, so the method returns without touching
            // the database.
            if (currItemSet == null || currItemSet.Count <= 0)
            {
                return;
            }
            //以下是重新编排该区域的打印顺序iPrnSortNo和行数iPrnItemRow
            int iTmpPrnItemRow = 1;
            if (currItemSet != null)
            {
                //修改行号
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    // Each item takes the current row before its own flag is checked, so a
                    // wrapping item stays on the row it ends and only the items after it move
                    // down. For example, flags 0,1,0,1 give rows 1,1,2,2.
                    tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                    if (tmpPrnItemSet.sItemName == sItemName)
                    {
                        // Every item whose name equals sItemName gets the new flag, and so does
                        // each of several if the name repeats. The row counter then advances
                        // according to the new value, not the stored one.
                        tmpPrnItemSet.iAutoWordrap = iCurrAutoWordrap;
                        if (iCurrAutoWordrap == 1)
                        {
                            iTmpPrnItemRow++;
                        }
                    }
                    else
                    {
                        // Items with other names keep their stored flag, but their row numbers are
                        // still recomputed, because changing one flag shifts every later row.
                        if (tmpPrnItemSet.iAutoWordrap == 1)
                        {
                            iTmpPrnItemRow++;
                        }
                    }
                }

                //修改到数据库中
                string sUpdateSql = "";
                foreach (PrnItemSet prnSet in currItemSet)
                {
                    // Rows are matched by report name, sort number, report type and area, not by
                    // iPrintItemSetID or store. All statements run as one ExecuteSql call.
                    sUpdateSql = sUpdateSql + "update t_print_item_set set iAutoWordrap = " + prnSet.iAutoWordrap.ToString() + ",iPrnItemRow = " + prnSet.iPrnItemRow.ToString() +
                        " where sRepName = '" + QuoteSqlText(sRepName) + "' and iPrnSortNo = " + prnSet.iPrnSortNo.ToString() + "  and iRepType = " + iTmpRepType.ToString() + " and iAreaSort = " + iTmpAreaSort.ToString() + ";";
                }
                // The list is non-empty here, so the batch always holds at least one statement.
                // The check only guards the call.
                if (!string.IsNullOrWhiteSpace(sUpdateSql))
                {
                    DbHelper.ExecuteSql(sUpdateSql);
                }
            }
        }
        /// <summary>
        /// 打印项目设定---自动换行计算
        /// </summary>
        public static void PrintItemSetAutoWrap(string sRepName, int iTmpRepType, int iTmpAreaSort)
        {
            //以下是获取当前报表当前区域的项目集合
            List<PrnItemSet> currItemSet = new List<PrnItemSet>();
            //默认获取数据库集合
            currItemSet = GetRepDBAreaItemSetList(sRepName, iTmpRepType, iTmpAreaSort);

            // An empty area has no last item to flag and nothing to write, so the method stops
            // before the Max call below.
            if (currItemSet == null || currItemSet.Count <= 0)
            {
                return;
            }
            //获取区域中结束序号
            int iMaxPrnSortNo = (int)currItemSet.Max(c => c.iPrnSortNo);

            //以下是自动计算是否自动换行功能,用累计打印宽度大于最大宽度时表示换行
            int iSumRow = 0;
            int iCurrSortNo = 0;
            int iTmpPrnItemRow = 1;
            string sTmpSql = "";

            //重置获取所有项目的自动换行信息
            if (currItemSet != null)
            {
                // Flags and rows are cleared first, so the result depends only on widths and list
                // order, not on earlier settings.
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    tmpPrnItemSet.iAutoWordrap = 0;
                    tmpPrnItemSet.iPrnItemRow = 1;
                }

                //计算各项目是否满足自动换行条件
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                    // Widths accumulate in list order and are compared with each item's own
                    // iSumWidth. Example with iSumWidth 100 and widths 40,60,30,80: the second
                    // item reaches exactly 100 and ends row 1. The third item starts row 2 with a
                    // sum of 30. The fourth item pushes the sum to 110, so it moves to row 3, and
                    // both it and the third item get the wrap flag. Final rows are 1,1,2,3.
                    iSumRow += (int)tmpPrnItemSet.iItemWidth;
                    if (iSumRow >= tmpPrnItemSet.iSumWidth)
                    {
                        // An exact fit keeps the item on the current row and marks it as the row's
                        // last item. Later items start the next row.
                        if (iSumRow == tmpPrnItemSet.iSumWidth)
                        {
                            tmpPrnItemSet.iAutoWordrap = 1;
                            tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                            iTmpPrnItemRow++;
                        }
                        else if (iCurrSortNo == 0)
                        {
                            // Here the very first item alone is at least as wide as the row. It is
                            // flagged and moved to row 2, so row 1 stays empty.
                            currItemSet[0].iAutoWordrap = 1;
                            iTmpPrnItemRow++;
                            tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                        }
                        else
                        {
                            // The item that overflows goes to the next row. The item before it
                            // gets the wrap flag so that it closes the previous row. The
                            // overflowing item is flagged as well.
                            tmpPrnItemSet.iAutoWordrap = 1;
                            currItemSet[iCurrSortNo - 1].iAutoWordrap = 1;
                            iTmpPrnItemRow++;
                            tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                        }
                        // The running sum restarts at zero, so counting for the new row begins
                        // with the next item's width.
                        iSumRow = 0;
                    }
                    iCurrSortNo++;
                }

                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    // The item holding the highest sort number is always flagged, so the area's
                    // last printed row is closed. The break stops at the first such item if the
                    // number repeats.
                    if (tmpPrnItemSet.iPrnSortNo == iMaxPrnSortNo)
                    {
                        tmpPrnItemSet.iAutoWordrap = 1;
                        break;
                    }
                }

                //修改到数据库中
                foreach (PrnItemSet prnSet in currItemSet)
                {
                    // All items are written back, including those whose values did not change,
                    // keyed the same way as in SetFontByAutoWrap.
                    sTmpSql = sTmpSql + "update t_print_item_set set iAutoWordrap = " + prnSet.iAutoWordrap.ToString() + ",iPrnItemRow = " + prnSet.iPrnItemRow.ToString() +
                        " where sRepName = '" + QuoteSqlText(sRepName) + "' and iPrnSortNo = " + prnSet.iPrnSortNo.ToString() + "  and iRepType = " + iTmpRepType.ToString() + " and iAreaSort = " + iTmpAreaSort.ToString() + ";";
                }

                if (!string.IsNullOrWhiteSpace(sTmpSql))
                {
                    DbHelper.ExecuteSql(sTmpSql);
                }
            }
        }
        /// <summary>
        /// 打印项目设定---自动不换行计算
        /// </summary>
        public static void PrintItemSetAutoNoWrap(string sRepName, int iTmpRepType, int iTmpAreaSort)
        {
            //以下是获取当前报表当前区域的项目集合
            List<PrnItemSet> currItemSet = new List<PrnItemSet>();
            //默认获取数据库集合
            currItemSet = GetRepDBAreaItemSetList(sRepName, iTmpRepType, iTmpAreaSort);

            // An empty area returns early, for the same reason as in PrintItemSetAutoWrap.
            if (currItemSet == null || currItemSet.Count <= 0)
            {
                return;
            }
            //获取区域中结束序号
            int iMaxPrnSortNo = (int)currItemSet.Max(c => c.iPrnSortNo);

            //以下是自动计算是否自动换行功能,用累计打印宽度大于最大宽度时表示换行
            int iSumRow = 0;
            int iCurrSortNo = 0;
            int iTmpPrnItemRow = 1;
            string sTmpSql = "";

            //重置获取所有项目的自动换行信息
            if (currItemSet != null)
            {
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    tmpPrnItemSet.iAutoWordrap = 0;
                    tmpPrnItemSet.iPrnItemRow = 1;
                }

                //计算各项目是否满足自动不换行条件
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    // This pass is the same, step for step, as the one in PrintItemSetAutoWrap.
                    // For the same stored data, both methods write the same flags and rows.
                    tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                    iSumRow += (int)tmpPrnItemSet.iItemWidth;
                    // Exact fit, first-item overflow and later overflow are handled as in the wrap
                    // pass. The running sum restarts at zero after each break.
                    if (iSumRow >= tmpPrnItemSet.iSumWidth)
                    {
                        if (iSumRow == tmpPrnItemSet.iSumWidth)
                        {
                            tmpPrnItemSet.iAutoWordrap = 1;
                            tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                            iTmpPrnItemRow++;
                        }
                        else if (iCurrSortNo == 0)
                        {
                            currItemSet[0].iAutoWordrap = 1;
                            iTmpPrnItemRow++;
                            tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                        }
                        else
                        {
                            tmpPrnItemSet.iAutoWordrap = 1;
                            currItemSet[iCurrSortNo - 1].iAutoWordrap = 1;
                            iTmpPrnItemRow++;
                            tmpPrnItemSet.iPrnItemRow = iTmpPrnItemRow;
                        }
                        iSumRow = 0;
                    }
                    iCurrSortNo++;
                }

                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    if (tmpPrnItemSet.iPrnSortNo == iMaxPrnSortNo)
                    {
                        tmpPrnItemSet.iAutoWordrap = 1;
                        break;
                    }
                }

                //修改到数据库中
                foreach (PrnItemSet prnSet in currItemSet)
                {
                    sTmpSql = sTmpSql + "update t_print_item_set set iAutoWordrap = " + prnSet.iAutoWordrap.ToString() + ",iPrnItemRow = " + prnSet.iPrnItemRow.ToString() +
                        " where sRepName = '" + QuoteSqlText(sRepName) + "' and iPrnSortNo = " + prnSet.iPrnSortNo.ToString() + "  and iRepType = " + iTmpRepType.ToString() + " and iAreaSort = " + iTmpAreaSort.ToString() + ";";
                }

                if (!string.IsNullOrWhiteSpace(sTmpSql))
                {
                    DbHelper.ExecuteSql(sTmpSql);
                }
            }
        }
        /// <summary>
        /// 判断打印项目报表是否已经导入
        /// </summary>
        public static int HasImportRep()
        {
            int result = 0;
            try
            {
                // The count covers every store, report and type in the table. A total above 100
                // rows returns 1, and anything else, or a failure, returns 0.
                int iLines = DbHelper.execSqlInt(" Select Count(*) from t_print_item_set ");
                if (iLines > 100)
                {
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("HasImportRep异常:" + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 判断报表是否存在
        /// </summary>
        public static int RepExist(string sRepName, int iTmpRepType)
        {
            int result = 0;
            try
            {
                // Counts rows of the current store that use this report name under a different
                // report type.
                int iInt = DbHelper.execSqlIntOne("Select Count(*) from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid + " and sRepName = '" + QuoteSqlText(sRepName) + "' and iRepType <> " + iTmpRepType.ToString());

                // A count from 1 to 9999 means the name is already used by another type, which
                // returns -1. A count of zero, or of 10000 or more, returns 0.
                if (iInt <= 0 || iInt >= 10000)
                {
                    result = 0;
                }
                else
                {
                    result = -1;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("RepExist异常:" + ex.Message);
                // A failed query reports -1, the same as "exists", so callers treat errors as a
                // conflict.
                return -1;
            }
            return result;
        }
        /// <summary>
        /// 根据报表名称删除报表
        /// </summary>
        public static void DelPrnRepName(string sRepName)
        {
            try
            {
                // Removes the report's rows for every type and every store.
                DbHelper.ExecuteSql("delete from t_print_item_set where sRepName = '" + QuoteSqlText(sRepName) + "'");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DelPrnRepName异常:" + ex.Message);
            }
        }
        /// <summary>
        /// 根据报表名称删除报表
        /// </summary>
        public static void DelPrnTypeRepName(string sRepName, int iTmpRepType)
        {
            try
            {
                // Removes one report type's rows for every store. Sort numbers of other types are
                // left as they are.
                DbHelper.ExecuteSql("delete from t_print_item_set where sRepName = '" + QuoteSqlText(sRepName) + "' and iRepType = " + iTmpRepType.ToString());
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DelPrnTypeRepName异常:" + ex.Message);
            }
        }
        /// <summary>
        /// 根据当前店铺id更新没有设置storeid的记录
        /// </summary>
        public static void UpdatePrnItemSetByCurrStoreID()
        {
            try
            {
                // With no where clause, every row in the table, whatever its current store, is
                // assigned the current store id.
                DbHelper.ExecuteSql("update t_print_item_set set sStoreid = " + CommBusiness.systemParam.sid + "");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("UpdatePrnItemSetByCurrStoreID异常:" + ex.Message);
            }
        }
        #endregion

        #region 打印项目设定
        //打印项目设定---删除项目(无排序功能,适用于打印项目设定整体排序修改)
        public static void DeleteItemSetInfoNoSort(string sRepName, string sMemo)
        {
            try
            {
                // Only rows of the current store are deleted. Sort numbers are not closed up, so
                // gaps remain until a full reorder such as PrnAllItemOrder runs.
                DbHelper.ExecuteSql("delete from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid +
                " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DeleteItemSetInfoNoSort异常:" + ex.Message);
            }
        }
        //打印项目设定---删除项目
        public static void DeletePrintItemSetInfo(string sRepName, string sMemo, int iAreaSort)
        {
            try
            {
                int iTmpOldPrnSortNo = 0;
                // The sort number must be read before the delete, because afterwards the row is
                // gone and the gap position would be lost.
                iTmpOldPrnSortNo = DbHelper.execSqlInt("select iPrnSortNo from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid +
                " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
                DbHelper.ExecuteSql("delete from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid + " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
                // Items after the deleted one in the same area move up by one. For example,
                // deleting the item with sort number 3 out of 1..5 turns 4 and 5 into 3 and 4.
                DbHelper.ExecuteSql("update t_print_item_set set iPrnSortNo = iPrnSortNo - 1 where iPrnSortNo > " + iTmpOldPrnSortNo.ToString() + " and sStoreid = " + CommBusiness.systemParam.sid +
                " and sRepName = '" + QuoteSqlText(sRepName) + "' and iAreaSort = " + iAreaSort.ToString());
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DeletePrintProductInfo异常:" + ex.Message);
            }
        }
        //打印项目设定---删除项目(无排序处理,仅用于整体排序修改)
        public static void DeletePrintItemSetInfoTwo(string sRepName, string sMemo, int iAreaSort)
        {
            try
            {
                DbHelper.execSqlInt("select iPrnSortNo from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid +
                " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
                // Unlike DeletePrintItemSetInfo, nothing is renumbered after the delete, so the
                // area keeps a gap in its sort numbers.
                DbHelper.ExecuteSql("delete from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid + " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DeletePrintItemSetInfoTwo异常:" + ex.Message);
            }
        }
        //打印项目设定---修改项目打印顺序
        public static void UpdatePrintOrder(string sRepName, int iAreaSort)
        {
            try
            {
                // The report type is fixed at 1 here, whatever type the caller is editing.
                int iTmpRepType = 1;
                //默认获取数据库集合
                List<PrnItemSet> currItemSet = GetRepAreaDBItemSetList(sRepName, iTmpRepType, iAreaSort);
                // Renumbering runs only when two items share a sort number. For example, 1,2,2,4
                // becomes 1,2,3,4, but gaps alone, as in 1,3,4, are left unchanged.
                if (currItemSet.Count != currItemSet.GroupBy(c => c.iPrnSortNo).Count())
                {
                    int iOrder = 1;
                    string sSql = "";
                    // OrderBy is a stable sort, so items with equal sort numbers keep their list
                    // order when they get consecutive numbers.
                    foreach (var item in currItemSet.OrderBy(c => c.iPrnSortNo))
                    {
                        item.iPrnSortNo = iOrder;
                        // Each row is targeted by its iPrintItemSetID within the area and report
                        // name.
                        sSql = sSql + "update t_print_item_set set iPrnSortNo = " + iOrder.ToString() + " where iareasort = " + iAreaSort.ToString() +
                        " and iPrintItemSetID = " + item.iPrintItemSetID.ToString() + " and sRepName = '" + QuoteSqlText(sRepName) + "';";
                        iOrder++;
                    }
                    DbHelper.ExecuteSql(sSql);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("UpdatePrintOrder异常:" + ex.Message);
            }
        }
        //打印项目设定---修改项目
        public static void UpdatePrintItemSetInfo(string sRepName, string sMemo, int iAreaSort, int iRepType)
        {
            try
            {
                int iTmpOldPrnSortNo = 0;
                // The method removes the item and closes the gap exactly as DeletePrintItemSetInfo
                // does. No row is inserted here.
                iTmpOldPrnSortNo = DbHelper.execSqlInt("select iPrnSortNo from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid +
                " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
                DbHelper.ExecuteSql("delete from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid + " and sRepName = '" + QuoteSqlText(sRepName) + "' and sMemo = '" + QuoteSqlText(sMemo) + "'");
                DbHelper.ExecuteSql("update t_print_item_set set iPrnSortNo = iPrnSortNo - 1 where iPrnSortNo > " + iTmpOldPrnSortNo.ToString() + " and sStoreid = " + CommBusiness.systemParam.sid +
                " and sRepName = '" + QuoteSqlText(sRepName) + "' and iAreaSort = " + iAreaSort.ToString());
                //默认获取数据库集合
                List<PrnItemSet> currItemSet = GetRepAreaDBItemSetList(sRepName, iRepType, iAreaSort);
                // After the shift, duplicates are repaired as in UpdatePrintOrder, but for the
                // caller's report type.
                if (currItemSet.Count != currItemSet.GroupBy(c => c.iPrnSortNo).Count())
                {
                    int iOrder = 1;
                    string sSql = "";
                    foreach (var item in currItemSet.OrderBy(c => c.iPrnSortNo))
                    {
                        item.iPrnSortNo = iOrder;
                        // These updates match on sMemo and report name only, so a memo shared by
                        // several areas or stores gets the same number in each.
                        sSql = sSql + "update t_print_item_set set iPrnSortNo = " + iOrder.ToString() + " where sMemo = '" + QuoteSqlText(item.sMemo) +
                        "' and sRepName = '" + QuoteSqlText(sRepName) + "';";
                        iOrder++;
                    }
                    DbHelper.ExecuteSql(sSql);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("UpdatePrintItemSetInfo异常:" + ex.Message);
            }
        }
        /// <summary>
        /// 获取指定区域打印项目的最大行数
        /// </summary>
        public static int GetAreaMaxLines(string sRepName, int iTmpAreaSort)
        {
            int iMaxRows = 0;
            try
            {
                // Returns the highest row number in the area for the current store. An empty area
                // or a failure leaves 0.
                iMaxRows = DbHelper.execSqlInt("select max(iPrnItemRow) from t_print_item_set where iAreaSort = " + iTmpAreaSort.ToString() +
                        " and sRepName = '" + QuoteSqlText(sRepName) + "' and sStoreid = '" + CommBusiness.systemParam.sid + "' ");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("获取指定区域打印行数异常:" + ex.Message);
            }
            return iMaxRows;
        }
        //重新整理打印顺序
        public static void PrnAllItemOrder(string sRepName)
        {
            List<PrnItemSet> PrnItemSetList = new List<PrnItemSet>();
            int iTmpPrnItemRow = 1;
            // Only areas 1, 2 and 3 are reordered. Items of all report types under this name and
            // store are numbered together.
            string cmdText = "select * from t_print_item_set where iAreaSort = 1 and sRepName = @RepName and sStoreid = @Storeid order by iPrnSortNo ";
            try
            {
                foreach (PrnItemSet item in DbHelper.ExecuteList<PrnItemSet>(cmdText, new { RepName = sRepName, Storeid = CommBusiness.systemParam.sid }))
                {
                    PrnItemSetList.Add(item);
                }
                // Sort numbers become 1..n in the existing order, and rows are rebuilt from the
                // stored wrap flags. For example, flags 0,1,0,0,1 give rows 1,1,2,2,2.
                for (int i = 0; i < PrnItemSetList.Count; i++)
                { //更改表记录
                    DbHelper.ExecuteScalar("update t_print_item_set set iPrnSortNo = @NewNo, iPrnItemRow = @NewRow where iPrintItemSetID = @iPrintItemSetID and sRepName = @REPNAME ",
                        new { NewNo = (i + 1), NewRow = iTmpPrnItemRow, iPrintItemSetID = PrnItemSetList[i].iPrintItemSetID, REPNAME = sRepName });
                    // The row counter advances after writing the item, so a wrapping item stays on
                    // the row it ends.
                    if (PrnItemSetList[i].iAutoWordrap == 1)
                    {
                        iTmpPrnItemRow++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("t_print_item_set重新排序异常:" + ex.Message);
            }

            #region 2
            // The list and row counter are reset for each area, so every area starts at sort
            // number 1 and row 1. Each area has its own try block, so a failure in one area does
            // not stop the next.
            PrnItemSetList.Clear();
            iTmpPrnItemRow = 1;
            cmdText = "select * from t_print_item_set where iAreaSort = 2 and sRepName = @RepName and sStoreid = @Storeid order by iPrnSortNo ";
            try
            {
                foreach (PrnItemSet item in DbHelper.ExecuteList<PrnItemSet>(cmdText, new { RepName = sRepName, Storeid = CommBusiness.systemParam.sid }))
                {
                    PrnItemSetList.Add(item);
                }
                for (int i = 0; i < PrnItemSetList.Count; i++)
                { //更改表记录
                    DbHelper.ExecuteScalar("update t_print_item_set set iPrnSortNo = @NewNo, iPrnItemRow = @NewRow where iPrintItemSetID = @iPrintItemSetID and sRepName = @REPNAME ",
                        new { NewNo = (i + 1), NewRow = iTmpPrnItemRow, iPrintItemSetID = PrnItemSetList[i].iPrintItemSetID, REPNAME = sRepName });
                    if (PrnItemSetList[i].iAutoWordrap == 1)
                    {
                        iTmpPrnItemRow++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("t_print_item_set重新排序异常:" + ex.Message);
            }
            #endregion
            #region 3
            PrnItemSetList.Clear();
            iTmpPrnItemRow = 1;
            cmdText = "select * from t_print_item_set where iAreaSort = 3 and sRepName = @RepName and sStoreid = @Storeid order by iPrnSortNo ";
            try
            {
                foreach (PrnItemSet item in DbHelper.ExecuteList<PrnItemSet>(cmdText, new { RepName = sRepName, Storeid = CommBusiness.systemParam.sid }))
                {
                    PrnItemSetList.Add(item);
                }
                for (int i = 0; i < PrnItemSetList.Count; i++)
                { //更改表记录
                    DbHelper.ExecuteScalar("update t_print_item_set set iPrnSortNo = @NewNo, iPrnItemRow = @NewRow where iPrintItemSetID = @iPrintItemSetID and sRepName = @REPNAME ",
                        new { NewNo = (i + 1), NewRow = iTmpPrnItemRow, iPrintItemSetID = PrnItemSetList[i].iPrintItemSetID, REPNAME = sRepName });
                    if (PrnItemSetList[i].iAutoWordrap == 1)
                    {
                        iTmpPrnItemRow++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("t_print_item_set重新排序异常:" + ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// 打印项目设定---上移
        /// </summary>
        public static void PrnItemMoveUp(string sRepName, string sMemo, int iAreaSort, int iRepType)
        {
            try
            {
                int iMaxPrnSortNo = 1;
                int iCurrPrnSortNo = 1;
                int iNewPrnSortNo = 0;
                int iCurrSortNo = 0;
                int curRow = 0;

                //还原
                string sql = "select count(*) from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid +
                    " and sRepName = '" + QuoteSqlText(sRepName) + "' and iAreaSort = " + iAreaSort.ToString();
                // This value is the item count of the area for the current store across all report
                // types, not a maximum sort number.
                iMaxPrnSortNo = DbHelper.execSqlIntOne(sql);

                List<PrnItemSet> currItemSet = GetRepAreaDBItemSetList(sRepName, iRepType, iAreaSort);

                // With one item or none, there is nothing to swap with.
                if (iMaxPrnSortNo <= 1 || iMaxPrnSortNo >= 10000)
                {
                    return;
                }
                // If no item has this memo, Find returns null and the exception is caught and
                // logged, so no move happens.
                iCurrPrnSortNo = currItemSet.Find(c => c.sMemo == sMemo).iPrnSortNo.Value;

                //重新设定区域的打印项目顺序
                if (currItemSet.Count != currItemSet.GroupBy(c => c.iPrnSortNo).Count())
                {
                    int iOrder = 1;
                    string sSql = "";
                    foreach (var item in currItemSet.OrderBy(c => c.iPrnSortNo))
                    {
                        item.iPrnSortNo = iOrder;
                        sSql = sSql + "update t_print_item_set set iPrnSortNo = " + iOrder.ToString() + " where sMemo = '" + QuoteSqlText(item.sMemo) +
                        "' and sRepName = '" + QuoteSqlText(sRepName) + "';";
                        iOrder++;
                    }
                    DbHelper.ExecuteSql(sSql);

                    // The list is reloaded after renumbering so that the current sort number and
                    // the neighbour's number match the database.
                    currItemSet = GetRepAreaDBItemSetList(sRepName, iRepType, iAreaSort);
                    iCurrPrnSortNo = currItemSet.Find(c => c.sMemo == sMemo).iPrnSortNo.Value;
                }
                //以下是获取当前行的排序
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    // The item's position is its index in the list, and its neighbour is taken by
                    // position, not by sort number.
                    if (tmpPrnItemSet.sMemo == sMemo)
                    {
                        curRow = iCurrSortNo;
                        break;//已找到 不往下执行
                    }
                    iCurrSortNo++;
                }
                // The first item has no predecessor, so it keeps its own position and the target
                // number equals its own number.
                if (curRow > 0) curRow--;//如果不是第一行则往上移一动
                iNewPrnSortNo = currItemSet[curRow].iPrnSortNo.Value;

                //开始修改打印顺序
                sql = "";
                //设置当前位置打印序号为不可能的数字
                sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} and sMemo = '{5}';", 9999, iCurrPrnSortNo, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort, QuoteSqlText(sMemo));
                //设置上一打印序号为当前序号
                sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} ;", iCurrPrnSortNo, iNewPrnSortNo, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort);
                //设置当前位置不可能的序号为上一打印位置的序号
                if (iCurrPrnSortNo == iNewPrnSortNo)
                    sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} ;", iNewPrnSortNo - 1, 9999, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort);
                else
                    sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} ;", iNewPrnSortNo, 9999, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort);

                // The three statements swap the two numbers through 9999 as a placeholder, which
                // requires that no item in the area already holds 9999. Example: moving sort
                // number 3 up gives target 2, so 3 becomes 9999, 2 becomes 3, and 9999 becomes 2.
                // For the first item, the target equals its own number, so the last statement
                // gives it one less, for example 1 becomes 0. The second statement changes every
                // row in the area with the target number, without a memo filter.
                DbHelper.ExecuteSql(sql);

            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("上移异常:" + ex.Message);
            }
        }
        /// <summary>
        /// 打印项目设定---下移
        /// </summary>
        public static void PrnItemMoveDown(string sRepName, string sMemo, int iAreaSort, int iRepType)
        {
            try
            {
                int iMaxPrnSortNo = 1;
                int iCurrPrnSortNo = 1;
                int iNewPrnSortNo = 0;
                int iCurrSortNo = 0;
                int curRow = 0;

                string sql = "select count(*) from t_print_item_set where sStoreid = " + CommBusiness.systemParam.sid +
                        " and sRepName = '" + QuoteSqlText(sRepName) + "' and iAreaSort = " + iAreaSort.ToString();
                // This is the area's item count for the current store, used as the bound for
                // moving down.
                iMaxPrnSortNo = DbHelper.execSqlIntOne(sql);

                List<PrnItemSet> currItemSet = GetRepAreaDBItemSetList(sRepName, iRepType, iAreaSort);

                if (iMaxPrnSortNo <= 1 || iMaxPrnSortNo >= 10000)
                {
                    return;
                }
                // If no item has this memo, Find returns null and the exception is caught and
                // logged, so no move happens.
                iCurrPrnSortNo = currItemSet.Find(c => c.sMemo == sMemo).iPrnSortNo.Value;

                //先重新设定区域的打印项目顺序
                if (currItemSet.Count != currItemSet.GroupBy(c => c.iPrnSortNo).Count())
                {
                    int iOrder = 1;
                    string sSql = "";
                    foreach (var item in currItemSet.OrderBy(c => c.iPrnSortNo))
                    {
                        item.iPrnSortNo = iOrder;
                        sSql = sSql + "update t_print_item_set set iPrnSortNo = " + iOrder.ToString() + " where sMemo = '" + QuoteSqlText(item.sMemo) +
                        "' and sRepName = '" + QuoteSqlText(sRepName) + "';";
                        iOrder++;
                    }
                    DbHelper.ExecuteSql(sSql);

                    currItemSet = GetRepAreaDBItemSetList(sRepName, iRepType, iAreaSort);
                    iCurrPrnSortNo = currItemSet.Find(c => c.sMemo == sMemo).iPrnSortNo.Value;
                }

                //以下是获取当前行的排序
                foreach (PrnItemSet tmpPrnItemSet in currItemSet)
                {
                    if (tmpPrnItemSet.sMemo == sMemo)
                    {
                        curRow = iCurrSortNo;
                        break;
                    }
                    iCurrSortNo++;
                }
                // The item moves to the next list position unless it is already at position
                // count-1. In that case the target is its own number.
                if (curRow < iMaxPrnSortNo - 1) curRow++;
                iNewPrnSortNo = currItemSet[curRow].iPrnSortNo.Value;

                //开始修改打印顺序
                sql = "";
                //设置当前位置打印序号为不可能的数字
                sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} and sMemo = '{5}';", 9999, iCurrPrnSortNo, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort, QuoteSqlText(sMemo));
                //设置下一打印序号为当前序号
                sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} ;", iCurrPrnSortNo, iNewPrnSortNo, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort);
                //设置当前位置不可能的序号为下一打印位置的序号
                if (iCurrPrnSortNo == iNewPrnSortNo)
                    sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} ;", iNewPrnSortNo + 1, 9999, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort);
                else
                    sql += string.Format("update t_print_item_set set iPrnSortNo = {0} where iPrnSortNo = {1} and sStoreid = {2} and sRepName = '{3}' and iAreaSort = {4} ;", iNewPrnSortNo, 9999, CommBusiness.systemParam.sid, QuoteSqlText(sRepName), iAreaSort);

                // The swap mirrors PrnItemMoveUp. Example: moving sort number 2 down in 1..3 turns
                // 2 into 9999, 3 into 2, and 9999 into 3. For the last item, the target equals its
                // own number, so it ends one higher, for example 3 becomes 4.
                DbHelper.ExecuteSql(sql);

            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("下移异常:" + ex.Message);
            }
        }
        #endregion

        //转义SQL字符串中的单引号
        private static string QuoteSqlText(string sText)
        {
            // Null becomes an empty string, and each single quote is doubled so the text can sit
            // inside a quoted SQL literal. For example, a'b becomes a''b.
            return sText == null ? "" : sText.Replace("'", "''");
        }
    }
}
