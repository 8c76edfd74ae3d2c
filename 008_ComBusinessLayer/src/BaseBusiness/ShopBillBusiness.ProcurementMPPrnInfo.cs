/*
 * Builds printable receipt content for two kinds of bill: a purchase-return ticket and a
 * price-adjustment ticket. Each method turns a bill header model and its detail rows into an
 * ordered list of PrnTicketInfo, one element per printed line, with optional font, bold and height
 * settings on that line. List order is print order: titles, header fields, column header,
 * separator, item rows, separator, totals where present, then print time. Both methods read shared
 * settings from CommBusiness: the line width in characters, the custom title, the current store
 * name and the column and colour/size switches. The item rows use one layout when the width is at
 * least 40 characters and a different one below that.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        #region 采购退货明细小票打印

        /// <summary>
        /// 采购退货明细小票打印
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PrnTicketInfo> GetProcurementPrnInfo(t_cg_stockin_master_Model info, List<t_cg_stockin_detail_Model> list)
        {
            // A null header or detail list makes the method return null rather than an empty list,
            // so callers must check for null before printing.
            if (info == null || list == null)
            {
                return null;
            }
            // An empty detail list also returns null, so no ticket is produced for a bill with no
            // rows.
            if (list.Count <= 0)
            {
                return null;
            }
            Int32 iPrnWordWidth = 32;
            // The printable width in characters comes from the print settings, and every column
            // width below is derived from it; a non-numeric setting makes Parse throw.
            iPrnWordWidth = Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            List<PrnTicketInfo> PrnTicketInfoList = new List<PrnTicketInfo>();//总的打印小票内容数据
            //每个用户根据需求设置自己小票的头部标题
            string title = "";
            title = CommBusiness.sysPrnParam.PMHTicketTitle;
            // A blank or whitespace-only custom title falls back to the store name, so the first
            // line is never empty when the store has a name.
            if (string.IsNullOrWhiteSpace(title))
            {
                title = CommBusiness.systemParam.StoreInfo.name;
            }

            // The title and bill-type lines print in font 12 and double height, so their centring
            // width is taken from GetItemLen with that same font number rather than from the raw
            // character width.
            PrnTicketInfo ptiTitle = new PrnTicketInfo()
            {
                sPrnLineStr = title.SubStringByCharCenter(GetItemLen(iPrnWordWidth, 12, false) - 2, " ", 1),
                iPrnFontNo = 12,//标题字体为24点
                iSolid = 1,//加粗打印
                iHeigtTimes = 2,
            };
            PrnTicketInfoList.Add(ptiTitle);
            PrnTicketInfo ptiType = new PrnTicketInfo()
            {
                sPrnLineStr = "采购退货".SubStringByCharCenter(GetItemLen(iPrnWordWidth, 12, false) - 2, " ", 1),
                iPrnFontNo = 12,//标题字体为24点
                iSolid = 1,//加粗打印
                iHeigtTimes = 2,
            };
            PrnTicketInfoList.Add(ptiType);
            // The header fields follow in a fixed order: bill number, supplier, returning store,
            // creation time and creator.
            PrnTicketInfo ptiCode = new PrnTicketInfo()
            {
                sPrnLineStr = "业务单号：" + info.billno,//业务单号
            };
            PrnTicketInfoList.Add(ptiCode);
            PrnTicketInfo ptiSupplier = new PrnTicketInfo()
            {
                sPrnLineStr = "供应商：" + info.supname,//供应商名称
            };
            PrnTicketInfoList.Add(ptiSupplier);
            PrnTicketInfo ptiShop = new PrnTicketInfo()
            {
                sPrnLineStr = "退货门店：" + CommBusiness.systemParam.StoreInfo.name,//退货门店名称
            };
            PrnTicketInfoList.Add(ptiShop);
            PrnTicketInfo ptiStartTime = new PrnTicketInfo()
            {
                sPrnLineStr = "制单日期：" + info.createtime.ToString(),
            };
            PrnTicketInfoList.Add(ptiStartTime);
            PrnTicketInfo ptiCreat = new PrnTicketInfo()
            {
                sPrnLineStr = "制单人：" + info.createname,//制单人姓名
            };
            PrnTicketInfoList.Add(ptiCreat);
            PrnTicketInfo ptiDetailTitl = new PrnTicketInfo();
            // InPriceColShow decides whether the price and amount columns show the return price
            // and stored amount or the retail price and a computed retail amount. Column widths
            // add up to the full line: (W-22)+8+6+8 = W, so at W=32 that is 10+8+6+8.
            if (CommBusiness.InPriceColShow)
            {
                ptiDetailTitl.sPrnLineStr = "品名/条码".SubStringByCharRight(iPrnWordWidth - 22, " ") + "退货数".SubStringByCharRight(8, " ") + "退货价".SubStringByCharCenter(6, " ", 1) + "退货额".SubStringByCharLeft(8, " ");
            }
            else
            {
                ptiDetailTitl.sPrnLineStr = "品名/条码".SubStringByCharRight(iPrnWordWidth - 22, " ") + "退货数".SubStringByCharRight(8, " ") + "零售价".SubStringByCharCenter(6, " ", 1) + "零售额".SubStringByCharLeft(8, " ");
            }
            
            // The column header font follows the layout choice: 9 for wide paper (40 or more) and
            // 8 otherwise. The narrow item lines below also use 8.
            if (iPrnWordWidth >= 40)
            {
                ptiDetailTitl.iPrnFontNo = 9;
            }
            else
            {
                ptiDetailTitl.iPrnFontNo = 8;
            }
            PrnTicketInfoList.Add(ptiDetailTitl);
            // The separator is an empty string filled with dashes across the full width.
            PrnTicketInfo ptiLine = new PrnTicketInfo()
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(iPrnWordWidth, "-"),
            };
            PrnTicketInfoList.Add(ptiLine);
            // Row numbers start at 1 and go up by one for each detail row, however many print
            // lines that row produces.
            int iNum = 1;
            foreach (t_cg_stockin_detail_Model item in list)
            {
                // Quantity text is chosen from the default string form. If it has more than two
                // fractional digits it is shown with three, and otherwise with two. For example,
                // 1.5 prints as "1.50", 2.125 as "2.125" and 1.23456 as "1.235" after rounding.
                string strNumQty = item.qty.ToString();
                string[] arrNum = strNumQty.Split('.');
                string strNum = string.Empty;
                if (arrNum.Length > 1)
                {

                    if (strNumQty.Split('.')[1].Length > 2)
                    {
                        strNum = item.qty.ToString("0.000");
                    }
                    else
                    {
                        strNum = item.qty.ToString("0.00");
                    }
                }
                else
                {
                    strNum = item.qty.ToString("0.00");
                }

                // The first line of each row is the row number in a 3-character column, followed
                // by the product name in the remaining W-3 characters.
                PrnTicketInfo ptiItemName = new PrnTicketInfo()
                {
                    sPrnLineStr = iNum.ToString().SubStringByCharRight(3, " ") + item.productname.SubStringByCharRight(iPrnWordWidth - 3, " ")
                };
                PrnTicketInfoList.Add(ptiItemName);
                // On wide paper the barcode, quantity, price and amount share one line after a
                // 3-space indent: 3+(W-25)+8+6+8 = W, so at W=40 that is 3+15+8+6+8.
                if (iPrnWordWidth >= 40)
                {
                    if (CommBusiness.InPriceColShow)
                    {
                        PrnTicketInfo ptiItemSpecType = new PrnTicketInfo()
                        {
                            sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight(iPrnWordWidth - 25, " ") + strNum.SubStringByCharLeft(8, " ") + item.price.ToString("0.00").SubStringByCharLeft(6, " ") + item.amt.ToString("0.00").SubStringByCharLeft(8, " ")
                        };
                        PrnTicketInfoList.Add(ptiItemSpecType);//条码，数量，单价
                    }
                    else
                    {
                        // Without the purchase-price column, the amount is computed as qty times
                        // sellprice instead of using the stored amt. For example, qty 2 at
                        // sellprice 3.50 prints "7.00".
                        PrnTicketInfo ptiItemSpecType = new PrnTicketInfo()
                        {
                            sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight(iPrnWordWidth - 25, " ") + strNum.SubStringByCharLeft(8, " ") + item.sellprice.ToString("0.00").SubStringByCharLeft(6, " ") + (item.qty * item.sellprice).ToString("0.00").SubStringByCharLeft(8, " ")
                        };
                        PrnTicketInfoList.Add(ptiItemSpecType);//条码，数量，单价
                    }                    
                }
                else
                {
                    // On narrow paper each row takes two more lines: the barcode on its own
                    // indented line, then quantity, price and amount. The second line's widths are
                    // 3+(W-17)+6+8 = W, so at W=32 that is 3+15+6+8.
                    if (CommBusiness.InPriceColShow)
                    {
                        PrnTicketInfo ptiItemSpecType1 = new PrnTicketInfo()
                        {
                            iPrnFontNo = 8,//4号字体
                            sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight(iPrnWordWidth - 3, " ")
                        };
                        PrnTicketInfoList.Add(ptiItemSpecType1);
                        PrnTicketInfo ptiItemSpecType = new PrnTicketInfo()
                        {
                            iPrnFontNo = 8,//4号字体
                            sPrnLineStr = "".SubStringByCharRight(3, " ") + strNum.SubStringByCharLeft(iPrnWordWidth - 17, " ") + item.price.ToString("0.00").SubStringByCharLeft(6, " ") + item.amt.ToString("0.00").SubStringByCharLeft(8, " ")//数量，单价，金额
                        };
                        PrnTicketInfoList.Add(ptiItemSpecType);
                    }
                    else
                    {
                        PrnTicketInfo ptiItemSpecType1 = new PrnTicketInfo()
                        {
                            iPrnFontNo = 8,//4号字体
                            sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight(iPrnWordWidth - 3, " ")
                        };
                        PrnTicketInfoList.Add(ptiItemSpecType1);
                        PrnTicketInfo ptiItemSpecType = new PrnTicketInfo()
                        {
                            iPrnFontNo = 8,//4号字体
                            sPrnLineStr = "".SubStringByCharRight(3, " ") + strNum.SubStringByCharLeft(iPrnWordWidth - 17, " ") + item.sellprice.ToString("0.00").SubStringByCharLeft(6, " ") + (item.qty * item.sellprice).ToString("0.00").SubStringByCharLeft(8, " ")//数量，单价，金额
                        };
                        PrnTicketInfoList.Add(ptiItemSpecType);
                    }                 
                }

                // The colour/size line is added only when the colour-size flag equals "1". A blank
                // or whitespace colour or size name prints as empty after its label.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    //如果开启了尺码颜色分类模式
                    PrnTicketInfo ptiItemColorSize = new PrnTicketInfo();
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
                    ptiItemColorSize.sPrnLineStr = "颜色：" + colorname + "  尺码：" + sizename;
                    PrnTicketInfoList.Add(ptiItemColorSize);
                }
                // A gift-quantity line is added only for rows whose presentqty is non-zero, so
                // ordinary rows stay at their usual line count.
                if (item.presentqty != 0)
                {
                    PrnTicketInfo ptiItemPresentqty = new PrnTicketInfo()
                    {
                        sPrnLineStr = "赠送数量：" + item.presentqty.ToString()
                    };
                    PrnTicketInfoList.Add(ptiItemPresentqty);
                }
                iNum++;
            }
            // The closing separator has the same full-width dash form as the one above the items.
            PrnTicketInfo ptiLine2 = new PrnTicketInfo()
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(iPrnWordWidth, "-"),
            };
            PrnTicketInfoList.Add(ptiLine2);
            // The totals layout follows the item layout. Wide paper puts quantity and amount on
            // one line, and narrow paper splits them onto two.
            if (iPrnWordWidth >= 40)
            {
                PrnTicketInfo ptiToTal = new PrnTicketInfo();
                if (CommBusiness.InPriceColShow)
                {
                    //根据数据中的价格类型显示
                    if (list.Any(i => i.pricetype == (int)PriceType.Retail || i.pricetype == (int)PriceType.MemberPrice || i.pricetype == (int)PriceType.PromotionalPrice))
                    {
                        // If any row in the whole list has a retail, member or promotional price
                        // type, the total quantity uses three decimals; otherwise it uses two.
                        // This choice covers the whole list, unlike the per-row rule used for item
                        // quantities.
                        ptiToTal.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.000") + "  退货金额：" + list.Sum(a => a.amt).ToString("0.00");//合计数量
                    }
                    else
                    {
                        ptiToTal.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.00") + "  退货金额：" + list.Sum(a => a.amt).ToString("0.00");//合计数量
                    }
                    
                }
                else
                {
                    //根据数据中的价格类型显示
                    if (list.Any(i => i.pricetype == (int)PriceType.Retail || i.pricetype == (int)PriceType.MemberPrice || i.pricetype == (int)PriceType.PromotionalPrice))
                    {
                        // The retail total sums the unrounded qty times sellprice for every row,
                        // so it can differ in the last cent from adding up the rounded amounts
                        // printed on each row.
                        ptiToTal.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.000") + "  零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");//合计数量
                    }
                    else
                    {
                        ptiToTal.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.00") + "  零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");//合计数量
                    }
                }
                PrnTicketInfoList.Add(ptiToTal);
            }
            else
            {
                // On narrow paper the amount label keeps the two leading spaces from the wide
                // one-line layout, so it starts indented on its own line.
                PrnTicketInfo ptiToTuihuo = new PrnTicketInfo();
                PrnTicketInfo ptiToTuihuoAmt = new PrnTicketInfo();
                if (CommBusiness.InPriceColShow)
                {
                    //根据数据中的价格类型显示
                    if (list.Any(i => i.pricetype == (int)PriceType.Retail || i.pricetype == (int)PriceType.MemberPrice || i.pricetype == (int)PriceType.PromotionalPrice))
                    {
                        ptiToTuihuo.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.000");//合计数量
                        ptiToTuihuoAmt.sPrnLineStr = "  退货金额：" + list.Sum(a => a.amt).ToString("0.00");
                    }
                    else
                    {
                        ptiToTuihuo.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.00");//合计数量
                        ptiToTuihuoAmt.sPrnLineStr = "  退货金额：" + list.Sum(a => a.amt).ToString("0.00");
                    }
                    
                }
                else
                {
                    //根据数据中的价格类型显示
                    if (list.Any(i => i.pricetype == (int)PriceType.Retail || i.pricetype == (int)PriceType.MemberPrice || i.pricetype == (int)PriceType.PromotionalPrice))
                    {
                        ptiToTuihuo.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.000");//合计数量
                        ptiToTuihuoAmt.sPrnLineStr = "  零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");
                    }
                    else
                    {
                        ptiToTuihuo.sPrnLineStr = "退货数量：" + list.Sum(a => a.qty).ToString("0.00");//合计数量
                        ptiToTuihuoAmt.sPrnLineStr = "  零售金额：" + list.Sum(a => a.qty * a.sellprice).ToString("0.00");
                    }
                    
                }
                PrnTicketInfoList.Add(ptiToTuihuo);
                PrnTicketInfoList.Add(ptiToTuihuoAmt);
            }
            

            // The print time is taken from the local clock when the list is built, in a fixed
            // yyyy-MM-dd HH:mm:ss format.
            PrnTicketInfo ptiPrintTime = new PrnTicketInfo()
            {
                sPrnLineStr = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            PrnTicketInfoList.Add(ptiPrintTime);
            // The caller receives lines in print order; nothing here sends them to a printer.
            return PrnTicketInfoList;
        }

        #endregion

        #region 商品调价明细小票打印

        /// <summary>
        /// 商品调价明细小票打印
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PrnTicketInfo> GetBillMPPrnInfo(t_mp_master_Model info, List<t_mp_detail_Model> list)
        {
            // Same contract as the return ticket: a null header or list, or an empty list, gives
            // null instead of a ticket.
            if (info == null || list == null)
            {
                return null;
            }
            if (list.Count <= 0)
            {
                return null;
            }
            Int32 iPrnWordWidth = 32;
            // The width again drives all column sizing. On this ticket the wide layout shows old
            // and new prices, and the narrow layout shows only new prices.
            iPrnWordWidth = Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            List<PrnTicketInfo> PrnTicketInfoList = new List<PrnTicketInfo>();//总的打印小票内容数据
            //每个用户根据需求设置自己小票的头部标题
            string title = "";
            // The title uses the same setting and store-name fallback as the return ticket.
            title = CommBusiness.sysPrnParam.PMHTicketTitle;
            if (string.IsNullOrWhiteSpace(title))
            {
                title = CommBusiness.systemParam.StoreInfo.name;
            }

            PrnTicketInfo ptiTitle = new PrnTicketInfo()
            {
                sPrnLineStr = title.SubStringByCharCenter(GetItemLen(iPrnWordWidth, 12, false) - 2, " ", 1),
                iPrnFontNo = 12,//标题字体为24点
                iSolid = 1,//加粗打印
                iHeigtTimes = 2,
            };
            PrnTicketInfoList.Add(ptiTitle);
            PrnTicketInfo ptiType = new PrnTicketInfo()
            {
                sPrnLineStr = "调价单".SubStringByCharCenter(GetItemLen(iPrnWordWidth, 12, false) - 2, " ", 1),
                iPrnFontNo = 12,//标题字体为24点
                iSolid = 1,//加粗打印
                iHeigtTimes = 2,
            };
            PrnTicketInfoList.Add(ptiType);
            PrnTicketInfo ptiCode = new PrnTicketInfo()
            {
                sPrnLineStr = "业务单号：" + info.billno,//业务单号
            };
            PrnTicketInfoList.Add(ptiCode);
            // This line prints the current store's name as the requesting store, not a value taken
            // from the bill header.
            PrnTicketInfo ptiSupplier = new PrnTicketInfo()
            {
                sPrnLineStr = "要货门店：" + CommBusiness.systemParam.StoreInfo.name,//要货门店
            };
            PrnTicketInfoList.Add(ptiSupplier);
            PrnTicketInfo ptiStartTime = new PrnTicketInfo()
            {
                sPrnLineStr = "制单日期：" + info.createtime.ToString(),
            };
            PrnTicketInfoList.Add(ptiStartTime);
            PrnTicketInfo ptiCreat = new PrnTicketInfo()
            {
                sPrnLineStr = "制单人：" + info.createname,//制单人姓名
            };
            PrnTicketInfoList.Add(ptiCreat);
            // Wide header widths are (W-28)+14+14 = W, so at W=40 that is 12+14+14, leaving room
            // for "old/new" price pairs.
            if (iPrnWordWidth >= 40)
            {
                PrnTicketInfo ptiDetailTitl = new PrnTicketInfo()
                {
                    sPrnLineStr = "品名/条码".SubStringByCharRight(iPrnWordWidth - 28, " ") + "原/现价".SubStringByCharLeft(14, " ") + "原/现会员价".SubStringByCharLeft(14, " "),
                };
                PrnTicketInfoList.Add(ptiDetailTitl);
            }
            else
            {
                // The narrow header names only the new sale and member prices: (W-16)+6+10 = W, so
                // at W=32 that is 16+6+10.
                PrnTicketInfo ptiDetailTitl = new PrnTicketInfo()
                {
                    sPrnLineStr = "品名/条码".SubStringByCharRight(iPrnWordWidth - 16, " ") + "现售价".SubStringByCharLeft(6, " ") + "现会员价".SubStringByCharLeft(10, " "),
                };
                PrnTicketInfoList.Add(ptiDetailTitl);
            }

            PrnTicketInfo ptiLine = new PrnTicketInfo()
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(iPrnWordWidth, "-"),
            };
            PrnTicketInfoList.Add(ptiLine);
            int iNum = 1;
            foreach (t_mp_detail_Model item in list)
            {
                // Each row starts with its row number and name, laid out the same way as on the
                // return ticket.
                PrnTicketInfo ptiItemName = new PrnTicketInfo()
                {
                    sPrnLineStr = iNum.ToString().SubStringByCharRight(3, " ") + item.productname.SubStringByCharRight(iPrnWordWidth - 3, " ")
                };
                PrnTicketInfoList.Add(ptiItemName);
                if (iPrnWordWidth >= 40)
                {
                    // On wide paper the barcode starts at column 0 with no indent, followed by the
                    // old/new pairs. For example, sellprice 10 and newsellprice 8.5 give
                    // "10.00/8.50", 10 characters in a 14-character column.
                    PrnTicketInfo ptiItemSpecType = new PrnTicketInfo()
                    {
                        sPrnLineStr = item.productcode.SubStringByCharRight(iPrnWordWidth - 28, " ") + (item.sellprice.ToString("0.00") + "/" + item.newsellprice.ToString("0.00")).SubStringByCharLeft(14, " ") + (item.vipprice1.ToString("0.00") + "/" + item.newvipprice1.ToString("0.00")).SubStringByCharLeft(14, " ")//条码，原/现价，原/现会员价
                    };
                    PrnTicketInfoList.Add(ptiItemSpecType);
                }
                else
                {
                    // On narrow paper the barcode gets its own line, indented by 3 so it sits
                    // under the name column.
                    PrnTicketInfo ptiItemSpecType1 = new PrnTicketInfo()
                    {
                        sPrnLineStr = "".SubStringByCharRight(3, " ") + item.productcode.SubStringByCharRight(iPrnWordWidth - 3, " ")
                    };
                    PrnTicketInfoList.Add(ptiItemSpecType1);
                    // The narrow price line has no indent and prints only the new prices.
                    // (W-10)+10 = W, so at W=32 the new sale price fills 22 characters and the new
                    // member price fills 10.
                    PrnTicketInfo ptiItemSpecType = new PrnTicketInfo()
                    {
                        sPrnLineStr = item.newsellprice.ToString("0.00").SubStringByCharLeft(iPrnWordWidth - 10, " ") + item.newvipprice1.ToString("0.00").SubStringByCharLeft(10, " ")//现售价，现会员价
                    };
                    PrnTicketInfoList.Add(ptiItemSpecType);
                }                
                iNum++;

            }
            // The closing separator matches the one under the column header.
            PrnTicketInfo ptiLine2 = new PrnTicketInfo()
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(iPrnWordWidth, "-"),
            };
            PrnTicketInfoList.Add(ptiLine2);
            // This ticket has no totals, so the print time follows the closing separator directly.
            PrnTicketInfo ptiPrintTime = new PrnTicketInfo()
            {
                sPrnLineStr = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            PrnTicketInfoList.Add(ptiPrintTime);//打印日期：2017-08-01 15:00:00
            return PrnTicketInfoList;
        }

        #endregion

    }
}
