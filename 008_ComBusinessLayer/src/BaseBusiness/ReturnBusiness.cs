/*
 * Reverses a finished sale: ReturnMoney sends each payment line back through its own channel, and
 * the other methods write the negated return bill to the database. ReturnMoney hands its outcome
 * back in an object array holding success, message, last PaymentResult, a flag and a trade number.
 * Returninfo and ProductReturninfo build and save a full return bill from the original master,
 * detail and payment lines. NewPartReturnMaster and SavePartReturnBill do the same for a per-item
 * return. checkSaleUpload asks the server about a sale before a return. All of them share the four
 * business helpers held in the class fields and the static settings on CommBusiness.
 */
using ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness;
using ComBusinessLayer.BaseBusiness.WechatPayBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 退款业务
    /// </summary>
    public class ReturnBusiness : IReturnBusiness
    {
        /// <summary>
        /// 调用终端设备退款
        /// </summary>
        /// <param name="salePaywaylist"></param>
        /// <returns></returns>
        public object[] ReturnMoney(ObservableCollection<t_sale_payway_Model> salePaywaylist,string billno)
        {
            // Holds the outcome of the last payment line handled, not of the whole list. Each
            // branch overwrites it, so a later line that succeeds sets it back to true.
            bool flag = false;//是否全部退款
            string msg = string.Empty;
            // The array below captures this first object. Early returns therefore hand back this
            // empty result, even if a later branch has already replaced theresult.
            PaymentResult theresult = new PaymentResult();//支付方式对象
            MemberBusiness memberbll = new MemberBusiness();//会员业务类
            IJKCardMemberBusiness iJKCardMemberBusiness = new JKCardMemberBusiness();
            FavourableBusiness favorbll = new FavourableBusiness();
            IDouYinPayBusiness iDouYinPayBusiness = new DouYinPayBusiness();
            IQDDMemberBusinesss iQDDMemberBusinesss = new QDDMemberBusinesss();

            bool isWXRefund = false;//是否是微信退款 不包含支付宝支付 
            bool douYinIsExecute = false;//抖音退款是否已经
            bool meiTuanIsExecute = false;//美团退款是否已执行
            bool kuaiShouIsExecute = false;//快手退款是否已执行

            string wxtrade = string.Empty;
            // The slot order is success, message, PaymentResult, isWXRefund, trade number. Early
            // returns change only the message slot, so slot 0 stays false and slot 3 keeps its
            // first value.
            object[] returnResult = new object[] { flag, msg, theresult, isWXRefund, wxtrade };
            // Gives the 1-based position of the current line in the list. It is counted for every
            // line, including the ones a branch skips, and only the member-card branch passes it
            // on.
            int paychildid = 0;
            // Collects voucher details during the loop. They are unverified in a single batch
            // after the loop, and only if the final flag is true.
            List<Dictionary<string, string>> favorVerifyInfo = new List<Dictionary<string, string>>();
            //定制处理
            if (CommBusiness.GetRenraBexCardNumRemarkFlag() == "1")
            {
                // The list must not be empty, because First throws on an empty sequence. The clone
                // keeps the store and sale keys for the cash line built below.
                var newModel = salePaywaylist.First().DeepClone();
                // Adds up the real amounts of every line except PAY_REMOVEZERO. For example, lines
                // of 30 and 20 plus a remove-zero line of 0.5 give 50.
                decimal varAllAmt = salePaywaylist.Where(c => c.payid != Constants.PAY_REMOVEZERO).Sum(c => c.rramt);
                // Runs backwards so that RemoveAt does not shift the indexes still to be visited.
                // This changes the caller's collection in place.
                for (int i = salePaywaylist.Count() - 1; i >= 0; i--)
                {
                    if (salePaywaylist[i].payid != Constants.PAY_REMOVEZERO)
                    {
                        salePaywaylist.RemoveAt(i);
                    }
                }
                // Replaces every removed line with one cash line carrying the summed amount. Rate
                // 1 keeps payamt, rramt and faceamt equal.
                salePaywaylist.Add(new t_sale_payway_Model() { sid = newModel.sid, spid = newModel.spid, saleid = newModel.saleid, payid = Constants.PAY_CASH, paycode = Constants.PAY_CASH, payname = "现金", payamt = varAllAmt, rate = 1, rramt = varAllAmt, faceamt = varAllAmt });
                // Returns success at once, without calling any payment channel. The caller is left
                // with the rewritten list, which holds only the remove-zero lines and the cash
                // line.
                return new object[] { true, msg, theresult, false, wxtrade };
            }
            //正常处理
            foreach (var item in salePaywaylist)
            {
                paychildid++;
                // Looks up the channel code in t_bi_payway. A payid with no row gives null or
                // empty, which stops the whole refund with the message below.
                string code = GetCodeByPayid(item.payid);//支付类型
                if (string.IsNullOrWhiteSpace(code))
                {
                    flag = false;
                    msg = "无法识别" + item.payname + "支付方式,请设置 " + item.payname + " 支付方式";
                    returnResult[1] = msg;
                    return returnResult;
                }
                // The device check runs after the code lookup, so a consumermachine line still
                // needs a payway row.
                if (CommBusiness.sysCashBoxScreenParam.LANNEDEXPosType.Equals("晨风消费机") && item.payid == "consumermachine")
                {
                    ChenFengConsumptionBusiness cfbll = new ChenFengConsumptionBusiness();
                    // Uses payamt when it is set and falls back to rramt. The device takes cents,
                    // so 12.34 becomes 1234; Convert.ToInt32 rounds half to even.
                    decimal totpaymoney = item.payamt == 0 ? item.rramt : item.payamt;
                    // Passes a fresh bill number from CommBusiness.GetBillNo, not the billno
                    // argument.
                    var posPayResult = ((IYSLPosBusiness)cfbll).LANNEDEXPosPay(Convert.ToInt32(totpaymoney * 100), CommBusiness.GetBillNo());
                    if (posPayResult.Success)
                    {
                        // Rewrites the line as PAY_CONSUMEMACHINE and clears the trade fields, so
                        // the saved return line no longer points at the original trade.
                        item.payid = Constants.PAY_CONSUMEMACHINE;
                        item.paycode = Constants.PAY_CONSUMEMACHINE;
                        item.payname = "消费机";
                        item.wxtrade = "";
                        item.wxclientid = "";
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                        msg = item.payname + " 退款失败";
                        break;
                    }
                    // If the device fails, flag is set to false and the loop stops, so the lines
                    // after it are not refunded.
                    continue;
                }

                // This branch covers codes 03 and 04 plus the PAY_UNIONPAY and PAY_DCPAY ids. The
                // payid checks below are reached only when the code or id matches here.
                if (code == "03" || code == "04" || item.payid == Constants.PAY_UNIONPAY || item.payid == Constants.PAY_DCPAY)//微信、支付宝、UnionPay
                {
                    // With OrderReturnAmt set to "1", the line becomes a cash refund and no
                    // channel is called. isWXRefund stays unchanged for this line.
                    if (CommBusiness.systemParam.OrderReturnAmt == "1")
                    {
                        item.payid = Constants.PAY_CASH;
                        item.paycode = Constants.PAY_CASH;
                        item.payname = "现金";
                        item.wxtrade = "";
                        item.wxclientid = "";
                        flag = true;
                        continue;
                    }
                    isWXRefund = true;
                    // The zero check looks at rramt, even though the amount actually sent is
                    // payamt when payamt is non-zero.
                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + " 退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    wxtrade = item.wxtrade;
                    decimal totpaymoney = item.payamt == 0 ? item.rramt : item.payamt;
                    // The CCB setting wins over the payid, so the yunming and cdvip lines also go
                    // through CCBRefund when it is on.
                    if (CommBusiness.IsEnablePOSCCBPay)
                    {
                        theresult = Paybusiness.CCBRefund(item.wxtrade, totpaymoney.ToString());
                    }
                    else if (item.payid == Constants.yunming)
                    {
                        // In this branch the yunming refund is keyed by wxtrade. The separate
                        // yunming branch further down uses wxclientid instead.
                        theresult = Paybusiness.YMReturnOrder(item.wxtrade);
                    }
                    else if (item.payid == Constants.cdvip)
                    {
                        theresult = Paybusiness.CDVIPRefund(item.wxtrade, totpaymoney);
                    }
                    else
                    {
                        string yspTerminalSN = "";
                        string yspTerminalkey = "";
                        // Only when the flag is "1" and the line's store differs from spid does
                        // the refund use that store's own terminal serial and key. Otherwise empty
                        // strings are passed.
                        if (CommBusiness.GetVELVELINFlag() == "1" && item.sid != item.spid)
                        {
                            var storeinfo = DBBusiness.StoreBusiness.QueryStoreInfoByID(item.sid.ToString());
                            if (storeinfo != null)
                            {
                                yspTerminalSN = storeinfo.terminalsn;
                                yspTerminalkey = storeinfo.terminalkey;
                            }
                        }
                        // Sends the amount in cents twice, in both amount arguments. For example,
                        // 8.50 is sent as "850" in both places.
                        theresult = Paybusiness.Refund(item.wxtrade, item.wxclientid,
                            Convert.ToInt32(totpaymoney * 100).ToString(), code, Convert.ToInt32(totpaymoney * 100).ToString(), yspTerminalSN, yspTerminalkey);
                    }
                    if (theresult.Success)
                    {
                        flag = true;
                        continue;
                    }
                    else
                    {
                        flag = false;
                        msg = theresult.Message;
                        break;
                    }
                }
                else if (code == "02")//会员卡支付
                {
                    // Stays 0 when the member cannot be found in the cache or by query, and is
                    // then passed to MemberPay as the previous balance.
                    decimal oldNowMoney = 0;
                    MemberInfoModel member = null;
                    //优先取缓存
                    var minfoRst = DBBusiness.memberBusiness.GetMemberInfo(item.vipid);
                    // The cache is read first. QueryVIP runs only when the cache fails or yields
                    // null.
                    if (minfoRst.Success)
                    {
                        member = (MemberInfoModel)minfoRst.Data;
                    }
                    if (member == null)
                    {
                        member = memberbll.QueryVIP<MemberInfoModel>(item.vipid);
                    }
                    if (member != null)
                    {
                        oldNowMoney = member.nowmoney;
                    }
                    decimal payamt = item.payamt == 0 ? item.rramt : item.payamt;
                    string oriBillno = billno;
                    // With the LTF recharge flag on, a non-empty wxclientid replaces billno as the
                    // original bill reference sent to MemberPay.
                    if (CommBusiness.GetMemberRechargeLTFPayFlag() == "1" && !string.IsNullOrWhiteSpace(item.wxclientid))
                    {
                        oriBillno = item.wxclientid;
                    }
                    // The negated amount credits the card back, so 25 is sent as -25. The bill
                    // number is prefixed with "R", and the line position goes in as paychildid.
                    BusunessResult result = memberbll.MemberPay(item.vipid, item.vipno, item.payid, item.payname, payamt * -1, oldNowMoney, "R" + billno, paychildid, "", null, oriBillno);
                    if (!result.Success)
                    {
                        flag = false;
                        msg = result.Message;
                        break;
                    }
                    else
                    {
                        flag = true;
                        continue;
                    }
                }
                else if (item.payid == Constants.PAY_ONECARD && CommBusiness.GetMemberReadZBWICCardFlag() == "1")
                {
                    // Sends the negated rramt, not payamt, with a previous balance of 0. This
                    // branch is reached only for PAY_ONECARD with the ZBWIC card flag set to "1".
                    BusunessResult result = memberbll.OneCardMemberUnPay(item.vipid, item.vipno, item.payid, item.payname, item.rramt * -1, 0, "R" + billno, paychildid);
                    if (!result.Success)
                    {
                        flag = false;
                        msg = result.Message;
                        break;
                    }
                    else
                    {
                        flag = true;
                        continue;
                    }
                }
                else if (item.payid == Constants.PAY_JKONECARD)
                {
                    // Uses the JK card service, again with the negated rramt and the "R"-prefixed
                    // bill number.
                    BusunessResult result = iJKCardMemberBusiness.OneCardMemberUnPay(item.vipid, item.vipno, item.payid, item.payname, item.rramt * -1, "R" + billno);
                    if (!result.Success)
                    {
                        flag = false;
                        msg = result.Message;
                        break;
                    }
                    else
                    {
                        flag = true;
                        continue;
                    }
                }
                else if (code == "10")//储值卡
                {
                    decimal oldNowMoney = 0;
                    MemberInfoModel member = null;
                    //优先取缓存
                    var minfoRst = DBBusiness.memberBusiness.GetMemberInfo(item.vipid);
                    if (minfoRst.Success)
                    {
                        member = (MemberInfoModel)minfoRst.Data;
                    }
                    if (member == null)
                    {
                        member = memberbll.QueryVIP<MemberInfoModel>(item.vipid);
                    }
                    if (member != null)
                    {
                        oldNowMoney = member.nowmoney;
                    }
                    // This is the expected balance after the refund. For example, a balance of 100
                    // and rramt 30 give 100 + 30 = 130. The negated amount is passed to
                    // MemberOverMoney.
                    decimal newOverMoney = oldNowMoney + item.rramt;
                    BusunessResult result = memberbll.MemberOverMoney(item.vipid, item.vipno, item.payid, item.payname, item.rramt * -1, newOverMoney, "R" + billno, item.saleid, null, "");
                    if (!result.Success)
                    {
                        flag = false;
                        msg = result.Message;
                        break;
                    }
                    else
                    {
                        flag = true;
                        continue;
                    }
                }
                else if (item.payid == Constants.PAY_POINTTOCASH)//积分抵现
                {
                    // 积分抵现退回，只能退回积分
                    MemberInfoModel member = null;
                    //优先取缓存
                    var minfoRst = DBBusiness.memberBusiness.GetMemberInfo(item.vipid);
                    if (minfoRst.Success)
                    {
                        member = (MemberInfoModel)minfoRst.Data;
                    }
                    if (member == null)
                    {
                        member = memberbll.QueryVIP<MemberInfoModel>(item.vipid);
                    }

                    decimal returnIntegral = 0;
                    // The voucher holds the number of points that were used, so "200" is sent as
                    // "-200" to MemberReducePoint. If the voucher is empty, nothing is called and
                    // flag keeps the previous line's value.
                    if (!string.IsNullOrWhiteSpace(item.voucher))
                    {
                        decimal varIntegral = Convert.ToDecimal(item.voucher);
                        returnIntegral = varIntegral * -1;
                        // 积分退还
                        BusunessResult result = memberbll.MemberReducePoint(item.vipid, returnIntegral.ToString(), "R" + billno);
                        if (!result.Success)
                        {
                            flag = false;
                            msg = result.Message;
                            break;
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                    continue;
                }
                else if (item.payid == "08" || item.payid == "09")//挂账管理，零钱兑换
                {
                    MemberInfoModel member = null;
                    var minfoRst = DBBusiness.memberBusiness.GetMemberInfo(item.vipid);
                    if (minfoRst.Success)
                    {
                        member = (MemberInfoModel)minfoRst.Data;
                    }
                    if (member == null)
                    {
                        member = memberbll.QueryVIP<MemberInfoModel>(item.vipid);
                    }
                    // If no member is found, the line is skipped without a call and flag keeps its
                    // earlier value.
                    if (member != null)
                    {
                        decimal returnMoney;
                        // The sign depends on the id: rramt 15 or -15 becomes -15 for "08" and 15
                        // for "09". The existing note says a negative value increases the
                        // charge-account balance.
                        if (item.payid == "08")
                        {
                            returnMoney = Math.Abs(item.rramt) * -1;
                        }
                        else
                        {
                            returnMoney = Math.Abs(item.rramt);
                        }

                        //挂账为负增加
                        BusunessResult result = memberbll.VipSmallChange(member.vipid, member.vipno, returnMoney.ToString(), "R" + billno);
                        if (!result.Success)
                        {
                            flag = false;
                            msg = result.Message;
                            break;
                        }
                        else
                        {
                            flag = true;
                            continue;
                        }
                    }
                    continue;
                }
                else if (item.payid == Constants.PAY_CHAOAI)
                {
                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + " 退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    // Refunds by wxclientid with the amount in cents, for example 3.20 becomes
                    // "320".
                    PaymentResult pr = ChaoAiPayBusiness.Refund(item.wxclientid, Convert.ToInt32(item.rramt * 100).ToString());
                    if (pr.Success)
                    {
                        flag = true;
                        continue;
                    }
                    else
                    {
                        flag = false;
                        msg = pr.Message;
                        break;
                    }
                }
                else if (item.payid == Constants.PAY_LEYUN)
                {
                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + " 退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    // The static LeYunRetCode is read and then cleared before the call. A stored
                    // code is therefore used for at most one refund, even if this call fails.
                    string _retcode = CommBusiness.LeYunRetCode;
                    CommBusiness.LeYunRetCode = "";
                    PaymentResult pr = LeYunPayBusiness.Refund(item.wxclientid, Convert.ToInt32(item.rramt * 100).ToString(), _retcode);
                    if (pr.Success)
                    {
                        flag = true;
                        continue;
                    }
                    else
                    {
                        flag = false;
                        msg = pr.Message;
                        break;
                    }
                }
                else if (item.payid == Constants.PAY_ZHENGYUANPAY)
                {
                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + " 退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    // Identified by billno and wxtrade only; no amount is sent.
                    PaymentResult pr = ZhengYuanPayBusiness.Refund(billno, item.wxtrade, "");
                    if (pr.Success)
                    {
                        flag = true;
                        continue;
                    }
                    else
                    {
                        flag = false;
                        msg = pr.Message;
                        break;
                    }
                }
                else if (item.payid == Constants.PAY_LETIAN)
                {
                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + " 退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    // The custom-made mode flag chooses between the single YKTConsumeReverse call
                    // and the repeated ReverseLst path below.
                    if (CommBusiness.sysCustomMadeParam.bLeTianMobilePayMode == "1")
                    {
                        PaymentResult pr = LeTianPayBusiness.YKTConsumeReverse(null, item.wxclientid, Convert.ToInt32(item.rramt * 100).ToString(), "");
                        if (pr.Success)
                        {
                            flag = true;
                            continue;
                        }
                        else
                        {
                            flag = false;
                            msg = pr.Message;
                            break;
                        }
                    }
                    else
                    {
                        // The result of this first reversal only sets flag and msg. Both are
                        // overwritten by the second call, which alone decides success.
                        PaymentResult pr = LeTianPayBusiness.ReverseLst(null, item.wxclientid, Convert.ToInt32(item.rramt * 100).ToString());
                        if (pr.Success)
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            msg = pr.Message;
                        }
                        // Waits 3000 ms, that is 3 seconds, on the calling thread before the
                        // second reversal.
                        Thread.Sleep(3000);
                        pr = LeTianPayBusiness.ReverseLst(null, item.wxclientid, Convert.ToInt32(item.rramt * 100).ToString());
                        if (pr.Success)
                        {
                            flag = true;
                            continue;
                        }
                        else
                        {
                            flag = false;
                            msg = pr.Message;
                            break;
                        }
                    }
                }
                else if (item.payid == Constants.PAY_FAVOURABLE)
                {
                    // Lines with a voucher are queued for the batch unverify after the loop.
                    // Either way the branch falls through to the final flag = true, without
                    // calling any channel here.
                    if (!string.IsNullOrWhiteSpace(item.voucher))
                    {
                        Dictionary<string, string> dicInfo = new Dictionary<string, string>();
                        dicInfo.Add("fno", item.voucher);
                        dicInfo.Add("billno", billno);
                        dicInfo.Add("vipid", item.vipid);
                        favorVerifyInfo.Add(dicInfo);
                        flag = true;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                else if (item.payid == Constants.PAY_DOUYIN)
                {
                    // UnVerify works on the whole saleid. The execute flag makes sure it runs at
                    // most once per call, even when several PAY_DOUYIN lines carry vouchers.
                    if (!string.IsNullOrWhiteSpace(item.voucher) && !douYinIsExecute)
                    {
                        var result = iDouYinPayBusiness.UnVerify(item.saleid, 0);
                        if (!result.Success)
                        {
                            flag = false;
                            msg = result.Message;
                            break;
                        }
                        else
                        {
                            douYinIsExecute = true;
                            flag = true;
                        }
                    }
                    else
                    {
                        flag = true;
                    }
                    continue; //已经作其他处理了，这里不需要处理了
                }
                else if (item.payid == Constants.PAY_MeiTuanTuanGou)
                {
                    if (!string.IsNullOrWhiteSpace(item.voucher) && !meiTuanIsExecute)
                    {
                        // Uses the same service and saleid with argument 1. It has its own
                        // once-only flag, separate from the PAY_DOUYIN branch.
                        var result = iDouYinPayBusiness.UnVerify(item.saleid, 1);
                        if (!result.Success)
                        {
                            flag = false;
                            msg = result.Message;
                            break;
                        }
                        else
                        {
                            meiTuanIsExecute = true;
                            flag = true;
                        }
                    }
                    else
                    {
                        flag = true;
                    }
                    continue; //已经作其他处理了，这里不需要处理了
                }
                else if (item.payid == Constants.PAY_KuaiShou)
                {
                    if (!string.IsNullOrWhiteSpace(item.voucher) && !kuaiShouIsExecute)
                    {
                        // Again the same service with argument 3, guarded by its own once-only
                        // flag.
                        var result = iDouYinPayBusiness.UnVerify(item.saleid, 3);
                        if (!result.Success)
                        {
                            flag = false;
                            msg = result.Message;
                            break;
                        }
                        else
                        {
                            kuaiShouIsExecute = true;
                            flag = true;
                        }
                    }
                    else
                    {
                        flag = true;
                    }
                    continue; //已经作其他处理了，这里不需要处理了
                }
                else if (item.payid == Constants.PAY_CASH)
                {
                    // Only with the LTF recharge flag set is the cash refunded through CashRefund.
                    // Its amount is rramt as a plain decimal string, not in cents. Otherwise the
                    // line falls through to flag = true.
                    if (CommBusiness.GetMemberRechargeLTFPayFlag() == "1")
                    {
                        PaymentResult pr = LTFPayBusiness.CashRefund(item.wxclientid, item.rramt.ToString());
                        if (!pr.Success)
                        {
                            flag = false;
                            msg = pr.Message;
                            break;
                        }
                        else
                        {
                            flag = true;
                            continue;
                        }
                    }
                }
                else if (item.payid == Constants.yunming)
                {
                    isWXRefund = true;

                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + " 退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    wxtrade = item.wxtrade;
                    decimal totpaymoney = item.payamt == 0 ? item.rramt : item.payamt;
                    theresult = Paybusiness.YMReturnOrder(item.wxclientid);
                    if (theresult.Success)
                    {
                        flag = true;
                        continue;
                    }
                    else
                    {
                        flag = false;
                        msg = theresult.Message;
                        break;
                    }
                }
                else if (item.payid == Constants.PAY_QDDVIPPAY)
                {
                    // Adds the current time of day to make the bill number distinct per call. The
                    // hh, mm and ss parts of the TimeSpan format give "140509" at 14:05:09.
                    string crossBillno = "R" + billno + DateTime.Now.TimeOfDay.ToString("hhmmss");
                    // Credits rramt back as a positive amount. On success the branch falls through
                    // to the final flag = true.
                    var ret = iQDDMemberBusinesss.MemberAddMoney(item.vipid, item.vipno, null, item.rramt, "整单退回", crossBillno);
                    if (!ret.Success)
                    {
                        flag = false;
                        msg = ret.Message;
                        break;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                else if (item.payid == Constants.cdvip)
                {
                    isWXRefund = true;

                    if (item.rramt == 0)
                    {
                        flag = false;
                        msg = item.payname + "退款金额为零";
                        returnResult[1] = msg;
                        return returnResult;
                    }
                    wxtrade = item.wxtrade;
                    decimal totpaymoney = item.payamt == 0 ? item.rramt : item.payamt;
                    theresult = Paybusiness.CDVIPRefund(item.wxclientid, totpaymoney);
                    if (theresult.Success)
                    {
                        flag = true;
                        continue;
                    }
                    else
                    {
                        flag = false;
                        msg = theresult.Message;
                        break;
                    }
                }
                // Lines that no branch claims, such as plain cash, count as refunded without any
                // call.
                flag = true;
            }
            // The batch unverify runs only when the last handled line left flag true. A failure
            // here turns the whole result into a failure.
            if ((favorVerifyInfo.Count > 0) & flag)
            {
                BusunessResult favResult = favorbll.UnVerifyBatch(favorVerifyInfo);
                if (!favResult.Success)
                {
                    flag = false;
                    msg = favResult.Message;
                }
            }
            returnResult[0] = flag;
            returnResult[1] = msg;
            returnResult[2] = theresult;
            returnResult[3] = isWXRefund;
            returnResult[4] = wxtrade;
            return returnResult;
        }

        /// <summary>
        /// 客户端退款成功后退款数据保存
        /// </summary>
        /// <param name="currentModel"></param>
        /// <param name="detailList"></param>
        /// <param name="salePaywaylist"></param>
        /// <returns></returns>
        public object[] ProductReturninfo(t_sale_master_Model currentModel, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> salePaywaylist)
        {
            bool flag = false;
            string msg = string.Empty;
            object[] object_array = new object[] { flag, currentModel, detailList, salePaywaylist, msg };
            // The original bill is flagged first. If that fails, nothing is saved and the array
            // returns with flag false.
            bool updateresult = masterDBBusiness.UpdateBillflagByid(currentModel.id);
            if (!updateresult)
            {
                flag = false;
                msg = "修改主表退款单据标识失败";
                object_array[4] = msg;
                return object_array;
            }
            // Resets both dates and sets billflag to 1 on the passed master before saving. Because
            // the array holds the same objects, the caller sees these changes.
            currentModel.billdate = CommBusiness.GetDateTimeNow();
            currentModel.createtime = CommBusiness.GetDateTimeNow();
            currentModel.billflag = 1;
            foreach (var detailmodel in detailList)
            {
                // Ties every detail line to the master's saleid before SavePayInfo stores master,
                // details and payments together.
                detailmodel.saleid = currentModel.saleid;
                detailmodel.createtime = CommBusiness.GetDateTimeNow();
            }

            if (payBusiness.SavePayInfo(currentModel, detailList, salePaywaylist))
            {
                flag = true;
                object_array[0] = flag;
                object_array[4] = msg;
            }
            else
            {
                flag = false;
                object_array[0] = flag;
                msg = "保存单据失败";
                object_array[4] = msg;
            }
            return object_array;
        }

        /// <summary>
        /// 退款--保存退款数据
        /// </summary>
        /// <param name="currentModel"></param>
        /// <param name="detailList"></param>
        /// <param name="salePaywaylist"></param>
        /// <returns></returns>
        public object[] Returninfo(t_sale_master_Model currentModel, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, string wxrefund, t_sale_master_Model ZJMMaster = null, PermissionResult permission = null)
        {
            bool flag = false;
            string msg = string.Empty;
            object[] object_array = new object[] { flag, currentModel, detailList, salePaywaylist, msg };
            // Must run before billno is replaced below, so that returnbillno keeps the original
            // bill number.
            currentModel.returnbillno = currentModel.billno;
            // Without ZJMMaster, a new id, saleid and bill number are generated. With it, the
            // return takes those three keys from ZJMMaster.
            if (ZJMMaster == null)
            {
                currentModel.id = masterDBBusiness.GetMaxSaleMasterID();
                currentModel.saleid = CommBusiness.GetVarcharPrimaryID();
                currentModel.billno = CommBusiness.GetBillNo();
            }
            else
            {
                currentModel.id = ZJMMaster.id;
                currentModel.saleid = ZJMMaster.saleid;
                currentModel.billno = ZJMMaster.billno;
            } 
            currentModel.billdate = CommBusiness.GetDateTimeNow();
            // Negates the sale in place. Calling this method twice on the same model would flip
            // the signs back to positive.
            currentModel.retailamt = currentModel.retailamt * -1;
            currentModel.amt = currentModel.amt * -1;
            currentModel.payment = currentModel.payment * -1;
            currentModel.change = currentModel.change * -1;
            currentModel.RemoveZero = currentModel.RemoveZero * -1;
            currentModel.roundamt = currentModel.roundamt * -1;
            // The rounding amount is copied to roundamtbydetail only when it is non-zero and
            // AmountHandleType is not "0".
            if (currentModel.roundamt != 0 && CommBusiness.systemParam.AmountHandleType != "0")
            {
                currentModel.roundamtbydetail = currentModel.roundamt;
            }
            currentModel.createtime = CommBusiness.GetDateTimeNow();
            currentModel.cashid = CommBusiness.systemParam.SysUserModel.userid;
            currentModel.cashname = CommBusiness.systemParam.SysUserModel.name;
            currentModel.cashcode = CommBusiness.systemParam.SysUserModel.code;
            currentModel.upflag = 0;
            currentModel.status = 1;//销售状态设置完成
            currentModel.machno = CommBusiness.GetMachNo();
            currentModel.makedataflag = 0;
            currentModel.expectdiscountamt = 0;
            currentModel.takeoutpayamt = currentModel.takeoutpayamt * -1;
            foreach (var detailmodel in detailList)
            {
                // The detail's real amount is rebuilt from rramt_db, not from the current rramt,
                // so any changes made to rramt on screen are ignored.
                decimal detailRrAmtDb = detailmodel.rramt_db;
                detailmodel.saleid = currentModel.saleid;
                detailmodel.qty = detailmodel.qty * -1;
                detailmodel.rramt = detailRrAmtDb * -1;
                detailmodel.sellamt = detailmodel.sellamt * -1;
                detailmodel.roundamt = detailmodel.roundamt * -1;
                detailmodel.createtime = CommBusiness.GetDateTimeNow();
                // Gift lines (flag 1) always become 2. Other lines become 2 when the negated
                // quantity is below zero and 0 otherwise: qty 3 turns into -3 and gives 2, qty 0
                // gives 0.
                if (detailmodel.presentflag != 1)
                {
                    detailmodel.presentflag = detailmodel.qty < 0 ? 2 : 0;
                }
                else
                {
                    detailmodel.presentflag = 2;
                }
                detailmodel.monitorflag = 3;
                //如果授权了记录操作人
                if (permission != null && permission.IsUserAuth == true && permission.AuthUser != null)
                {
                    detailmodel.operid = permission.AuthUser.userid;
                    detailmodel.opername = permission.AuthUser.name;
                }
                detailmodel.orderqty = detailmodel.orderqty * -1;
            }
            //退款全退专用特殊标识
            var detailblank = detailList.FirstOrDefault(c => c.presentflag != 2);
            if (detailblank == null)
            {
                currentModel.billflag = 1;
            }
            else
            {
                currentModel.billflag = 0;
            }

            foreach (var item in salePaywaylist)
            {
                // The payway definition is used only to copy pointflag. A missing definition
                // leaves pointflag as it was.
                t_payway_info_Model currentPayway = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(item.payid);
                item.saleid = currentModel.saleid;
                // Each payment line gets a fresh database id, so it is saved as a new row rather
                // than overwriting the original.
                item.id = masterDBBusiness.GetMaxSalePayWayID();
                item.saleid = currentModel.saleid;
                item.rramt = item.rramt * -1;
                item.payamt = item.payamt * -1;
                item.changeamt = item.changeamt * -1;
                item.faceamt = item.faceamt * -1;

                if (currentPayway != null)
                {
                    item.pointflag = currentPayway.pointflag;
                }

                string code = GetCodeByPayid(item.payid);//支付类型

                // wxrefund is stored only on lines whose code is 03 or 04, or whose payid is
                // PAY_UNIONPAY or PAY_DCPAY, the same test ReturnMoney uses for its channel
                // refunds.
                if (!string.IsNullOrWhiteSpace(code))
                {
                    if (code == "03" || code == "04" || item.payid == Constants.PAY_UNIONPAY || item.payid == Constants.PAY_DCPAY)//微信、支付宝
                    {
                        item.wxrefund = wxrefund;
                    }
                }

                // Records the member's balance at the moment of saving on the payment line. The
                // card branch reads it from the member cache, and the JK branch from
                // GetOneCardMemberInfo.
                if (item.payid == Constants.PAY_MEMBERCARD)
                {
                    var minfoRst = DBBusiness.memberBusiness.GetMemberInfo(item.vipid);
                    if (minfoRst.Success)
                    {
                        MemberInfoModel minfo = (MemberInfoModel)minfoRst.Data;
                        if (minfo != null)
                        {
                            item.vipnowmoney = minfo.nowmoney;
                        }
                    }
                }
                else if (item.payid == Constants.PAY_JKONECARD)
                {
                    BusunessResult ret = new JKCardMemberBusiness().GetOneCardMemberInfo(item.vipid);
                    if (ret.Success && ret.Data != null)
                    {
                        MemberInfoModel member = (MemberInfoModel)ret.Data;
                        if (member != null)
                        {
                            item.vipnowmoney = member.nowmoney;
                        }
                    }
                }
            }

            // Points are calculated from the already negated details and payments, so it has to
            // come after both loops. The details go in by ref and may be replaced.
            detailBusiness.CalcPoint(currentModel, ref detailList, salePaywaylist.ToList());
            bool detailResult = detailBusiness.InsertDetail(detailList);
            if (!detailResult)
            {
                flag = false;
                msg = "保存退款明细表单据失败";
                object_array[4] = msg;
                Log4NetService.NotesToFile("保存退款明细表单据失败 detailList.count=" + detailList.Count());
                return object_array;
            }

            // The details were already inserted above, so null is passed for them here and only
            // the master and payments are saved.
            if (payBusiness.SavePayInfo(currentModel, null, salePaywaylist))
            {
                flag = true;
                object_array[0] = flag;
                object_array[4] = msg;
            }
            else
            {
                flag = false;
                object_array[0] = flag;
                msg = "保存单据失败";
                object_array[4] = msg;
            }
            return object_array;
        }

        /// <summary>
        /// 通过支付ID获取支付编码
        /// </summary>
        /// <param name="Payid"></param>
        /// <returns></returns>
        public string GetCodeByPayid(string Payid)
        {
            // Returns empty for a blank Payid. When the query returns a null scalar, the ?.
            // operator yields null; callers test both cases with IsNullOrWhiteSpace.
            string code = string.Empty;
            if (!string.IsNullOrWhiteSpace(Payid))
            {
                // Single quotes in Payid are doubled before it is placed in the SQL literal. The
                // query is also limited to the current spid.
                var obj = DbHelper.ExecuteScalar("select code from t_bi_payway where payid = '" + Payid.Replace("'", "''") + "' and  spid = " + CommBusiness.systemParam.spid);
                code = obj?.ToString();
            }
            return code;
        }

        #region 按商品退货

        /// <summary>
        /// 按商品退创建新的退货Master对象
        /// </summary>
        /// <param name="oldMaster"></param>
        /// <param name="returnAmt"></param>
        /// <returns></returns>
        public t_sale_master_Model NewPartReturnMaster(t_sale_master_Model oldMaster, decimal returnAmt)
        {
            // saleid and billno are not set here. SavePartReturnBill reads both, so they have to
            // be assigned on the returned master before it is used.
            t_sale_master_Model returnMaster = new t_sale_master_Model
            {
                spid = oldMaster.spid,
                sid = oldMaster.sid,
                returnbillno = oldMaster.billno,

                saletype = 1,//退货
                // 退货时默认为完成,该单已成功结账
                billflag = 1,
                //销售数据
                amt = returnAmt * -1,
                payment = returnAmt * -1,
                change = 0,
                RemoveZero = 0,
                createtime = CommBusiness.GetDateTimeNow(),
                //财务系统sys_user表的userid
                cashid = CommBusiness.systemParam.SysUserModel.userid,
                cashname = CommBusiness.systemParam.SysUserModel.name,
                cashcode = CommBusiness.systemParam.SysUserModel.code,
                machno = CommBusiness.GetMachNo(),
                vipid = oldMaster.vipid,
                vipno = oldMaster.vipno,
                vipname = oldMaster.vipname,
                upflag = 0,
                status = 1
            };
            return returnMaster;
        }

        /// <summary>
        ///  按商品分单全退货保存单据
        /// </summary>
        /// <param name="returnMaster"></param>
        /// <param name="detailList"></param>
        /// <param name="salePayList"></param>
        /// <returns></returns>
        public BusunessResult SavePartReturnBill(t_sale_master_Model returnMaster, List<t_sale_detail_Model> detailList, List<t_sale_payway_Model> salePayList)
        {
            Log4NetService.NotesToFile($"按商品退货[{returnMaster.billno}] 组装数据");
            ObservableCollection<t_sale_detail_Model> newDetailList = new ObservableCollection<t_sale_detail_Model>();
            foreach (var item in detailList)
            {
                // Each detail is cloned so that the caller's original detail lines stay unchanged.
                var newModel = item.DeepClone();
                newModel.saleid = returnMaster.saleid;
                newModel.qty = item.currentrtnqty * -1;
                // The amount is the negated return quantity times the price, rounded to 2 places.
                // For example, 3 at 3.333 gives -9.999, which rounds to -10.00.
                newModel.rramt = Math.Round(item.currentrtnqty * -1 * item.rrprice, 2);
                newModel.sellamt = Math.Round(item.currentrtnqty * -1 * item.sellprice, 2);
                newModel.createtime = CommBusiness.GetDateTimeNow();
                newModel.presentflag = 2;
                newModel.monitorflag = 3;
                newModel.saleno = item.saleno;
                //更新库存数据
                if (!string.IsNullOrWhiteSpace(item.specid) && item.orderqty != 0 && item.qty != 0)
                {
                    newModel.stockoutqty = item.orderqty / item.qty;
                    if (newModel.stockoutqty != 0)
                    {
                        newModel.orderqty = newModel.qty * newModel.stockoutqty;
                    }
                }
                newModel = detailBusiness.DetailCalc(newModel);
                newDetailList.Add(newModel);
            }
            // The retail amount is the sum of the negated sellamt values, so it is negative.
            returnMaster.retailamt = newDetailList.Sum(c => c.sellamt);
            returnMaster.payment = returnMaster.payment;
            foreach (var item in salePayList)
            {
                item.saleid = returnMaster.saleid;
                // Lines with paycode "05" keep their sign; all others are negated in place on the
                // caller's list.
                if (item.paycode != "05")
                {
                    item.rramt = item.rramt * -1;
                    item.payamt = item.payamt * -1;
                }
            }
            // Points are calculated on the new negative details before they are inserted. Saving
            // the payments runs only if the detail insert succeeded.
            detailBusiness.CalcPoint(returnMaster, ref newDetailList, salePayList);
            bool detailResult = detailBusiness.InsertDetail(newDetailList);
            if (!detailResult)
            {
                return new BusunessResult(false, "保存退款明细表单据失败");
            }
            var payrst = payBusiness.SavePayInfo(returnMaster, null, salePayList.ToObservableCollection());
            if (!payrst)
            {
                return new BusunessResult(false, "保存单据失败");
            }
            // On success, Data carries the saved detail list and the payment list as an
            // ObservableCollection.
            return new BusunessResult(true, "成功", new object[] { newDetailList, salePayList.ToObservableCollection() });
        }

        #endregion

        /// <summary>
        /// The four helpers below are created per instance and shared by the methods above.
        /// </summary>
        private PaymentBusiness Paybusiness = new PaymentBusiness();//支付业务接口类

        private MasterDBBusiness masterDBBusiness = new MasterDBBusiness();//数据库操作接口类
        private DetailBusiness detailBusiness = new DetailBusiness();//明细业务
        private PayBusiness payBusiness = new PayBusiness();//支付业务

        /// <summary>
        /// 退单前校验上传和批次
        /// </summary>
        /// <returns></returns>
        public BusunessResult checkSaleUpload(string saleid, List<t_sale_detail_Model> saleDetailList = null)
        {
            bool isSuccess = false;
            string retMsg = "";
            try
            {
                // Joins the detail ids with commas and drops the trailing one, so ids 5 and 7 give
                // "5,7". Without a list, an empty string is sent.
                string productids = "";
                if (saleDetailList != null)
                {
                    foreach (var item in saleDetailList)
                    {
                        productids += item.id.ToString() + ",";
                    }
                    if (!string.IsNullOrWhiteSpace(productids))
                    {
                        productids = productids.Substring(0, productids.Length - 1);
                    }
                }

                Dictionary<string, string> paraDic = new Dictionary<string, string>();
                paraDic.Add("saleid", saleid);
                paraDic.Add("productids", productids);
                //查询云端是否已经上传
                string retContent = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/checkSaleUpload.do", paraDic);
                if (!string.IsNullOrWhiteSpace(retContent))
                {
                    Newtonsoft.Json.Linq.JObject jb = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(retContent, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jb))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // When the server reports failure, its retmsg text becomes the message.
                        retMsg = jb["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the request or from parsing the JSON, is turned into a
                // failed result that carries the exception's message.
                retMsg = ex.Message;
            }
            return new BusunessResult(isSuccess, retMsg);
        }
    }
}
