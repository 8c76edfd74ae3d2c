/*
 * Computes how much money a member's points can offset on a sale, calls server endpoints to query
 * and settle member credit bills, rentals, refund cards and package cards, and derives an expected
 * member price for a sale line. The point method walks the sale lines that accept points, in
 * ascending order of their point ratio. A system parameter chooses between a grouped, block-based
 * mode and a per-line ratio mode, and both stop at an optional money cap. Each server method
 * builds a string dictionary, posts it to a path under Constants.SERVER_URL, parses the JSON
 * reply, checks it with ClientSynBusiness.isSuccess, deserializes "data" and sometimes
 * "otherdata", and wraps everything in a BusunessResult. Any exception becomes the returned
 * message. The two repayment methods record the payment locally through InsertVipMoney only after
 * the server confirms it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ComBusinessLayer.IBaseBusiness;
using New=System.Collections.ObjectModel;
using Models.DBModels;
using System.Data.SQLite;
using SeviceLayer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using Models.Member;
using Models.PrintModels;
using System.Data.OleDb;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 会员管理类实现类
    /// </summary>
    public partial class MemberBusiness:IMemberBusiness
    {
        #region 积分抵扣

        /// <summary>
        /// 交易输入积分
        /// </summary>
        /// <param name="member"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public BusunessResult GetUsePointAmtByPoint(MemberInfoModel member, decimal point, List<t_sale_detail_Model> detailList, decimal pointLimitAmt)
        {
            // inamt accumulates the money offset. inpoint keeps the original point count, so the
            // points actually used come out as inpoint minus the remaining point at the end.
            decimal inamt = 0;
            decimal inpoint = point;
            // With no line having a positive usepointratio, the method fails with amount 0 and
            // hands the requested points back as the fourth value.
            if (detailList.Where(c => c.usepointratio > 0).Count() <= 0)
            {
                return new BusunessResult(false, "当前订单无参与积分抵现的商品",0,point);
            }
            // Lines with a lower usepointratio need fewer points per unit of money, so sorting
            // ascending makes the cheapest lines absorb the points first.
            List<t_sale_detail_Model> usePointDetail = detailList.FindAll(c => c.usepointratio > 0).OrderBy(c => c.usepointratio).ToList();
            // When this parameter is "1", lines are pooled by point type and redeemed in fixed
            // blocks. Otherwise each line is converted at its own ratio in the else branch.
            if (CommBusiness.systemParam.VipPointCashFullSet == "1")
            {
                //按积分抵扣比率分组求和
                List<t_sale_detail_Model> usePointDetailGroup = usePointDetail.GroupBy(c => c.usepointtypeid).Select(c => new t_sale_detail_Model
                {
                    usepointtypeid=c.Key,
                    rramt = c.Sum(t => t.rramt),
                    usepointratio = c.Max(t => t.usepointratio),
                    usepoints = c.Max(t => t.usepoints),
                    usepointtomoney = c.Max(t => t.usepointtomoney)
                }).OrderBy(c => c.usepointratio).ToList();
                // Each group's rramt is the sum over its lines, and its ratio and block settings
                // are the maximum within the group. Groups are again taken in ascending ratio
                // order.
                foreach (t_sale_detail_Model detailModel in usePointDetailGroup)
                {
                    // Groups with no positive amount to pay cannot absorb points and are passed
                    // over.
                    if (detailModel.rramt <= 0)
                        continue;
                    decimal rramt = detailModel.rramt;
                    //积分抵现金额 > 实收金额，将实收金额赋值给积分抵现金额
                    if (pointLimitAmt > 0 && inamt + rramt > pointLimitAmt)
                    {
                        // Trims the amount so the running total cannot pass the cap. For example,
                        // with a cap of 10, inamt 7 and rramt 5, rramt becomes 3.
                        rramt = pointLimitAmt - inamt;
                    }
                    // When the amount left is smaller than one block's money value, no whole block
                    // fits. In that case the group is converted at its plain ratio, the same way
                    // as in per-line mode.
                    if (rramt < detailModel.usepointtomoney)
                    {
                        // For example, rramt 0.50 with ratio 100 needs 50.00 points, rounded to
                        // two decimals.
                        decimal neddpoint = Math.Round(rramt * detailModel.usepointratio, 2);
                        if (point >= neddpoint)
                        {
                            inamt += rramt;
                            point = point - neddpoint;
                        }
                        else
                        {
                            // Not enough points to cover the amount, so all remaining points are
                            // converted at the ratio. For example, 30 points at ratio 100 give
                            // 0.30. The loop ends because no points are left.
                            rramt = Math.Round(point / detailModel.usepointratio, 2);

                            point = 0;
                            inamt += rramt;
                            break;
                        }
                    }
                    else
                    {
                        // Only whole blocks are redeemed, and the integer cast drops the
                        // remainder. For example, 250 points with usepoints 100 and
                        // usepointtomoney 1 gives 2 blocks: 2.00 of money and 200 points used,
                        // with 50 points kept. The block count is also limited so that its value
                        // does not exceed this group's rramt.
                        int intRadio = (int)(point / detailModel.usepoints);
                        // When usepointtomoney is zero, the limit by rramt is skipped, which
                        // avoids dividing by zero, and only the available points bound the block
                        // count.
                        if (detailModel.usepointtomoney > 0)
                            intRadio = Math.Min(intRadio, (int)(rramt / detailModel.usepointtomoney));
                        decimal neddmoney = Math.Round(intRadio * detailModel.usepointtomoney, 2);
                        decimal neddpoint = Math.Round(intRadio * detailModel.usepoints, 2);
                        // Only whole blocks are subtracted and the loop does not break here.
                        // Leftover points move on to the next group, where a shortfall yields zero
                        // blocks.
                        point = point - neddpoint;
                        inamt += neddmoney;
                    }
                    // Stops once the cap is reached and clamps the total to it.
                    if (pointLimitAmt > 0 && inamt >= pointLimitAmt)
                    {
                        inamt = pointLimitAmt;
                        break;
                    }
                }
                if (inpoint == point)
                {
                    point = 0;
                }
            }
            else
            {
                // Per-line mode: each eligible line, in ascending ratio order, needs rramt times
                // its ratio in points, with no block rounding.
                foreach (t_sale_detail_Model detailModel in usePointDetail)
                {
                    if (detailModel.usepointratio <= 0)
                        continue;
                    decimal rramt = detailModel.rramt;
                    //积分抵现金额 > 实收金额，将实收金额赋值给积分抵现金额
                    if (pointLimitAmt > 0 && inamt + rramt > pointLimitAmt)
                    {
                        // Same cap trimming as in grouped mode, applied to the single line's
                        // amount.
                        rramt = pointLimitAmt - inamt;
                    }
                    // For example, rramt 12.50 at ratio 100 needs 1250.00 points.
                    decimal neddpoint = Math.Round(rramt * detailModel.usepointratio, 2);
                    if (point >= neddpoint)
                    {
                        inamt += rramt;
                        point = point - neddpoint;
                    }
                    else
                    {
                        // Partial cover: the remaining points are converted to money at this
                        // line's ratio, and no later line is visited.
                        rramt = Math.Round(point / detailModel.usepointratio, 2);

                        point = 0;
                        inamt += rramt;
                        break;
                    }
                    if (pointLimitAmt > 0 && inamt >= pointLimitAmt)
                    {
                        inamt = pointLimitAmt;
                        break;
                    }
                }
            }
            // Trace: 500 points, lines at ratio 100 with rramt 3 and 4, and no cap. The first line
            // uses 300 points, giving inamt 3 and leaving 200. The second needs 400, so 200 points
            // give 2.00. The result is 5.00 of money and 500 points used.
            return new BusunessResult(true, "", inamt, inpoint - point);
        }
       


        #endregion

        #region 查询会员信息相关接口

        /// <summary>
        /// 查询会员租借信息
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="productid"></param>
        /// <param name="opertype"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="bsid"></param>
        /// <param name="pagesize"></param>
        /// <param name="currentpage"></param>
        /// <returns></returns>
        public BusunessResult GetVipLeaveList(string vipid, string productid, string opertype, DateTime starttime, DateTime endtime, int bsid, int pagesize, int currentpage)
        {
            // isSuccess turns true only when the server reports success. The count and list start
            // at 0 and empty, so a failed call still returns usable values.
            bool isSuccess = false;
            string strMsg = "";
            int total = 0;
            List<memberLeaveQueryModel> lstLeaveInfo = new List<memberLeaveQueryModel>();
            try
            {
                Dictionary<string, string> dicparams = new Dictionary<string, string>();
                dicparams.Add("vipid", vipid);
                dicparams.Add("productid", productid);
                dicparams.Add("opertype", opertype);
                // The range is widened to whole days: the start date is sent at the day's start
                // and the end date at its last second, and any time of day passed in is ignored.
                dicparams.Add("starttime", starttime.ToString("yyyy-MM-dd 00:00:00"));
                dicparams.Add("endtime", endtime.ToString("yyyy-MM-dd 23:59:59"));
                dicparams.Add("bsid", bsid.ToString());
                dicparams.Add("page", currentpage.ToString());
                dicparams.Add("pagesize", pagesize.ToString());
                // The empty string passes no loading text to the request helper. The call is made
                // as an online command.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/vip/getVipLeaveList.do", dicparams,"", SynCmdType.OnLine);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    // The reply is parsed with the shared serializer settings. "data" carries the
                    // page of rows and "otherdata" the total row count.
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                        if (json["data"] != null && !string.IsNullOrWhiteSpace(json["data"].ToString()))
                        {
                            lstLeaveInfo = JsonConvert.DeserializeObject<List<memberLeaveQueryModel>>(json["data"].ToString());
                        }
                        if (json["otherdata"] != null && !string.IsNullOrWhiteSpace(json["otherdata"].ToString()))
                        {
                            // A non-numeric otherdata makes Convert.ToInt32 throw. The catch then
                            // sets the message, while isSuccess is already true and the list
                            // already filled.
                            total = Convert.ToInt32(json["otherdata"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller sees only the exception message. The full exception, stack trace
                // included, goes to the log file.
                strMsg = ex.Message;
                Log4NetService.NotesToFile("请求接口GetVipLeaveList异常:" + ex.ToString());
            }
            // The third value is the total count for paging and the fourth is the current page of
            // rows.
            return new BusunessResult(isSuccess, strMsg, total, lstLeaveInfo);
            
        }

        /// <summary>
        /// 获取会员账单信息
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="pagesize"></param>
        /// <param name="currentpage"></param>
        /// <returns></returns>
        public BusunessResult GetMemberCreditList(string vipid, int currentpage, int pagesize)
        {
            bool isSuccess = false;
            string strMsg = "";
            List<memberCreditRepaymentModel> lstCredit = new List<memberCreditRepaymentModel>();
            // Starting from a new instance keeps the summary non-null when the reply has no
            // otherdata.
            memberCreditRepaymentModel totalModel = new memberCreditRepaymentModel();
            try
            {
                Dictionary<string, string> dicparams = new Dictionary<string, string>();
                dicparams.Add("vipid", vipid);
                dicparams.Add("page", currentpage.ToString());
                dicparams.Add("pagesize", pagesize.ToString());
                // Only the member and paging values are sent. This endpoint has no date range or
                // store filter.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/vip/getVipSettleList.do", dicparams,"",SynCmdType.OnLine);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                        if (json["data"] != null && !string.IsNullOrWhiteSpace(json["data"].ToString()))
                        {
                            lstCredit = JsonConvert.DeserializeObject<List<memberCreditRepaymentModel>>(json["data"].ToString());
                        }
                        if (json["otherdata"] != null && !string.IsNullOrWhiteSpace(json["otherdata"].ToString()))
                        {
                            // Unlike GetVipLeaveList, otherdata here is a single repayment model
                            // that carries summary values rather than a count.
                            totalModel = JsonConvert.DeserializeObject<memberCreditRepaymentModel>(json["otherdata"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                Log4NetService.NotesToFile("请求接口GetMemberCreditList异常:" + ex.ToString());
            }
            // Returns the summary model as the third value and the page of bills as the fourth.
            return new BusunessResult(isSuccess, strMsg, totalModel, lstCredit);
        }

        /// <summary>
        /// 快速会员还款
        /// </summary>
        /// <param name="member"></param>
        /// <param name="payamt"></param>
        /// <param name="Payway"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public BusunessResult MemberCreditFastRepayment(MemberInfoModel member, decimal payamt, PaywayinfoModel Payway, string remark)
        {
            bool isSuccess = false;
            string strMsg = "";
            Dictionary<object, object> dicResult = new Dictionary<object, object>();
            try
            {
                Dictionary<string, string> dicparams = new Dictionary<string, string>();
                dicparams.Add("vipid", member.vipid);
                dicparams.Add("vipno", member.vipno);
                dicparams.Add("vipname", member.vipname);
                // Payway is dereferenced here, so a null Payway throws and ends in the catch with
                // the exception message.
                dicparams.Add("payway", Payway.payid);
                dicparams.Add("bankid", "01");//固定为01
                // decimal.ToString uses the current culture, so the decimal separator sent follows
                // the machine's settings.
                dicparams.Add("amt", payamt.ToString());
                dicparams.Add("remark", remark);
                // Each settle call sends a query id from GetSynQueryResultID together with
                // queryresulttims "10", as MemberCreditRepayment also does.
                dicparams.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dicparams.Add("queryresulttims", "10");
                // The text is shown as a loading message while the server processes the repayment.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/vip/vipFastBillSettle.do", dicparams,"快速还款中，请稍等......",SynCmdType.OnLine);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                        //开始插入会员支付方式
                        if (Payway != null)
                        {
                            // The local payment record is written only after the server accepts
                            // the repayment. vipbillno is cleared on the member object first, so
                            // the record carries no bill number.
                            member.vipbillno = "";
                            InsertVipMoney(member, Payway, 7, payamt, 0, null, "");
                        }
                    }
                    else
                    {
                        // On a server-side failure, the server's retmsg text becomes the returned
                        // message. If retmsg is absent, the resulting exception message is
                        // returned instead.
                        strMsg = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the query methods, exceptions here are returned but not written to the
                // log.
                strMsg = ex.Message;
            }
            return new BusunessResult(isSuccess, strMsg, dicResult);
        }

        /// <summary>
        /// 会员账单批量还款
        /// </summary>
        /// <param name="member"></param>
        /// <param name="Payway"></param>
        /// <param name="remark"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public BusunessResult MemberCreditRepayment(MemberInfoModel member, PaywayinfoModel Payway, string remark,List<memberCreditRepaymentModel> list)
        {
            bool isSuccess = false;
            string strMsg = "";
            Dictionary<object, object> dicResult = new Dictionary<object, object>();
            try
            {
                List<Dictionary<string, string>> detaillist = new List<Dictionary<string, string>>();
                // Each bill becomes one flat string dictionary, and every entry gets the same bsid
                // from CommBusiness.GetSID.
                foreach(memberCreditRepaymentModel model in list)
                {
                    Dictionary<string, string> dicdetail = new Dictionary<string, string>();
                    dicdetail.Add("bsid", CommBusiness.GetSID().ToString());
                    dicdetail.Add("id", model.id.ToString());
                    dicdetail.Add("vipbillid", model.billid.ToString());
                    dicdetail.Add("vipbillno", model.billno);
                    // The bill date is sent with its time of day, in a 24-hour format.
                    dicdetail.Add("vipbilldate", model.billdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    // creditamt is sent as billamt, payiedamt as paidamt and inputamt as payamt,
                    // the amount paid now. The free-amount fields are always "0".
                    dicdetail.Add("billamt", model.creditamt.ToString());
                    dicdetail.Add("paidamt", model.payiedamt.ToString());
                    dicdetail.Add("payamt", model.inputamt.ToString());
                    dicdetail.Add("freetotalamt","0");
                    dicdetail.Add("freeamt", "0");
                    dicdetail.Add("remark", "");
                    detaillist.Add(dicdetail);
                }
                Dictionary<string, string> dicparams = new Dictionary<string, string>();
                dicparams.Add("vipid", member.vipid);
                dicparams.Add("vipno", member.vipno);
                dicparams.Add("vipname", member.vipname);
                // The per-bill list is serialized to a JSON array string and travels inside a
                // single form field.
                dicparams.Add("detaillist", Newtonsoft.Json.JsonConvert.SerializeObject(detaillist));
                dicparams.Add("payway", Payway.payid);
                dicparams.Add("bankid", "01");//固定为01
                dicparams.Add("remark", remark);
                dicparams.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dicparams.Add("queryresulttims", "10");
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/vip/vipBillSettle.do", dicparams,"还款中，请稍等......",SynCmdType.OnLine);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                        //开始插入会员支付方式
                        if (Payway != null)
                        {
                            member.vipbillno = "";
                            // The locally recorded amount is the sum of inputamt over all bills,
                            // which equals the total of the payamt values sent to the server.
                            InsertVipMoney(member, Payway, 7, list.Sum(c=>c.inputamt), 0, null, "");
                        }
                    }
                    else
                    {
                        // The server's failure text is returned as the message, as in the fast
                        // repayment path.
                        strMsg = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
            }
            return new BusunessResult(isSuccess, strMsg, dicResult);
        }

        /// <summary>
        /// 获取车牌归还卡信息
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="productids"></param>
        /// <returns></returns>
        public BusunessResult GetRefCardNumList(string vipid,string[] productids)
        {
            bool isSuccess = false;
            string strMsg = "";
            List<MemberCarReturnPrintInfo> lstCardInfo = new List<MemberCarReturnPrintInfo>();

            try
            {
                Dictionary<string, string> dicparams = new Dictionary<string, string>();
                dicparams.Add("vipid", vipid);
                // Product ids are sent as one comma-separated string. A null array makes
                // string.Join throw, which ends in the catch.
                dicparams.Add("productids", string.Join(",",productids));
                // This call uses ZMHttpRequest without a loading message, unlike the other
                // requests in this class.
                string strResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + @"/vip/getRefCardNumList", dicparams,SynCmdType.OnLine);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        // A success reply without "data" makes ToString throw on null. The catch
                        // then leaves isSuccess false, because it is set only after deserializing.
                        lstCardInfo = JsonConvert.DeserializeObject<List<MemberCarReturnPrintInfo>>(json["data"].ToString());
                        isSuccess = true;
                    }
                    else
                    {
                        strMsg = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
            }
            return new BusunessResult(isSuccess, strMsg, lstCardInfo);
        }


        #endregion

        #region
        /// <summary>
        /// Returns a two-element array holding the chosen price and discount as decimals, or null
        /// when product or detail is null. Discount is a percentage in which 100 leaves the price
        /// unchanged, as the sellprice * discount / 100 calculations show.
        /// </summary>
        public object[] GetExpectMemberPrice(t_bi_product_Model product, t_sale_detail_Model detail)
        {
            decimal discount = detail != null ? detail.discount : 0;
            decimal rrprice = detail != null ? detail.rrprice : 0;
            // isSpecil gates the fixed member prices mprice1 to mprice3. It is cleared for lines
            // with presentflag 1, for price types 5 and 6, and for scanned electronic barcodes of
            // length 13 or 18 when ElecBarCodeNotCalcMPrice is "1".
            bool isSpecil = true;
            bool isDisByMinDiscount = false;
            if (product == null)
                return null;
            if (detail == null)
                return null;
            // "1" to "3" pick one fixed member price tier, and "4" takes the lowest of the tiers
            // and the type discounts. Any other value falls through the switch and returns the
            // line's own price and discount.
            string DiscountType = CommBusiness.systemParam.VipExpectSalesDiscountType;
            // The VIP type list is reloaded on every call and is used only by case "4".
            List<t_vip_type_Model> VipDiscountList = DBBusiness.memberBusiness.QueryVIPTypeList<t_vip_type_Model>();
            if (detail.presentflag == 1)
                isSpecil = false;
            if (product.pricetype == 5 || product.pricetype == 6)
                isSpecil = false;
            //扫码电子条码不按会员价计算
            if (!string.IsNullOrWhiteSpace(detail.scanelecbarcode))
            {
                if (detail.scanelecbarcode.Length == 13 || detail.scanelecbarcode.Length == 18)
                {
                    if (CommBusiness.systemParam.ElecBarCodeNotCalcMPrice == "1")
                    {
                        isSpecil = false;
                    }
                }
            }
            switch (DiscountType)
            {
                case "1"://最高会员价
                    {
                        if (product.mprice1 != null && product.mprice1 != 0 && isSpecil)
                        {
                            // A line whose price already differs from sellprice and is below the
                            // member price keeps its own price, unless MemberDisByDiscount is "1".
                            // For example, sellprice 10, rrprice 8 and mprice1 9 keep 8, because
                            // break leaves the switch.
                            if (product.sellprice != rrprice)
                            {
                                if (rrprice < product.mprice1 && CommBusiness.systemParam.MemberDisByDiscount != "1")
                                    break;
                            }
                            // The member price replaces the line price. The discount is reset to
                            // 100 so no further percentage is applied on top.
                            rrprice = (decimal)product.mprice1;
                            discount = 100;
                        }
                        break;
                    }
                case "2":
                    {
                        // Same rule as the first tier, applied to mprice2.
                        if (product.mprice2 != null && product.mprice2 != 0 && isSpecil)
                        {
                            if (product.sellprice != rrprice)
                            {
                                if (rrprice < product.mprice2 && CommBusiness.systemParam.MemberDisByDiscount != "1")
                                    break;
                            }
                            rrprice = (decimal)product.mprice2;
                            discount = 100;
                        }
                        break;
                    }
                case "3":
                    {
                        // Same rule as the first tier, applied to mprice3.
                        if (product.mprice3 != null && product.mprice3 != 0 && isSpecil)
                        {
                            if (product.sellprice != rrprice)
                            {
                                if (rrprice < product.mprice3 && CommBusiness.systemParam.MemberDisByDiscount != "1")
                                    break;
                            }
                            rrprice = (decimal)product.mprice3;
                            discount = 100;
                        }
                        break;
                    }
                case "4"://最低会员价
                    {
                        // The line's current price is the starting minimum, so case "4" can only
                        // keep or lower it.
                        decimal minPrice = detail.rrprice;
                        decimal tmpPrice = 0;
                        // Only types with prefetype 1 and a discount strictly between 0 and 100
                        // count, and the smallest discount among them is tried.
                        List<t_vip_type_Model> lstVipType = VipDiscountList.FindAll(c => c.prefetype == 1 && c.discount > 0 && c.discount < 100);
                        if (lstVipType != null && lstVipType.Count() > 0)
                        {
                            t_vip_type_Model model = lstVipType.OrderBy(c => c.discount).First();
                            if (model != null)
                            {
                                //折扣方式
                                if (product.dscflag == 1)
                                {
                                    // Applies only when product.dscflag is 1. For example,
                                    // sellprice 20 at discount 85 gives 17.000, which becomes the
                                    // minimum if it is below the current one.
                                    tmpPrice = Math.Round((product.sellprice * model.discount / 100), 3);
                                    if (tmpPrice < minPrice)
                                    {
                                        discount = model.discount;
                                        minPrice = tmpPrice;
                                    }
                                }
                            }
                        }
                        // A tier price is accepted under the same skip rule as cases "1" to "3"
                        // and only if it is below the minimum so far. When MemberDisByDiscount is
                        // "1", the line's discount is kept and flagged to be applied on top of the
                        // member price later. Otherwise the discount becomes 100.
                        if (product.mprice1 != null && product.mprice1 != 0 && isSpecil)
                        {
                            //判断会员价格高并且不按折扣优先，跳过
                            bool isSkip1 = product.sellprice != rrprice && rrprice < product.mprice1 && CommBusiness.systemParam.MemberDisByDiscount != "1";
                            //判断会员价格低，记录会员最低价
                            if (!isSkip1 && product.mprice1 < minPrice)
                            {
                                minPrice = (decimal)product.mprice1;
                                //如果按折扣优先 ，则折扣按会员价格的折扣
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                {
                                    discount = detail.discount;
                                    isDisByMinDiscount = true;
                                }
                                else
                                {
                                    discount = 100;
                                }
                            }
                        }
                        // Same check for mprice2. Because each tier must beat the minimum so far,
                        // the lowest accepted tier wins.
                        if (product.mprice2 != null && product.mprice2 != 0 && isSpecil)
                        {
                            bool isSkip2 = product.sellprice != rrprice && rrprice < product.mprice2 && CommBusiness.systemParam.MemberDisByDiscount != "1";
                            if (!isSkip2 && product.mprice2 < minPrice)
                            {
                                minPrice = (decimal)product.mprice2;
                                //如果按折扣优先 ，则折扣按会员价格的折扣
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                {
                                    discount = detail.discount;
                                    isDisByMinDiscount = true;
                                }
                                else
                                {
                                    discount = 100;
                                }
                            }
                        }
                        // Same check for mprice3, completing the comparison across all three
                        // tiers.
                        if (product.mprice3 != null && product.mprice3 != 0 && isSpecil)
                        {
                            bool isSkip3 = product.sellprice != rrprice && rrprice < product.mprice3 && CommBusiness.systemParam.MemberDisByDiscount != "1";
                            if (!isSkip3 && product.mprice3 < minPrice)
                            {
                                minPrice = (decimal)product.mprice3;
                                //如果按折扣优先 ，则折扣按会员价格的折扣
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                {
                                    discount = detail.discount;
                                    isDisByMinDiscount = true;
                                }
                                else
                                {
                                    discount = 100;
                                }
                            }
                        }
                        //生日折扣
                        if (VipDiscountList.Where(c => c.birthdiscount > 0 && c.birthdiscount < 100).Count() > 0)
                        {
                            // The smallest birthday discount across all types is tried. When
                            // MemberDisByDiscount is "1", it only lowers the percentage to apply
                            // later. Otherwise it competes as the price sellprice * birthdiscount
                            // / 100.
                            t_vip_type_Model model = VipDiscountList.Where(c => c.birthdiscount > 0 && c.birthdiscount < 100).OrderBy(c => c.birthdiscount).First();
                            if (model != null)
                            {
                                //折扣方式
                                if (product.dscflag == 1)
                                {
                                    if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                    {
                                        if (model.birthdiscount < discount)
                                        {
                                            discount = model.birthdiscount;
                                            isDisByMinDiscount = true;
                                        }
                                    }
                                    else
                                    {
                                        tmpPrice = Math.Round((product.sellprice * model.birthdiscount / 100), 3);
                                        if (tmpPrice < minPrice)
                                        {
                                            discount = model.birthdiscount;
                                            minPrice = tmpPrice;
                                        }
                                    }
                                }
                            }
                        }
                        //会员日折扣
                        if (VipDiscountList.Where(c => c.vipdaydiscount > 0 && c.vipdaydiscount < 100).Count() > 0)
                        {
                            // Member-day discounts follow the same two paths as the birthday
                            // discount, using vipdaydiscount.
                            t_vip_type_Model model = VipDiscountList.Where(c => c.vipdaydiscount > 0 && c.vipdaydiscount < 100).OrderBy(c => c.vipdaydiscount).First();
                            if (model != null && model.vipdaydiscount > 0)
                            {
                                //折扣方式
                                if (product.dscflag == 1)
                                {
                                    if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                    {
                                        if (model.vipdaydiscount < discount)
                                        {
                                            discount = model.vipdaydiscount;
                                            isDisByMinDiscount = true;
                                        }
                                    }
                                    else
                                    {
                                        tmpPrice = Math.Round((product.sellprice * model.vipdaydiscount / 100), 3);
                                        if (tmpPrice < minPrice)
                                        {
                                            discount = model.vipdaydiscount;
                                            minPrice = tmpPrice;
                                        }
                                    }
                                }
                            }
                        }
                        if (CommBusiness.systemParam.MemberDisByDiscount == "1" && isDisByMinDiscount)
                        {
                            // In discount-first mode, the chosen percentage is applied to the
                            // minimum price. For example, a minimum of 9 with discount 90 gives
                            // 8.100, rounded to three decimals.
                            minPrice = Math.Round((minPrice * discount / 100), 3);
                        }
                        // The result is taken only when it is lower, so the returned price never
                        // exceeds the line's current price.
                        if (minPrice < rrprice)
                        {
                            rrprice = minPrice;
                        }
                        break;
                    }
            }
            return new object[] { rrprice, discount };
        }

        #endregion


        #region 卡项
        /// <summary>
        /// 按套餐卡项查询
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <returns>会员卡套餐卡信息</returns>
        public BusunessResult GetVipCardNumListByCombo(string vipid)
        {
            bool isSuccess = false;
            string strMsg = "";
            // Starts as an empty observable collection so callers get a non-null list even when
            // the request fails.
            ObservableCollection<t_vip_cardnum_combo_Model> lstcombo = new ObservableCollection<t_vip_cardnum_combo_Model>();
            try
            {
                Dictionary<string, string> dicparams = new Dictionary<string, string>();
                dicparams.Add("vipid",vipid);
                // The loading text is shown while the server returns the member's package card
                // records.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/vip/getVipCardNumList.do", dicparams, "次卡查询中,请稍等......", SynCmdType.OnLine);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        // "data" is deserialized straight into an ObservableCollection of package
                        // models.
                        lstcombo = JsonConvert.DeserializeObject<ObservableCollection<t_vip_cardnum_combo_Model>>(json["data"].ToString());
                        isSuccess = true;
                    }
                    else
                    {
                        // When the server reports failure, its retmsg becomes the message and the
                        // empty collection is returned.
                        strMsg = json["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the repayment methods, the exception message is returned without being
                // logged.
                strMsg = ex.Message;
            }
            return new BusunessResult(isSuccess,strMsg, lstcombo);
        }

        #endregion
    }
}
