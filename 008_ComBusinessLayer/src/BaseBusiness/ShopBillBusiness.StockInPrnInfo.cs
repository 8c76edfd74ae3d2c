/*
 * Builds the list of printer lines for a stock-in slip from a stock-in master record and its
 * detail rows. It does not print anything itself. It returns formatted lines with optional font,
 * bold and height settings, in printing order: title, bill header, column header, a block per
 * detail row, totals, print time and a print counter. Layout depends on two shared settings in
 * CommBusiness. The configured character width chooses a wide layout at 40 or more, otherwise a
 * narrow one. InPriceColShow chooses between showing purchase price and amount or retail price and
 * amount. Each call also reads and increments a stored print-count parameter, so calling it
 * changes persisted state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using System.Data;
using Models.PrintModels;
using System.Data.SQLite;
using ComBusinessLayer.IBaseBusiness;


namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        public List<PrnTicketInfo> GetBillStockInPrnInfo(t_cg_stockin_master_Model info, List<t_cg_stockin_detail_Model> list)
        {
            // A null master or detail list gives null rather than an empty list, so callers must
            // check for null before printing.
            if (info == null || list == null)
            {
                return null;
            }
            // An empty detail list is also treated as nothing to print and gives null.
            if (list.Count <= 0)
            {
                return null;
            }
            int iWidth = 32;
            // This overwrites the starting value of 32 with the configured width, and int.Parse
            // throws if that setting is not a whole number. Every later column width is derived
            // from this value.
            iWidth = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
            List<PrnTicketInfo> prnTicketInfos = new List<PrnTicketInfo>();
            string zdTitle = "";
            zdTitle = CommBusiness.sysPrnParam.PMHTicketTitle;
            // If no ticket title is configured, or it is only whitespace, the store name from the
            // system parameters becomes the title.
            if (string.IsNullOrWhiteSpace(zdTitle))
            {
                zdTitle = CommBusiness.systemParam.StoreInfo.name;
            }
            PrnTicketInfo title = new PrnTicketInfo();
            // The title is centered in the width that GetItemLen returns for font 12, less 2. It
            // does not use iWidth directly, because this line is printed in a larger,
            // double-height font.
            title.sPrnLineStr = StringExtensions.SubStringByCharCenter(zdTitle, GetItemLen(iWidth, 12) - 2, " ");
            title.iPrnFontNo = 12;
            title.iSolid = 1;
            title.iHeigtTimes = 2;
            prnTicketInfos.Add(title);

            PrnTicketInfo title1 = new PrnTicketInfo();
            title1.sPrnLineStr = StringExtensions.SubStringByCharCenter("入库单", GetItemLen(iWidth, 12) - 2, " ");
            title1.iPrnFontNo = 12;
            title1.iSolid = 1;
            title1.iHeigtTimes = 2;
            prnTicketInfos.Add(title1);

            PrnTicketInfo billnoRow = new PrnTicketInfo();
            billnoRow.sPrnLineStr = "业务单号：" + info.billno;
            prnTicketInfos.Add(billnoRow);

            PrnTicketInfo sinRow = new PrnTicketInfo();
            // If the bill carries no store name, the current store's name is printed instead.
            if (string.IsNullOrEmpty(info.storename))
            {
                sinRow.sPrnLineStr = "入库门店：" + CommBusiness.systemParam.StoreInfo.name;
            }
            else
            {
                sinRow.sPrnLineStr = "入库门店：" + info.storename;
            }

            prnTicketInfos.Add(sinRow);


            PrnTicketInfo suppnameRow = new PrnTicketInfo();
            suppnameRow.sPrnLineStr = "供应商：" + info.supname;
            prnTicketInfos.Add(suppnameRow);

            // The supplier is found by supid in the cached supplier list. When there is no match,
            // the phone and address lines are left out rather than printed blank.
            t_supplier_info_Model supinfo = CommBusiness.CommSupperList.Where(a => a.supid == info.supid).FirstOrDefault();
            if (supinfo != null)
            {
                PrnTicketInfo suptel = new PrnTicketInfo();
                suptel.sPrnLineStr = "电  话：" + supinfo.mobile;
                prnTicketInfos.Add(suptel);

                PrnTicketInfo supadd = new PrnTicketInfo();
                supadd.sPrnLineStr = "地  址：" + supinfo.address;
                prnTicketInfos.Add(supadd);
            }

            PrnTicketInfo datetime = new PrnTicketInfo();
            datetime.sPrnLineStr = "制单日期：" + info.createtime.ToString();
            prnTicketInfos.Add(datetime);

            PrnTicketInfo username = new PrnTicketInfo();
            username.sPrnLineStr = "制单人：" + info.createname;
            prnTicketInfos.Add(username);

            PrnTicketInfo prnLine = new PrnTicketInfo();
            // The four header columns add up to exactly iWidth: (iWidth - 22) + 8 + 6 + 8. The
            // detail rows below are padded to line up under these columns.
            if (CommBusiness.InPriceColShow == true)
            {
                prnLine.sPrnLineStr = StringExtensions.SubStringByCharRight("品名/条码", iWidth - 22, " ") + StringExtensions.SubStringByCharRight("入库数", 8, " ") + StringExtensions.SubStringByCharCenter("入库价", 6, " ") + StringExtensions.SubStringByCharLeft("入库额", 8, " ");
            }
            else
            {
                prnLine.sPrnLineStr = StringExtensions.SubStringByCharRight("品名/条码", iWidth - 22, " ") + StringExtensions.SubStringByCharRight("入库数", 8, " ") + StringExtensions.SubStringByCharCenter("零售价", 6, " ") + StringExtensions.SubStringByCharLeft("零售额", 8, " ");
            }
            // The header font number depends on the wide or narrow layout, using the same
            // 40-character threshold as the detail rows.
            if (iWidth >= 40)
            {
                prnLine.iPrnFontNo = 9;
            }
            else
            {
                prnLine.iPrnFontNo = 8;
            }
            prnTicketInfos.Add(prnLine);

            PrnTicketInfo prnLine1 = new PrnTicketInfo();
            prnLine1.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, iWidth, "-");
            prnTicketInfos.Add(prnLine1);

            int iIndex = 1;
            int space = 0;
            int sellspace = 0;
            foreach (var item in list)
            {
                // The quantity is shown with three decimals only when its default text has more
                // than two digits after the point; otherwise it gets two. For example, 1.5 becomes
                // 1.50, 2.125 stays 2.125, and 3 becomes 3.00.
                string proqty = item.qty.ToString();
                string[] spliceqty = proqty.Split('.');
                string susqty = string.Empty;
                if (spliceqty.Length > 1)
                {
                    if (proqty.Split('.')[1].Length > 2)
                    {
                        susqty = item.qty.ToString("0.000");
                    }
                    else
                    {
                        susqty = item.qty.ToString("0.00");
                    }
                }
                else
                {
                    susqty = item.qty.ToString("0.00");
                }
                
                string strunitname = "";
                if (!string.IsNullOrWhiteSpace(item.productunit))
                {
                    strunitname = "(" + item.productunit + ")";
                }

                PrnTicketInfo prnLine2 = new PrnTicketInfo();
                // Each item's first line holds a 3-character running index and then the product
                // name, with the unit in brackets when one is set, padded to fill the rest of the
                // width.
                prnLine2.sPrnLineStr = StringExtensions.SubStringByCharRight(iIndex.ToString(), 3, " ") + StringExtensions.SubStringByCharRight(item.productname + strunitname, iWidth - 3, " ");
                prnTicketInfos.Add(prnLine2);

                // These are the combined lengths of the quantity, price and amount texts without
                // separators. space uses purchase price and amount, and sellspace uses retail
                // price and retail amount, which is worked out here as qty * sellprice. They
                // decide how much room the product code can take on the wide layout.
                space = (susqty + item.price.ToString("0.00") + item.amt.ToString("0.00")).Length;
                sellspace = (susqty + item.sellprice.ToString("0.00") + (item.qty * item.sellprice).ToString("0.00")).Length;
                if (iWidth >= 40)
                {
                    if (CommBusiness.InPriceColShow == true)
                    {
                        PrnTicketInfo prnLine3 = new PrnTicketInfo();
                        // Wide layout, purchase columns. When price and amount together are 12
                        // characters or fewer, they fit the fixed 8/6/8 columns. Otherwise the
                        // code column shrinks to make room, so the line still totals iWidth: 3 +
                        // (iWidth - space - 6) + 3 separators + space.
                        if (((item.price.ToString("0.00") + item.amt.ToString("0.00")).Length) > 12)
                        {
                            // Example at width 40: qty "10.00", price "1234.50" and amount
                            // "12345.00" give space 20. A 13-character code needs 20 + 6 + 13 =
                            // 39, which is not more than 40, so the code is padded to 40 - 20 - 6
                            // = 14. A longer code takes the unpadded branch, and that line can run
                            // past iWidth.
                            if (space + 6 + item.productcode.Length > iWidth)
                            {
                                prnLine3.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + item.productcode + " " + susqty + " " + item.price.ToString("0.00") + item.amt.ToString("0.00");
                            }
                            else
                            {
                                prnLine3.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWidth - space - 6, " ") + " " + susqty + " " + item.price.ToString("0.00") + " " + item.amt.ToString("0.00");
                            }
                        }
                        else
                        {
                            // This is the fixed-column case: 3 + (iWidth - 25) + 8 + 6 + 8 equals
                            // iWidth, matching the header's column edges.
                            prnLine3.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWidth - 25, " ") + StringExtensions.SubStringByCharLeft(susqty, 8, " ") + StringExtensions.SubStringByCharLeft(item.price.ToString("0.00"), 6, " ") + StringExtensions.SubStringByCharLeft(item.amt.ToString("0.00"), 8, " ");
                        }
                        prnTicketInfos.Add(prnLine3);
                    }
                    else
                    {
                        PrnTicketInfo prnLine4 = new PrnTicketInfo();
                        // This mirrors the purchase branch above but uses retail price, qty *
                        // sellprice and sellspace.
                        if (((item.sellprice.ToString("0.00") + (item.qty * item.sellprice).ToString("0.00")).Length) > 12)
                        {
                            if (sellspace + 6 + item.productcode.Length > iWidth)
                            {
                                prnLine4.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + item.productcode + " " + susqty + " " + item.sellprice.ToString("0.00") + (item.qty * item.sellprice).ToString("0.00");
                            }
                            else
                            {
                                prnLine4.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWidth - sellspace - 6, " ") + " " + susqty + " " + item.sellprice.ToString("0.00") + " " + (item.qty * item.sellprice).ToString("0.00");
                            }
                        }
                        else
                        {
                            prnLine4.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWidth - 25, " ") + StringExtensions.SubStringByCharLeft(susqty, 8, " ") + StringExtensions.SubStringByCharLeft(item.sellprice.ToString("0.00"), 6, " ") + StringExtensions.SubStringByCharLeft((item.qty * item.sellprice).ToString("0.00"), 8, " ");
                        }
                        prnTicketInfos.Add(prnLine4);
                    }
                }
                else
                {
                    // In the narrow layout the code gets its own line. Quantity, price and amount
                    // then go on a second line in columns of (iWidth - 23), 8 and 10 after a
                    // 3-space indent, so the line totals iWidth - 2. At width 32 the quantity
                    // column is 9 wide.
                    if (CommBusiness.InPriceColShow == true)
                    {
                        PrnTicketInfo prnLine5 = new PrnTicketInfo();
                        prnLine5.iPrnFontNo = 8;
                        prnLine5.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWidth - 3, " ");
                        prnTicketInfos.Add(prnLine5);

                        PrnTicketInfo prnLine10 = new PrnTicketInfo();
                        prnLine10.iPrnFontNo = 8;
                        prnLine10.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharLeft(susqty, iWidth - 23, " ") + StringExtensions.SubStringByCharLeft(item.price.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(item.amt.ToString("0.00"), 10, " ");
                        prnTicketInfos.Add(prnLine10);
                    }
                    else
                    {
                        PrnTicketInfo prnLine6 = new PrnTicketInfo();
                        prnLine6.iPrnFontNo = 8;
                        prnLine6.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWidth - 3, " ");
                        prnTicketInfos.Add(prnLine6);

                        PrnTicketInfo prnLine11 = new PrnTicketInfo();
                        prnLine11.iPrnFontNo = 8;
                        prnLine11.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharLeft(susqty, iWidth - 23, " ") + StringExtensions.SubStringByCharLeft(item.sellprice.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft((item.qty * item.sellprice).ToString("0.00"), 10, " ");
                        prnTicketInfos.Add(prnLine11);
                    }
                }

                // A color and size line is added only when GetColorSizeFlag returns "1". A missing
                // or blank color or size prints as empty text after its label.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    PrnTicketInfo prnColor = new PrnTicketInfo();
                    string strCorlo = "";
                    string strSize = "";
                    if (!string.IsNullOrWhiteSpace(item.colorname))
                    {
                        strCorlo = item.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(item.sizename))
                    {
                        strSize = item.sizename;
                    }
                    prnColor.sPrnLineStr = "颜色：" + strCorlo + "  尺码：" + strSize;
                    prnTicketInfos.Add(prnColor);
                }

                // A line for the free quantity is added only when it is nonzero, and it uses the
                // value's default text form.
                if (item.presentqty != 0)
                {
                    PrnTicketInfo presentrow = new PrnTicketInfo();
                    presentrow.sPrnLineStr = "赠送数量：" + item.presentqty.ToString();
                    prnTicketInfos.Add(presentrow);
                }

                iIndex++;
            }


            PrnTicketInfo prnLine8 = new PrnTicketInfo();
            prnLine8.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, iWidth, "-");
            prnTicketInfos.Add(prnLine8);



            PrnTicketInfo sumRow = new PrnTicketInfo();
            PrnTicketInfo sellsumRow = new PrnTicketInfo();
            // Totals use the same wide or narrow split. The wide layout puts quantity and amount
            // on one row, and the narrow layout uses two rows.
            if (iWidth >= 40)
            {
                if (CommBusiness.InPriceColShow == true)
                {
                    // The total quantity uses three decimals if any detail row has pricetype 2, 4
                    // or 6, and two decimals otherwise. This one choice applies to the whole
                    // total, whatever the format of each row above.
                    if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.000") + "  入库金额：" + list.Sum(a => a.amt).ToString("0.00");
                    }
                    else
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.00") + "  入库金额：" + list.Sum(a => a.amt).ToString("0.00");
                    }
                }
                else
                {
                    if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                    {
                        // The retail total is the sum of qty * sellprice per row, the same product
                        // shown on each detail line, not a stored amount.
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.000") + "  零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");
                    }
                    else
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.00") + "  零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");
                    }
                }
                prnTicketInfos.Add(sumRow);
            }
            else
            {
                if (CommBusiness.InPriceColShow == true)
                {
                    if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.000");
                        sellsumRow.sPrnLineStr = "入库金额：" + list.Sum(a => a.amt).ToString("0.00");
                    }
                    else
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.00");
                        sellsumRow.sPrnLineStr = "入库金额：" + list.Sum(a => a.amt).ToString("0.00");
                    }
                }
                else
                {
                    if (list.Any(i => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.000");
                        sellsumRow.sPrnLineStr = "零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");
                    }
                    else
                    {
                        sumRow.sPrnLineStr = "入库数量：" + list.Sum(a => a.qty).ToString("0.00");
                        sellsumRow.sPrnLineStr = "零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");
                    }
                }
                prnTicketInfos.Add(sumRow);
                prnTicketInfos.Add(sellsumRow);
            }


            PrnTicketInfo prnWord = new PrnTicketInfo();
            // The print time is the local clock at the moment the slip is built, not the bill's
            // creation time, which is printed above.
            prnWord.sPrnLineStr = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            prnTicketInfos.Add(prnWord);

            // The print counter parameter is read first. Its current value is printed, then it is
            // stored plus one, so the first slip shows the stored starting value. If the parameter
            // does not exist, no counter line is printed and nothing is updated.
            t_bi_parameter_Model parameterrow = DBBusiness.ParamBusiness.GetParameterByName(SystemParamEnum.StockInPrnCurrNums.ToString(), Constants.SYS_PARAMETER, "1");
            if (parameterrow != null)
            {
                PrnTicketInfo prnTimes = new PrnTicketInfo();
                prnTimes.sPrnLineStr = "        第" + parameterrow.value + "次打印";
                prnTicketInfos.Add(prnTimes);

                // sid and spid are set to 0 on the fetched row before it is saved.
                parameterrow.sid = 0;
                parameterrow.spid = 0;
                // Convert.ToInt32 throws if the stored value is not an integer. The increment
                // happens on every call, even if the returned lines are never printed.
                parameterrow.value = (Convert.ToInt32(parameterrow.value) + 1).ToString();
                DBBusiness.ParamBusiness.UpdateParameter(parameterrow);
            }


            // The caller owns the returned list. The shared settings used for layout are read on
            // each call, so changed settings apply to the next slip.
            return prnTicketInfos;
        }
    }
}
