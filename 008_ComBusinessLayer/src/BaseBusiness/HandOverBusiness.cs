/*
 * Builds, prints and stores a cashier's shift handover slip from the local SQLite sales, payment,
 * member-money and draw tables. InitJKD fills the slip header and resets the shared column widths.
 * SetJKDData totals the window from logintime to logouttime and fills the caller's flow
 * collection. SaveJKDInfo writes the slip and its flow rows, then removes the operator's login
 * record. The print helpers return lists of text lines that GetPrintInfo joins into one receipt,
 * scaling amounts by the user's viewrepamtrate for saved slips. Static fields carry the widths,
 * the duty salesperson and the banknote counts between calls.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// All members are static, so the column widths, the duty salesperson cache and the banknote
    /// list are shared by every caller in the process. The order of calls therefore changes what
    /// gets printed: widths set by InitJKD affect every later print helper.
    /// </summary>
    public static class HandOverBusiness
    {
        /// <summary>
        /// Width of the name column used by most print sections. It starts at 20, and InitJKD sets
        /// it to PrnWordWidth minus 20, so a 48-character printer gives 28. Print calls made before
        /// InitJKD use the starting value.
        /// </summary>
        private static int namelength = 20;
        /// <summary>
        /// Width of quantity columns in the category table and the card and member-type tables;
        /// InitJKD resets it to 10 on every call.
        /// </summary>
        private static int qtylength = 10;
        /// <summary>
        /// Width of each amount column, also reset to 10 by InitJKD. On printers of 38 or more
        /// characters the flow table headers use it for all four cells, including the payway
        /// heading.
        /// </summary>
        private static int amtlength = 10;
        /// <summary>
        /// Holds the sale detail rows loaded by the latest SetJKDData call; each call replaces the
        /// previous list.
        /// </summary>
        private static List<t_sale_detail_Model> currentSaleDetailList = new List<t_sale_detail_Model>();
        /// <summary>
        /// Cached duty salesperson. GetDutySalesUser fills it on first use and SetDutyUserInfo
        /// replaces or clears it; being public, other code can assign it directly as well.
        /// </summary>
        public static sys_user_Model DutySalesUser = null;

        #region 交班方法
        /// <summary>
        /// Creates an unsaved slip for the current operator, taking logintime and dutyamt from the
        /// login record. Without a login record an empty model stands in, so dutyamt keeps its
        /// default and logintime falls back to 2020-01-01. Call it before any print helper, because
        /// it also resets the three shared column widths.
        /// </summary>
        public static t_sale_jkd_Model InitJKD()
        {
            t_sale_jkd_Model info = new t_sale_jkd_Model();
            t_sale_login_Model saleLogin = GetSaleLogin();
            if (saleLogin == null)
            {
                saleLogin = new t_sale_login_Model();
            }
            info.sid = CommBusiness.GetSID();
            info.spid = CommBusiness.GetSPID();
            info.flowid = CommBusiness.GetVarcharPrimaryID();
            info.flowno = GetFLowNo();
            info.operid = CommBusiness.GetLoginUserId();
            info.opername = CommBusiness.systemParam.SysUserModel.name;
            info.opercode = CommBusiness.systemParam.SysUserModel.code;
            info.logintime = saleLogin.logintime == default ? System.Convert.ToDateTime("2020-01-01") : saleLogin.logintime;
            // One second is added so that records stamped in the current second still satisfy the
            // inclusive "<= logouttime" bound of the window queries, which compare times only to
            // the second.
            info.logouttime = CommBusiness.GetNow().AddSeconds(1);
            info.machno = CommBusiness.GetMachNo();
            info.dutyamt = saleLogin.dutyamt;
            qtylength = 10;
            amtlength = 10;
            // Example: PrnWordWidth "48" gives namelength 28, and 28 + 10 + 10 then fills the page
            // together with the count columns. Parse throws if the parameter is not an integer.
            namelength = System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 20;
            return info;
        }
        /// <summary>
        /// Reads the current user's login time for this sid and spid. When the first scalar is
        /// non-null the same query runs a second time to convert the value; a null result returns
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime GetLoginTime()
        {
            string sql = string.Format("select logintime from t_sale_login where sid = {0} and spid = {1} and operid = '{2}' limit 1", CommBusiness.GetSID(), CommBusiness.GetSPID(), CommBusiness.systemParam.SysUserModel.userid);
            if (DbHelper.ExecuteScalar(sql) != null)
            {
                return System.Convert.ToDateTime(DbHelper.ExecuteScalar(sql));
            }
            return System.DateTime.MinValue;
        }
        /// <summary>
        /// Builds the next handover number as CC + trimmed store code + machine number + yyMMdd + a
        /// four-digit sequence. The sequence is the last four characters of the newest flowno
        /// created today for this sid, plus one: a last number ending in 0007 yields 0008, and no
        /// slip today yields 0001. The date comes from the local clock, and PadLeft never
        /// truncates, so a sequence above 9999 prints five digits.
        /// </summary>
        public static string GetFLowNo()
        {
            int no = 0;
            object obj = DbHelper.ExecuteScalar(string.Format("select substr(flowno,-4) from t_sale_jkd where sid = {0} and date(createtime) = '{1}' order by createtime desc limit 1", CommBusiness.GetSID(), System.DateTime.Now.ToString("yyyy-MM-dd")));
            if (obj != null)
            {
                // substr(flowno,-4) returns text; Convert.ToInt32 parses it, so those four
                // characters must be digits.
                no = System.Convert.ToInt32(obj);
            }
            no = no + 1;
            return "CC" + CommBusiness.systemParam.StoreInfo.code.Trim() + CommBusiness.GetMachNo() + System.DateTime.Now.ToString("yyMMdd") + no.ToString().PadLeft(4, '0');
        }
        /// <summary>
        /// Fills the totals of a slip created by InitJKD and appends one flow row per itype and
        /// payway to JKDFlowList. Each row is stamped with the slip's flowid, flowno, sid and spid
        /// so SaveJKDInfo can store it as a child of the slip. The flow and draw queries use the
        /// slip's sid, operid and login-to-logout window, so changing those fields between InitJKD
        /// and this call changes which records are counted.
        /// </summary>
        public static void SetJKDData(t_sale_jkd_Model info, ObservableCollection<t_sale_jkd_detail_Model> JKDFlowList)
        {
            // Computed first because payableamt below subtracts it.
            info.halfdraw = GetHalfDrawAmout(info);

            List<t_sale_jkd_detail_Model> flowlist = GetJKDFlowData(info);
            foreach (t_sale_jkd_detail_Model flow in flowlist)
            {
                flow.flowid = info.flowid;
                flow.flowno = info.flowno;
                flow.sid = info.sid;
                flow.spid = info.spid;
                JKDFlowList.Add(flow);
            }

            List<t_sale_master_Model> masterlist = DBBusiness.MasterDBBusiness.GetJKDSaleData(info);
            // Only masters whose billflag is not 1 count as transactions; masters with billflag 1
            // still contribute to the discount and online/offline totals below.
            info.salecnt = masterlist.FindAll(c => c.billflag != 1).Count();
            // With AmountHandleType "0", rows of the PAY_REMOVEZERO payway are left out of the
            // received total. Example: cash 100.00 plus a remove-zero row of 0.30 gives saleamt
            // 100.00 here, but 100.30 under any other setting.
            if (CommBusiness.systemParam.AmountHandleType == "0")
            {
                if (flowlist.Where(c => c.paywayid == Constants.PAY_REMOVEZERO).Count() > 0)
                {
                    info.saleamt = flowlist.FindAll(c => c.paywayid != Constants.PAY_REMOVEZERO).Sum(c => c.saleamt);
                }
                else
                {
                    info.saleamt = flowlist.Sum(c => c.saleamt);

                }
            }
            else
            {
                info.saleamt = flowlist.Sum(c => c.saleamt);
            }
            // Amount to hand over = payable of all flow rows - mid-shift draws + duty amount from
            // login. Example: 500.00 payable, 100.00 drawn and a 200.00 duty amount give 600.00.
            info.payableamt = flowlist.Sum(c => c.payableamt) - info.halfdraw + info.dutyamt;
            info.discountamt = masterlist.Sum(c => c.discountamt);
            // saletype 2 counts as online and every other saletype as offline, so the two totals
            // together equal the sum of amt over masterlist.
            info.onlinesaleamt = masterlist.FindAll(c => c.saletype == 2).Sum(c => c.amt);
            info.offlinesaleamt = masterlist.FindAll(c => c.saletype != 2).Sum(c => c.amt);
            List<t_sale_detail_Model> sellist = DBBusiness.DetailBusiness.GetJKDSaleDetailData(info);
            // presentflag 1 marks gift lines and 2 marks return lines. The counts are distinct
            // saleid values, so a bill with three gift lines counts once. returnamt is stored
            // positive through Math.Abs after rounding the rramt sum.
            info.presentqty = sellist.Where(c => c.presentflag == 1).GroupBy(c => c.saleid).Count();
            info.presentamt = System.Math.Round(sellist.Where(c => c.presentflag == 1).Sum(c => c.sellamt), 2);
            info.returncnt = sellist.Where(c => c.presentflag == 2).GroupBy(c => c.saleid).Count();
            info.returnamt = System.Math.Abs(System.Math.Round(sellist.Where(c => c.presentflag == 2).Sum(c => c.rramt), 2));
            currentSaleDetailList = sellist;
        }
        /// <summary>
        /// Category rows for the slip's category section; GetPrintInfo receives them as typelist.
        /// </summary>
        public static List<t_sale_detail_Model> GetJKDTypeData(t_sale_jkd_Model info)
        {
            return DBBusiness.DetailBusiness.GetJKDPrintTypeData(info);
        }
        /// <summary>
        /// Card item usage rows for the slip; GetPrintInfo receives them as cardNumList.
        /// </summary>
        public static List<t_vip_cardnum_detail_Model> GetJKDCardNumData(t_sale_jkd_Model info)
        {
            return DBBusiness.memberBusiness.GetJKDCardNumData(info);
        }
        /// <summary>
        /// Returns the salesperson performance lines followed by the recharge-by-salesperson lines,
        /// ready to pass to GetPrintInfo as SaveAmtList. A slip with id above 0 counts as saved, so
        /// both helpers scale amounts by viewrepamtrate; a null info gives historyFlag false.
        /// </summary>
        public static List<string> GetJKDSaleAmtData(t_sale_jkd_Model info)
        {
            List<string> list = new List<string>();
            bool historyFlag = info != null && info.id > 0;
            List<t_sale_detail_Model> saleList = DBBusiness.DetailBusiness.GetJKDSaleDetailData(info);
            if (saleList != null && saleList.Count > 0)
            {
                list.AddRange(GetSaleAmtCountInfo(saleList, historyFlag));
            }
            List<string> vipList = GetVipAmtCountInfoBySales(info, historyFlag);
            if (vipList != null)
            {
                list.AddRange(vipList);
            }
            return list;
        }
        /// <summary>
        /// Produces the header block shared by the printed slip and GetHandOver2ShowInfo. An id of
        /// 0 (a slip not yet saved) selects the plain title and any other id the history title. The
        /// duty amount line depends on OpenDutyFunc being "1", and the return lines are dropped
        /// when the JBPRINT flag is "1". The discount line is left out only when discountamt is
        /// negative. Amounts in this block are printed unscaled, even for saved slips.
        /// </summary>
        public static List<string> GetMasterPrintInfo(t_sale_jkd_Model info)
        {
            List<string> list = new List<string>();
            if (info.id == 0)
            {
                list.Add(StringExtensions.SubStringByCharCenter("交班单", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
            }
            else
            {
                list.Add(StringExtensions.SubStringByCharCenter("历史交班单", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
            }
            // A dash rule two characters narrower than the printer width; the same separator
            // recurs throughout the receipt.
            list.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");

            list.Add("交班流水：" + info.flowno + "\r\n");
            list.Add("收银员：" + info.formatopername + "\r\n");
            list.Add("收银机号：" + info.machno + "\r\n");
            list.Add("登录时间：" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            list.Add("交班时间：" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            if (CommBusiness.systemParam.OpenDutyFunc == "1")
            {
                list.Add("当班金额：" + info.dutyamt.ToString("#0.00") + "\r\n");
            }
            list.Add("交易笔数：" + info.salecnt.ToString() + "\r\n");
            if (CommBusiness.GetJBPRINTFlag() != "1")
            {
                list.Add("退货笔数：" + info.returncnt.ToString() + "\r\n");
                list.Add("退货金额：" + info.returnamt.ToString("#0.00") + "\r\n");
            }
            list.Add("中途提款：" + info.halfdraw.ToString("#0.00") + "\r\n");
            if (info.discountamt >= 0)
            {
                list.Add("优惠金额：" + info.discountamt.ToString("#0.00") + "\r\n");
            }
            list.Add("赠送笔数：" + info.presentqty.ToString() + "\r\n");
            list.Add("赠送金额：" + info.presentamt.ToString("#0.00") + "\r\n");
            return list;
        }
        /// <summary>
        /// Prints the per-payway table grouped by itype, with a subtotal after each group, and
        /// returns nothing when the JBPRINT flag is "1". For saved slips with a viewrepamtrate
        /// other than 0 or 1 it rescales saleamt and payableamt on the caller's row objects
        /// themselves, since sortlist holds the same references. A second call on the same list
        /// therefore scales them again.
        /// </summary>
        public static List<string> GetFlowPrintInfo(List<t_sale_jkd_detail_Model> list, bool historyFlag)
        {
            List<string> printlist = new List<string>();
            if (CommBusiness.GetJBPRINTFlag() == "1")
            {
                return printlist;
            }
            List<t_sale_jkd_detail_Model> sortlist = list.OrderBy(c => c.itype).ThenBy(c => c.paywayid).ToList();
            if (historyFlag)
            {
                decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                if (rate != 0 && rate != 1)
                {
                    foreach (t_sale_jkd_detail_Model model in sortlist)
                    {
                        // Example: rate 0.8 on 125.37 gives 100.296, rounded to 100.30. Math.Round
                        // with no mode uses banker's rounding at exact midpoints.
                        model.saleamt = System.Math.Round(model.saleamt * rate, 2);
                        model.payableamt = System.Math.Round(model.payableamt * rate, 2);
                    }
                }
            }
            if (list.Count > 0)
            {
                t_sale_jkd_detail_Model detail = null;
                int countlength = 6;
                // The payway column gives up six characters to the count column. With namelength
                // 28 it is 22 wide, and a row takes 22 + 6 + 10 + 10 = 48 characters, the full
                // width of a 48-character printer.
                int namelz = namelength - countlength;
                // Printers of 38 or more characters get four header cells of amtlength each;
                // narrower ones use fixed widths 5, 9, 9 and 9.
                if (System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) >= 38)
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("款项", amtlength, " ") + StringExtensions.SubStringByCharLeft("交易笔数", amtlength, " ") + StringExtensions.SubStringByCharLeft("收款金额", amtlength, " ") + StringExtensions.SubStringByCharLeft("应交金额", amtlength, " ") + "\r\n");
                }
                else
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("款项", 5, " ") + StringExtensions.SubStringByCharLeft("交易笔数", 9, " ") + StringExtensions.SubStringByCharLeft("收款金额", 9, " ") + StringExtensions.SubStringByCharLeft("应交金额", 9, " ") + "\r\n");
                }
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (t_sale_jkd_detail_Model flow in sortlist)
                {
                    // detail remembers the previous row. A group heading (itypedesc) is written at
                    // the first row and whenever itype changes, with a blank line before every
                    // heading except the first. This relies on sortlist being ordered by itype.
                    if (detail == null || detail.itype != flow.itype)
                    {
                        if (detail != null)
                        {
                            printlist.Add("\r\n");
                        }
                        printlist.Add(flow.itypedesc + "：\r\n");
                    }
                    // salecnt is formatted with two decimals, so a count of 3 prints as 3.00.
                    printlist.Add(StringExtensions.SubStringByCharRight(flow.payway, namelz, " ") + StringExtensions.SubStringByCharLeft(flow.salecnt.ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(flow.saleamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(flow.payableamt.ToString("#0.00"), amtlength, " ") + "\r\n");

                    // For itype 2 rows, which GetJKDFlowVIPSQL produces from member money itype 1,
                    // a nonzero giveamt adds a recharge-gift line. That line shows giveamt in the
                    // received column and 0.00 in the payable column.
                    if (flow.giveamt != 0&flow.itype==2)
                    {
                        string txt = flow.payway.Trim() + "充值赠送";
                        printlist.Add(StringExtensions.SubStringByCharRight(txt, namelength, " ") + StringExtensions.SubStringByCharLeft(flow.giveamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(0.ToString("#0.00"), amtlength, " ") + "\r\n");
                    }
                    // A row closes its group when it is the last row of that itype in sortlist,
                    // found by reference comparison. The subtotal then sums salecnt, saleamt and
                    // payableamt over the group. Under AmountHandleType "0", remove-zero rows are
                    // dropped from both amounts but still count in salecnt.
                    if (flow == sortlist.LastOrDefault(c => c.itype == flow.itype))
                    {
                        decimal summ = 0, summamt = 0, summamt2 = 0;
                        List<t_sale_jkd_detail_Model> jkdlist = sortlist.FindAll(c => c.itype == flow.itype).ToList();
                        summ = jkdlist.Sum(c => c.salecnt);
                        if (CommBusiness.systemParam.AmountHandleType == "0")
                        {
                            if (jkdlist.Where(c => c.paywayid == Constants.PAY_REMOVEZERO).Count() > 0)
                            {
                                summamt = jkdlist.FindAll(c => c.paywayid != Constants.PAY_REMOVEZERO).Sum(c => c.saleamt);
                                summamt2 = jkdlist.FindAll(c => c.paywayid != Constants.PAY_REMOVEZERO).Sum(c => c.payableamt);
                            }
                            else
                            {
                                summamt = jkdlist.Sum(c => c.saleamt);
                                summamt2 = jkdlist.Sum(c => c.payableamt);
                            }
                        }
                        else
                        {
                            summamt = jkdlist.Sum(c => c.saleamt);
                            summamt2 = jkdlist.Sum(c => c.payableamt);
                        }

                        if (CommBusiness.GetJBPRINTFlag() != "1")
                        {
                            printlist.Add(StringExtensions.SubStringByCharRight("合计：", namelz, " ") + StringExtensions.SubStringByCharLeft(summ.ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(summamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(summamt2.ToString("#0.00"), amtlength, " ") + "\r\n");
                        }
                    }
                    detail = flow;
                }


            }

            return printlist;

        }

        /// <summary>
        /// Flow table printed by GetPrintInfo when TurnWorkMoney and TurnWorkMoneyPrnPayList are
        /// both "1". Only rows with handoverflag 1 appear, with columns for count, payable and paid
        /// (payamt). It returns nothing when the JBPRINT flag is "1" or no row has handoverflag 1.
        /// Saved slips get the same in-place scaling of saleamt and payableamt as GetFlowPrintInfo;
        /// payamt is left as stored.
        /// </summary>
        public static List<string> GetFlowPrintInfoByPayable(List<t_sale_jkd_detail_Model> list, bool historyFlag)
        {
            List<string> printlist = new List<string>();

            //不打印合计金额
            if (CommBusiness.GetJBPRINTFlag() == "1")
            {
                return printlist;
            }

            if (list.Where(c => c.handoverflag == 1).Count() <= 0)
            {
                return printlist;
            }

            // FindAll returns a new list, but it holds the caller's row objects, so the scaling
            // below still changes them.
            List<t_sale_jkd_detail_Model> sortlist = list.FindAll(c => c.handoverflag == 1).OrderBy(c => c.itype).ThenBy(c => c.paywayid).ToList();
            if (historyFlag)
            {
                decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                if (rate != 0 && rate != 1)
                {
                    foreach (t_sale_jkd_detail_Model model in sortlist)
                    {
                        model.saleamt = System.Math.Round(model.saleamt * rate, 2);
                        model.payableamt = System.Math.Round(model.payableamt * rate, 2);
                    }
                }
            }
            if (list.Count > 0)
            {
                t_sale_jkd_detail_Model detail = null;
                int countlength = 6;
                int namelz = namelength - countlength;
                if (System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) >= 38)
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("款项", amtlength, " ") + StringExtensions.SubStringByCharLeft("交易笔数", amtlength, " ") + StringExtensions.SubStringByCharLeft("应交金额", amtlength, " ") + StringExtensions.SubStringByCharLeft("实缴金额", amtlength, " ") + "\r\n");
                }
                else
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("款项", 5, " ") + StringExtensions.SubStringByCharLeft("交易笔数", 9, " ") + StringExtensions.SubStringByCharLeft("应交金额", 9, " ") + StringExtensions.SubStringByCharLeft("实缴金额", 9, " ") + "\r\n");
                }
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (t_sale_jkd_detail_Model flow in sortlist)
                {
                    if (detail == null || detail.itype != flow.itype)
                    {
                        if (detail != null)
                        {
                            printlist.Add("\r\n");
                        }
                        printlist.Add(flow.itypedesc + "：\r\n");
                    }
                    printlist.Add(StringExtensions.SubStringByCharRight(flow.payway, namelz, " ") + StringExtensions.SubStringByCharLeft(flow.salecnt.ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(flow.payableamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(flow.payamt.ToString("#0.00"), amtlength, " ") + "\r\n");

                    if (flow.giveamt != 0 & flow.itype == 2)
                    {
                        string txt = flow.payway.Trim() + "充值赠送";
                        printlist.Add(StringExtensions.SubStringByCharRight(txt, namelength, " ") + StringExtensions.SubStringByCharLeft(flow.giveamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(0.ToString("#0.00"), amtlength, " ") + "\r\n");
                    }

                    // Group subtotal: summamt sums payamt and summamt2 sums payableamt, and
                    // payable is printed first to match the header order. Under AmountHandleType
                    // "0", remove-zero rows are dropped from both sums.
                    if (flow == sortlist.LastOrDefault(c => c.itype == flow.itype))
                    {
                        decimal summ = 0, summamt = 0, summamt2 = 0;
                        List<t_sale_jkd_detail_Model> jkdlist = sortlist.FindAll(c => c.itype == flow.itype).ToList();
                        summ = jkdlist.Sum(c => c.salecnt);
                        if (CommBusiness.systemParam.AmountHandleType == "0")
                        {
                            if (jkdlist.Where(c => c.paywayid == Constants.PAY_REMOVEZERO).Count() > 0)
                            {
                                summamt = jkdlist.FindAll(c => c.paywayid != Constants.PAY_REMOVEZERO).Sum(c => c.payamt);
                                summamt2 = jkdlist.FindAll(c => c.paywayid != Constants.PAY_REMOVEZERO).Sum(c => c.payableamt);
                            }
                            else
                            {
                                summamt = jkdlist.Sum(c => c.payamt);
                                summamt2 = jkdlist.Sum(c => c.payableamt);
                            }
                        }
                        else
                        {
                            summamt = jkdlist.Sum(c => c.payamt);
                            summamt2 = jkdlist.Sum(c => c.payableamt);
                        }

                        printlist.Add(StringExtensions.SubStringByCharRight("合计：", namelz, " ") + StringExtensions.SubStringByCharLeft(summ.ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(summamt2.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(summamt.ToString("#0.00"), amtlength, " ") + "\r\n");
                    }
                    detail = flow;
                }
            }
            return printlist;
        }

        /// <summary>
        /// Prints the category table with quantity, saleductamt and rptsellamt per category, then a
        /// dash rule and a total after the last row. The name column is namelength - amtlength
        /// wide, for example 28 - 10 = 18. When PrnPageWidthType is "0", each name takes its own
        /// line and the figures follow on the next line under an empty name cell. Saved slips
        /// rescale both amounts on the passed rows in place; qty is never scaled.
        /// </summary>
        public static List<string> GetTypePrintInfo(List<t_sale_detail_Model> list, bool historyFlag)
        {
            List<string> printlist = new List<string>();
            int countlength = namelength - amtlength;
            if (historyFlag)
            {
                decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                if (rate != 0 && rate != 1)
                {
                    foreach (t_sale_detail_Model model in list)
                    {
                        model.saleductamt = System.Math.Round(model.saleductamt * rate, 2);
                        model.rptsellamt = System.Math.Round(model.rptsellamt * rate, 2);
                    }
                }
            }
            if (list.Count > 0)
            {
                int i = 0;
                printlist.Add("\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight("类别", countlength, " ") + StringExtensions.SubStringByCharLeft("数量", amtlength, " ") + StringExtensions.SubStringByCharLeft("金额", amtlength, " ") + StringExtensions.SubStringByCharLeft("原价合计", amtlength, " ") + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (t_sale_detail_Model model in list)
                {
                    i++;
                    if (CommBusiness.sysPrnParam.PrnPageWidthType == "0")
                    {
                        printlist.Add(model.typename + "\r\n");
                        printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, countlength, " ") + StringExtensions.SubStringByCharLeft(model.qty.ToString("#0.###"), qtylength, " ") + StringExtensions.SubStringByCharLeft(model.saleductamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(model.rptsellamt.ToString("#0.00"), amtlength, " ") + "\r\n");
                    }
                    else
                    {
                        printlist.Add(StringExtensions.SubStringByCharRight(model.typename, countlength, " ") + StringExtensions.SubStringByCharLeft(model.qty.ToString("#0.###"), qtylength, " ") + StringExtensions.SubStringByCharLeft(model.saleductamt.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(model.rptsellamt.ToString("#0.00"), amtlength, " ") + "\r\n");
                    }

                    // i counts the rows, so the total is appended inside the loop right after the
                    // last one; an empty list yields no header and no total.
                    if (i == list.Count)
                    {
                        printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                        if (CommBusiness.sysPrnParam.PrnPageWidthType == "0")
                        {
                            printlist.Add("合计：\r\n");
                            // Totals are summed over the already scaled rows, so they match the
                            // printed lines. Quantities show up to three decimals, so 2.5 prints
                            // as 2.5 and 3 prints as 3.
                            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, countlength, " ") + StringExtensions.SubStringByCharLeft(list.Sum(c => c.qty).ToString("#0.###"), qtylength, " ") + StringExtensions.SubStringByCharLeft(list.Sum(c => c.saleductamt).ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(list.Sum(c => c.rptsellamt).ToString("#0.00"), amtlength, " ") + "\r\n");
                        }
                        else
                        {
                            printlist.Add(StringExtensions.SubStringByCharRight("合计：", countlength, " ") + StringExtensions.SubStringByCharLeft(list.Sum(c => c.qty).ToString("#0.###"), qtylength, " ") + StringExtensions.SubStringByCharLeft(list.Sum(c => c.saleductamt).ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(list.Sum(c => c.rptsellamt).ToString("#0.00"), amtlength, " ") + "\r\n");
                        }
                    }
                }
            }
            return printlist;
        }
        /// <summary>
        /// Sums rramt per salesname and prints one line per named salesperson under a centred
        /// heading. Groups whose name is null or blank are not printed, and if every group is blank
        /// the section is empty. Saved slips rescale each sum, which is printed with plain ToString
        /// and so keeps whatever decimals it has.
        /// </summary>
        public static List<string> GetSaleAmtCountInfo(List<t_sale_detail_Model> list, bool historyFlag)
        {
            List<string> printlist = new List<string>();
            int countlength = 10;
            if (list.Count > 0)
            {
                // Key is an anonymous object wrapping salesname; SaleName, read from the group's
                // first row, always equals that key value.
                var selist = list.GroupBy(c => new { c.salesname })
                   .Select(g => new
                   {
                       g.Key,
                       SaleName = g.First().salesname,
                       SumAmt = g.Sum(t => t.rramt)
                   }).ToList();
                if (selist != null)
                {
                    if (selist.Where(c => !System.String.IsNullOrWhiteSpace(c.SaleName)).Count() > 0)
                    {
                        printlist.Add("\r\n");
                        // The heading and the amounts are centred in PrnWordWidth - namelength
                        // characters. After InitJKD this is always 20, because namelength is the
                        // width minus 20.
                        printlist.Add(StringExtensions.SubStringByCharRight("营业员", countlength, " ") + StringExtensions.SubStringByCharCenter("业绩金额汇总", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - namelength, " ", 1) + "\r\n");
                        printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                        foreach (var item in selist)
                        {
                            decimal amt = item.SumAmt;
                            if (historyFlag)
                            {
                                decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                                if (rate != 0 && rate != 1)
                                {
                                    amt = System.Math.Round(amt * rate, 2);
                                }
                            }
                            if (!System.String.IsNullOrWhiteSpace(item.SaleName))
                            {
                                printlist.Add(StringExtensions.SubStringByCharRight(item.SaleName, countlength, " ") + StringExtensions.SubStringByCharCenter(amt.ToString(), System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - namelength, " ", 1) + "\r\n");
                            }
                        }
                    }
                }

            }
            return printlist;
        }
        /// <summary>
        /// Assembles the full handover receipt in print order. It starts with the store name and
        /// header block, then either the payway sections or the handover-amount sections depending
        /// on TurnWorkMoney. Next come the optional category, card-count, saved-amount, product,
        /// member-type and leave-item sections, and finally a footer. Each optional section is
        /// added only when its list is non-null and non-empty or its flag is true. historyFlag is
        /// true for saved slips (id above 0), which rescales amounts by viewrepamtrate.
        /// </summary>
        public static List<string> GetPrintInfo(t_sale_jkd_Model info, List<t_sale_jkd_detail_Model> list, List<t_sale_detail_Model> typelist = null, List<t_vip_cardnum_detail_Model> cardNumList = null, List<string> SaveAmtList = null, bool printSaleSummary = false, bool vipTypePrintFlag = false, bool paywayAmtPrintFlag = false, bool leaveProPrintFlag = false)
        {
            bool historyFlag = info != null && info.id > 0;
            List<string> printlist = new List<string>();
            string storeName = "";
            // A non-blank PMHStoreName overrides the store name taken from system parameters.
            if (string.IsNullOrWhiteSpace(CommBusiness.sysPrnParam.PMHStoreName))
            {
                storeName = CommBusiness.systemParam.StoreInfo.name;
            }
            else
            {
                storeName = CommBusiness.sysPrnParam.PMHStoreName;
            }
            printlist.Add(StringExtensions.SubStringByCharCenter(storeName, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");

            List<string> masterList = HandOverBusiness.GetMasterPrintInfo(info);
            printlist.AddRange(masterList);
            // This block and the next test the same TurnWorkMoney value in opposite ways, so
            // exactly one of the two layouts is printed.
            if (CommBusiness.systemParam.TurnWorkMoney != "1")
            {
                // Slip totals are copied into locals so that the history scaling below changes
                // only what is printed, not info itself.
                decimal saleamt = info.saleamt;
                decimal payamt = info.payableamt.Value;
                decimal onlinesaleamt = info.onlinesaleamt;
                decimal officesaleamt = info.offlinesaleamt;
                List<string> paywaylist = HandOverBusiness.GetFlowPrintInfo(list, historyFlag);
                printlist.AddRange(paywaylist);
                List<string> lastBookList = GetJKDLastBookingPayPrintData(info, historyFlag);
                if (lastBookList.Count > 0)
                {
                    printlist.AddRange(lastBookList);
                }
                if (paywayAmtPrintFlag)
                {
                    // GetFlowPrintInfo has already scaled the rows of list in place for history.
                    List<string> paywaycrulist = GetPaywayAmtPrintInfo(list, false);
                    printlist.AddRange(paywaycrulist);
                }
                // These totals come from info rather than from the rows the helpers already
                // adjusted, so they are scaled here. Example: saleamt 250.00 at rate 0.6 prints as
                // 150.00.
                if (historyFlag)
                {
                    decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                    if (rate != 0 && rate != 1)
                    {
                        saleamt = System.Math.Round(saleamt * rate, 2);
                        payamt = System.Math.Round(payamt * rate, 2);
                        onlinesaleamt = System.Math.Round(onlinesaleamt * rate, 2);
                        officesaleamt = System.Math.Round(officesaleamt * rate, 2);
                    }
                }
                // With the JBPRINT flag "1", a dash rule with no line ending separates the
                // sections; otherwise a blank line does.
                if (CommBusiness.GetJBPRINTFlag() == "1")
                {
                    printlist.Add(StringExtensions.SubStringByCharCenter("-", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-", 1));
                }
                else
                {
                    printlist.Add("\r\n");
                }
                printlist.Add("收款合计：" + saleamt.ToString("#0.00") + "\r\n");

                if (CommBusiness.GetJBPRINTFlag() != "1")
                {
                    printlist.Add("应交合计：" + payamt.ToString("#0.00") + "\r\n");
                    // The online/offline split is printed only when the unscaled online amount is
                    // nonzero.
                    if (info.onlinesaleamt != 0)
                    {
                        printlist.Add("线上收款：" + onlinesaleamt.ToString("#0.00") + "\r\n");
                        printlist.Add("线下收款：" + officesaleamt.ToString("#0.00") + "\r\n");
                    }
                }
            }
            // Handover-amount layout: it prints the entered payamt and, when
            // TurnWorkMoneyPrnPayList is "1", the payable-versus-paid table with its differences.
            if (CommBusiness.systemParam.TurnWorkMoney == "1")
            {
                printlist.Add("交班金额：" + info.payamt.ToString("#0.00") + "\r\n");
                if (CommBusiness.systemParam.TurnWorkMoneyPrnPayList == "1")
                {
                    decimal payamt = info.payableamt.Value;
                    // The sum covers every row, including rows with handoverflag 0 that
                    // GetFlowPrintInfoByPayable leaves out of its table.
                    decimal payamt2 = list.Sum(c => c.payamt);
                    List<string> paywaylist = HandOverBusiness.GetFlowPrintInfoByPayable(list, historyFlag);
                    printlist.AddRange(paywaylist);
                    decimal dutyamt = info.dutyamt;

                    if (historyFlag)
                    {
                        decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                        if (rate != 0 && rate != 1)
                        {
                            payamt = System.Math.Round(payamt * rate, 2);

                            dutyamt = System.Math.Round(dutyamt * rate, 2);
                        }
                    }
                    printlist.Add("\r\n");

                    // Cash difference = cash payable + duty amount - cash paid, taken from the
                    // first row whose paywayid is PAY_CASH. Example: 300.00 payable, 200.00 duty
                    // amount and 480.00 paid give 20.00; a zero difference prints nothing.
                    // payableamt here has already been through GetFlowPrintInfoByPayable, and
                    // dutyamt is the scaled local.
                    t_sale_jkd_detail_Model modelCash = list.FirstOrDefault(c => c.paywayid == Constants.PAY_CASH);
                    if (modelCash != null)
                    {
                        decimal cashdiff = modelCash.payableamt + dutyamt - modelCash.payamt;
                        if (cashdiff != 0)
                        {
                            printlist.Add("现金差额：" + cashdiff.ToString("#0.00") + "\r\n");
                        }
                    }

                    if (CommBusiness.GetJBPRINTFlag() != "1")
                    {
                        printlist.Add("应交合计：" + payamt.ToString("#0.00") + "\r\n");
                    }

                    // When no row carries a paid amount, the slip's own payamt is used as the paid
                    // total. The difference printed is payable minus paid, for example 600.00 -
                    // 580.00 = 20.00.
                    payamt2 = payamt2 == 0 ? info.payamt : payamt2;
                    decimal diffamt = payamt - payamt2;
                    printlist.Add("实缴合计：" + payamt2.ToString("#0.00") + "\r\n");
                    if (diffamt != 0)
                    {
                        printlist.Add("差额：" + diffamt.ToString("#0.00") + "\r\n");
                    }

                }
                // Saved slips without the pay list print the paid-per-payway table instead; that
                // helper scales payamt itself.
                if (historyFlag && CommBusiness.systemParam.TurnWorkMoneyPrnPayList != "1")
                {
                    List<string> paywaylist = HandOverBusiness.GetFlowPrintInfo2ByHistory(list);
                    printlist.AddRange(paywaylist);
                }
            }
            if (typelist != null && typelist.Count > 0)
            {
                List<string> typelst = HandOverBusiness.GetTypePrintInfo(typelist, historyFlag);
                printlist.AddRange(typelst);
            }
            if (cardNumList != null && cardNumList.Count > 0)
            {
                List<string> cardlst = HandOverBusiness.GetCardNumPrintInfo(cardNumList);
                printlist.AddRange(cardlst);
            }
            if (SaveAmtList != null && SaveAmtList.Count > 0)
            {
                printlist.AddRange(SaveAmtList);
            }
            if (printSaleSummary)
            {
                printlist.AddRange(GetJKDSalesSummaryPrintData(info));
            }
            if (vipTypePrintFlag)
            {
                printlist.AddRange(GetJKDVipTypePrintData(info));
            }
            if (leaveProPrintFlag && CommBusiness.systemParam.IsOnline)
            {
                printlist.AddRange(GetJKDLeaveProPrintData(info));
            }

            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            printlist.Add("打印时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            printlist.Add(StringExtensions.SubStringByCharCenter("结束", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
            // Printers of 36 characters or fewer get three extra centred dots at the end.
            if (System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) <= 36)
            {
                printlist.Add(StringExtensions.SubStringByCharCenter(".", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharCenter(".", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharCenter(".", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
            }
            return printlist;
        }
        /// <summary>
        /// Returns the header block as one string for display, closed by a dash rule the full
        /// printer width (not width - 2) and a tab-indented end marker.
        /// </summary>
        public static string GetHandOver2ShowInfo(t_sale_jkd_Model info)
        {
            List<string> masterList = HandOverBusiness.GetMasterPrintInfo(info);
            return string.Join("", masterList) + StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth), "-") + "\r\n" + "\t结束";
        }
        /// <summary>
        /// Combines sale payments and member money movements of the shift with UNION ALL and totals
        /// them per itype, payway and handoverflag. Amounts are cast to double, and salecnt counts
        /// distinct saleid per group. For member rows saleid is the money record id, so each record
        /// counts once. payableamt and payamt are not selected.
        /// </summary>
        private static List<t_sale_jkd_detail_Model> GetJKDFlowData(t_sale_jkd_Model info)
        {
            List<t_sale_jkd_detail_Model> list = new List<t_sale_jkd_detail_Model>();
            string flowSaleSql = GetJKDFlowSaleSQL(info);
            string flowVIPSql = GetJKDFlowVIPSQL(info);

            list = DbHelper.ExecuteList<t_sale_jkd_detail_Model>(string.Format("select t.itype, t.paywayid, t.payway, t.handoverflag, cast(sum(t.saleamt) as double) as saleamt, cast(sum(t.giveamt) as double) as giveamt, count(distinct saleid) as salecnt from ({0} union all {1}) t", flowSaleSql, flowVIPSql) +
            " group by t.itype, t.paywayid, t.payway, t.handoverflag " +
            " order by t.itype, t.paywayid, t.payway, t.handoverflag ");
            return list;
        }
        /// <summary>
        /// Same union as GetJKDFlowData, but totalled per payway only, so all itypes merge, and
        /// without a transaction count.
        /// </summary>
        public static List<t_sale_jkd_detail_Model> GetJKDFlowSummaryData(t_sale_jkd_Model info)
        {
            List<t_sale_jkd_detail_Model> list = new List<t_sale_jkd_detail_Model>();
            string flowSaleSql = GetJKDFlowSaleSQL(info);
            string flowVIPSql = GetJKDFlowVIPSQL(info);
            list = DbHelper.ExecuteList<t_sale_jkd_detail_Model>(string.Format("select t.paywayid, t.payway, t.handoverflag, cast(sum(t.saleamt) as double) as saleamt, cast(sum(t.giveamt) as double) as giveamt from ({0} union all {1}) t", flowSaleSql, flowVIPSql) +
            " group by t.paywayid, t.payway, t.handoverflag " +
            " order by t.paywayid, t.payway, t.handoverflag ");
            return list;
        }
        /// <summary>
        /// Inner query for sale payments. Every row gets itype 1 and the payment amount divided by
        /// the payway rate, rounded to two places (70 at rate 7 gives 10.00). Only masters with
        /// status 1, enabled payways, this cashier and a billdate inside the login-logout window
        /// are taken. Times are written as yyyy-MM-dd HH:mm:ss text, and that fixed-width format
        /// compares correctly as text.
        /// </summary>
        private static string GetJKDFlowSaleSQL(t_sale_jkd_Model info)
        {
            return @"select 1 as itype,
                                    b.payid as paywayid, c.name as payway, c.handoverflag, round(b.rramt/c.rate , 2) as saleamt, 0 as giveamt, a.saleid
                                from t_sale_master a, t_sale_payway b, t_bi_payway c 
                               where a.saleid = b.saleid and a.status = 1 and b.payid = c.payid and c.status = 1 " +
                                    "and a.sid = " + info.sid.ToString() + " and a.cashid = '" + info.operid + "' "+
                                    "and a.billdate >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                    "and a.billdate <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'" ;
        }
        /// <summary>
        /// Inner query for this operator's member money records with status 1 in the window. Member
        /// itype values are remapped: 1 becomes 2, 2 becomes 3, 3 and 5 become 4, and 4 becomes 5.
        /// Values 6, 7, 8 and any others keep their own. giveamt is converted by the payway rate in
        /// the same way as rramt.
        /// </summary>
        private static string GetJKDFlowVIPSQL(t_sale_jkd_Model info)
        {
            return @"select (case a.itype when '1' then '2' when '2' then '3' when '3' then '4' when '4' then '5' when '5' then '4' when '6' then '6' " +
                                    " when '7' then '7' when '8' then '8' else a.itype end) as itype, " +
                                    @"              a.payid as paywayid, b.name as payway, b.handoverflag, round(a.rramt/b.rate , 2) as saleamt, round(a.giveamt/b.rate , 2) as giveamt, a.id as saleid
                                from t_vip_money_detail_pc a, t_bi_payway b " +
                              " where a.payid = b.payid " +
                                    "and a.sid = " + info.sid.ToString() + " and a.operid = '" + info.operid + "' "+
                                    "and a.createtime >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                    "and a.createtime <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                   "and a.status = 1 ";
        }
        /// <summary>
        /// Sums the mid-shift draw amounts recorded for this cashier between login and logout; a
        /// null scalar leaves the result at 0.
        /// </summary>
        private static decimal GetHalfDrawAmout(t_sale_jkd_Model info)
        {
            decimal amt = 0;
            object obj = DbHelper.ExecuteScalar("select sum(amt) from t_halfdraw_flow a where a.sid = " + info.sid.ToString() + " and a.cashid = '" + info.operid + "' "+
                                    "and a.createtime >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                    "and a.createtime <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (obj != null)
            {
                amt = System.Convert.ToDecimal(obj);
            }
            return amt;
        }
        /// <summary>
        /// Lists up to 100 slips of a user in this store, newest first. Single quotes in userid are
        /// doubled before it is placed into the SQL, and null becomes an empty string.
        /// </summary>
        public static List<t_sale_jkd_Model> QueryJKDListByUser(string userid)
        {
            return DbHelper.ExecuteList<t_sale_jkd_Model>(string.Format("select * from t_sale_jkd where sid = {0} and operid = '{1}' order by createtime desc limit 100", CommBusiness.systemParam.sid, (userid ?? "").Replace("'", "''")));
        }
        /// <summary>
        /// Loads the flow rows saved under one flowid, with quotes doubled and null treated as
        /// empty in the same way.
        /// </summary>
        public static List<t_sale_jkd_detail_Model> QueryJKDDetailList(string flowid)
        {
            return DbHelper.ExecuteList<t_sale_jkd_detail_Model>(string.Format("select * From t_sale_jkd_detail where flowid = '{0}'", (flowid ?? "").Replace("'", "''")));
        }
        /// <summary>
        /// Writes the slip row, then its flow rows, and deletes the operator's login record only
        /// after both succeed. Each failing step returns its own message and leaves the login
        /// record in place, so InitJKD still finds the same logintime on the next attempt.
        /// </summary>
        public static BusunessResult SaveJKDInfo(t_sale_jkd_Model info, ObservableCollection<t_sale_jkd_detail_Model> flowList)
        {
            if (!SaveJKDMasterInfo(info))
            {
                return new BusunessResult(false, "交班单保存失败");
            }
            if (!SaveJKDFlowInfo(flowList))
            {
                return new BusunessResult(false, "交班款项失败");
            }
            DeleteAfterJKDData();

            return new BusunessResult(true);
        }
        /// <summary>
        /// Inserts the slip with named parameters; a null model returns false without touching the
        /// database. createtime, upflag, remark, payamt and banknotecounter are stored as the
        /// caller left them, since InitJKD and SetJKDData do not set them.
        /// </summary>
        private static bool SaveJKDMasterInfo(t_sale_jkd_Model model)
        {
            if (model == null)
            {
                return false;
            }
            string sql = "insert into t_sale_jkd (sid,spid,flowid,flowno,operid,opername,logintime,logouttime,machno,salecnt,returncnt,returnamt,halfdraw,saleamt,payableamt,payamt,createtime,upflag,remark,opercode,dutyamt,discountamt,presentqty,presentamt,onlinesaleamt,offlinesaleamt,banknotecounter ) values" +
                       " ( @sid,@spid,@flowid,@flowno,@operid,@opername,@logintime,@logouttime,@machno,@salecnt,@returncnt,@returnamt,@halfdraw,@saleamt,@payableamt,@payamt,@createtime,@upflag,@remark,@opercode,@dutyamt,@discountamt,@presentqty,@presentamt,@onlinesaleamt,@offlinesaleamt,@banknotecounter )";
            SQLiteParameter[] parameters = new SQLiteParameter[] {
                new SQLiteParameter("@id", model.id),
                new SQLiteParameter("@sid", model.sid),
                new SQLiteParameter("@spid", model.spid),
                new SQLiteParameter("@flowid", model.flowid),
                new SQLiteParameter("@flowno", model.flowno),
                new SQLiteParameter("@operid", model.operid),
                new SQLiteParameter("@opername", model.opername),
                new SQLiteParameter("@logintime", model.logintime),
                new SQLiteParameter("@logouttime", model.logouttime),
                new SQLiteParameter("@machno", model.machno),
                new SQLiteParameter("@salecnt", model.salecnt),
              new SQLiteParameter("@returncnt", model.returncnt),
              new SQLiteParameter("@returnamt", model.returnamt),
              new SQLiteParameter("@halfdraw", model.halfdraw),
              new SQLiteParameter("@saleamt", model.saleamt),
              new SQLiteParameter("@payableamt", model.payableamt),
              new SQLiteParameter("@payamt", model.payamt),
              new SQLiteParameter("@createtime", model.createtime),
              new SQLiteParameter("@upflag", model.upflag),
              new SQLiteParameter("@remark", model.remark),
              new SQLiteParameter("@opercode", model.opercode),
              new SQLiteParameter("@dutyamt", model.dutyamt),
              new SQLiteParameter("@discountamt", model.discountamt),
              new SQLiteParameter("@presentqty", model.presentqty),
              new SQLiteParameter("@presentamt", model.presentamt),
              new SQLiteParameter("@onlinesaleamt", model.onlinesaleamt),
              new SQLiteParameter("@offlinesaleamt", model.offlinesaleamt),
              new SQLiteParameter("@banknotecounter", model.banknotecounter),
            };
            return DbHelper.ExecuteSql(sql, parameters);
        }
        /// <summary>
        /// An empty collection counts as success. Each row gets its own parameter array, and all
        /// arrays are passed to one ExecuteSql call together with the shared insert statement.
        /// </summary>
        private static bool SaveJKDFlowInfo(ObservableCollection<t_sale_jkd_detail_Model> list)
        {
            if (list.Count <= 0)
            {
                return true;
            }
            List<SQLiteParameter[]> paralist = new List<SQLiteParameter[]>();
            string sql = "insert into t_sale_jkd_detail (sid,spid,flowid,flowno,paywayid,payway,saleamt,payableamt,payamt,itype,remark,handoverflag,giveamt,salecnt ) values" +
                         " (@sid,@spid,@flowid,@flowno,@paywayid,@payway,@saleamt,@payableamt,@payamt,@itype,@remark,@handoverflag,@giveamt,@salecnt )";
            foreach (t_sale_jkd_detail_Model model in list)
            {
                SQLiteParameter[] parameters = new SQLiteParameter[] {
                    new SQLiteParameter("@id", model.id),
                    new SQLiteParameter("@sid", model.sid),
                    new SQLiteParameter("@spid", model.spid),
                    new SQLiteParameter("@flowid", model.flowid),
                    new SQLiteParameter("@flowno", model.flowno),
                    new SQLiteParameter("@paywayid", model.paywayid),//付款方式id
                    new SQLiteParameter("@payway", model.payway),//付款方式，现金，支付宝，银行卡等
                    new SQLiteParameter("@saleamt", model.saleamt),//交易金额
                    new SQLiteParameter("@payableamt", model.payableamt),//应交金额
                    new SQLiteParameter("@payamt", model.payamt),//实收金额
                    new SQLiteParameter("@itype", model.itype),
                    new SQLiteParameter("@remark", model.remark),
                    new SQLiteParameter("@handoverflag", model.handoverflag),
                    new SQLiteParameter("@giveamt", model.giveamt),//赠送金额
                    new SQLiteParameter("@salecnt", model.salecnt),
                };
                paralist.Add(parameters);
            }
            return DbHelper.ExecuteSql(sql, paralist);
        }

        //清理交班交班后标识数据
        public static void DeleteAfterJKDData()
        {
            // Deletes every login record of the current user for this sid, whatever its spid;
            // after this, GetSaleLogin finds nothing until a new login record is written.
            DbHelper.ExecuteSql(string.Format(@"delete from t_sale_login where sid = {0} and operid = '{1}'", CommBusiness.GetSID(), CommBusiness.GetLoginUserId()));
        }
        /// <summary>
        /// Returns this store's slips with upflag 0, mapped to the caller's type T.
        /// </summary>
        public static List<T> GetUploadHandOver<T>()
        {
            List<T> list = new List<T>();
            list = DbHelper.ExecuteList<T>(string.Format("select * from t_sale_jkd where sid = {0} and upflag = 0", CommBusiness.GetSID()));
            return list;
        }
        /// <summary>
        /// flowidList is placed inside IN (...) unchanged, so the caller passes ids that are
        /// already quoted and comma-separated, such as 'a1','b2'.
        /// </summary>
        public static List<T> GetUploadHandOverFlow<T>(string flowidList)
        {
            List<T> list = new List<T>();
            list = DbHelper.ExecuteList<T>(string.Format("select * from t_sale_jkd_detail where flowid in ({0})", flowidList));
            return list;
        }
        /// <summary>
        /// Marks slips as uploaded by numeric id; list is a comma-separated id string such as
        /// 3,5,8.
        /// </summary>
        public static void UpdateHandOverUpflag(string list)
        {
            DbHelper.ExecuteSql(string.Format("update t_sale_jkd set upflag = 1 where id in ({0}) ", list));
        }

       
        /// <summary>
        /// Prints the stock count slip: two lines per item (row number, name, unit and stock, then
        /// the barcode indented under them), followed by the totals. Both totals multiply the stock
        /// quantity dckc by a price; sellprice 3.50 with dckc 4 adds 14.00 to the retail total. The
        /// name column is PrnWordWidth - 18 wide, so 4 + name + 6 + 8 fills the whole width.
        /// </summary>
        public static List<string> GetQueryStockPrintInfo(List<queryStockCheckInfo> list, queryStockCheckSummaryInfo summary)
        {
            List<string> printlist = new List<string>();
            decimal sumamt1 = 0;
            decimal sumamt2 = 0;
            string storeName = "";
            if (string.IsNullOrWhiteSpace(CommBusiness.sysPrnParam.PMHStoreName))
            {
                storeName = CommBusiness.systemParam.StoreInfo.name;
            }
            else
            {
                storeName = CommBusiness.sysPrnParam.PMHStoreName;
            }
            printlist.Add(StringExtensions.SubStringByCharCenter(storeName, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");

            printlist.Add(StringExtensions.SubStringByCharCenter("交班库存盘点单", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");

            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            printlist.Add(StringExtensions.SubStringByCharCenter("营业门店：" + CommBusiness.systemParam.StoreInfo.code, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
            printlist.Add("收银工号：" + CommBusiness.systemParam.SysUserModel.code + "    终端号:" + CommBusiness.GetMachNo() + "\r\n");
            printlist.Add("当前时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\r\n");
            printlist.Add(StringExtensions.SubStringByCharRight("序号", 4, " ") + StringExtensions.SubStringByCharRight("名称/条码", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 18, " ") + StringExtensions.SubStringByCharLeft("单位", 6, " ") + StringExtensions.SubStringByCharLeft("库存", 8, " ") + "\r\n");
            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            foreach (queryStockCheckInfo model in list)
            {
                sumamt1 = sumamt1 + (model.inprice * model.dckc);
                sumamt2 = sumamt2 + (model.sellprice * model.dckc);
                printlist.Add(StringExtensions.SubStringByCharRight((model.rowno).ToString(), 4, " ") + StringExtensions.SubStringByCharRight(model.name, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 18, " ") + StringExtensions.SubStringByCharLeft(model.unit, 6, " ") + StringExtensions.SubStringByCharLeft((model.dckc).ToString(), 8, " ") + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight("".ToString(), 4, " ") + StringExtensions.SubStringByCharRight(model.barcode, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 4, " ") + "\r\n");
            }

            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            printlist.Add("零售金额：" + sumamt2.ToString("#0.00") + "\r\n");

            // For the spid or login account tested here, the six totals from summary are printed;
            // otherwise only the inprice-based total sumamt1 is printed.
            if (CommBusiness.GetSPID() == 8084 || CommBusiness.GetLastLoginAccount()=="00003453")
            {
                printlist.Add("入库数量：" + summary.sumqty.ToString("#0.00") + "\r\n");
                printlist.Add("入库金额：" + summary.sumamt.ToString("#0.00") + "\r\n");
                printlist.Add("销售数量：" + summary.sumsaleqty.ToString("#0.00") + "\r\n");
                printlist.Add("销售金额：" + summary.sumsaleamt.ToString("#0.00") + "\r\n");
                printlist.Add("库存数量：" + summary.sumbatchqty.ToString("#0.00") + "\r\n");
                printlist.Add("库存金额：" + summary.sumbatchamt.ToString("#0.00") + "\r\n");
            }
            else
            {
                printlist.Add("库存金额：" + sumamt1.ToString("#0.00") + "\r\n");
            }
            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            return printlist;

        }

        /// <summary>
        /// Reads the first login record of the current user for this sid and spid. InitJKD and
        /// GetDutySalesUser both check the result for null.
        /// </summary>
        public static t_sale_login_Model GetSaleLogin()
        {
            return DbHelper.ExecuteObject<t_sale_login_Model>(string.Format("select * from t_sale_login where sid = {0} and spid = {1} and operid = '{2}' limit 1", CommBusiness.GetSID(), CommBusiness.GetSPID(), CommBusiness.systemParam.SysUserModel.userid));
        }
        /// <summary>
        /// Prints each card item's decnum under a name column namelength + qtylength wide; with 28
        /// + 10 = 38 plus the 10-character count, a line fills a 48-character printer.
        /// </summary>
        public static List<string> GetCardNumPrintInfo(List<t_vip_cardnum_detail_Model> list)
        {
            List<string> printlist = new List<string>();

            if (list.Count > 0)
            {
                int i = 0;
                printlist.Add("\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight("项目名称", namelength + qtylength, " ") + StringExtensions.SubStringByCharLeft("消费次数", amtlength, " ") + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (t_vip_cardnum_detail_Model model in list)
                {
                    i++;
                    printlist.Add(StringExtensions.SubStringByCharRight(model.productname, namelength + qtylength, " ") + StringExtensions.SubStringByCharLeft(model.decnum.ToString("#0.00"), amtlength, " ") + "\r\n");
                }
            }
            return printlist;
        }

        /// <summary>
        /// Prints per-product quantities and amounts for the slip. Saved slips rescale rramt on the
        /// loaded rows before the totals are computed, so the totals match the printed lines. A
        /// spec id, when present, is appended to the name in parentheses.
        /// </summary>
        public static List<string> GetJKDSalesSummaryPrintData(t_sale_jkd_Model info)
        {
            List<string> printlist = new List<string>();

            List<t_sale_detail_Model> saleList = DBBusiness.DetailBusiness.GetJKDPrintProductData(info);
            if (saleList != null && saleList.Count > 0)
            {
                bool historyFlag = info != null && info.id > 0;
                if (historyFlag)
                {
                    decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                    if (rate != 0 && rate != 1)
                    {
                        foreach (t_sale_detail_Model model in saleList)
                        {
                            model.rramt = System.Math.Round(model.rramt * rate, 2);
                        }
                    }
                }
                string summqty = saleList.Sum(c => c.qty).ToString("#0.###");
                string summamt = saleList.Sum(c => c.rramt).ToString("#0.00");
                printlist.Add("\r\n");
                int pageWidth = Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
                // Above 32 characters, name, quantity, price and amount share one line. The name
                // takes pageWidth - 28 plus two spaces, so 48 gives 20 + 2 + 8 + 8 + 10 = 48.
                // Narrower printers put the name on its own line and the figures on a second line.
                if (pageWidth > 32)
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("品名", pageWidth - 28, " ") + "  " + StringExtensions.SubStringByCharLeft("数量", 8, " ") + StringExtensions.SubStringByCharLeft("单价", 8, " ") + StringExtensions.SubStringByCharLeft("金额", 10, " ") + "\r\n");
                    printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                    foreach (t_sale_detail_Model model in saleList)
                    {
                        // The unit price is rramt / qty rounded to two places, so 25.00 for 3
                        // units gives 8.33. rrprice is used instead when qty is 0, which avoids
                        // dividing by zero.
                        decimal mprice = model.rrprice;
                        if (model.qty != 0)
                        {
                            mprice = System.Math.Round(model.rramt / model.qty, 2);
                        }
                        string name = model.productname.Trim();
                        if (!String.IsNullOrWhiteSpace(model.specid))
                        {
                            name = name + "(" + model.specid.Trim() + ")";
                        }
                        printlist.Add(StringExtensions.SubStringByCharRight(name, pageWidth - 28, " ") + "  " + StringExtensions.SubStringByCharLeft(model.qty.ToString("#0.###"), 8, " ") + StringExtensions.SubStringByCharLeft(mprice.ToString("#0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(model.rramt.ToString("#0.00"), 10, " ") + "\r\n");

                    }
                }
                else
                {
                    printlist.Add(StringExtensions.SubStringByCharLeft("品名/数量", 10, " ") + StringExtensions.SubStringByCharLeft("单价", 12, " ") + StringExtensions.SubStringByCharLeft("金额", pageWidth - 22, " ") + "\r\n");
                    printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                    foreach (t_sale_detail_Model model in saleList)
                    {
                        decimal mprice = model.rrprice;
                        if (model.qty != 0)
                        {
                            mprice = System.Math.Round(model.rramt / model.qty, 2);
                        }
                        string name = model.productname.Trim();
                        if (!String.IsNullOrWhiteSpace(model.specid))
                        {
                            name = name + "(" + model.specid.Trim() + ")";
                        }
                        printlist.Add(StringExtensions.SubStringByCharRight(name, pageWidth, " ") + "\r\n");
                        printlist.Add(StringExtensions.SubStringByCharLeft(model.qty.ToString("#0.###"), 14, " ") + StringExtensions.SubStringByCharLeft(mprice.ToString("#0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(model.rramt.ToString("#0.00"), pageWidth - 22, " ") + "\r\n");
                    }
                }
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                if (pageWidth > 32)
                {
                    // The total leaves the price column blank by giving the amount 18 characters,
                    // the 8 of the price plus the 10 of the amount.
                    printlist.Add(StringExtensions.SubStringByCharRight("合计：", pageWidth - 28, " ") + "  " + StringExtensions.SubStringByCharLeft(summqty.ToString(), 8, " ") + StringExtensions.SubStringByCharLeft(summamt.ToString(), 18, " ") + "\r\n");
                }
                else
                {
                    printlist.Add("合计：" + StringExtensions.SubStringByCharLeft(summqty.ToString(), 8, " ") + StringExtensions.SubStringByCharLeft(summamt.ToString(), pageWidth - 14, " ") + "\r\n");
                }
            }
            return printlist;
        }

        /// <summary>
        /// Returns the cached duty salesperson, loading it on first use from the salesid of the
        /// current login record. When none is found an empty model is cached, so the method never
        /// returns null. Later calls do not query again until SetDutyUserInfo(null) clears the
        /// cache.
        /// </summary>
        public static sys_user_Model GetDutySalesUser()
        {
            if (DutySalesUser == null)
            {
                t_sale_login_Model loginModel = GetSaleLogin();
                if (loginModel != null && !string.IsNullOrWhiteSpace(loginModel.salesid))
                {
                    ISysUserBusiness userBusiness = new SysUserBusiness();
                    DutySalesUser = userBusiness.GetSalesUserModelByID(loginModel.salesid);
                }
            }
            if (DutySalesUser == null)
            {
                DutySalesUser = new sys_user_Model();
            }
            return DutySalesUser;
        }
        /// <summary>
        /// Caches a new model holding only the userid, code and name of the given user. A null
        /// argument clears the cache, so the next GetDutySalesUser reloads from the login record.
        /// </summary>
        public static void SetDutyUserInfo(sys_user_Model userMode)
        {
            if (userMode == null)
            {
                DutySalesUser = null;
                return;
            }
            DutySalesUser = new sys_user_Model();
            DutySalesUser.userid = userMode.userid;
            DutySalesUser.code = userMode.code;
            DutySalesUser.name = userMode.name;
        }
        /// <summary>
        /// Prints the paid amount per payway for saved slips. It returns nothing unless some row
        /// has handoverflag 1 and some row has a positive payamt. Rows are ordered by paywayid
        /// only. payamt is rescaled in place whenever viewrepamtrate is not 0 or 1, without a
        /// history check, and GetPrintInfo calls it only for saved slips.
        /// </summary>
        public static List<string> GetFlowPrintInfo2ByHistory(List<t_sale_jkd_detail_Model> list)
        {
            List<string> printlist = new List<string>();
            if (list.Where(c => c.handoverflag == 1).Count() <= 0)
            {
                return printlist;
            }
            if (list.Where(c => c.payamt > 0).Count() <= 0)
            {
                return printlist;
            }
            List<t_sale_jkd_detail_Model> sortlist = list.Where(c => c.handoverflag == 1).OrderBy(c => c.paywayid).ToList();
            decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
            if (rate != 0 && rate != 1)
            {
                foreach (t_sale_jkd_detail_Model model in sortlist)
                {
                    model.payamt = System.Math.Round(model.payamt * rate, 2);
                }
            }
            if (list.Count > 0)
            {
                printlist.Add(StringExtensions.SubStringByCharRight("款项", namelength, " ") +
                              StringExtensions.SubStringByCharLeft("交班金额", amtlength, " ") + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (t_sale_jkd_detail_Model flow in sortlist)
                {
                    // Payways with nothing paid are not printed; the total is written while the
                    // last sorted row is being handled.
                    if (flow.payamt == 0)
                    {
                        continue;
                    }
                    printlist.Add(StringExtensions.SubStringByCharRight(flow.payway, namelength, " ") + StringExtensions.SubStringByCharLeft(flow.payamt.ToString("#0.00"), amtlength, " ") + "\r\n");
                    if (flow == sortlist.LastOrDefault())
                    {
                        decimal summamt = 0;
                        // Total of payamt over the sorted rows, leaving out remove-zero rows under
                        // AmountHandleType "0".
                        if (CommBusiness.systemParam.AmountHandleType == "0")
                        {
                            if (sortlist.Where(c => c.paywayid == Constants.PAY_REMOVEZERO).Count() > 0)
                            {
                                summamt = sortlist.FindAll(c => c.paywayid != Constants.PAY_REMOVEZERO).Sum(c => c.payamt);
                            }
                            else
                            {
                                summamt = sortlist.Sum(c => c.payamt);
                            }
                        }
                        else
                        {
                            summamt = sortlist.Sum(c => c.payamt);
                        }
                        printlist.Add(StringExtensions.SubStringByCharRight("合计：", namelength, " ") + StringExtensions.SubStringByCharLeft(summamt.ToString("#0.00"), amtlength, " ") + "\r\n");
                    }
                }
            }
            return printlist;
        }
        /// <summary>
        /// Clears the duty state of the current user's login record: dutyflag 1 becomes 0 and
        /// opercode is emptied. It returns 1 when the duty function is off for this store or the
        /// update succeeds, and -1 when ExecuteSql reports failure.
        /// </summary>
        public static int CloseDutyFlag()
        {
            if (CommBusiness.GetOpenDutyFunc(CommBusiness.GetSID()) != "1")
            {
                return 1;
            }
            // SQLite accepts == as equality, so this counts the login records still flagged as on
            // duty.
            object dutyobj = DbHelper.ExecuteScalar(string.Format("select count(1) from t_sale_login where sid = {0} and spid = {1} and operid='{2}' and dutyflag == 1", CommBusiness.GetSID().ToString(), CommBusiness.GetSPID().ToString(), CommBusiness.GetLoginUserId()));
            int dutyCount = System.Convert.ToInt32(dutyobj);
            if (dutyCount >= 0)
            {
                //关闭当班标指
                bool cexh = DbHelper.ExecuteSql(string.Format("update t_sale_login set dutyflag = 0, opercode='' where sid = {0} and spid = {1} and operid='{2}' and dutyflag = 1", CommBusiness.GetSID().ToString(), CommBusiness.GetSPID().ToString(), CommBusiness.GetLoginUserId()));
                if (!cexh)
                {
                    return -1;
                }
            }
            return 1;
        }
        /// <summary>
        /// Prints the member-type totals, rescaled for saved slips, followed by a dash rule and a
        /// total after the last row; with no rows the section is empty.
        /// </summary>
        public static List<string> GetJKDVipTypePrintData(t_sale_jkd_Model info)
        {
            List<string> printlist = new List<string>();
            List<t_sale_master_Model> typelist = GetJKDVipTypeSalesData(info);
            if (typelist.Count > 0)
            {
                bool historyFlag = info != null && info.id > 0;
                if (historyFlag)
                {
                    decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                    if (rate != 0 && rate != 1)
                    {
                        foreach (t_sale_master_Model model in typelist)
                        {
                            model.amt = System.Math.Round(model.amt * rate, 2);
                        }
                    }
                }
                int i = 0;
                printlist.Add("\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight("会员类别", namelength + qtylength, " ") + StringExtensions.SubStringByCharLeft("消费金额", amtlength, " ") + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (t_sale_master_Model model in typelist)
                {
                    i++;
                    printlist.Add(StringExtensions.SubStringByCharRight(model.vipname, namelength + qtylength, " ") + StringExtensions.SubStringByCharLeft(model.amt.ToString("#0.00"), amtlength, " ") + "\r\n");
                    if (i == typelist.Count)
                    {
                        printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                        printlist.Add(StringExtensions.SubStringByCharRight("合计：", namelength + qtylength, " ") + StringExtensions.SubStringByCharLeft(typelist.Sum(c => c.amt).ToString("#0.00"), amtlength, " ") + "\r\n");
                    }
                }
            }
            return printlist;
        }
        /// <summary>
        /// Sums amt of valid sales (status 1) that carry a member id, in the shift window for this
        /// cashier, joined through the member record to its type. Members and types must have
        /// status above 0 and the slip's spid. The query returns one row per type, ordered by
        /// typeid.
        /// </summary>
        public static List<t_sale_master_Model> GetJKDVipTypeSalesData(t_sale_jkd_Model info)
        {
            return DbHelper.ExecuteList<t_sale_master_Model>(
            @"select c.name as vipname, cast(sum(a.amt) as double) as amt from t_sale_master a, t_vip_info b, t_vip_type c " +
             " where a.spid = " + info.spid.ToString() + " and a.sid = " + info.sid.ToString() +
                       "   and a.billdate >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                       "  and a.billdate <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                        "  and a.cashid = '" + info.operid + "'" +
                      " and ifnull(a.vipid,'') <> '' and a.vipid = b.vipid and a.status = 1" +
                       " and b.spid = " + info.spid.ToString() + " and b.status > 0 and b.typeid = c.typeid" +
                       " and c.spid = " + info.spid.ToString() + " and c.status > 0 " +
                    " group by c.typeid, c.name" +
                    " order by c.typeid, c.name");
        }
        /// <summary>
        /// Replaces the stored type selection for one typeflag. The old rows for this spid and sid
        /// are deleted first and the new list is then inserted, so an empty list leaves the
        /// selection empty and returns true. The return value reflects only the insert.
        /// </summary>
        public static bool SaveJKDTypeSetInfo(int type, List<t_sale_jkd_type_set_Model> list)
        {
            string sql = string.Format("delete from t_sale_jkd_type_set where spid = {0} and sid = {1} and typeflag = {2}", CommBusiness.GetSPID(), CommBusiness.GetSID(), type);
            DbHelper.ExecuteSql(sql);
            if (list.Count <= 0)
            {
                return true;
            }
            sql = "insert into t_sale_jkd_type_set (spid,sid,typeid,typeflag,operid,opername,createtime ) values" +
                       " (@spid,@sid,@typeid,@typeflag,@operid,@opername,@createtime )";
            List<SQLiteParameter[]> paralist = new List<SQLiteParameter[]>();
            foreach (t_sale_jkd_type_set_Model model in list)
            {
                SQLiteParameter[] parameters = new SQLiteParameter[] {
                    new SQLiteParameter("@sid", model.sid),
                    new SQLiteParameter("@spid", model.spid),
                    new SQLiteParameter("@typeid", model.typeid),
                    new SQLiteParameter("@typeflag", model.typeflag),
                    new SQLiteParameter("@operid", model.operid),
                    new SQLiteParameter("@opername", model.opername),
                    new SQLiteParameter("@createtime", model.createtime),
                };
                paralist.Add(parameters);
            }
            return DbHelper.ExecuteSql(sql, paralist);
        }
        /// <summary>
        /// Reads the stored selection for one typeflag of this spid and sid.
        /// </summary>
        public static List<t_sale_jkd_type_set_Model> QueryJKDTypeSetList(int type)
        {
            return DbHelper.ExecuteList<t_sale_jkd_type_set_Model>(string.Format("select * From t_sale_jkd_type_set where spid = {0} and sid = {1} and typeflag = {2}", CommBusiness.GetSPID(), CommBusiness.GetSID(), type));
        }
        /// <summary>
        /// Reads this store's HandOverTypeSet0Flag parameter, passing "0" as the default.
        /// </summary>
        public static string GetTypePrintTypeSetFlag()
        {
            return DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.HandOverTypeSet0Flag, "0").value;
        }
        /// <summary>
        /// Reads this store's HandOverTypeSet1Flag parameter, passing "0" as the default.
        /// </summary>
        public static string GetSalesSummaryTypeSetFlag()
        {
            return DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.HandOverTypeSet1Flag, "0").value;
        }

        /// <summary>
        /// Banknote counts entered for the current handover, shared by the remark, value and print
        /// helpers. The collection is held by reference, so the caller's later edits show up here.
        /// </summary>
        private static ObservableCollection<Models.DtoModels.BanknoteCounterModel> banknoteCounterModels;
        public static void SetBanknoteCounterList(ObservableCollection<Models.DtoModels.BanknoteCounterModel> list)
        {
            banknoteCounterModels = list;
        }
        public static ObservableCollection<Models.DtoModels.BanknoteCounterModel> GetBanknoteCounterList()
        {
            return banknoteCounterModels;
        }
        /// <summary>
        /// Lists the denominations with a positive count, highest face amount first, as
        /// FaceAmountText:count张 pairs joined by semicolons. Counts 3, 0 and 2 for three
        /// denominations give "A:3张;C:2张", where A and C are their FaceAmountText values.
        /// </summary>
        public static string GetBanknoteCounterRemark()
        {
            if (banknoteCounterModels == null || banknoteCounterModels.Count <= 0)
            {
                return "";
            }
            List<Models.DtoModels.BanknoteCounterModel> list = banknoteCounterModels.OrderByDescending(c => c.FaceAmount).ToList();
            string remark = "";
            foreach (Models.DtoModels.BanknoteCounterModel item in list)
            {
                if (item.Qty > 0)
                {
                    remark = remark + item.FaceAmountText + ":" + item.Qty.ToString() + "张;";
                }
            }
            // Drops the trailing semicolon; when every count is zero the remark stays empty.
            if (remark.Length > 0)
            {
                remark = remark.Substring(0, remark.Length - 1);
            }
            return remark;

        }
        /// <summary>
        /// Joins every count, zeros included, highest face amount first, with commas, for example
        /// 3,0,2, so each count's position identifies its denomination. Returns an empty string
        /// when no list is set.
        /// </summary>
        public static string GetBanknoteCounterValue()
        {
            if (banknoteCounterModels == null)
            {
                return "";
            }
            List<Models.DtoModels.BanknoteCounterModel> list = banknoteCounterModels.OrderByDescending(c => c.FaceAmount).ToList();

            if (list == null)
            {
                return "";
            }
            string value = "";
            foreach (Models.DtoModels.BanknoteCounterModel item in list)
            {
                value = value + item.Qty.ToString() + ",";
            }
            if (value.Length > 0)
            {
                value = value.Substring(0, value.Length - 1);
            }
            return value;
        }
        /// <summary>
        /// Prints the cash handover slip. It contains the header fields of info, one line per
        /// denomination from highest to lowest, and totals of the counts and amounts over all
        /// entries.
        /// </summary>
        public static List<string> GetBanknoteCounterPrintList(t_sale_jkd_Model info, ObservableCollection<Models.DtoModels.BanknoteCounterModel> list)
        {
            List<string> printlist = new List<string>();
            printlist.Add(StringExtensions.SubStringByCharCenter("收银员交款单据", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, " ", 1) + "\r\n");
            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");

            printlist.Add("收银员：" + info.formatopername + "\r\n");
            printlist.Add("收银机号：" + info.machno + "\r\n");
            printlist.Add("登录时间：" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            printlist.Add("交班时间：" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            List<Models.DtoModels.BanknoteCounterModel> map = list.OrderByDescending(c => c.FaceAmount).ToList();
            for (int i = 0; i < map.Count; i++)
            {
                Models.DtoModels.BanknoteCounterModel item = map[i];
                // After sorting, a dash rule goes before positions 1, 4 and 7. The highest
                // denomination therefore stands alone and the following ones come in groups of
                // three.
                switch (i)
                {
                    case 1:
                    case 4:
                    case 7:
                        printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                        break;
                }
                // Face amount in 3 characters, the count centred in 5, and the amount in 9
                // characters with two decimals.
                printlist.Add(StringExtensions.SubStringByCharRight(item.FaceAmount.ToString(), 3, " ") + "元（" + StringExtensions.SubStringByCharCenter(item.Qty.ToString(), 5, " ", 1) + "）张  金额" + StringExtensions.SubStringByCharLeft(item.Amount.ToString("#0.00"), 9, " ") + "元\r\n");
            }
            printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
            printlist.Add("合计数量：" + list.Sum(c => c.Qty).ToString() + " 张\r\n");
            printlist.Add("合计金额：" + list.Sum(c => c.Amount).ToString("#0.00") + " 元\r\n");
            return printlist;
        }
        /// <summary>
        /// Totals the shift's member money records of itype 1 that carry a saleid, per saleid and
        /// salename, converting rramt and giveamt by the payway rate. The itype remapping in the
        /// inner query has no effect here, because the outer query does not select itype.
        /// </summary>
        public static List<t_vip_money_detail_pc_Model> GetVipJKDFlowBySale(t_sale_jkd_Model info)
        {
            List<t_vip_money_detail_pc_Model> list = new List<t_vip_money_detail_pc_Model>();
            string flowVIPSql = @"select (case a.itype when '1' then '2' when '2' then '3' when '3' then '4' when '4' then '5' when '5' then '4' when '6' then '6' " +
                                    " when '7' then '7' when '8' then '8' else a.itype end) as itype, " +
                                    @"              round(a.rramt/b.rate , 2) as rramt, round(a.giveamt/b.rate , 2) as giveamt,
                              a.saleid as  saleid, a.salename as salename " +
                                " from t_vip_money_detail_pc a, t_bi_payway b " +
                             " where a.payid = b.payid " +
                                    "and a.sid = " + info.sid.ToString() + " and a.operid = '" + info.operid + "' "+
                                    "and a.itype = 1 "+
                                    " and ifnull(a.saleid,'') <> '' " +
                                    "and a.createtime >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                    "and a.createtime <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            list = DbHelper.ExecuteList<t_vip_money_detail_pc_Model>(string.Format("select t.saleid, t.salename, cast(sum(t.rramt) as double) as rramt, cast(sum(t.giveamt) as double) as giveamt from ({0}) t", flowVIPSql) +
            " group by t.saleid, t.salename" +
            " order by t.saleid, t.salename");
            return list;
        }
        /// <summary>
        /// Prints the recharge totals per salesperson, rescaled for saved slips, with amounts in
        /// plain ToString form filling PrnWordWidth - namelength characters. Unlike
        /// GetSaleAmtCountInfo, rows with a blank salename are printed too.
        /// </summary>
        public static List<string> GetVipAmtCountInfoBySales(t_sale_jkd_Model info, bool historyFlag)
        {
            List<t_vip_money_detail_pc_Model> list = GetVipJKDFlowBySale(info);
            List<string> printlist = new List<string>();
            int countlength = 10;
            if (list != null && list.Count > 0)
            {
                printlist.Add("\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight("营业员", countlength, " ") + StringExtensions.SubStringByCharCenter("充值金额汇总", System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - namelength, " ", 1) + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                foreach (var item in list)
                {
                    decimal amt = item.rramt;
                    if (historyFlag)
                    {
                        decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                        if (rate != 0 && rate != 1)
                        {
                            amt = System.Math.Round(amt * rate, 2);
                        }
                    }
                    printlist.Add(StringExtensions.SubStringByCharRight(item.salename, countlength, " ") + StringExtensions.SubStringByCharLeft(amt.ToString(), System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - namelength, " ") + "\r\n");
                }
            }
            return printlist;
        }
        /// <summary>
        /// Prints totals per paywayid across all itypes, the 币种合计 section. GetPrintInfo passes
        /// historyFlag false because GetFlowPrintInfo has already rescaled these rows; passing true
        /// on such rows would scale them a second time.
        /// </summary>
        public static List<string> GetPaywayAmtPrintInfo(List<t_sale_jkd_detail_Model> list, bool historyFlag)
        {
            List<string> printlist = new List<string>();

            //不打印合计金额
            if (CommBusiness.GetJBPRINTFlag() == "1")
            {
                return printlist;
            }

            List<t_sale_jkd_detail_Model> sortlist = list.OrderBy(c => c.itype).ThenBy(c => c.paywayid).ToList();
            if (historyFlag)
            {
                decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                if (rate != 0 && rate != 1)
                {
                    foreach (t_sale_jkd_detail_Model model in sortlist)
                    {
                        model.saleamt = System.Math.Round(model.saleamt * rate, 2);
                        model.payableamt = System.Math.Round(model.payableamt * rate, 2);
                    }
                }
            }
            //获取币种信息
            var monQueryable = from cf in sortlist
                               group cf by cf.paywayid into g
                               select new
                               {
                                   areaCode = g.Max(i => i.payway),
                                   payableSum = g.Sum(i => i.payableamt),
                                   saleCount = g.Sum(i => i.salecnt),
                                   saleSum = g.Sum(i => i.saleamt)
                               };

            if (list.Count > 0)
            {
                int countlength = 6;
                int namelz = namelength - countlength;
                printlist.Add("\r\n");
                printlist.Add("币种合计：\r\n");
                if (System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) >= 38)
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("款项", amtlength, " ") + StringExtensions.SubStringByCharLeft("交易笔数", amtlength, " ") + StringExtensions.SubStringByCharLeft("收款金额", amtlength, " ") + StringExtensions.SubStringByCharLeft("应交金额", amtlength, " ") + "\r\n");
                }
                else
                {
                    printlist.Add(StringExtensions.SubStringByCharRight("款项", 5, " ") + StringExtensions.SubStringByCharLeft("交易笔数", 9, " ") + StringExtensions.SubStringByCharLeft("收款金额", 9, " ") + StringExtensions.SubStringByCharLeft("应交金额", 9, " ") + "\r\n");
                }
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");

                // monQueryable is deferred, so the grouping runs here over sortlist as it now
                // stands. Each group shows the greatest payway text among its rows and the summed
                // count, received and payable amounts. Groups keep the order in which each
                // paywayid first appears in sortlist.
                foreach (var flow in monQueryable)
                {
                    printlist.Add(StringExtensions.SubStringByCharRight(flow.areaCode, namelz, " ") + StringExtensions.SubStringByCharLeft(flow.saleCount.ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(flow.saleSum.ToString("#0.00"), amtlength, " ") + StringExtensions.SubStringByCharLeft(flow.payableSum.ToString("#0.00"), amtlength, " ") + "\r\n");
                }

            }

            return printlist;

        }
        /// <summary>
        /// Finds payments in this shift that settle an earlier deposit: rows with a duesaleid
        /// matching the billid of a member money record created before this shift's login. Amounts
        /// are converted by the payway rate, summed per payway and negated, so they print as
        /// deductions; salecnt counts distinct sales.
        /// </summary>
        public static List<t_sale_jkd_detail_Model> GetJKDLastBookingPayData(t_sale_jkd_Model info)
        {
            List<t_sale_jkd_detail_Model> list = new List<t_sale_jkd_detail_Model>();
            list = DbHelper.ExecuteList<t_sale_jkd_detail_Model>(
            string.Format(@"select b.payid as paywayid, c.name as payway, c.handoverflag, cast(sum(round(b.rramt/c.rate , 2)) as double) * -1 as saleamt, count(distinct a.saleid) as salecnt
                              from t_sale_master a, t_sale_payway b, t_bi_payway c 
                             where a.saleid = b.saleid and a.status = 1 and b.payid = c.payid and c.status = 1 
                                  and a.sid = {0} and a.cashid = '{1}' 
                                  and a.billdate >= '{2}' 
                                  and a.billdate <= '{3}' 
                                  and ifnull(b.duesaleid,'') <> '' 
                                  and exists(select 1 from t_vip_money_detail_pc t where t.spid = b.spid and t.sid and b.sid and t.billid = b.duesaleid and t.createtime < '{4}')"
            , info.sid, info.operid, info.logintime.ToString("yyyy-MM-dd HH:mm:ss"), info.logouttime.ToString("yyyy-MM-dd HH:mm:ss"), info.logintime.ToString("yyyy-MM-dd HH:mm:ss")) +
            " group by b.payid, c.name, c.handoverflag " +
            " order by b.payid, c.name, c.handoverflag ");
            return list;

        }

        /// <summary>
        /// Prints the deposit deductions only when GetCloudVersion returns 5 or 6 and rows exist,
        /// as per-payway lines of count and amount followed by a total. Saved slips rescale saleamt
        /// and payableamt on the fetched rows.
        /// </summary>
        public static List<string> GetJKDLastBookingPayPrintData(t_sale_jkd_Model info, bool historyFlag)
        {
            List<string> printlist = new List<string>();
            if (CommBusiness.GetCloudVersion() != 5 && CommBusiness.GetCloudVersion() != 6)
            {
                return printlist;
            }
            List<t_sale_jkd_detail_Model> list = GetJKDLastBookingPayData(info);
            if (list == null || list.Count <= 0)
            {
                return printlist;
            }
            List<t_sale_jkd_detail_Model> sortlist = list.OrderBy(c => c.paywayid).ToList();
            if (historyFlag)
            {
                decimal rate = CommBusiness.systemParam.SysUserModel.viewrepamtrate;
                if (rate != 0 && rate != 1)
                {
                    foreach (t_sale_jkd_detail_Model model in sortlist)
                    {
                        model.saleamt = System.Math.Round(model.saleamt * rate, 2);
                        model.payableamt = System.Math.Round(model.payableamt * rate, 2);
                    }
                }
            }
            if (list.Count > 0)
            {
                int countlength = 6;
                int namelz = namelength - countlength;
                printlist.Add("\r\n已抵扣预定定金：\r\n");
                foreach (t_sale_jkd_detail_Model flow in sortlist)
                {
                    printlist.Add(StringExtensions.SubStringByCharRight(flow.payway, namelz, " ") + StringExtensions.SubStringByCharLeft(flow.salecnt.ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(flow.saleamt.ToString("#0.00"), amtlength, " ") + "\r\n");
                }
                // The total covers counts and saleamt; payableamt is not printed in this section.
                printlist.Add(StringExtensions.SubStringByCharRight("合计：", namelz, " ") + StringExtensions.SubStringByCharLeft(sortlist.Sum(c => c.salecnt).ToString("#0.00"), countlength, " ") + StringExtensions.SubStringByCharLeft(sortlist.Sum(c => c.saleamt).ToString("#0.00"), amtlength, " ") + "\r\n");
            }
            return printlist;
        }
        /// <summary>
        /// Prints the server's leave items for the shift, each with its stored quantity addnum and
        /// taken quantity decnum. Widths over 32 characters keep both quantities on the name line;
        /// narrower widths move them to a second line.
        /// </summary>
        public static List<string> GetJKDLeaveProPrintData(t_sale_jkd_Model info)
        {
            List<string> printlist = new List<string>();
            List<t_vip_leave_item_Model> list = GetJKDLeaveProList(info);
            if (list.Count > 0)
            {
                int pageWidth = Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
                printlist.Add("\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight("品名", pageWidth - 20, " ") + "  " + StringExtensions.SubStringByCharLeft("存货数量", 10, " ")
                    + StringExtensions.SubStringByCharLeft("取货数量", 10, " ") + "\r\n");
                printlist.Add(StringExtensions.SubStringByCharRight(string.Empty, System.Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2, "-") + "\r\n");
                if (pageWidth > 32)
                {

                    foreach (t_vip_leave_item_Model model in list)
                    {
                        printlist.Add(StringExtensions.SubStringByCharRight(model.name, pageWidth - 20, " ") + "  " + StringExtensions.SubStringByCharLeft(model.addnum.ToString("#0.###"), 10, " ")
                            + StringExtensions.SubStringByCharLeft(model.decnum.ToString("#0.###"), 10, " ") + "\r\n");
                    }
                }
                else
                {
                    foreach (t_vip_leave_item_Model model in list)
                    {
                        printlist.Add(StringExtensions.SubStringByCharRight(model.name, pageWidth, " ") + "\r\n");
                        printlist.Add(StringExtensions.SubStringByCharLeft(model.addnum.ToString("#0.###"), pageWidth - 10, " ") + StringExtensions.SubStringByCharLeft(model.decnum.ToString("#0.###"), 10, " ") + "\r\n");
                    }
                }
            }
            return printlist;
        }

        /// <summary>
        /// Sends the shift window to the server's getJdkLeavePro endpoint and reads the data array
        /// as leave items. A blank reply, a reply not reported as successful, or any exception all
        /// end in an empty list, so the receipt is printed without this section.
        /// </summary>
        public static List<t_vip_leave_item_Model> GetJKDLeaveProList(t_sale_jkd_Model info)
        {
            List<t_vip_leave_item_Model> list = new List<t_vip_leave_item_Model>();
            try
            {
                Dictionary<string, string> paramDict = new Dictionary<string, string>();
                paramDict.Add("starttime", info.logintime.ToString("yyyy-MM-dd HH:mm:ss"));
                paramDict.Add("endtime", info.logouttime.ToString("yyyy-MM-dd HH:mm:ss"));
                string backflow = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/getJdkLeavePro", paramDict, 0);
                if (!string.IsNullOrWhiteSpace(backflow))
                {
                    JObject detailJson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(backflow, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(detailJson))
                    {
                        if (detailJson["data"] != null && !string.IsNullOrWhiteSpace(detailJson["data"].ToString()))
                        {
                            list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(detailJson["data"].ToString());
                        }
                    }
                    else
                    {
                        string backerrmsg = detailJson["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                string err = ex.Message;
            }
            return list;
        }
        /// <summary>
        /// Copies return bills for this machine in the shift window from the server into the local
        /// sales tables. An empty reply counts as success, while a reply with some but not all of
        /// the master, detail and payment lists fails at once. Bills already present locally by
        /// saleid are skipped. Any failure skips that bill, logs it and makes the result false,
        /// with remark holding the last failure message.
        /// </summary>
        public static BusunessResult SyncStoreReturnBill(t_sale_jkd_Model info)
        {
            BusunessResult currbs = GetSaleMasterByRetByMach(info);
            if (!currbs.Success)
            {
                return currbs;
            }
            // ArrayData holds the three lists in the order GetSaleMasterByRetByMach passes them:
            // masters, details, payways.
            List<t_sale_master_Model> masterlist = (List<t_sale_master_Model>)((object[])currbs.ArrayData)[0];
            List<t_sale_detail_Model> detailist = (List<t_sale_detail_Model>)((object[])currbs.ArrayData)[1];
            List<t_sale_payway_Model> paywaylist = (List<t_sale_payway_Model>)((object[])currbs.ArrayData)[2];
            bool retflag = true;
            string remark = "";
            if (masterlist.Count + detailist.Count + paywaylist.Count == 0)
            {
                return new BusunessResult(true);
            }
            if (masterlist.Count == 0 || detailist.Count == 0 || paywaylist.Count == 0)
            {
                return new BusunessResult(false, "同步总部退货单失败");
            }
            IMasterDBBusiness masterDBBusiness = new MasterDBBusiness();
            IDetailBusiness detailBusiness = new DetailBusiness();
            IPayBusiness payBusiness = new PayBusiness();
            foreach (t_sale_master_Model master in masterlist)
            {
                if (masterDBBusiness.GetSaleMasterBySaleID(master.saleid) == null)
                {
                    List<t_sale_detail_Model> databody = detailist.Where(c => c.saleid.Equals(master.saleid)).ToList();
                    if (databody == null || databody.Count <= 0)
                    {
                        retflag = false;
                        remark = "同步总部退货单" + master.billno + "，" + master.saleid + "接口未返回商品明细";
                        Log4NetService.NotesToFile(remark);
                        continue;
                    }

                    List<t_sale_payway_Model> paylist = paywaylist.Where(c => c.saleid.Equals(master.saleid)).ToList();
                    if (paylist == null || paylist.Count <= 0)
                    {
                        retflag = false;
                        remark = "同步总部退货单" + master.billno + "，接口未返回付款明细";
                        Log4NetService.NotesToFile(remark);
                        continue;
                    }

                    // The copied bill is rebound to this terminal: sid, the cashier fields and
                    // machno come from local settings, and upflag is set to NotUp.
                    master.sid = CommBusiness.GetSID();
                    master.cashid = CommBusiness.systemParam.SysUserModel.userid;
                    master.cashname = CommBusiness.systemParam.SysUserModel.name;
                    master.cashcode = CommBusiness.systemParam.SysUserModel.code;
                    master.upflag = (int)UpFlagEnum.NotUp;
                    master.machno = CommBusiness.GetMachNo();
                    databody.ForEach(c => c.sid = CommBusiness.GetSID());
                    paylist.ForEach(c => c.sid = CommBusiness.GetSID());
                    if (!detailBusiness.InsertDetail(BaseSevice.ToObservableCollection<t_sale_detail_Model>(databody), master))
                    {
                        retflag = false;
                        remark = "同步总部退货单" + master.billno + "，" + master.saleid + "保存商品明细失败";
                        Log4NetService.NotesToFile(remark);
                        continue;
                    }
                    if (!payBusiness.ReplacepaywaylistNew(BaseSevice.ToObservableCollection<t_sale_payway_Model>(paylist), master))
                    {
                        retflag = false;
                        remark = "同步总部退货单" + master.billno + "，" + master.saleid + "保存付款明细失败";
                        Log4NetService.NotesToFile(remark);
                        continue;
                    }

                    // The master row is written last, after its detail and payment rows were
                    // saved.
                    if (!masterDBBusiness.InsertMaster(master))
                    {
                        retflag = false;
                        remark = "同步总部退货单" + master.billno + "，" + master.saleid + "保存订单主表失败";
                        Log4NetService.NotesToFile(remark);
                        continue;
                    }
                    Log4NetService.NotesToFile("同步总部退货单" + master.billno + "，" + master.saleid + "成功");
                }
            }
            return new BusunessResult(retflag, remark);
        }
        /// <summary>
        /// Sends the shift window to the server's getSaleMasterByRetByMach endpoint and parses the
        /// t_sale_master, t_sale_detail and t_sale_payway arrays under data. Success is true only
        /// when the reply is reported successful, and arrays that are absent or blank stay empty
        /// lists. On failure the result carries the server's retmsg or the exception message;
        /// exceptions are also logged.
        /// </summary>
        static BusunessResult GetSaleMasterByRetByMach(t_sale_jkd_Model info)
        {
            bool retflag = false;
            string retremark = "";
            List<t_sale_master_Model> masterList = new List<t_sale_master_Model>();
            List<t_sale_detail_Model> detailList = new List<t_sale_detail_Model>();
            List<t_sale_payway_Model> paywayList = new List<t_sale_payway_Model>();
            try
            {
                Dictionary<string, string> paramDict = new Dictionary<string, string>();
                paramDict.Add("startdate", info.logintime.ToString("yyyy-MM-dd HH:mm:ss"));
                paramDict.Add("enddate", info.logouttime.ToString("yyyy-MM-dd HH:mm:ss"));
                string backflow = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/getSaleMasterByRetByMach", paramDict, 0);
                if (!string.IsNullOrWhiteSpace(backflow))
                {
                    JObject detailJson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(backflow, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(detailJson))
                    {
                        retflag = true;
                        if (detailJson["data"]["t_sale_master"] != null && !string.IsNullOrWhiteSpace(detailJson["data"]["t_sale_master"].ToString()))
                        {
                            masterList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_sale_master_Model>>(detailJson["data"]["t_sale_master"].ToString());
                        }
                        if (detailJson["data"]["t_sale_detail"] != null && !string.IsNullOrWhiteSpace(detailJson["data"]["t_sale_detail"].ToString()))
                        {
                            detailList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_sale_detail_Model>>(detailJson["data"]["t_sale_detail"].ToString());
                        }
                        if (detailJson["data"]["t_sale_payway"] != null && !string.IsNullOrWhiteSpace(detailJson["data"]["t_sale_payway"].ToString()))
                        {
                            paywayList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_sale_payway_Model>>(detailJson["data"]["t_sale_payway"].ToString());
                        }
                    }
                    else
                    {
                        retremark = detailJson["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retremark = ex.Message;
                Log4NetService.NotesToFile("HandOverBusiness.GetSaleMasterByRetByMach异常:" + ex.ToString());
            }
            return new BusunessResult(retflag, retremark, masterList, detailList, paywayList);
        }
        /// <summary>
        /// Returns true when the current user has no valid sales (status 1) for this spid and sid
        /// after the logout time of their newest handover slip, and false otherwise. Without any
        /// slip the cutoff is 2010-01-01, so any recorded sale returns false.
        /// </summary>
        public static bool DeleteSaleLoginByCancelDuty()
        {
            //判断交班后至本地最后时间是否发生了收银数据
            DateTime timeNow = new DateTime(2010, 1, 1, 0, 0, 0);
            // The newest slip is chosen by createtime, not by logouttime.
            t_sale_jkd_Model model = DbHelper.ExecuteObject<t_sale_jkd_Model>(string.Format("select * from t_sale_jkd  where sid = {0} and operid = '{1}' order by createtime desc limit 1", CommBusiness.GetSID(), CommBusiness.GetLoginUserId()));
            if (model != null)
            {
                timeNow = model.logouttime;
            }
            string sql = string.Format("select count(1) from t_sale_master where spid = {0} and sid = {1} and billdate > '{2}' and cashid='{3}' and status = 1 "
                , CommBusiness.GetSPID(), CommBusiness.GetSID(), timeNow.ToString("yyyy-MM-dd HH:mm:ss"), CommBusiness.GetLoginUserId());
            object obj = DbHelper.ExecuteScalar(sql);
            // Convert.ToInt32 turns a null scalar into 0, which leads to true.
            int count = System.Convert.ToInt32(obj);
            if (count <= 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
