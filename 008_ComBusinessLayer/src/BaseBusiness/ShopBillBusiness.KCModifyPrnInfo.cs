/*
 * Builds the ordered list of receipt lines for printing a stock-change bill: a loss report,
 * requisition, stock adjustment or other stock in/out, selected by the master's billtype and
 * outtype. GetBillKCModifyPrnInfo reads the line width and ticket title from
 * CommBusiness.sysPrnParam, and the store name, the SysUserModel price flags and the colour/size
 * flag from CommBusiness.systemParam. It then appends, in order: the title, the bill-type heading,
 * the header fields, a column header, a dashed rule, the lines for each item, a second rule, a
 * totals line and the print time. Column widths are computed from the configured width. Amount
 * columns appear only when the price flags allow them.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ComBusinessLayer.BaseBusiness
{
    #region 单据打印
    /// <summary>
    ///     单据打印接口类
    /// </summary>
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        /// <summary>
        ///     报损/领用/库存调整/其他出入库 打印信息
        /// </summary>
        /// <returns></returns>
        public List<PrnTicketInfo> GetBillKCModifyPrnInfo(t_kc_modify_master_Model info,
            List<t_kc_modify_detail_Model> list)
        {
            // A missing master or detail list yields null rather than an empty list, so callers
            // must check for null before printing.
            if (info == null || list == null) return null;
            // An empty detail list also returns null, so no ticket is printed without at least one
            // item row.
            if (list.Count <= 0) return null;
            // The 32 is overwritten on the next line. int.Parse throws if PrnWordWidth is null or
            // not numeric, and every column width below is derived from the parsed value.
            var width = 32;
            width = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
            var lstInfo = new List<PrnTicketInfo>();
            // 小票标题，未设置时取门店名称
            var title = "";
            // The configured ticket title takes priority. Only a null, empty or whitespace title
            // falls back to the store name.
            title = CommBusiness.sysPrnParam.PMHTicketTitle;
            if (string.IsNullOrWhiteSpace(title))
            {
                title = CommBusiness.systemParam.StoreInfo.name;
            }
            // The title and the bill-type heading share the same font, solid and height settings.
            // This sets them apart from the 0x8 font used by the table lines further down.
            var billtitle = new PrnTicketInfo
            {
                sPrnLineStr = title.SubStringByCharCenter(GetItemLen(width, 12) - 2, " "),
                iPrnFontNo = 0xc,
                iSolid = 1,
                iHeigtTimes = 2
            };
            lstInfo.Add(billtitle);
            var billtype = new PrnTicketInfo();
            // Picks the heading text from billtype: 1 loss report, 2 requisition, 3 stock
            // adjustment, 4 other stock in/out. For type 4, outtype 1 means outbound and any other
            // value means inbound. Unknown types fall back to the loss-report heading.
            switch (info.billtype)
            {
                case 1:
                    billtype.sPrnLineStr = "报损单"
                        .SubStringByCharCenter(GetItemLen(width, 12) - 2, " ");
                    break;
                case 2:
                    billtype.sPrnLineStr = "领用单"
                        .SubStringByCharCenter(GetItemLen(width, 12) - 2, " ");
                    break;
                case 3:
                    billtype.sPrnLineStr = "库存调整单"
                        .SubStringByCharCenter(GetItemLen(width, 12) - 2, " ");
                    break;
                case 4:
                    if (info.outtype == 1)
                        billtype.sPrnLineStr = "其它出入库(出库)"
                            .SubStringByCharCenter(GetItemLen(width, 12) - 2, " ");
                    else
                        billtype.sPrnLineStr = "其它出入库(入库)"
                            .SubStringByCharCenter(GetItemLen(width, 12) - 2, " ");
                    break;
                default:
                    billtype.sPrnLineStr = "报损单"
                        .SubStringByCharCenter(GetItemLen(width, 12) - 2, " ");
                    break;
            }
            billtype.iPrnFontNo = 0xc;
            billtype.iSolid = 1;
            billtype.iHeigtTimes = 2;
            lstInfo.Add(billtype);

            // The bill number, store, date and creator lines set only their text, so they keep
            // whatever default font values PrnTicketInfo has.
            var billno = new PrnTicketInfo
            {
                sPrnLineStr = "业务单号：" + info.billno
            };
            lstInfo.Add(billno);

            var billstore = new PrnTicketInfo();
            // The store-label prefix follows the same billtype and outtype mapping as the heading,
            // including the loss-report fallback. Every case prints the current store's name, not
            // a value taken from the bill.
            switch (info.billtype)
            {
                case 1:
                    billstore.sPrnLineStr = "报损门店：" + CommBusiness.systemParam.StoreInfo.name;
                    break;
                case 2:
                    billstore.sPrnLineStr = "领用门店：" + CommBusiness.systemParam.StoreInfo.name;
                    break;
                case 3:
                    billstore.sPrnLineStr = "调整门店：" + CommBusiness.systemParam.StoreInfo.name;
                    break;
                case 4:
                    if (info.outtype == 1)
                        billstore.sPrnLineStr = "出库门店：" + CommBusiness.systemParam.StoreInfo.name;
                    else
                        billstore.sPrnLineStr = "入库门店：" + CommBusiness.systemParam.StoreInfo.name;
                    break;
                default:
                    billstore.sPrnLineStr = "报损门店：" + CommBusiness.systemParam.StoreInfo.name;
                    break;
            }                                
            lstInfo.Add(billstore);

            var timestr = new PrnTicketInfo
            {
                sPrnLineStr = "制单日期：" + info.createtime
            };
            lstInfo.Add(timestr);
            var memo = new PrnTicketInfo
            {
                sPrnLineStr = "制单人：" + info.createname
            };
            lstInfo.Add(memo);
            // A recipient line is printed only for requisitions (billtype 2), and only when a
            // recipient name is present.
            if (info.billtype == 2 && !string.IsNullOrWhiteSpace(info.recipientname))
            {
                var r = new PrnTicketInfo
                {
                    sPrnLineStr = "领用人：" + info.recipientname
                };
                lstInfo.Add(r);
            }

            // The column header widths always add up to width. With width 32, the name column is
            // 32-22=10 and the stock column is 8. That leaves either one 14-wide quantity column
            // or a 6-wide quantity column plus an 8-wide amount column: 10+8+14 = 10+8+6+8 = 32.
            var tital = new PrnTicketInfo();
            switch (info.billtype)
            {
                // For loss reports, the amount column appears only when both newinpriceflag and
                // inpriceflag equal 1. Any other combination gives the quantity-only header.
                case 1:
                    if (CommBusiness.systemParam.SysUserModel.newinpriceflag != 1 ||
                        CommBusiness.systemParam.SysUserModel.inpriceflag != 1)
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + "报损数".SubStringByCharCenter(14, " ");
                    else
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + "报损数".SubStringByCharCenter(6, " ")
                                            + "报损金额".SubStringByCharLeft(8, " ");
                    break;
                case 2:
                    // Requisition and other stock-in/out headers hide the amount column when
                    // inpriceflag is 0, which matches the test used for the item rows.
                    tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                        + "库存数".SubStringByCharRight(8, " ")
                                        + (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "领用数".SubStringByCharCenter(14, " ")
                                        : "领用数".SubStringByCharCenter(6, " ") + "领用金额".SubStringByCharLeft(8, " "));
                    break;
                // Stock adjustments drop the amount column only when inpriceflag is exactly 0; any
                // other value shows it.
                case 3:
                    if (CommBusiness.systemParam.SysUserModel.inpriceflag == 0)
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + "变更数".SubStringByCharCenter(14, " ");
                    else
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + "变更数".SubStringByCharCenter(6, " ")
                                            + "变更金额".SubStringByCharLeft(8, " ");
                    break;
                // For type 4, outtype 1 gives outbound labels and every other outtype gives
                // inbound labels, mirroring the heading.
                case 4:
                    if (info.outtype == 1)
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "出库数".SubStringByCharCenter(14, " ")
                                            : "出库数".SubStringByCharCenter(6, " ") + "出库金额".SubStringByCharLeft(8, " "));
                    else
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "入库数".SubStringByCharCenter(14, " ")
                                            : "入库数".SubStringByCharCenter(6, " ") + "入库金额".SubStringByCharLeft(8, " "));
                    break;
                // Unknown bill types reuse the loss-report header and its two-flag test.
                default:
                    if (CommBusiness.systemParam.SysUserModel.newinpriceflag != 1 ||
                        CommBusiness.systemParam.SysUserModel.inpriceflag != 1)
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + "报损数".SubStringByCharCenter(14, " ");
                    else
                        tital.sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22, " ")
                                            + "库存数".SubStringByCharRight(8, " ")
                                            + "报损数".SubStringByCharCenter(6, " ")
                                            + "报损金额".SubStringByCharLeft(8, " ");
                    break;
            }
            tital.iPrnFontNo = 0x8;
            lstInfo.Add(tital);

            // An empty string sized to width with "-" gives a full-width dashed rule between the
            // header and the item rows.
            var line = new PrnTicketInfo
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(width, "-"),
                iPrnFontNo = 0x8
            };
            lstInfo.Add(line);
            // idx is the 1-based row number printed at the start of each item's first line.
            var idx = 1;
            foreach (var item in list)
            {
                // Each quantity is shown with two decimals, unless its default string form has
                // more than two digits after a dot. Examples: 1.5 becomes "1.50" and 3 becomes
                // "3.00", while 0.125 keeps three digits and prints "0.125". A value such as
                // 1.2345 is rounded to "1.235".
                var qty = item.qty.ToString();
                var stockqty = item.stockqty.ToString();
                // The split looks only for '.', so a default string without a dot always takes the
                // two-decimal branch.
                var qtyParts = qty.Split('.');
                var stockqtyParts = stockqty.Split('.');
                string qtyStr = string.Empty;
                string stockqtyStr = string.Empty;
                if (qtyParts.Length > 1)
                {
                    if (qty.Split('.')[1].Length > 2)
                        qtyStr = item.qty.ToString("0.000");
                    else
                        qtyStr = item.qty.ToString("0.00");

                }
                else
                {
                    qtyStr = item.qty.ToString("0.00");
                }

                // The stock quantity uses the same two-or-three-decimal rule, judged independently
                // of qty, so the two columns on one row can differ in precision.
                if (stockqtyParts.Length > 1)
                {
                    if (stockqty.Split('.')[1].Length > 2)
                        stockqtyStr = item.stockqty.ToString("0.000");
                    else
                        stockqtyStr = item.stockqty.ToString("0.00");

                }
                else
                {
                    stockqtyStr = item.stockqty.ToString("0.00");
                }

                // Size and unit are each appended in parentheses only when non-blank. For example,
                // name "Cola", size "500ml" and unit "can" give "Cola(500ml)(can)".
                var gg = "";
                if (!string.IsNullOrWhiteSpace(item.productsize))
                {
                    gg = gg + "(" + item.productsize + ")";
                }

                if (!string.IsNullOrWhiteSpace(item.productunit))
                {
                    gg = gg + "(" + item.productunit + ")";
                }
                // The first item line is the row number in a 3-wide column, then the name with its
                // size and unit sized to the remaining width-3, so it fills the full width.
                var aa = new PrnTicketInfo
                {
                    sPrnLineStr = idx.ToString().SubStringByCharRight(3, " ")
                                + (item.productname + gg).SubStringByCharRight(width - 3, " "),
                    iPrnFontNo = 0x8
                };
                lstInfo.Add(aa);
                // Wide paper (40 or more) fits the code and the figures on one line: 3 +
                // (width-25) + 8 + 14 = width. For example, width 48 gives a 23-wide code column.
                if (width >= 40)
                {
                    // Rows hide the amount only when inpriceflag is 0. This differs from the
                    // two-flag test that the loss-report header and totals use.
                    if (CommBusiness.systemParam.SysUserModel.inpriceflag == 0)
                    {
                        var ss = new PrnTicketInfo
                        {
                            sPrnLineStr = "".SubStringByCharRight(3, " ") +
                                      item.productcode.SubStringByCharRight(width - 25, " ")
                                      + stockqtyStr.SubStringByCharLeft(8, " ")
                                      + qtyStr.SubStringByCharLeft(14, " "),
                            iPrnFontNo = 0x8
                        };
                        lstInfo.Add(ss);
                    }
                    else
                    {
                        // With amounts shown, the 14-wide quantity column splits into 6 for
                        // quantity and 8 for the amount, which is formatted to two decimals.
                        var ss = new PrnTicketInfo
                        {
                            sPrnLineStr = "".SubStringByCharRight(3, " ") +
                                      item.productcode.SubStringByCharRight(width - 25, " ")
                                      + stockqtyStr.SubStringByCharLeft(8, " ")
                                      + qtyStr.SubStringByCharLeft(6, " ")
                                      + item.amt.ToString("0.00").SubStringByCharLeft(8, " "),
                            iPrnFontNo = 0x8
                        };
                        lstInfo.Add(ss);
                    }
                    
                }
                else
                {
                    // Narrow paper puts the product code on its own line and the figures on a
                    // second line. With width 32, the stock column is 32-17=15, and 3+15+14 = 32.
                    var ss = new PrnTicketInfo
                    {
                        sPrnLineStr = "".SubStringByCharRight(3, " ") +
                                 item.productcode.SubStringByCharRight(width - 3, " "),
                        iPrnFontNo = 0x8
                    };
                    lstInfo.Add(ss);
                    if (CommBusiness.systemParam.SysUserModel.inpriceflag == 0)
                    {
                        var ss1 = new PrnTicketInfo
                        {
                            sPrnLineStr = "".SubStringByCharRight(3, " ")
                                      + stockqtyStr.SubStringByCharLeft(width - 17, " ")
                                      + qtyStr.SubStringByCharLeft(14, " "),
                            iPrnFontNo = 0x8
                        };
                        lstInfo.Add(ss1);
                    }
                    else
                    {
                        // Same split as the wide layout: a 6-wide quantity and an 8-wide
                        // two-decimal amount take the place of the 14-wide quantity column.
                        var ss1 = new PrnTicketInfo
                        {
                            sPrnLineStr = "".SubStringByCharRight(3, " ")
                                      + stockqtyStr.SubStringByCharLeft(width - 17, " ")
                                      + qtyStr.SubStringByCharLeft(6, " ")
                                      + item.amt.ToString("0.00").SubStringByCharLeft(8, " "),
                            iPrnFontNo = 0x8
                        };
                        lstInfo.Add(ss1);
                    }   
                }
                // A colour and size line is added after each item only when GetColorSizeFlag()
                // returns the string "1". Missing colour or size values print as empty text after
                // their labels.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    var aa2 = new PrnTicketInfo();
                    var colorname = "";
                    var sizename = "";
                    if (!string.IsNullOrWhiteSpace(item.colorname))
                    {
                        colorname = item.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(item.sizename))
                    {
                        sizename = item.sizename;
                    }
                    aa2.sPrnLineStr = "颜色：" + colorname + "  尺码：" + sizename;
                    aa2.iPrnFontNo = 0x8;
                    lstInfo.Add(aa2);
                }
                idx++;
            }
            // A second full-width rule closes the item table before the totals line.
            var line1 = new PrnTicketInfo
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(width, "-"),
                iPrnFontNo = 0x8
            };
            lstInfo.Add(line1);

            // The totals line sums qty and amt across all detail rows. If any row has pricetype 2,
            // 4 or 6, the whole quantity total uses three decimals; otherwise it uses two. The
            // amount total is always two decimals.
            var tl = new PrnTicketInfo();
            switch (info.billtype)
            {
                // As in the loss-report header, the amount total is printed only when both
                // newinpriceflag and inpriceflag equal 1.
                case 1:
                    if (CommBusiness.systemParam.SysUserModel.newinpriceflag != 1 ||
                        CommBusiness.systemParam.SysUserModel.inpriceflag != 1)
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.000");
                        }
                        else
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.00");
                        }
                        
                    else
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.000") +
                                         "  报损金额：" +
                                         list.Sum(a => a.amt).ToString("0.00");
                        }
                        else
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.00") +
                                         "  报损金额：" +
                                         list.Sum(a => a.amt).ToString("0.00");

                        }
                    break;
                // Requisition totals add the amount text only when inpriceflag is not 0. The
                // ternary sits inside the concatenation, so the quantity part is always printed.
                case 2:
                    if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                    {
                        tl.sPrnLineStr = "领用数量：" + list.Sum(a => a.qty).ToString("0.000") +
                                     (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "" : "  领用金额：" +
                                     list.Sum(a => a.amt).ToString("0.00"));
                    }
                    else
                    {
                        tl.sPrnLineStr = "领用数量：" + list.Sum(a => a.qty).ToString("0.00") +
                                     (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "" : "  领用金额：" +
                                     list.Sum(a => a.amt).ToString("0.00"));
                    }
                    break;
                // Adjustment totals use the same inpriceflag-is-0 test as the adjustment header
                // and the item rows.
                case 3:
                    if (CommBusiness.systemParam.SysUserModel.inpriceflag == 0)
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "调整数量：" + list.Sum(a => a.qty).ToString("0.000");
                        }
                        else
                        {
                            tl.sPrnLineStr = "调整数量：" + list.Sum(a => a.qty).ToString("0.00");
                        }
                        
                    else
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "调整数量：" + list.Sum(a => a.qty).ToString("0.000") +
                                         "  调整金额：" +
                                         list.Sum(a => a.amt).ToString("0.00");
                        }
                        else
                        {
                            tl.sPrnLineStr = "调整数量：" + list.Sum(a => a.qty).ToString("0.00") +
                                         "  调整金额：" +
                                         list.Sum(a => a.amt).ToString("0.00");
                        }
                    break;
                // Other stock in/out totals label the figures as outbound for outtype 1 and
                // inbound otherwise, matching the heading and the column header.
                case 4:
                    if (info.outtype == 1)
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "出库数量：" + list.Sum(a => a.qty).ToString("0.000") +
                                         (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "" : "  出库金额：" +
                                         list.Sum(a => a.amt).ToString("0.00"));
                        }
                        else
                        {
                            tl.sPrnLineStr = "出库数量：" + list.Sum(a => a.qty).ToString("0.00") +
                                         (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "" : "  出库金额：" +
                                         list.Sum(a => a.amt).ToString("0.00"));
                        }
                        
                    else
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.000") +
                                         (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "" : "  入库金额：" +
                                         list.Sum(a => a.amt).ToString("0.00"));
                        }
                        else
                        {
                            tl.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.00") +
                                         (CommBusiness.systemParam.SysUserModel.inpriceflag == 0 ? "" : "  入库金额：" +
                                         list.Sum(a => a.amt).ToString("0.00"));
                        }
                    break;
                // Unknown bill types fall back to loss-report totals and their two-flag amount
                // test.
                default:
                    if (CommBusiness.systemParam.SysUserModel.newinpriceflag != 1 ||
                        CommBusiness.systemParam.SysUserModel.inpriceflag != 1)
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.000");
                        }
                        else
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.00");
                        }
                       
                    else
                        if (list.Any(i => (i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6)))
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.000") +
                                         "  报损金额：" +
                                         list.Sum(a => a.amt).ToString("0.00");
                        }
                        else
                        {
                            tl.sPrnLineStr = "报损数量：" + list.Sum(a => a.qty).ToString("0.00") +
                                         "  报损金额：" +
                                         list.Sum(a => a.amt).ToString("0.00");
                        }
                    break;
            }

            lstInfo.Add(tl);

            // The print date is the local time when this list is built, in yyyy-MM-dd HH:mm:ss
            // form, not the bill's creation time.
            var tim = new PrnTicketInfo
            {
                sPrnLineStr = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            lstInfo.Add(tim);
            // The caller receives the lines in print order. No output is produced here; the list
            // is only assembled.
            return lstInfo;
        }
    }
    #endregion
}
