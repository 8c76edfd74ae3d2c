/*
 * Turns a sale and its detail rows into the ordered lines of a printed ticket, each line a
 * PrnTicketInfo carrying its text, font number, bold flag, height multiple and underline flag.
 * UserDefMakeCDDTickInfo lays the ticket out from stored item settings for three areas: header,
 * one block per detail row, and footer. It fills each item's value by item name and places
 * consecutive items side by side as columns, and an item whose iAutoWordrap is 1 closes the row.
 * MakeCDDTickInfo instead writes a fixed layout for a single detail line, reading line width and
 * memo options from the shared CommBusiness.sysPrnParam. SettingPrnItemSetAutoWarpAndWidth
 * rewrites footer item widths and wrap flags so that ordinary items pair two per line on 40- or
 * 42-character printers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using System.Data;
using Models.DBModels;
using SeviceLayer;

using System.Drawing.Printing;
using Models.PrintModels;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
   {

        #region SettingPrnItemSetAutoWarpAndWidth 设置明晰列表头的换行和行宽
        /// <summary>
        ///  设置明晰列表头的换行和行宽
        ///   明细表头：序号，名称，单位，数量，单价，金额
        ///  明细默认列宽
        ///  ItemWidht:8,23,8,8,8,10
        /// </summary>
        /// <param name="prnReceipt"></param>
        /// <param name="prnSendParam"></param>
        /// <param name="tableEndList"></param>
        private static void SettingPrnItemSetAutoWarpAndWidth(PrinterParam prnReceipt, PrnSendModel prnSendParam, List<PrnItemSet> tableEndList)
        {
            // Null arguments or an empty item list return at once, and no item is changed.
            if (tableEndList == null || tableEndList.Count <= 0 ||
                 prnReceipt == null || prnSendParam == null)
            {
                return;
            }

            // Pairing runs only when PrnHeadEndSolid is not "1"; otherwise every item keeps its
            // stored width and wrap flag.
            if (prnReceipt.PrnHeadEndSolid != "1")
            {
                int tmpWdith = 0;
                // PrnWordWidth is read as the line width in characters, as MakeCDDTickInfo uses it
                // for its dashed rules. int.Parse throws on non-numeric text, and there is no
                // catch here, so that exception reaches the caller.
                tmpWdith = int.Parse(prnReceipt.PrnWordWidth);
                // Only widths 40 and 42 are rearranged; any other width falls to default and
                // leaves the items as stored.
                switch (tmpWdith)
                {
                    case 42:
                    case 40:
                        {
                            // The sorted copy holds the same PrnItemSet objects, so the width and
                            // wrap changes below apply to the items in tableEndList, while that
                            // list's own order is unchanged.
                            List<PrnItemSet> tmpTableEnd = tableEndList.OrderBy(p => p.iPrnSortNo).ToList();

                            // preSet is the left half of an open pair that is still waiting for a
                            // partner. order is 0 when the next ordinary item starts a pair and 1
                            // when it completes one.
                            PrnItemSet preSet = null;
                            int order = 0;
                            for (int i = 0; i < tmpTableEnd.Count; i++)
                            {
                                PrnItemSet item = tmpTableEnd[i];

                                // Blank names, the footer separator and ticket-tail items are
                                // passed over without touching preSet or order, so the items on
                                // either side of them can still form a pair.
                                if (string.IsNullOrWhiteSpace(item.sItemName) ||
                                    item.sItemName.Equals("表尾区分隔线") ||
                                    item.sItemName.Contains("票尾"))
                                {
                                    continue;
                                }
                                else if (item.iSolid == 1 ||
                                              item.sItemName.Equals("应收金额") || item.sItemName.Equals("應收金額") || item.sItemName.Equals("AmountReceive") ||
                                              item.sItemName.Equals("时间") || item.sItemName.Equals("時間") || item.sItemName.Equals("PayTime"))
                                {
                                    // Bold items and the amount-received and time items, in any of
                                    // their three spellings, break the pairing. The item itself
                                    // keeps its stored settings. An open left half is made to wrap
                                    // at full width so that it prints alone, and the next ordinary
                                    // item starts a new pair.
                                    if (preSet != null)
                                    {
                                        // Only a left half that still has wrapping off is widened;
                                        // one already set to wrap keeps its width.
                                        if (preSet.iAutoWordrap == 0)
                                        {
                                            preSet.iAutoWordrap = 1;
                                            preSet.iItemWidth = tmpWdith;
                                        }
                                        preSet = null;
                                    }
                                    order = 0;
                                }
                                else
                                {
                                    // Worked example at width 42: the first ordinary item gets
                                    // width 21 and wrap 0, so the next column joins its line. The
                                    // second gets 21 and wrap 1, which closes the line at 42
                                    // characters. Since only 40 and 42 reach this code, the halves
                                    // are 20 or 21 with no remainder.
                                    if (order % 2 == 0)
                                    {
                                        item.iAutoWordrap = 0;
                                        item.iItemWidth = tmpWdith / 2;
                                        order = 1;
                                        preSet = item;
                                    }
                                    else
                                    {
                                        item.iAutoWordrap = 1;
                                        item.iItemWidth = tmpWdith / 2;
                                        order = 0;
                                        // The pair is complete, so nothing is left waiting for a
                                        // partner.
                                        preSet = null;
                                    }
                                }

                            }

                        }
                        break;
                    default:
                        break;

                }
            }

            return;

        }
        #endregion
        #region UserDefMakeCDDTickInfo
        /// <summary>
        /// UserDefMakeCDDTickInfo
        /// </summary>
        /// <returns></returns>
        private static List<PrnTicketInfo> UserDefMakeCDDTickInfo(t_sale_master_Model TmpSaleMaster, List<t_sale_detail_Model> TmpDetailList, t_bi_print_info_Model tmpPrintInfo)
        {
            // Each list is replaced at once by a lookup. All three lookups use the report name
            // from tmpPrintInfo and PrnSetFlag.Start and differ only in the area field: header,
            // detail and footer. These calls run before the try, so an exception here, such as one
            // from a null tmpPrintInfo, reaches the caller.
            List<PrnItemSet> tableStartItemSetList = new List<PrnItemSet>();
            List<PrnItemSet> tableProductItemSetList = new List<PrnItemSet>();
            List<PrnItemSet> tableEndItemSetList = new List<PrnItemSet>();
            tableStartItemSetList = GetRepDBAreaItemSetList(tmpPrintInfo.sPrnRepName, (int)PrnSetFlag.Start, (int)PrnRepField.Pmh);
            tableProductItemSetList = GetRepDBAreaItemSetList(tmpPrintInfo.sPrnRepName, (int)PrnSetFlag.Start, (int)PrnRepField.PmhMx);
            tableEndItemSetList = GetRepDBAreaItemSetList(tmpPrintInfo.sPrnRepName, (int)PrnSetFlag.Start, (int)PrnRepField.End);

            // Collects the output lines in print order. It is returned even when an exception
            // stops the build, and then holds only the lines made before the failure.
            List<PrnTicketInfo> PrnCDDTicketInfoColllist = new List<PrnTicketInfo>();
            try
            {
                // Passed by ref to PrnItemWordCutAndLine and carried from item to item; nothing
                // else in this method reads it.
                int RDrawstringF_FontSize = 1;
                //正在打印的列的序号
                int ItemOrder = 1;
                // sReturn is the text for the current item, including any label prefix.
                // sPrintString receives the fitted text from PrnItemWordCutAndLine before it is
                // cut into the column's lines.
                string sReturn = "";
                string sPrintString = "";
                // Chooses between printing each item's stored sItemValue as is and filling the
                // value from the sale by item name. Because it is false here, every area takes the
                // fill branches.
                bool bSetPrnInfo = false;

                List<String> ColListStr = new List<string>();
                // ColListStrList holds one list of lines for each column of the row being built.
                // colitemwidthlist holds their widths at the same indexes, which the padding
                // needs. ItemOrder, the 1-based column position, always equals
                // ColListStrList.Count after an item is added, and the loops below rely on that.
                List<List<String>> ColListStrList = new List<List<string>>();

                List<String> ColLineStr = new List<string>();
                List<int> colitemwidthlist = new List<int>();
                List<int> oItemSolid = new List<int>();

                // iItemReq is the height of the finished row in lines, taken from its tallest
                // column. iMaxReq is reused two ways: first as a 1/0 flag for whether the current
                // item has a value to print, then as the signed gap between a column's line count
                // and the row height.
                int iItemReq = 1;
                int iMaxReq = 1;
                // sStrLine stays empty, so the padding added to short columns is built from an
                // empty string at each column's width.
                string sStrLine = "";
                string sLineFormat = "";

                ColListStr.Clear();
                ColListStrList.Clear();
                ColLineStr.Clear();
                colitemwidthlist.Clear();
                oItemSolid.Clear();

                // Header area: each item becomes a column, and the columns collected so far are
                // printed as one or more lines when an item with iAutoWordrap 1 arrives.
                foreach (PrnItemSet printitem in tableStartItemSetList)
                {
                    sReturn = "";
                    if (bSetPrnInfo)
                    {
                        // 设置了打印份中的数据
                        // 显示单据自定义的打印样式
                        if (printitem.iItemValueType == 1)
                        {
                            printitem.sItemValue = NumsFormatStr((int)printitem.iItemDigits, printitem.sItemValue);
                        }
                        // 设置是否打印项目名称
                        if (printitem.iItemNamePrnYN == 0)
                        {
                            sReturn = printitem.sItemValue;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(printitem.sUserDefStr))
                            {
                                sReturn = printitem.sItemValue;
                            }
                            else
                            {
                                sReturn = printitem.sUserDefStr + ":" + printitem.sItemValue;
                            }
                        }
                    }
                    else
                    {
                        // Known names take their values from the store info, the print parameters
                        // or the sale master. Any other name keeps the sItemValue already on the
                        // setting.
                        switch (printitem.sItemName)
                        {
                            case "店名":
                                { 
                                    printitem.sItemValue = CommBusiness.systemParam.StoreInfo.name;
                                    break;
                                }
                            case "抬头":
                                {
                                    printitem.sItemValue = CommBusiness.sysPrnParam.PMHTicketTitle;
                                    break;
                                }
                            case "桌台号":
                                {
                                    printitem.sItemValue = TmpSaleMaster.tableno;
                                    break;
                                }
                            case "收银员":
                                {
                                    printitem.sItemValue = TmpSaleMaster.cashname;
                                    break;
                                }
                            case "收银时间":
                                {
                                    // The cashier time is the local clock at the moment the ticket
                                    // is built, not a time taken from the sale record.
                                    printitem.sItemValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    break;
                                }
                            case "单号":
                                {
                                    printitem.sItemValue = TmpSaleMaster.billno;
                                    break;
                                }
                            case "备注":
                                {
                                    printitem.sItemValue = TmpSaleMaster.memo;
                                    break;
                                }
                        }
                        // 显示单据自定义的打印样式
                        if (printitem.iItemValueType == 1)
                        {
                            // iItemValueType 1 marks a numeric value, which NumsFormatStr
                            // reformats using iItemDigits.
                            printitem.sItemValue = NumsFormatStr((int)printitem.iItemDigits, printitem.sItemValue);
                        }

                        // This flag feeds the first-column skip below; a whitespace-only value
                        // counts as empty.
                        if (string.IsNullOrWhiteSpace(printitem.sItemValue))
                        {
                            iMaxReq = 0;
                        }
                        else
                        {
                            iMaxReq = 1;
                        }

                        // 设置是否打印项目名称
                        if (printitem.iItemNamePrnYN == 0)
                        {
                            sReturn = printitem.sItemValue;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(printitem.sUserDefStr))
                            {
                                sReturn = printitem.sItemValue;
                            }
                            else
                            {
                                sReturn = printitem.sUserDefStr + ":" + printitem.sItemValue;
                            }
                        }
                        // The title item prints its label text when one is set and its value
                        // otherwise, never the "label:value" form.
                        if (printitem.sItemName == "标题")
                        {
                            sReturn = string.IsNullOrWhiteSpace(printitem.sUserDefStr) ? printitem.sItemValue : printitem.sUserDefStr;
                        }
                    }

                    // 第一列，并且，打印空项(=0)的情况下，跳过打印控制符的向前移
                    if (ItemOrder == 1 && iMaxReq == 0)
                    {
                        // An empty item in the first column that would also close the row is
                        // dropped before it becomes a column. No blank line is printed, and
                        // ItemOrder stays 1. An empty item that does not close the row, or that is
                        // not first, still takes up a column.
                        if (printitem.iAutoWordrap == 1 && bSetPrnInfo == false)
                        {
                            continue;
                        }
                    }

                    #region 自动取消换行和根据设置加下划线 标题向后移动
                    // PrnItemWordCutAndLine writes the fitted text into sPrintString.
                    // SplitStrByLen then cuts it into lines of iItemWidth aligned by iPrnAlign,
                    // which become this item's column.
                    PrnItemWordCutAndLine(sReturn, (int)printitem.iItemWidth, (int)printitem.iOverWidth,
                                    ref sPrintString, ref RDrawstringF_FontSize);
                    ColLineStr = SplitStrByLen(sPrintString, (int)printitem.iItemWidth, (int)printitem.iPrnAlign);
                    ColListStrList.Add(ColLineStr);
                    // The width is stored at the same index as the column so that the padding
                    // below can use it.
                    colitemwidthlist.Add((int)printitem.iItemWidth);

                    //自动取消换行
                    //实际打印的行数
                    if (printitem.iAutoWordrap == 1)
                    {
                        // Row height is the longest column. Example: two columns of width 21,
                        // where the left value needs 2 lines and the right 1, give iItemReq 2.
                        iItemReq = 1;
                        for (int i = 0; i < ItemOrder; i++)
                        {
                            if (ColListStrList[i].Count >= iItemReq)
                            {
                                iItemReq = ColListStrList[i].Count;
                            }
                        }

                        //设置值
                        for (int i = 0; i < ItemOrder; i++)
                        {
                            // Shorter columns are padded up to the row height. In the example, the
                            // right column gets one padding entry, so every column then has
                            // iItemReq entries and index T below stays in range.
                            iMaxReq = ColListStrList[i].Count - iItemReq;
                            if (iMaxReq < 0)
                            {
                                for (int j = 0; j < 0 - iMaxReq; j++)
                                {
                                    ColListStrList[i].Add(StringExtensions.SubStringByCharRight(sStrLine, colitemwidthlist[i], " "));
                                }
                            }
                        }


                        //真正输出打印
                        for (int T = 0; T < iItemReq; T++)
                        {
                            // Printed line T joins entry T of each column from left to right; the
                            // example yields two lines of 42 characters' worth of columns.
                            sLineFormat = "";
                            for (int J = 0; J < ItemOrder; J++)
                            {
                                sLineFormat += ColListStrList[J][T];
                            }

                            ColListStr.Add(sLineFormat);

                            PrnTicketInfo prnTick = new PrnTicketInfo();
                            prnTick.sPrnLineStr = sLineFormat;
                            // Only the header item named 列表头 is underlined. Font, bold and height
                            // come from the item that closed the row and apply to the whole line,
                            // not to each column.
                            prnTick.iUnderLine = printitem.sItemName == "列表头" ? 1 : 0;
                            prnTick.iPrnFontNo = (int)printitem.iPrnFontNo;
                            prnTick.iSolid = (int)printitem.iSolid;
                            prnTick.iHeigtTimes = (int)printitem.iHeigtTimes;
                            PrnCDDTicketInfoColllist.Add(prnTick);
                        }
                        // Set to 0 so that the increment at the end of the loop starts the next
                        // row at column 1.
                        ItemOrder = 0;

                        colitemwidthlist.Clear();
                        oItemSolid.Clear();
                        ColListStrList.Clear();
                    }


                    // This also runs for items that do not close a row, moving to the next column
                    // position.
                    ItemOrder++;
                    #endregion
                }
                //删除临时列表
                ColListStrList.Clear();
                // Columns from a header row that no wrap item closed are discarded here without
                // being printed. Detail layout then starts at column 1.
                ColListStr.Clear();
                colitemwidthlist.Clear();
                oItemSolid.Clear();

                ItemOrder = 1;

                // The count starts at 1 and is replaced by the number of detail rows when a list
                // is given; an empty list gives no passes.
                int iDataReportCount = 1; // 要循环打印的次数

                if (TmpDetailList != null)
                {
                    iDataReportCount = TmpDetailList.Count;
                }

                decimal dQty = 0;


                // Every detail row runs through all detail items in the same column and row scheme
                // as the header. ItemOrder is not reset between detail rows, so a row left open at
                // the end of one detail continues into the next.
                for (int iLoop = 0; iLoop < iDataReportCount; iLoop++)
                {
                    dQty += TmpDetailList[iLoop].qty;
                    // 根据预定的模式输出值
                    ///绘制明细项目
                    foreach (PrnItemSet printitem in tableProductItemSetList)
                    {
                        // 置对应的明细的值
                        // 同样分为两种情况， 如果是设置，则直接取--> Label的值传过来
                        // 如果是设置的，则取默认值
                        if (!bSetPrnInfo)
                        {
                            // Values come from the current detail row. 序号 is the 1-based row
                            // number, and the quantity, amount and price are formatted "0.00"; for
                            // example, 2 becomes "2.00".
                            switch (printitem.sItemName)
                            {
                                case "序号":
                                    {
                                        printitem.sItemValue = (iLoop + 1).ToString();
                                        break;
                                    }
                                case "品名":
                                    {
                                        printitem.sItemValue = TmpDetailList[iLoop].productname;
                                        break;
                                    }
                                case "数量":
                                    {
                                        printitem.sItemValue = TmpDetailList[iLoop].qty.ToString("0.00");
                                        break;
                                    }
                                case "单位":
                                    {
                                        printitem.sItemValue = TmpDetailList[iLoop].unit;
                                        break;
                                    }
                                case "金额":
                                    {
                                        printitem.sItemValue = TmpDetailList[iLoop].rramt.ToString("0.00");
                                        break;
                                    }
                                case "单价":
                                    {
                                        printitem.sItemValue = TmpDetailList[iLoop].rrprice.ToString("0.00");
                                        break;
                                    }
                                case "做法":
                                    {
                                        printitem.sItemValue = TmpDetailList[iLoop].memodata;
                                        break;
                                    }
                                case "规格":
                                    {
                                        // A blank spec gives an empty string, so the emptiness
                                        // check below treats it like a missing value.
                                        if (string.IsNullOrWhiteSpace(TmpDetailList[iLoop].ProductSpecInfo))
                                        {
                                            printitem.sItemValue = "";
                                        }
                                        else
                                        {
                                            printitem.sItemValue = TmpDetailList[iLoop].ProductSpecInfo;
                                        }
                                        break;
                                    }

                            }
                        }
                        // 显示单据自定义的打印样式
                        if (printitem.iItemValueType == 1)
                        {
                            printitem.sItemValue = NumsFormatStr((int)printitem.iItemDigits, printitem.sItemValue);
                        }

                        if (string.IsNullOrWhiteSpace(printitem.sItemValue))
                        {
                            iMaxReq = 0;
                        }
                        else
                        {
                            iMaxReq = 1;
                        }
                        // Only the cooking-method item gets the label prefix. All other detail
                        // items print the value alone, whatever iItemNamePrnYN says.
                        if (printitem.sItemName == "做法")
                        {
                            if (string.IsNullOrWhiteSpace(printitem.sUserDefStr))
                            {
                                sReturn = printitem.sItemValue;
                            }
                            else
                            {
                                sReturn = printitem.sUserDefStr + ":" + printitem.sItemValue;
                            }
                        }
                        else
                        {
                            sReturn = printitem.sItemValue;
                        }
                        // The same rule as in the header: an empty first column that would close
                        // the row is skipped, so no blank line is printed for it.
                        if (ItemOrder == 1 && iMaxReq == 0)
                        {
                            // 明细项目全部合计行, 即为第一列，并且，打印空项(=0)的情况下，跳过打印控制符的向前移
                            if (printitem.iAutoWordrap == 1 && bSetPrnInfo == false)
                            {
                                continue;
                            }
                        }
                        if (printitem.sItemName == "备用项目")
                        {
                            // ColLineStr may still point at a list already added to
                            // ColListStrList, so a new list is started for this column.
                            ColLineStr = new List<string>();
                            // Each comma-separated piece becomes its own line with two leading
                            // spaces and no width cutting; for example, "a,b" gives "  a" and "
                            // b". The column's padding width is iSumWidth rather than iItemWidth.
                            string[] rezStr = sReturn.Split(',');
                            foreach (string rez in rezStr)
                            {
                                ColLineStr.Add("  " + rez);
                            }
                            ColListStrList.Add(ColLineStr);
                            colitemwidthlist.Add((int)printitem.iSumWidth);
                        }
                        else
                        {
                            PrnItemWordCutAndLine(sReturn, (int)printitem.iItemWidth, (int)printitem.iOverWidth,
                                  ref sPrintString, ref RDrawstringF_FontSize);

                            ColLineStr = SplitStrByLen(sPrintString, (int)printitem.iItemWidth, (int)printitem.iPrnAlign);

                            ColListStrList.Add(ColLineStr);
                            colitemwidthlist.Add((int)printitem.iItemWidth);
                        }

                        //自动取消换行
                        if (printitem.iAutoWordrap == 1)
                        {
                            // 实际打印的行数
                            // 最大的行数赋给iItemReq
                            iItemReq = 1;
                            // 找出最大行数
                            for (int i = 0; i < ItemOrder; i++)
                            {
                                // Any column may be the tallest; with >= the count is taken again
                                // on ties, which leaves the same height.
                                if (ColListStrList[i].Count >= iItemReq)
                                {
                                    iItemReq = ColListStrList[i].Count;
                                }
                            }


                            //设置值， 保持打印行数的一致性
                            for (int i = 0; i < ItemOrder; i++)
                            {
                                iMaxReq = ColListStrList[i].Count - iItemReq;
                                if (iMaxReq < 0)
                                {
                                    for (int j = 0; j < 0 - iMaxReq; j++)
                                    {
                                        ColListStrList[i].Add(StringExtensions.SubStringByCharRight(sStrLine, colitemwidthlist[i], " "));
                                    }
                                }
                            }

                            //真正输出打印
                            for (int T = 0; T < iItemReq; T++)
                            {
                                sLineFormat = "";
                                for (int J = 0; J < ItemOrder; J++)
                                {
                                    sLineFormat += ColListStrList[J][T];
                                }

                                ColListStr.Add(sLineFormat);
                                PrnTicketInfo prnTick = new PrnTicketInfo();
                                prnTick.sPrnLineStr = sLineFormat;
                                // Detail lines are never underlined.
                                prnTick.iUnderLine = 0;
                                prnTick.iPrnFontNo = (int)printitem.iPrnFontNo;
                                prnTick.iSolid = (int)printitem.iSolid;
                                prnTick.iHeigtTimes = (int)printitem.iHeigtTimes;
                                PrnCDDTicketInfoColllist.Add(prnTick);

                            }
                            // Resets the column state so the next detail item starts a fresh row.
                            ItemOrder = 0;
                            colitemwidthlist.Clear();
                            oItemSolid.Clear();
                            ColListStrList.Clear();

                            colitemwidthlist.Clear();
                            oItemSolid.Clear();
                            ColListStrList.Clear();
                        }
                        ItemOrder++;
                    }

                }

                //删除临时列表
                ColListStrList.Clear();
                ColListStr.Clear();
                colitemwidthlist.Clear();
                oItemSolid.Clear();

                ItemOrder = 1;

                // With no footer list, the ticket holds only the header and detail lines.
                if (tableEndItemSetList == null)
                {
                    return PrnCDDTicketInfoColllist;
                }

                ///绘制台尾项目
                foreach (PrnItemSet printitem in tableEndItemSetList)
                {
                    sReturn = "";
                    if (bSetPrnInfo)
                    {
                        // 显示单据自定义的打印样式
                        if (printitem.iItemValueType == 1)
                        {
                            printitem.sItemValue = NumsFormatStr((int)printitem.iItemDigits, printitem.sItemValue);
                        }
                        // 设置是否打印项目名称
                        if (printitem.iItemNamePrnYN == 0)
                        {
                            sReturn = printitem.sItemValue;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(printitem.sUserDefStr))
                            {
                                sReturn = printitem.sItemValue;
                            }
                            else
                            {
                                sReturn = printitem.sUserDefStr + ":" + printitem.sItemValue;
                            }
                        }
                    }
                    else
                    {
                        switch (printitem.sItemName)
                        {
                            // Totals are summed over all detail rows and formatted "0.00". A null
                            // TmpDetailList makes Sum throw ArgumentNullException, which the catch
                            // below logs.
                            case "合计金额":
                                {
                                    printitem.sItemValue = TmpDetailList.Sum(a => a.rramt).ToString("0.00");
                                    break;
                                }
                            case "合计数量":
                                {
                                    printitem.sItemValue = TmpDetailList.Sum(a => a.qty).ToString("0.00");
                                    break;
                                }
                        }
                        // 显示单据自定义的打印样式
                        if (printitem.iItemValueType == 1)
                        {
                            printitem.sItemValue = NumsFormatStr((int)printitem.iItemDigits, printitem.sItemValue);
                        }


                        if (string.IsNullOrWhiteSpace(printitem.sItemValue))
                        {
                            iMaxReq = 0;
                        }
                        else
                        {
                            // A numeric value equal to zero counts as empty, so a zero total in
                            // the first column of a closing item is not printed. Text that is not
                            // a number makes Convert.ToDecimal throw FormatException, which ends
                            // the build through the catch.
                            if (printitem.iItemValueType == 1 && System.Convert.ToDecimal(printitem.sItemValue) == 0)
                            {
                                // 金额为0不打印
                                iMaxReq = 0;
                            }
                            else
                            {
                                iMaxReq = 1;
                            }
                        }

                        // 设置是否打印项目名称
                        if (printitem.iItemNamePrnYN == 0)
                        {
                            sReturn = printitem.sItemValue;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(printitem.sUserDefStr))
                            {
                                sReturn = printitem.sItemValue;
                            }
                            else
                            {
                                sReturn = printitem.sUserDefStr + ":" + printitem.sItemValue;
                            }
                        }
                    }

                    // 第一列，并且，打印空项(=0)的情况下，跳过打印控制符的向前移
                    if (ItemOrder == 1 && iMaxReq == 0)
                    {

                        if (printitem.iAutoWordrap == 1 && bSetPrnInfo == false)
                        {
                            continue;
                        }
                    }

                    #region 自动取消换行和根据设置加下划线
                    // The footer columns are built, padded and joined exactly as in the header,
                    // without underlining.
                    PrnItemWordCutAndLine(sReturn, (int)printitem.iItemWidth, (int)printitem.iOverWidth,
                                    ref sPrintString, ref RDrawstringF_FontSize);

                    ColLineStr = SplitStrByLen(sPrintString, (int)printitem.iItemWidth, (int)printitem.iPrnAlign);

                    ColListStrList.Add(ColLineStr);
                    colitemwidthlist.Add((int)printitem.iItemWidth);

                    //自动取消换行

                    if (printitem.iAutoWordrap == 1)
                    {
                        // 实际打印的行数
                        iItemReq = 1;
                        for (int i = 0; i < ItemOrder; i++)
                        {
                            if (ColListStrList[i].Count >= iItemReq)
                            {
                                iItemReq = ColListStrList[i].Count;
                            }
                        }

                        //设置值
                        for (int i = 0; i < ItemOrder; i++)
                        {
                            iMaxReq = ColListStrList[i].Count - iItemReq;
                            if (iMaxReq < 0)
                            {
                                for (int j = 0; j < 0 - iMaxReq; j++)
                                {
                                    ColListStrList[i].Add(StringExtensions.SubStringByCharRight(sStrLine, colitemwidthlist[i], " "));
                                }
                            }
                        }

                        //真正输出打印
                        for (int T = 0; T < iItemReq; T++)
                        {
                            sLineFormat = "";
                            for (int J = 0; J < ItemOrder; J++)
                            {
                                sLineFormat += ColListStrList[J][T];
                            }

                            ColListStr.Add(sLineFormat);

                            PrnTicketInfo prnTick = new PrnTicketInfo();
                            prnTick.sPrnLineStr = sLineFormat;
                            prnTick.iUnderLine = 0;
                            prnTick.iPrnFontNo = (int)printitem.iPrnFontNo;
                            prnTick.iSolid = (int)printitem.iSolid;
                            prnTick.iHeigtTimes = (int)printitem.iHeigtTimes;
                            PrnCDDTicketInfoColllist.Add(prnTick);

                        }
                        ItemOrder = 0;
                        colitemwidthlist.Clear();
                        oItemSolid.Clear();
                        ColListStrList.Clear();
                    }


                    ItemOrder++;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception from the three areas is logged with its message only. The method
                // then returns the lines built so far, so callers get a partial ticket rather than
                // an error.
                Log4NetService.NotesToFile("生成PrnCDDTicketList异常:" + ex.Message);
            }

            return PrnCDDTicketInfoColllist;
        }
        #endregion
        /// <summary>
        /// Builds a fixed kitchen ticket for one detail line, without stored item settings. In
        /// order it adds the heading, table number, bill number, an optional pickup number,
        /// cashier, time, a dashed rule, the product lines, optional memo lines and a closing rule.
        /// It has no catch, so a non-numeric PrnWordWidth makes int.Parse throw to the caller.
        /// </summary>
        private static List<PrnTicketInfo> MakeCDDTickInfo(t_sale_master_Model TmpSaleMaster, t_sale_detail_Model TmpDetail)
        {
            string sPrintStr = "";

            PrinterParam prnReceipt = new PrinterParam();
            // prnReceipt refers to the same shared settings object as CommBusiness.sysPrnParam, so
            // widths read through either name agree.
            prnReceipt = CommBusiness.sysPrnParam;

            List<PrnTicketInfo> tickInfo = new List<PrnTicketInfo>();

            PrnTicketInfo tmChg = new PrnTicketInfo();//创建本条打印数据
            // The heading is bold and uses font 18, while the info lines below use 16 and the time
            // uses 12.
            sPrintStr = "    厨打单    ";
            tmChg.sPrnLineStr = sPrintStr;
            tmChg.iUnderLine = 0;
            tmChg.iPrnFontNo = 18;
            tmChg.iSolid = 1;
            tmChg.iHeigtTimes = 1;
            tickInfo.Add(tmChg);

            PrnTicketInfo orderInfo = new PrnTicketInfo();
            sPrintStr = "桌台号：" + TmpSaleMaster.tableno;
            orderInfo.sPrnLineStr = sPrintStr;
            orderInfo.iUnderLine = 0;
            orderInfo.iPrnFontNo = 16;
            orderInfo.iSolid = 0;
            orderInfo.iHeigtTimes = 1;
            tickInfo.Add(orderInfo);

            PrnTicketInfo orderInfo2 = new PrnTicketInfo();
            sPrintStr = "单号：" + TmpSaleMaster.billno;
            orderInfo2.sPrnLineStr = sPrintStr;
            orderInfo2.iUnderLine = 0;
            orderInfo2.iPrnFontNo = 16;
            orderInfo2.iSolid = 0;
            orderInfo2.iHeigtTimes = 1;
            tickInfo.Add(orderInfo2);

            // The pickup number is printed only when deliverytype is 1 and flowno is not blank.
            if (TmpSaleMaster.deliverytype == 1 && !string.IsNullOrWhiteSpace(TmpSaleMaster.flowno))
            {
                PrnTicketInfo flowinfo = new PrnTicketInfo();
                sPrintStr = "自提号：" + TmpSaleMaster.flowno;
                flowinfo.sPrnLineStr = sPrintStr;
                flowinfo.iUnderLine = 0;
                flowinfo.iPrnFontNo = 16;
                flowinfo.iSolid = 0;
                flowinfo.iHeigtTimes = 1;
                tickInfo.Add(flowinfo);
            }
            PrnTicketInfo cashinfo = new PrnTicketInfo();
            sPrintStr = "收银员：" + TmpSaleMaster.cashname;
            cashinfo.sPrnLineStr = sPrintStr;
            cashinfo.iUnderLine = 0;
            cashinfo.iPrnFontNo = 16;
            cashinfo.iSolid = 0;
            cashinfo.iHeigtTimes = 1;
            tickInfo.Add(cashinfo);

            PrnTicketInfo cashDate = new PrnTicketInfo();
            // The time is the local clock when the ticket is built.
            sPrintStr = "收银时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            cashDate.sPrnLineStr = sPrintStr;
            cashDate.iUnderLine = 0;
            cashDate.iPrnFontNo = 12;
            cashDate.iSolid = 0;
            cashDate.iHeigtTimes = 1;
            tickInfo.Add(cashDate);

            PrnTicketInfo lintLine = new PrnTicketInfo();
            // The dashed rule is as long as PrnWordWidth; for example, width 42 gives 42 dashes
            // built by the helper from an empty string.
            sPrintStr = StringExtensions.SubStringByCharRight(string.Empty, int.Parse(prnReceipt.PrnWordWidth), "-");
            lintLine.sPrnLineStr = sPrintStr;
            lintLine.iUnderLine = 0;
            lintLine.iPrnFontNo = 10;
            lintLine.iSolid = 0;
            lintLine.iHeigtTimes = 1;
            tickInfo.Add(lintLine);

            //商品区
            List<string> productList = SplitStrByLen(TmpDetail.productname + "/" + TmpDetail.ProductSpecInfo, 18, 0);
            // The name and spec are joined with "/" and cut into pieces of width 18, and a missing
            // spec leaves a trailing "/". iDataOr counts the pieces from 1, so the quantity, sized
            // to 4 by SubStringByCharLeft, is added to the first piece only.
            int iDataOr = 1;
            foreach (string item in productList)
            {
                PrnTicketInfo printProduct = new PrnTicketInfo();
                if (iDataOr == 1)
                {
                    sPrintStr = item + StringExtensions.SubStringByCharLeft(TmpDetail.qty.ToString(), 4, " ");
                }
                else
                {
                    sPrintStr = item;
                }

                printProduct.sPrnLineStr = sPrintStr;
                printProduct.iUnderLine = 0;
                printProduct.iPrnFontNo = 16;
                printProduct.iSolid = 0;
                printProduct.iHeigtTimes = 1;
                tickInfo.Add(printProduct);
                iDataOr++;
            }


            // Memo lines appear only when memodata has text, and the 口味 label is prefixed to it.
            if (!string.IsNullOrWhiteSpace(TmpDetail.memodata))
            {
                // 取做法
                sPrintStr = "口味：" + TmpDetail.memodata;
                // 做法分行操作
                int mkPintLen = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth); ;
                // Memo line width depends on the printer. A driver printer not on USB uses
                // GetItemLen with font 16 or 9. Otherwise the width is divided by 4 for the big
                // font or 2 for the normal font, then truncated; width 42 gives 10 and 21.
                if (CommBusiness.sysPrnParam.PrnPortType == "驱动打印" &&
                CommBusiness.sysPrnParam.PrnDrvByUSB == "0")
                {
                    if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                    {
                        mkPintLen = GetItemLen(int.Parse(prnReceipt.PrnWordWidth), 16, false);

                    }
                    else
                    {
                        mkPintLen = GetItemLen(int.Parse(prnReceipt.PrnWordWidth), 9, false);
                    }
                }
                else if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                {
                    mkPintLen = int.Parse(System.Math.Truncate((double)mkPintLen / 4).ToString());

                }
                else
                {
                    mkPintLen = int.Parse(System.Math.Truncate((double)mkPintLen / 2).ToString());
                }

                // Each memo piece is one line, and its font, 16 or 9, matches the font used to
                // choose the width.
                List<string> mkStrList = SplitStrByLen(sPrintStr, mkPintLen, 0);
                foreach (string mkstr in mkStrList)
                {
                    PrnTicketInfo printMemoNameLine = new PrnTicketInfo();
                    printMemoNameLine.sPrnLineStr = mkstr;
                    printMemoNameLine.iUnderLine = 0;
                    if (CommBusiness.sysPrnParam.ElecPrnMemoBigFont == "1")
                    {
                        printMemoNameLine.iPrnFontNo = 16;
                    }
                    else
                    {
                        printMemoNameLine.iPrnFontNo = 9;
                    }

                    printMemoNameLine.iSolid = 0;
                    printMemoNameLine.iHeigtTimes = 1;
                    tickInfo.Add(printMemoNameLine);

                }
            }

            // A closing dashed rule of the same length as the one above ends the ticket.
            PrnTicketInfo LineEntity = new PrnTicketInfo();
            sPrintStr = StringExtensions.SubStringByCharRight(string.Empty, int.Parse(prnReceipt.PrnWordWidth), "-");
            LineEntity.sPrnLineStr = sPrintStr;
            LineEntity.iUnderLine = 0;
            LineEntity.iPrnFontNo = 10;
            LineEntity.iSolid = 0;
            LineEntity.iHeigtTimes = 1;
            tickInfo.Add(LineEntity);

            return tickInfo;
        }
    }
}
