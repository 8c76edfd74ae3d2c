/*
 * Builds two printable receipt layouts as lists of PrnTicketInfo lines: a store delivery
 * acceptance slip from an allot master/detail pair, and a stock pre-check slip from a pre-check
 * master/detail pair. Both methods read the print width, the title and the store name from
 * CommBusiness settings, then emit the title lines, header fields, a column header and a rule
 * line. Then they emit one block of lines per detail row, a closing rule, totals and the print
 * time. The two methods share no state with each other; each returns a fresh list, or null when
 * the master or detail input is missing or empty.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        /// <summary>
        /// 获取门店收货验收单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PrnTicketInfo> GetBillShopAllotPrnInfo(t_shop_allot_master_Model info, List<t_shop_allot_detail_Model> list)
        {
            // A null master or detail list yields null rather than an empty list, so callers must
            // check for null before printing.
            if (info == null || list == null)
            {
                return null;
            }

            // An empty detail list is treated the same as null and also returns null, so no slip
            // is produced without at least one row.
            if (list.Count <= 0)
            {
                return null;
            }

            int PrnLen = 32;
            // The character width of a line comes from the print settings, and every column width
            // below is derived from it; int.Parse throws if the setting is not a whole number.
            PrnLen = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            List<PrnTicketInfo> prnlist = new List<PrnTicketInfo>();

            string strTitle = "";
            // The configured ticket title wins; if it is null, empty or whitespace, the store name
            // from the system settings is printed instead.
            strTitle = CommBusiness.sysPrnParam.PMHTicketTitle;
            if (string.IsNullOrWhiteSpace(strTitle))
            {
                strTitle = CommBusiness.systemParam.StoreInfo.name;
            }

            PrnTicketInfo prnitem_title = new PrnTicketInfo();
            // The width passed here is computed for font 12, the same font number set on this
            // line, minus 2.
            prnitem_title.sPrnLineStr = strTitle.SubStringByCharCenter((this.GetItemLen(PrnLen, 12, false) - 2), " ", 1);
            prnitem_title.iPrnFontNo = 12;
            prnitem_title.iSolid = 1;
            prnitem_title.iHeigtTimes = 2;
            prnlist.Add(prnitem_title);

            PrnTicketInfo prnitem_title2 = new PrnTicketInfo();
            // The second title line uses the same font, weight and height settings as the first,
            // so both heading lines print alike.
            prnitem_title2.sPrnLineStr = "配送验收单".SubStringByCharCenter((this.GetItemLen(PrnLen, 12, false) - 2), " ", 1);
            prnitem_title2.iPrnFontNo = 12;
            prnitem_title2.iSolid = 1;
            prnitem_title2.iHeigtTimes = 2;
            prnlist.Add(prnitem_title2);

            PrnTicketInfo prnitem_info1 = new PrnTicketInfo();
            prnitem_info1.sPrnLineStr = "业务单号：" + info.billno;
            prnlist.Add(prnitem_info1);

            PrnTicketInfo prnitem_info2 = new PrnTicketInfo();
            prnitem_info2.sPrnLineStr = "收货门店：" + info.inname;
            prnlist.Add(prnitem_info2);

            PrnTicketInfo prnitem_info3 = new PrnTicketInfo();
            // createtime is printed with its default ToString, so the date format follows the
            // current culture.
            prnitem_info3.sPrnLineStr = "制单日期：" + info.createtime.ToString();
            prnlist.Add(prnitem_info3);

            PrnTicketInfo prnitem_info4 = new PrnTicketInfo();
            prnitem_info4.sPrnLineStr = "制单人：" + info.createname;
            prnlist.Add(prnitem_info4);

            bool show1 = true;
            // The price and amount columns are shown only when the user's newinpriceflag is
            // exactly 1; any other value hides them on the header, the row lines and the totals.
            if (CommBusiness.systemParam.SysUserModel.newinpriceflag != 1)
            {
                show1 = false;
            }

            PrnTicketInfo prnitem_info5 = new PrnTicketInfo();
            if (show1)
            {
                // With prices shown, the column widths are (PrnLen-22)+8+6+8, which adds up to
                // PrnLen; at PrnLen 32 that is 10, 8, 6 and 8.
                prnitem_info5.sPrnLineStr = "品名/条码".SubStringByCharRight((PrnLen - 22), " ") + "收货数量".SubStringByCharLeft(8, " ") + "单价".SubStringByCharCenter(6, " ", 1) + "收货金额".SubStringByCharLeft(8, " ");
            }
            else
            {
                prnitem_info5.sPrnLineStr = "品名/条码".SubStringByCharRight((PrnLen - 22), " ") + "收货数量".SubStringByCharLeft(8, " ");
            }
            prnlist.Add(prnitem_info5);

            PrnTicketInfo prnitem_line = new PrnTicketInfo();
            // The rule line is built from an empty string at width PrnLen with "-" as the second
            // argument, and it is repeated after the rows.
            prnitem_line.sPrnLineStr = string.Empty.SubStringByCharRight(PrnLen, "-");
            prnlist.Add(prnitem_line);

            // The row number starts at 1 and advances once per detail row, however many lines that
            // row takes.
            int idx = 1;
            foreach (var item in list)
            {
                // Quantity gets three decimals only when its default text has more than two digits
                // after the '.', otherwise two; e.g. 1.5 gives "1.50", 3 gives "3.00", and 1.2345
                // gives "1.235".
                string qty = item.qty.ToString();
                string[] qty_arr = qty.Split('.');
                string strqty = string.Empty;
                if (qty_arr.Length > 1)
                {
                    int qty_decimals = qty.Split('.')[1].Length;
                    if (qty_decimals > 2)
                    {
                        strqty = item.qty.ToString("0.000");
                    }
                    else
                    {
                        strqty = item.qty.ToString("0.00");
                    }
                }
                else
                {
                    strqty = item.qty.ToString("0.00");
                }

                string productunit = "";
                // The unit is appended in parentheses only when it is not blank, so an empty unit
                // adds nothing to the name.
                if (!string.IsNullOrWhiteSpace(item.productunit))
                {
                    productunit += "(" + item.productunit + ")";
                }

                // Printers 40 or more characters wide get the price columns on the same line as
                // the quantity; narrower ones use the layout in the else branch.
                if (PrnLen >= 40)
                {
                    // The fit test counts bytes in Encoding.Default, so characters that encode to
                    // more than one byte count more than once against the PrnLen-1 limit.
                    if (Encoding.Default.GetBytes(item.productname + productunit + item.productcode).Length <= PrnLen - 1)
                    {
                        PrnTicketInfo prnitem_prod = new PrnTicketInfo();
                        // When name and code fit, they share one line with widths
                        // 3+16+1+(PrnLen-20)=PrnLen, and the figures go on the next line.
                        prnitem_prod.sPrnLineStr = idx.ToString().SubStringByCharRight(3, " ") + (item.productname + productunit).SubStringByCharRight(16, " ") + " " + item.productcode.SubStringByCharRight((PrnLen - 20), " ");
                        prnlist.Add(prnitem_prod);

                        PrnTicketInfo prnitem_prod2 = new PrnTicketInfo();
                        if (show1)
                        {
                            prnitem_prod2.sPrnLineStr = "".SubStringByCharRight((PrnLen - 22), " ") + strqty.SubStringByCharLeft(8, " ") + item.price.ToString("0.00").SubStringByCharLeft(6, " ") + item.amt.ToString("0.00").SubStringByCharLeft(8, " ");
                        }
                        else
                        {
                            // Without prices, the quantity alone is pushed to the right edge:
                            // (PrnLen-8)+8=PrnLen.
                            prnitem_prod2.sPrnLineStr = "".SubStringByCharRight((PrnLen - 8), " ") + strqty.SubStringByCharLeft(8, " ");
                        }
                        prnlist.Add(prnitem_prod2);
                    }
                    else
                    {
                        PrnTicketInfo prnitem_prod = new PrnTicketInfo();
                        // When name and code do not fit, the name gets the whole line after the
                        // 3-character row number.
                        prnitem_prod.sPrnLineStr = idx.ToString().SubStringByCharRight(3, " ") + (item.productname + productunit).SubStringByCharRight((PrnLen - 3), " ");
                        prnlist.Add(prnitem_prod);

                        PrnTicketInfo prnitem_prod2 = new PrnTicketInfo();
                        if (show1)
                        {
                            // The code then leads the figures line: 3+(PrnLen-25)+8+6+8 adds up to
                            // PrnLen; at PrnLen 40 the code gets 15 characters.
                            prnitem_prod2.sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight((PrnLen - 25), " ") + strqty.SubStringByCharLeft(8, " ") + item.price.ToString("0.00").SubStringByCharLeft(6, " ") + item.amt.ToString("0.00").SubStringByCharLeft(8, " ");
                        }
                        else
                        {
                            // Without prices, the same code width is kept, so the quantity lines
                            // up under its header column and the line ends 14 characters short of
                            // PrnLen.
                            prnitem_prod2.sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight((PrnLen - 25), " ") + strqty.SubStringByCharLeft(8, " ");
                        }
                        prnlist.Add(prnitem_prod2);
                    }
                }
                else
                {
                    PrnTicketInfo prnitem_prod = new PrnTicketInfo();
                    if (Encoding.Default.GetBytes(item.productname + productunit + item.productcode).Length <= PrnLen - 1)
                    {
                        // On narrow printers a fitting name and code share one line:
                        // 3+12+1+(PrnLen-16)=PrnLen, e.g. 3, 12, 1 and 16 at PrnLen 32.
                        prnitem_prod.sPrnLineStr = idx.ToString().SubStringByCharRight(3, " ") + (item.productname + productunit).SubStringByCharRight(12, " ") + " " + item.productcode.SubStringByCharRight((PrnLen - 16), " ");
                        prnlist.Add(prnitem_prod);
                    }
                    else
                    {
                        // A name and code that do not fit are split onto two lines, each indented
                        // by the same 3 characters as the row number.
                        prnitem_prod.sPrnLineStr = idx.ToString().SubStringByCharRight(3, " ") + (item.productname + productunit).SubStringByCharRight((PrnLen - 3), " ");
                        prnlist.Add(prnitem_prod);

                        PrnTicketInfo prnitem_prod_2 = new PrnTicketInfo();
                        prnitem_prod_2.sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight((PrnLen - 3), " ");
                        prnlist.Add(prnitem_prod_2);
                    }

                    // On narrow printers the figures always take a line of their own after the
                    // name and code.
                    PrnTicketInfo prnitem_prod2 = new PrnTicketInfo();
                    if (show1)
                    {
                        // The figures line is 3+(PrnLen-17)+6+8=PrnLen; at PrnLen 32 the quantity
                        // gets 15 characters, price 6 and amount 8.
                        prnitem_prod2.sPrnLineStr = "".SubStringByCharRight(3, " ") + strqty.SubStringByCharLeft((PrnLen - 17), " ") + item.price.ToString("0.00").SubStringByCharLeft(6, " ") + item.amt.ToString("0.00").SubStringByCharLeft(8, " ");
                    }
                    else
                    {
                        prnitem_prod2.sPrnLineStr = "".SubStringByCharRight(3, " ") + strqty.SubStringByCharLeft((PrnLen - 17), " ");
                    }
                    prnlist.Add(prnitem_prod2);
                }

                // The color/size line is added per row only when the flag is the string "1"; blank
                // color or size values print as empty text after their labels.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    PrnTicketInfo prnitem_7 = new PrnTicketInfo();
                    string colorname = "";
                    string sizename = "";
                    if (!string.IsNullOrWhiteSpace(item.colorname))
                    {
                        colorname = item.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(item.sizename))
                    {
                        sizename = item.sizename;
                    }
                    prnitem_7.sPrnLineStr = "颜色：" + colorname + "  尺码：" + sizename;
                    prnlist.Add(prnitem_7);
                }

                idx++;
            }

            PrnTicketInfo prnitem_7_line = new PrnTicketInfo();
            prnitem_7_line.sPrnLineStr = string.Empty.SubStringByCharRight(PrnLen, "-");
            prnlist.Add(prnitem_7_line);

            PrnTicketInfo prnitem_8 = new PrnTicketInfo();
            string strstockqty = string.Empty;
            // If any row has pricetype 2, 4 or 6, the total quantity uses three decimals for the
            // whole slip; otherwise it uses two.
            if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
            {
                strstockqty = list.Sum(a => a.qty).ToString("0.000");
            }
            else
            {
                strstockqty = list.Sum(a => a.qty).ToString("0.00");
            }
            if (show1)
            {
                // The amount total is a plain sum of each row's amt with two decimals, and it is
                // printed only when prices are shown.
                prnitem_8.sPrnLineStr = "收货数量：" + strstockqty + "  收货金额：" + list.Sum(a => a.amt).ToString("0.00");
            }
            else
            {
                prnitem_8.sPrnLineStr = "收货数量：" + strstockqty;
            }
            prnlist.Add(prnitem_8);

            PrnTicketInfo prnitem_8_printtime = new PrnTicketInfo();
            // The print time is the local clock at the moment this list is built, not the bill's
            // creation time.
            prnitem_8_printtime.sPrnLineStr = "打印日期：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            prnlist.Add(prnitem_8_printtime);

            return prnlist;
        }

        /// <summary>
        /// 获取仓库预盘单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PrnTicketInfo> GetBillKCPreCheckPrnInfo(t_kc_precheck_master_Model info, List<t_kc_precheck_detail_Model> list)
        {
            // The pre-check slip follows the same null and empty-input rule: either case returns
            // null.
            if (info == null || list == null)
            {
                return null;
            }

            if (list.Count <= 0)
            {
                return null;
            }

            int PrnLen = 32;
            // As in the acceptance slip, every column width below is derived from this configured
            // line width.
            PrnLen = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            List<PrnTicketInfo> prnlist = new List<PrnTicketInfo>();

            string strTitle = "";
            strTitle = CommBusiness.sysPrnParam.PMHTicketTitle;
            if (string.IsNullOrWhiteSpace(strTitle))
            {
                strTitle = CommBusiness.systemParam.StoreInfo.name;
            }

            PrnTicketInfo prnitem_title = new PrnTicketInfo();
            prnitem_title.sPrnLineStr = strTitle.SubStringByCharCenter((this.GetItemLen(PrnLen, 12, false) - 2), " ", 1);
            prnitem_title.iPrnFontNo = 12;
            prnitem_title.iSolid = 1;
            prnitem_title.iHeigtTimes = 2;
            prnlist.Add(prnitem_title);

            PrnTicketInfo prnitem_title2 = new PrnTicketInfo();
            prnitem_title2.sPrnLineStr = "预盘单".SubStringByCharCenter((this.GetItemLen(PrnLen, 12, false) - 2), " ", 1);
            prnitem_title2.iPrnFontNo = 12;
            prnitem_title2.iSolid = 1;
            prnitem_title2.iHeigtTimes = 2;
            prnlist.Add(prnitem_title2);

            PrnTicketInfo prnitem_info1 = new PrnTicketInfo();
            prnitem_info1.sPrnLineStr = "业务单号：" + info.billno;
            prnlist.Add(prnitem_info1);

            PrnTicketInfo prnitem_info2 = new PrnTicketInfo();
            // The store on the pre-check slip always comes from the system settings, not from the
            // master record.
            prnitem_info2.sPrnLineStr = "盘点门店：" + CommBusiness.systemParam.StoreInfo.name;
            prnlist.Add(prnitem_info2);

            PrnTicketInfo prnitem_info3 = new PrnTicketInfo();
            prnitem_info3.sPrnLineStr = "制单日期：" + info.createtime.ToString();
            prnlist.Add(prnitem_info3);

            PrnTicketInfo prnitem_info4 = new PrnTicketInfo();
            prnitem_info4.sPrnLineStr = "制单人：" + info.createname;
            prnlist.Add(prnitem_info4);

            PrnTicketInfo prnitem_info5 = new PrnTicketInfo();
            // The three centered columns print stock, counted and profit/loss figures; widths
            // (PrnLen-22)+8+6+8 add up to PrnLen.
            prnitem_info5.sPrnLineStr = "品名/条码".SubStringByCharRight((PrnLen - 22), " ") + "库存数".SubStringByCharCenter(8, " ", 1) + "盘点数".SubStringByCharCenter(6, " ", 1) + "盈亏数".SubStringByCharCenter(8, " ", 1);
            prnlist.Add(prnitem_info5);

            PrnTicketInfo prnitem_line = new PrnTicketInfo();
            prnitem_line.sPrnLineStr = string.Empty.SubStringByCharRight(PrnLen, "-");
            prnlist.Add(prnitem_line);

            int idx = 1;
            foreach (var item in list)
            {
                // Each of the three quantities is formatted by the same rule as in the acceptance
                // slip: three decimals only when its default text has more than two digits after
                // the '.'.
                string qty = item.qty.ToString();
                string stockqty = item.stockqty.ToString();
                string precheckqty = item.precheckqty.ToString();
                string[] qty_arr = qty.Split('.');
                string[] stockqty_arr = stockqty.Split('.');
                string[] precheckqty_arr = precheckqty.Split('.');
                string strqty = string.Empty;
                string strstockqty = string.Empty;
                string strprecheckqty = string.Empty;
                if (qty_arr.Length > 1)
                {
                    int qty_decimals = qty.Split('.')[1].Length;
                    if (qty_decimals > 2)
                    {
                        strqty = item.qty.ToString("0.000");
                    }
                    else
                    {
                        strqty = item.qty.ToString("0.00");
                    }
                }
                else
                {
                    strqty = item.qty.ToString("0.00");
                }

                if (stockqty_arr.Length > 1)
                {
                    int qty_decimals = stockqty.Split('.')[1].Length;
                    if (qty_decimals > 2)
                    {
                        strstockqty = item.stockqty.ToString("0.000");
                    }
                    else
                    {
                        strstockqty = item.stockqty.ToString("0.00");
                    }
                }
                else
                {
                    strstockqty = item.stockqty.ToString("0.00");
                }

                if (precheckqty_arr.Length > 1)
                {
                    int qty_decimals = precheckqty.Split('.')[1].Length;
                    if (qty_decimals > 2)
                    {
                        strprecheckqty = item.precheckqty.ToString("0.000");
                    }
                    else
                    {
                        strprecheckqty = item.precheckqty.ToString("0.00");
                    }
                }
                else
                {
                    strprecheckqty = item.precheckqty.ToString("0.00");
                }


                PrnTicketInfo prnitem_prod = new PrnTicketInfo();
                // The name line here carries no unit and no fit test; the name always gets the
                // full line after the row number.
                prnitem_prod.sPrnLineStr = idx.ToString().SubStringByCharRight(3, " ") + item.productname.SubStringByCharRight((PrnLen - 3), " ");
                prnlist.Add(prnitem_prod);

                if (PrnLen >= 40)
                {
                    PrnTicketInfo prnitem_prod2 = new PrnTicketInfo();
                    // On wide printers the code and all three figures share one line:
                    // 3+(PrnLen-25)+8+6+8=PrnLen, with stockqty, precheckqty and qty in header
                    // order.
                    prnitem_prod2.sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight((PrnLen - 25), " ") + strstockqty.SubStringByCharCenter(8, " ", 1) + strprecheckqty.SubStringByCharCenter(6, " ", 1) + strqty.SubStringByCharCenter(8, " ", 1);
                    prnlist.Add(prnitem_prod2);
                }
                else
                {
                    PrnTicketInfo prnitem_prod2 = new PrnTicketInfo();
                    // Narrow printers give the code its own line, then print the three figures on
                    // the line after it.
                    prnitem_prod2.sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight((PrnLen - 3), " ");
                    prnlist.Add(prnitem_prod2);

                    PrnTicketInfo prnitem_prod2_3 = new PrnTicketInfo();
                    // The figures line is 3+(PrnLen-17)+6+8=PrnLen; at PrnLen 32 the stock figure
                    // gets 15 characters, the counted figure 6 and the profit/loss figure 8.
                    prnitem_prod2_3.sPrnLineStr = "".SubStringByCharRight(3, " ") + strstockqty.SubStringByCharLeft((PrnLen - 17), " ") + strprecheckqty.SubStringByCharCenter(6, " ", 1) + strqty.SubStringByCharCenter(8, " ", 1);
                    prnlist.Add(prnitem_prod2_3);
                }

                // The color/size line follows the same "1"-flag rule and blank-value handling as
                // the acceptance slip.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    PrnTicketInfo prnitem_7 = new PrnTicketInfo();
                    string colorname = "";
                    string sizename = "";
                    if (!string.IsNullOrWhiteSpace(item.colorname))
                    {
                        colorname = item.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(item.sizename))
                    {
                        sizename = item.sizename;
                    }
                    prnitem_7.sPrnLineStr = "颜色：" + colorname + "  尺码：" + sizename;
                    prnlist.Add(prnitem_7);
                }

                idx++;
            }

            PrnTicketInfo prnitem_7_line = new PrnTicketInfo();
            prnitem_7_line.sPrnLineStr = string.Empty.SubStringByCharRight(PrnLen, "-");
            prnlist.Add(prnitem_7_line);

            // On wide printers all three totals print on one line with two decimals, whatever the
            // pricetype values are.
            if (PrnLen >= 40)
            {
                PrnTicketInfo prnitem_8 = new PrnTicketInfo();
                prnitem_8.sPrnLineStr = "总数量：" + list.Sum(a => a.stockqty).ToString("0.00") + "  盘点数：" + list.Sum(a => a.precheckqty).ToString("0.00") + "  盈亏数：" + list.Sum(a => a.qty).ToString("0.00");
                prnlist.Add(prnitem_8);
            }
            else
            {
                PrnTicketInfo prnitem_8 = new PrnTicketInfo();
                // On narrow printers the totals take two lines, and any row with pricetype 2, 4 or
                // 6 switches both lines to three decimals.
                if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                {
                    prnitem_8.sPrnLineStr = "总数量：" + list.Sum(a => a.stockqty).ToString("0.000");
                }
                else
                {
                    prnitem_8.sPrnLineStr = "总数量：" + list.Sum(a => a.stockqty).ToString("0.00");
                }
                prnlist.Add(prnitem_8);

                PrnTicketInfo prnitem_9 = new PrnTicketInfo();
                if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                {
                    prnitem_9.sPrnLineStr = "盘点数：" + list.Sum(a => a.precheckqty).ToString("0.000") + "  盈亏数：" + list.Sum(a => a.qty).ToString("0.000");
                }
                else
                {
                    prnitem_9.sPrnLineStr = "盘点数：" + list.Sum(a => a.precheckqty).ToString("0.00") + "  盈亏数：" + list.Sum(a => a.qty).ToString("0.00");
                }
                prnlist.Add(prnitem_9);
            }

            PrnTicketInfo prnitem_8_printtime = new PrnTicketInfo();
            // The print time is taken from the local clock when the list is built, as on the
            // acceptance slip.
            prnitem_8_printtime.sPrnLineStr = "打印日期：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            prnlist.Add(prnitem_8_printtime);

            return prnlist;
        }
    }
}
