/*
 * Builds a wholesale-sale receipt as an ordered list of PrnTicketInfo lines, sized to the
 * configured printer character width, and wraps the server calls behind it. GetBillPFSellPrnInfo
 * first refreshes the bill's payment fields from GetPFSellListByBillID and from
 * FindPFSaleSettlement, which calls FindSettlement with bill type 1 and no loading message. It
 * then lays out the header, customer block, two or three lines per item, totals and store footer.
 * The remaining members serve the same screens: a byte-based substring helper, fixed combo lists,
 * a sender query, a price lookup and a settlement update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer.DbService;
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using Models.PrintModels;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO.Ports;


namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        /**
         * 获取批发销售数据打印模型
         * 
         * */
        public List<PrnTicketInfo> GetBillPFSellPrnInfo(t_pf_sell_master_Model info, List<t_pf_sell_detail_Model> list,bool isReprint = false)
        {

            // A null master or detail list returns null rather than an empty list, so callers must
            // check for null before printing.
            if (info == null || list == null)
            {
                return null;
            }
            // An empty detail list is treated the same as null: there is nothing to print, so null
            // is returned.
            if (list.Count <= 0)
            {
                return null;
            }

            // Everything in this block is best effort. Any exception, for example a null Data cast
            // or a failed request, is swallowed by the empty catch, and the receipt is printed
            // with the values the caller passed in.
            try
            {
                List<t_pf_sell_master_Model> masterList = (List<t_pf_sell_master_Model>)GetPFSellListByBillID(info.billid).Data;
                // Only the first row whose billid matches is used. When nothing matches, the four
                // payment fields keep the caller's values.
                if (masterList.Where(a => a.billid == info.billid).Count() > 0)
                {
                    info.payamt = masterList.Where(a => a.billid == info.billid).FirstOrDefault().payamt;
                    info.freeamt = masterList.Where(a => a.billid == info.billid).FirstOrDefault().freeamt;
                    info.prepaidamt = masterList.Where(a => a.billid == info.billid).FirstOrDefault().prepaidamt;
                    info.prepayamt = masterList.Where(a => a.billid == info.billid).FirstOrDefault().prepayamt;
                }
                // Passing false takes the ZMHttpRequest path in FindSettlement instead of the one
                // that shows the "fetching settlement" message.
                BusunessResult settleResult = FindPFSaleSettlement(info.billid, false);
                if (settleResult.Success)
                {
                    Dictionary<object, object> settleData = (Dictionary<object, object>)settleResult.Data;
                    object settleValue = null;
                    // The settlement keys are looked up one at a time. A missing key leaves the
                    // matching info field unchanged, and amountpaid ends up in currpayamt, which
                    // is printed later as the settlement amount.
                    settleData.TryGetValue("amountofarrears", out settleValue);
                    if (settleValue != null)
                    {
                        info.amountofarrears = Convert.ToDecimal(settleValue);
                    }
                    settleValue = null;
                    settleData.TryGetValue("amountpaid", out settleValue);
                    if (settleValue != null)
                    {
                        info.currpayamt = Convert.ToDecimal(settleValue);
                    }
                }
            }
            catch
            {
            }

            // The 32 is overwritten straight away. int.Parse sits outside the try, so a
            // non-numeric PrnWordWidth throws to the caller.
            int length = 32;
            length = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            List<PrnTicketInfo> listInfo = new List<PrnTicketInfo>();

            //头
            string head = "";
            head = CommBusiness.sysPrnParam.PMHTicketTitle;
            // When no ticket title is configured, the store name is used as the heading.
            if (string.IsNullOrWhiteSpace(head))
            {
                head = CommBusiness.systemParam.StoreInfo.name;
            }
            PrnTicketInfo info1 = new PrnTicketInfo();
            // The title is centred in GetItemLen(length, 12, false) minus 2 columns and printed
            // bold, in font 12, at double height. The document-type line below uses the same
            // settings.
            info1.sPrnLineStr = StringExtensions.SubStringByCharCenter(head, this.GetItemLen(length, 12, false) - 2,  " ", 1);
            info1.iPrnFontNo = 12;
            info1.iSolid = 1;
            info1.iHeigtTimes =2;
            listInfo.Add(info1);

            PrnTicketInfo info2 = new PrnTicketInfo();
            info2.sPrnLineStr = StringExtensions.SubStringByCharCenter("批发销售单", this.GetItemLen(length, 12, false) - 2, " ", 1);
            info2.iPrnFontNo = 12;
            info2.iSolid = 1;
            info2.iHeigtTimes =2;
            listInfo.Add(info2);

            PrnTicketInfo info3 = new PrnTicketInfo();
            info3.iPrnFontNo = 10;
            info3.iSolid = 1;
            info3.sPrnLineStr = "客户：" + info.custname;
            listInfo.Add(info3);

            PrnTicketInfo info4 = new PrnTicketInfo();
            info4.sPrnLineStr = "业务单号：" + info.billno;
            listInfo.Add(info4);

            // The paid, waived, prepaid and pending lines appear only when prepayamt differs from
            // billamt by more than half a cent. For example, billamt 100 and prepayamt 100 prints
            // none of them, while billamt 100 and prepayamt 40 prints all four.
            if (System.Math.Abs(info.prepayamt - info.billamt) > decimal.Parse("0.005"))
            {
                PrnTicketInfo info5 = new PrnTicketInfo();
                info5.sPrnLineStr = "本单已付：" + info.payamt.ToString("####0.0#");
                listInfo.Add(info5);
                PrnTicketInfo info6 = new PrnTicketInfo();
                info6.sPrnLineStr = "本单免付：" + info.freeamt.ToString("####0.0#");
                listInfo.Add(info6);
                PrnTicketInfo info7 = new PrnTicketInfo();
                info7.sPrnLineStr = "本单预付：" + info.prepaidamt.ToString("####0.0#");
                listInfo.Add(info7);
                PrnTicketInfo info9 = new PrnTicketInfo();
                info9.sPrnLineStr = "本单待付：" + info.prepayamt.ToString("####0.0#");
                listInfo.Add(info9);
            }
            if (!string.IsNullOrWhiteSpace(info.remark))
            {
                PrnTicketInfo info8 = new PrnTicketInfo();
                info8.sPrnLineStr = "备注：" + info.remark;
                listInfo.Add(info8);
            }
            PrnTicketInfo infoJS = new PrnTicketInfo();
            string saleName = "";
            // A blank or null salesperson or sender name is turned into an empty string so the
            // concatenations below never contain "null" text.
            if (string.IsNullOrWhiteSpace(info.salename))
            {
                saleName = "";
            }
            else
            {
                saleName = info.salename;
            }
            string senderName = "";
            if (string.IsNullOrWhiteSpace(info.sendername))
            {
                senderName = "";
            }
            else
            {
                senderName = info.sendername;
            }
            // With no sender, the salesperson stands alone. Otherwise the salesperson text is
            // fitted to length minus 22 columns (10 at width 32) and the sender is appended after
            // it.
            if (string.IsNullOrWhiteSpace(senderName))
            {
                infoJS.sPrnLineStr = "业务员：" + saleName;
            }else
            {
                infoJS.sPrnLineStr = StringExtensions.SubStringByCharRight("业务员：" + saleName,  length -22," ") + "送货人：" + senderName;
            }
            
            listInfo.Add(infoJS);

            PrnTicketInfo info10 = new PrnTicketInfo();
            info10.sPrnLineStr = "电话：" + info.custtel;
            listInfo.Add(info10);

            //地址
            List<string> strAddrList = PrnModelBusiness.SplitStrByLen( info.custadr == null ? "" : info.custadr,int.Parse( CommBusiness.sysPrnParam.PrnWordWidth) - 6,0);

            for (int ic = 0; ic < strAddrList.Count; ic++)
            {
                PrnTicketInfo infods = new PrnTicketInfo();
                if (ic == 0)
                {
                    infods.sPrnLineStr = "地址：" + strAddrList[ic];
                }
                else
                {
                    infods.sPrnLineStr = strAddrList[ic];
                }
                listInfo.Add(infods);
            }

            PrnTicketInfo info11 = new PrnTicketInfo();
            info11.sPrnLineStr = "制单日期：" + info.createtime.ToString();
            listInfo.Add(info11);
            PrnTicketInfo info12 = new PrnTicketInfo();
            info12.sPrnLineStr = "制单人：" + info.createname;
            listInfo.Add(info12);

            PrnTicketInfo info13 = new PrnTicketInfo();
            // Both header layouts add up to exactly the paper width. Wide paper uses length-22, 8,
            // 6 and 8 columns (26+8+6+8 at width 48). Narrow paper uses length-20, 7, 6 and 7
            // (12+7+6+7 at width 32).
            if (length >= 40)
            {
                info13.sPrnLineStr = StringExtensions.SubStringByCharRight("品名/条码", length - 22, " ") + StringExtensions.SubStringByCharRight("销售数", 8, " ") +
                    StringExtensions.SubStringByCharCenter("销售价", 6, " ", 1) + StringExtensions.SubStringByCharLeft("销售额", 8, " ");
            }
            else
            {
                info13.sPrnLineStr = StringExtensions.SubStringByCharRight("品名/条码", length - 20, " ") + StringExtensions.SubStringByCharRight("销售数", 7, " ") +
                    StringExtensions.SubStringByCharRight("销售价", 6, " ") + StringExtensions.SubStringByCharLeft("销售额", 7, " ");
            }

            listInfo.Add(info13);

            PrnTicketInfo info14 = new PrnTicketInfo();
            // This is a full-width dashed rule under the column headings. The same rule closes the
            // item list below.
            info14.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty,  length, "-");
            listInfo.Add(info14);

            string strSize = "";

            //明细数据
            int iIndex = 1;
            int strLens = 0;
            foreach (t_pf_sell_detail_Model m in list)
            {
                // The quantity keeps three decimals when its decimal text has more than two
                // fraction digits, otherwise two. For example, 1.5 becomes 1.50 and 1.2345 becomes
                // 1.235. A decimal stored as 2.000 also has three fraction digits, so it prints as
                // 2.000.
                string qtyRaw = m.qty.ToString();
                string[] qtyParts = qtyRaw.Split('.');
                string qtyShow = string.Empty;
                if (qtyParts.Length > 1)
                {
                    if (qtyRaw.Split('.')[1].Length > 2)
                    {
                        qtyShow = m.qty.ToString("0.000");
                    }
                    else
                    {
                        qtyShow = m.qty.ToString("0.00");
                    }
                }
                else
                {
                    qtyShow = m.qty.ToString("0.00");
                }

                // strSize is reset for each item. Size and unit are each wrapped in parentheses
                // and appended to the name, so a size of L and a unit of pc give "(L)(pc)".
                strSize = "";
                if (!string.IsNullOrWhiteSpace(m.productsize))
                {
                    strSize += "(" + m.productsize + ")";
                }
                if (!string.IsNullOrWhiteSpace(m.productunit))
                {
                    strSize += "(" + m.productunit + ")";
                }
                PrnTicketInfo info21 = new PrnTicketInfo();
                // The name's width is measured in bytes under Encoding.Default, not in characters.
                // That byte count is compared with the available columns.
                int iNameLen = System.Text.Encoding.Default.GetBytes(m.productname + strSize).Length;
                string strName = m.productname + strSize;
                // On wide paper the index takes 3 columns and the name is always fitted into the
                // remaining length-3 columns on one line.
                if (length >= 40)
                {
                    info21.sPrnLineStr = StringExtensions.SubStringByCharRight(iIndex.ToString(), 3, " ") + StringExtensions.SubStringByCharRight(strName, length - 3, " ");
                    listInfo.Add(info21);
                }
                else
                {

                    // On narrow paper a name that fits after the 3-column index prints on one
                    // line. Otherwise it is cut at character (length-3)/2 (14 at width 32): that
                    // many characters follow the index, and the rest goes on an unindented second
                    // line.
                    if (iNameLen <= (length - 3))
                    {
                        info21.sPrnLineStr = StringExtensions.SubStringByCharRight(iIndex.ToString(), 3, " ") + StringExtensions.SubStringByCharRight(strName, length - 3, " ");
                        listInfo.Add(info21);
                    }
                    else
                    {
                        info21.sPrnLineStr = StringExtensions.SubStringByCharRight(iIndex.ToString(), 3, " ") + strName.Substring(0, (length - 3) / 2);
                        listInfo.Add(info21);

                        PrnTicketInfo infoAppend = new PrnTicketInfo();
                        infoAppend.sPrnLineStr = strName.Substring((length - 3) / 2);
                        listInfo.Add(infoAppend);
                    }
                }

                // Each item's second line carries code, quantity, price and amount. Wide paper
                // packs them onto one line, and narrow paper splits them over two.
                if (length >= 40)
                {
                    PrnTicketInfo infodd = new PrnTicketInfo();
                    string sqtystr = m.qty.ToString("0.00");
                    string spricestr = m.price.ToString("0.00");
                    string samtstr = m.amt.ToString("0.00");
                    // strLens measures the three values with two decimals, even though qtyShow may
                    // have three. It decides how much room the product code gets.
                    strLens = (sqtystr + spricestr + samtstr).Length;
                    string sqtyStrc = (m.price.ToString("0.00") + m.amt.ToString("0.00"));
                    // When price plus amount text exceeds 12 characters, fixed columns are dropped
                    // and the values are separated by single spaces. If the code would also
                    // overflow (strLens + 6 + code length > length), the code is printed whole.
                    if (sqtyStrc.Length > 12)
                    {
                        if (strLens + 6 + m.productcode.Length > length)
                        {
                            infodd.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, 3, " ") + m.productcode + " " + qtyShow + " " + m.price.ToString("0.00") + m.amt.ToString("0.00");
                        }
                        else
                        {
                            // The code gets length-strLens-6 columns. For example, at width 40
                            // with qty 10.00, price 1234.50 and amount 12345.00, strLens is 20, so
                            // a short code gets 14 columns.
                            infodd.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, 3, " ") + StringExtensions.SubStringByCharRight(m.productcode, length - strLens - 6, " ") + " " + qtyShow
                                + " " + m.price.ToString("0.00") + " " + m.amt.ToString("0.00");
                        }
                    }
                    else
                    {
                        // The fixed layout adds up to the full width: 3 spaces of indent, code in
                        // length-25 columns, then quantity 8, price 6 and amount 8, all
                        // right-aligned.
                        infodd.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, 3, " ") + StringExtensions.SubStringByCharRight(m.productcode, length - 25, " ") +
                            StringExtensions.SubStringByCharLeft(qtyShow, 8, " ") + StringExtensions.SubStringByCharLeft(m.price.ToString("0.00"), 6, " ") +
                           StringExtensions.SubStringByCharLeft(m.amt.ToString("0.00"), 8, " ");
                    }

                    listInfo.Add(infodd);
                }
                else
                {
                    PrnTicketInfo info22 = new PrnTicketInfo();
                    // On narrow paper the code gets its own indented line. The number line that
                    // follows uses 3 + (length-23) + 8 + 10 columns, which is two short of the
                    // width.
                    info22.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, 3, " ") + StringExtensions.SubStringByCharRight(m.productcode, length - 3, " ");
                    listInfo.Add(info22);


                    PrnTicketInfo infoDetail = new PrnTicketInfo();
                    infoDetail.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, 3, " ") + StringExtensions.SubStringByCharLeft(qtyShow, length - 23, " ") +
                        StringExtensions.SubStringByCharLeft(m.price.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(m.amt.ToString("0.00"), 10, " ");
                    listInfo.Add(infoDetail);
                }

                // Colour and size lines are added only when GetColorSizeFlag returns "1". Blank
                // values print as empty after their labels.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    PrnTicketInfo info30 = new PrnTicketInfo();

                    string colorName = "";
                    string sizeName = "";
                    if (!string.IsNullOrWhiteSpace(m.colorname))
                    {
                        colorName = m.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(m.sizename))
                    {
                        sizeName = m.sizename;
                    }
                    info30.sPrnLineStr = "颜色：" + colorName + "  尺码：" + sizeName;
                    listInfo.Add(info30);
                }
      
                // The gift quantity line appears only for a non-zero presentqty, and it is printed
                // with default formatting.
                if (m.presentqty != 0)
                {
                    PrnTicketInfo info31 = new PrnTicketInfo();
                    info31.sPrnLineStr = "赠送数量：" +  m.presentqty.ToString();
                    listInfo.Add(info31);
                }

                iIndex++;
            }

            PrnTicketInfo info15 = new PrnTicketInfo();
            info15.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, length, "-");
            listInfo.Add(info15);

            PrnTicketInfo info16 = new PrnTicketInfo();
            // Quantity and amount totals are summed from the detail list itself, not taken from
            // the master record.
            info16.sPrnLineStr = "销售数量：" + list.Sum(a => a.qty).ToString("0.00");
            info16.iPrnFontNo = 10;
            info16.iSolid = 1;
            listInfo.Add(info16);

            PrnTicketInfo info17 = new PrnTicketInfo();
            info17.sPrnLineStr = "销售金额：" + list.Sum(a => a.amt).ToString("0.00");
            info17.iPrnFontNo = 10;
            info17.iSolid = 1;
            listInfo.Add(info17);

            PrnTicketInfo info18 = new PrnTicketInfo();
            // currpayamt holds the settlement server's amountpaid when that lookup succeeded,
            // otherwise whatever the caller supplied.
            info18.sPrnLineStr = "结算金额：" + info.currpayamt.ToString("0.00");
            info18.iPrnFontNo = 10;
            info18.iSolid = 1;
            listInfo.Add(info18);

            PrnTicketInfo info19 = new PrnTicketInfo();
            // The line labelled as this bill's debt prints prepayamt, the same value that gated
            // the payment breakdown above.
            info19.sPrnLineStr = "本单欠款：" + info.prepayamt.ToString("0.00");
            info19.iPrnFontNo = 10;
            info19.iSolid = 1;
            listInfo.Add(info19);
            // The running debt total is printed only when it is non-zero.
            if(info.amountofarrears != 0)
            {
                PrnTicketInfo info29 = new PrnTicketInfo();
                info29.sPrnLineStr = "累计欠款：" + info.amountofarrears.ToString("0.00");
                info29.iPrnFontNo = 10;
                info29.iSolid = 1;
                listInfo.Add(info29);
            }
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.StoreInfo.linkaddr))
            {
                PrnTicketInfo info27 = new PrnTicketInfo();
                string strComAdds = "公司地址：" + CommBusiness.systemParam.StoreInfo.linkaddr;

                // An address longer than the width in bytes is split at character length/2 (16 at
                // width 32), because a character may take two columns. Shorter addresses print on
                // one line.
                if (System.Text.Encoding.Default.GetBytes(strComAdds).Length > length)
                {
                    info27.sPrnLineStr = strComAdds.Substring(0, length / 2);
                    listInfo.Add(info27);

                    PrnTicketInfo info28 = new PrnTicketInfo();
                    info28.sPrnLineStr = strComAdds.Substring(length / 2);
                    listInfo.Add(info28);
                }
                else
                {
                    info27.sPrnLineStr = strComAdds;
                    listInfo.Add(info27);
                }
            }

            // The company phone line uses the same address test as the block above, so a store
            // without an address prints no phone line even if it has a mobile number.
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.StoreInfo.linkaddr))
            {
                PrnTicketInfo info26 = new PrnTicketInfo();
                info26.sPrnLineStr = "公司电话：" + CommBusiness.systemParam.StoreInfo.linkmobile;
                listInfo.Add(info26);
            }

            PrnTicketInfo info20 = new PrnTicketInfo();
            info20.sPrnLineStr = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            listInfo.Add(info20);

            // A reprint adds two dash-filled, centred lines in font 8 with bold, underline and
            // height scaling switched off. Their timestamp comes from a separate DateTime.Now
            // call, so it can differ from the print date above by a second.
            if (isReprint)
            {
                PrnTicketInfo infoRight = new PrnTicketInfo();
                infoRight.sPrnLineStr = StringExtensions.SubStringByCharCenter("此单为重打单",  length, "-",1);
                infoRight.iUnderLine = 0;
                infoRight.iPrnFontNo = 8;
                infoRight.iSolid = 0;
                infoRight.iHeigtTimes = 0;
                listInfo.Add(infoRight);

                PrnTicketInfo infoReprintTime = new PrnTicketInfo();
                infoReprintTime.sPrnLineStr = StringExtensions.SubStringByCharCenter("重打时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),  length, "-", 1);
                infoReprintTime.iUnderLine = 0;
                infoReprintTime.iPrnFontNo = 8;
                infoReprintTime.iSolid = 0;
                infoReprintTime.iHeigtTimes = 0;
                listInfo.Add(infoReprintTime);
            }

            return listInfo;
        }

        /// <summary>
        /// Cuts a substring by byte offset and byte count under Encoding.Default, so double-byte
        /// text can be cut by column. A blank input returns an empty string. Any exception, such as
        /// a range past the end, returns the input unchanged.
        /// </summary>
        public string SpecSubString(string toSub,int startIndex,int length)
        {
            if (string.IsNullOrWhiteSpace(toSub))
            {
                return "";
            }
            string strRet = "";

            try
            {
                byte[] sourceBytes = System.Text.Encoding.Default.GetBytes(toSub);
                strRet = System.Text.Encoding.Default.GetString(sourceBytes, startIndex, length);
            }catch
            {
                strRet = toSub;
            }
            return strRet;

        }

        /// <summary>
        /// Returns a new fixed list of three display-text and value pairs on each call, so callers
        /// may change it freely.
        /// </summary>
        public List<ComboxItemModel> GetKCModifyBillType()
        {
            List<ComboxItemModel> listRet = new List<ComboxItemModel>() { 
                       new ComboxItemModel("库存调整","3"),
                       new ComboxItemModel("领用","2"),
                       new ComboxItemModel("其它出入库","4")
                    };
            return listRet;
        }

        /// <summary>
        /// Returns a new two-item list on each call. Each item pairs a direction label with its
        /// value string.
        /// </summary>
        public List<ComboxItemModel> GetKCModifyBillOutType()
        {
            List<ComboxItemModel> listRet = new List<ComboxItemModel>() { 
                       new ComboxItemModel("出库","1"),
                       new ComboxItemModel("入库","2")
                    };
            return listRet;
        }

        /**
         * 计算重正价
         * 
         * */
        public BusunessResult GetApplyPrice(int applysid, int sendsid, List<t_bi_product_Model> prodList)
        {
            bool success = false;
            string retMsg = "";
            List<t_shop_apply_detail_Model> retList = new List<t_shop_apply_detail_Model>();

            try
            {
                List<Object> listProd = new List<Object>();
                foreach (t_bi_product_Model m in prodList)
                {
                    listProd.Add(new { productid = m.productid });
                }
                Dictionary<string, string> reqPara = new Dictionary<string, string>();
                reqPara.Add("applyid", applysid.ToString());
                reqPara.Add("sendsid", sendsid.ToString());
                reqPara.Add("productid", JsonConvert.SerializeObject(listProd));

                string retJson = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/getZhPrice.do", reqPara);

                // An empty response leaves success false with an empty message. Success with no
                // data returns an empty list.
                if (!string.IsNullOrWhiteSpace(retJson))
                {

                    JObject jObject = (JObject)JsonConvert.DeserializeObject(retJson, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            foreach (JToken member in (JArray)jObject["data"])
                            {
                                retList.Add(new t_shop_apply_detail_Model
                                {
                                    productid = member["productid"] == null ? "" : member["productid"].ToString(),
                                    price = member["zhprice"] == null || string.IsNullOrWhiteSpace(member["zhprice"].ToString()) ? 0 : Convert.ToDecimal(member["zhprice"].ToString())
                                });
                            }
                        }

                    }
                    else
                    {
                        // A failure response without retmsg throws here, and the exception text
                        // becomes the returned message.
                        retMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retMsg = e.Message;
            }

            return new BusunessResult(success, retMsg, retList);
        }

        /**
         * 获取送货人列表
         * 
         * */
        public List<t_bi_otherdata_Model> GetSenderList()
        {
            // Every status>0 row of type 1 for the store's spid is selected. When sid differs from
            // spid, results are narrowed to rows shared with sid 0 or owned by this sid.
            string strSql = string.Format("select * from t_bi_otherdata where spid={0} and type = 1 and status > 0 ",  CommBusiness.systemParam.spid);
            if (CommBusiness.systemParam.spid != CommBusiness.systemParam.sid)
            {
                strSql += string.Format(" and (sid = 0 or sid = {0})",CommBusiness.systemParam.sid);
            }
            return DbHelper.ExecuteList<t_bi_otherdata_Model>(strSql);
        }

        /// <summary>
        /// Queries the settlement for one bill and returns its data object as a dictionary. The
        /// dictionary is empty when the server sends no data. Failures return success false with
        /// the server's retmsg or the exception message.
        /// </summary>
        public BusunessResult FindSettlement( string billid,  int type, bool loading = true)
        {
            bool success = false;
            string retMsg = "";
            Dictionary<object, object> retData = new Dictionary<object, object>();

            try
            {
                Dictionary<string, string> reqPara = new Dictionary<string, string>();
                reqPara.Add("billid", billid);
                reqPara.Add("billtype", type.ToString());

                // Each request carries a fresh query result id from GetSynQueryResultID and a
                // fixed value of "10" for queryresulttims.
                reqPara.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                reqPara.Add("queryresulttims", "10");

                string strUrl = Constants.SERVER_URL + "/pfSale/findSettlement.do";
                string retJson = "";
                // loading selects the request helper: ZMHttpRequestLoading shows the given
                // message, and ZMHttpRequest is used for background lookups such as printing.
                if (loading)
                {
                    retJson = ClientSynBusiness.ZMHttpRequestLoading(strUrl, reqPara, "获取结算数据中......");
                }
                else
                {
                    retJson = ClientSynBusiness.ZMHttpRequest(strUrl, reqPara);
                }


                if (!string.IsNullOrWhiteSpace(retJson))
                {

                    JObject jObject = (JObject)JsonConvert.DeserializeObject(retJson, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            // The data object's keys are deserialised as object. Readers look them
                            // up with string keys, such as amountofarrears and amountpaid.
                            retData = JsonConvert.DeserializeObject<Dictionary<object, object>>(jObject["data"].ToString());
                        }

                    }
                    else
                    {
                        retMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retMsg = e.Message;
            }

            return new BusunessResult(success, retMsg, retData);
        }

        public BusunessResult FindPFSaleSettlement(string billid,  bool loading = true)
        {
            // Fixes the bill type at 1 for wholesale sales and passes the loading choice through.
            return this.FindSettlement(billid, 1, loading);
        }
      
        public BusunessResult SetSettlement(Dictionary<string, string> para)
        {
            bool success = false;
            string retMsg = "";
            Dictionary<object, object> retData = new Dictionary<object, object>();

            try
            {
                // The two keys are added to the caller's own dictionary. If they are already
                // present, Add throws, and the returned message says why. Passing the same
                // dictionary twice therefore fails the second time.
                para.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                para.Add("queryresulttims", "10");
                string retJson = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/setSettlement.do", para,"结算中，请稍等......");


                if (!string.IsNullOrWhiteSpace(retJson))
                {

                    JObject jObject = (JObject)JsonConvert.DeserializeObject(retJson, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        // Only the success flag and message carry information here. retData is
                        // always the empty dictionary.
                        success = true;
                    }
                    else
                    {
                        retMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retMsg = e.Message;
            }

            return new BusunessResult(success, retMsg, retData);
        }

      
    }
}
