/*
 * Builds receipt lines for member operations, sales summaries, payment statistics, shift handovers
 * and takeout orders, and sends them to the configured printer. Every builder ends in
 * AllPrnContent, which picks an output path from PrinterParam.PrnPortType: the Windows driver,
 * USB, a COM or LPT port, or one of three scale models named in CommBusiness.sysElecParam. The
 * report builders turn plain strings into PrnTicketInfo lines with a font number and bold flag.
 * The member builder makes header, detail and footer item sets before laying them out. The takeout
 * method maps an order onto sale models, posts cup-label and kitchen messages, then prints on a
 * background STA thread and returns at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElecGetWeight;
using ElecGetWeight.BaseGetWeight;
using SeviceLayer;
using Models.PrintModels;
using System.IO.Ports;
using System.Windows;
using System.Linq.Expressions;
using System.Threading;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using GalaSoft.MvvmLight.Messaging;
using System.Security.Cryptography;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Ioc;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 打印小票业务层
    /// </summary>
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        #region 会员充值小票内容整理
        /// <summary>
        /// 会员充值小票内容整理
        /// </summary>
        /// <param name="VipOperInfo"></param>
        /// <param name="vipInfo"></param>
        /// <param name="PrnSendParam"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnVipTickInfo(Models.DBModels.PrnVipOperInfo VipOperInfo,
                                                               Models.DBModels.MemberInfoModel vipInfo,
                                                               Models.PrintModels.PrnSendModel PrnSendParam)
        {
            // Any exception from cloning, building item sets or printing is turned into
            // PrnSetError, so the caller only ever gets a status value.
            try
            {
                Models.PrintModels.PrinterParam TmpPrnReceipt = new Models.PrintModels.PrinterParam();
                // Member tickets print one copy, whatever copy count the caller put in
                // PrnSendParam.
                PrnSendParam.PrnTicketNums = 1;

                // The member ticket always uses the global printer settings. The report methods
                // below take a PrinterParam from their caller instead.
                TmpPrnReceipt = CommBusiness.sysPrnParam;
                List<Models.PrintModels.PrnTicketInfo> SendPrnInfo = new List<Models.PrintModels.PrnTicketInfo>();
                List<PrnItemSet> PrnVipHeadItemList = new List<PrnItemSet>();
                List<PrnItemSet> PrnVipDetailItemList = new List<PrnItemSet>();
                List<PrnItemSet> PrnVipOtherItemList = new List<PrnItemSet>();
                // The builders and MakeVipTickInfo receive a deep copy, so any change they make to
                // the member data stays off the caller's vipInfo.
                Models.DBModels.MemberInfoModel tmpVipInfo = vipInfo.DeepClone<Models.DBModels.MemberInfoModel>();

                //会员操作头部打印模块
                PrnVipHeadItemList = GetVipParamItemSetList(TmpPrnReceipt, VipOperInfo, tmpVipInfo, 1);
                //会员操作明细打印模块
                PrnVipDetailItemList = GetVipParamItemSetList(TmpPrnReceipt, VipOperInfo, tmpVipInfo, 2);
                //会员操作尾部打印模块
                PrnVipOtherItemList = GetVipParamItemSetList(TmpPrnReceipt, VipOperInfo, tmpVipInfo, 3);
                // The three section lists, the operation record and the copied member record go
                // into one layout call. It returns the flat line list that AllPrnContent prints.
                SendPrnInfo = MakeVipTickInfo(PrnVipHeadItemList, PrnVipDetailItemList, PrnVipOtherItemList, VipOperInfo, tmpVipInfo, PrnSendParam);
                return AllPrnContent(SendPrnInfo, TmpPrnReceipt, PrnSendParam);
            }
            catch (Exception)
            {
                return EnumPrinterStatus.PrnSetError;
            }
        }
        #endregion

        #region 销售汇总打印
        /// <summary>
        /// 销售汇总打印
        /// </summary>
        /// <param name="sSaleSumListStr"></param>
        /// <param name="PrnReceipt"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnSaleSumRep(List<string> sSaleSumListStr,
                                                                    Models.PrintModels.PrinterParam PrnReceipt,
                                                                    Models.PrintModels.PrnSendModel PrnSendParam)
        {
            // An empty list returns Normal without touching the printer. The Count check sits
            // outside the try, so a null list throws to the caller instead of returning
            // PrnSetError.
            if (sSaleSumListStr.Count > 0)
            {
                try
                {
                    List<Models.PrintModels.PrnTicketInfo> TicketList = new List<Models.PrintModels.PrnTicketInfo>();
                    foreach (string itm in sSaleSumListStr)
                    {
                        Models.PrintModels.PrnTicketInfo TmpInfo = new Models.PrintModels.PrnTicketInfo();
                        TmpInfo.sPrnLineStr = itm;
                        TmpInfo.iUnderLine = 0;
                        // Every line containing the "销售汇总" title text, not only the first, gets
                        // font 15 and bold. All other lines get font 8. On scale printers this
                        // decides the text size, since AllPrnContent splits at font 10.
                        if (itm.Contains("销售汇总"))
                        {
                            TmpInfo.iPrnFontNo = 15;
                            TmpInfo.iSolid = 1;
                        }
                        else
                        {
                            TmpInfo.iPrnFontNo = 8;
                            TmpInfo.iSolid = 0;
                        }
                        TmpInfo.iHeigtTimes = 0;
                        TicketList.Add(TmpInfo);
                    }
                    // The built lines go to the shared dispatcher with the caller's printer
                    // settings and send parameters.
                    return AllPrnContent(TicketList, PrnReceipt, PrnSendParam);
                }
                catch
                {
                    return EnumPrinterStatus.PrnSetError;
                }
            }
            return EnumPrinterStatus.Normal;
        }
        #endregion

        #region 收款统计打印
        /// <summary>
        /// 收款统计打印
        /// </summary>
        /// <param name="sGetMoneyListStr"></param>
        /// <param name="PrnReceipt"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnGetMoneyRep(List<string> sGetMoneyListStr,
                                                                    Models.PrintModels.PrinterParam PrnReceipt,
                                                                    Models.PrintModels.PrnSendModel PrnSendParam)
        {
            // Same rule as the sales summary: empty input returns Normal, and a null list throws
            // outside the try.
            if (sGetMoneyListStr.Count > 0)
            {
                try
                {
                    List<Models.PrintModels.PrnTicketInfo> TicketList = new List<Models.PrintModels.PrnTicketInfo>();
                    foreach (string itm in sGetMoneyListStr)
                    {
                        Models.PrintModels.PrnTicketInfo TmpInfo = new Models.PrintModels.PrnTicketInfo();
                        TmpInfo.sPrnLineStr = itm;
                        TmpInfo.iUnderLine = 0;
                        // Lines containing the "收款统计" title are set at font 15 and bold. The rest
                        // are font 8, regular.
                        if (itm.Contains("收款统计"))
                        {
                            TmpInfo.iPrnFontNo = 15;
                            TmpInfo.iSolid = 1;
                        }
                        else
                        {
                            TmpInfo.iPrnFontNo = 8;
                            TmpInfo.iSolid = 0;
                        }
                        TmpInfo.iHeigtTimes = 0;
                        TicketList.Add(TmpInfo);
                    }
                    // Printing and its status are left entirely to AllPrnContent.
                    return AllPrnContent(TicketList, PrnReceipt, PrnSendParam);
                }
                catch
                {
                    return EnumPrinterStatus.PrnSetError;
                }
            }
            return EnumPrinterStatus.Normal;
        }
        #endregion

        #region 总的打印执行方式
        /// <summary>
        /// 总的打印执行方式
        /// </summary>
        /// <param name="SendPrnInfo">待打印的信息清单</param>
        /// <param name="PrnReceipt">打印参数</param>
        /// <returns></returns>
        public static EnumPrinterStatus AllPrnContent(List<Models.PrintModels.PrnTicketInfo> SendPrnInfo,
                                                                 Models.PrintModels.PrinterParam PrnReceipt, 
                                                                 Models.PrintModels.PrnSendModel PrnSendParam)
        {
            // The outer catch turns any exception that no branch handles itself into PrnSetError.
            // That includes a null PrnPort or a null iPrnFontNo outside the scale branches.
            try
            {
                // A null or empty line list returns PrnRepError before the printer settings are
                // looked at.
                if (SendPrnInfo != null && SendPrnInfo.Count > 0)
                {
                    // Missing printer settings give PrnError rather than PrnSetError.
                    if (PrnReceipt!=null)
                    {
                        if (PrnReceipt.PrnPortType == "驱动打印")
                        {
                            // Only the exact string "0" takes the driver path. Any other value,
                            // null included, falls through to USB output.
                            if (PrnReceipt.PrnDrvByUSB == "0")
                            {
                                Models.PrintModels.PrnSendDrvInfo tmpPrnInfo = new Models.PrintModels.PrnSendDrvInfo();
                                // The driver job's receipt length is taken from the configured
                                // word width.
                                tmpPrnInfo.ReceiptLength = PrnReceipt.PrnWordWidth;
                                foreach (Models.PrintModels.PrnTicketInfo itm in SendPrnInfo)
                                {
                                    // Each line is deep-cloned, so the driver job owns lines
                                    // separate from the caller's list.
                                    tmpPrnInfo.PrnTicketInfoList.Add(itm.DeepClone<Models.PrintModels.PrnTicketInfo>());
                                }
                                // Bold is on only when PrnBlodFont is exactly "1".
                                if (PrnReceipt.PrnBlodFont == "1")
                                {
                                    tmpPrnInfo.bPrnBlodFont = true;
                                }
                                else
                                {
                                    tmpPrnInfo.bPrnBlodFont = false;
                                }
                                return PrintByDriver(tmpPrnInfo, PrnReceipt); 
                            }
                            else
                            {
                                // The USB path gets the original list, not clones, plus two empty
                                // string arguments.
                                return PrintByUSB(SendPrnInfo, PrnReceipt, "", "");
                            }
                        }
                        else if (PrnReceipt.PrnPortType == "端口打印")
                        {
                            // A port named "none" in any letter case means no port is set, and
                            // returns SetInfoError. A null PrnPort throws here and ends as
                            // PrnSetError.
                            if ("none".Equals(PrnReceipt.PrnPort.ToLower()))
                            {
                                return EnumPrinterStatus.SetInfoError;
                            }
                            else if (PrnReceipt.PrnPort.Contains("COM"))
                            {
                                return PrintByCOM(SendPrnInfo, PrnReceipt); 
                            }
                            else if (PrnReceipt.PrnPort.Contains("LPT"))
                            {
                                return PrintByLPT(SendPrnInfo, PrnReceipt); 
                            }
                            else
                            {
                                // A port name that contains neither "COM" nor "LPT" returns
                                // PrnError.
                                return EnumPrinterStatus.PrnError;
                            }
                        }
                        else if(PrnReceipt.PrnPortType=="电子秤打印")
                        {
                            // The scale model is chosen by an exact match on ElecName, and each
                            // model has its own send and print calls.
                            if (CommBusiness.sysElecParam.ElecName == "中科英泰S系列")//电子秤厂家为中科英泰的条码秤
                            {
                                try
                                {
                                    string TmpLine = "";
                                    foreach (Models.PrintModels.PrnTicketInfo itm in SendPrnInfo)
                                    {
                                        TmpLine = itm.sPrnLineStr;
                                        // Font numbers below 10 map to text size 10 and all others
                                        // to 15. A title line at font 15 goes out at 15, a body
                                        // line at font 8 at 10, and a handover line at font 10 at
                                        // 15. A null font number throws; the catch below logs it
                                        // and returns PrnError.
                                        if (itm.iPrnFontNo.Value < 10)
                                        {
                                            ElecGetWeightUnit.SendACSText(TmpLine + "\r\n", 10);
                                        }
                                        else
                                        {
                                            ElecGetWeightUnit.SendACSText(TmpLine + "\r\n", 15);
                                        }
                                    }
                                    int TmpFeedingLines = 0;
                                    // FeedingEndLines must parse as an integer. If it doesn't, the
                                    // FormatException comes after every text line has already been
                                    // sent but before the print call, and the result is PrnError.
                                    TmpFeedingLines = int.Parse(PrnReceipt.FeedingEndLines);
                                    if (TmpFeedingLines > 0)
                                    {
                                        for (int i = 0; i < TmpFeedingLines; i++)
                                        {
                                            // Each trailing feed line is ". " plus CRLF at the
                                            // small size. A count of 0 or less adds none.
                                            ElecGetWeightUnit.SendACSText(". \r\n", 10);
                                        }
                                    }
                                    // The print call comes only after every text line and feed
                                    // line has been sent.
                                    ElecGetWeightUnit.PrintACSText(1);

                                    return EnumPrinterStatus.Normal;
                                }
                                catch (Exception ex)
                                {
                                    Log4NetService.NotesToFile("电子秤打印小票出错：" + ex.Message);
                                    return EnumPrinterStatus.PrnError;
                                }
                            }
                            else if (CommBusiness.sysElecParam.ElecName == "托利多iSmart-Evo")//电子秤厂家为托利多的条码秤
                            {
                                try
                                {
                                    string TmpLine = "";
                                    foreach (Models.PrintModels.PrnTicketInfo itm in SendPrnInfo)
                                    {
                                        TmpLine = itm.sPrnLineStr;
                                        // This model uses sizes 18 and 25 instead of 10 and 15,
                                        // with the same split at font number 10.
                                        if (itm.iPrnFontNo.Value < 10)
                                        {
                                            ElecGetWeightUnit.SendISmartEvoText(TmpLine + "\r\n", 18);
                                        }
                                        else
                                        {
                                            ElecGetWeightUnit.SendISmartEvoText(TmpLine + "\r\n", 25);
                                        }
                                    }
                                    int TmpFeedingLines = 0;
                                    // The same parse rule as the first scale: a non-numeric value
                                    // ends in a logged PrnError after the text has been sent.
                                    TmpFeedingLines = int.Parse(PrnReceipt.FeedingEndLines);
                                    if (TmpFeedingLines > 0)
                                    {
                                        for (int i = 0; i < TmpFeedingLines; i++)
                                        {
                                            ElecGetWeightUnit.SendISmartEvoText(". \r\n", 18);
                                        }
                                    }
                                    // Two print calls, with arguments 0 and then 8, follow the
                                    // text for this model.
                                    ElecGetWeightUnit.PrintISmartEvoText(0);
                                    ElecGetWeightUnit.PrintISmartEvoText(8);

                                    return EnumPrinterStatus.Normal;
                                }
                                catch (Exception ex)
                                {
                                    Log4NetService.NotesToFile("电子秤打印小票出错：" + ex.Message);
                                    return EnumPrinterStatus.PrnError;
                                }
                            }
                            else if (CommBusiness.sysElecParam.ElecName == "有安PC秤")//电子秤厂家为有安的PC秤
                            {
                                try
                                {
                                    string TmpLine = "";
                                    foreach (Models.PrintModels.PrnTicketInfo itm in SendPrnInfo)
                                    {
                                        TmpLine = itm.sPrnLineStr;
                                        // This model has the same 18/25 sizing and font-number
                                        // split as the previous one, but goes through the YouAn
                                        // send call.
                                        if (itm.iPrnFontNo.Value < 10)
                                        {
                                            ElecGetWeightUnit.SendYouAnText(TmpLine + "\r\n", 18);
                                        }
                                        else
                                        {
                                            ElecGetWeightUnit.SendYouAnText(TmpLine + "\r\n", 25);
                                        }
                                    }
                                    int TmpFeedingLines = 0;
                                    // A non-numeric FeedingEndLines again skips the print calls
                                    // and returns PrnError after logging.
                                    TmpFeedingLines = int.Parse(PrnReceipt.FeedingEndLines);
                                    if (TmpFeedingLines > 0)
                                    {
                                        for (int i = 0; i < TmpFeedingLines; i++)
                                        {
                                            ElecGetWeightUnit.SendYouAnText(". \r\n", 18);
                                        }
                                    }
                                    // The print sequence matches the previous model, 0 then 8,
                                    // through the YouAn print call.
                                    ElecGetWeightUnit.PrintYouAnText(0);
                                    ElecGetWeightUnit.PrintYouAnText(8);

                                    return EnumPrinterStatus.Normal;
                                }
                                catch (Exception ex)
                                {
                                    Log4NetService.NotesToFile("电子秤打印小票出错：" + ex.Message);
                                    return EnumPrinterStatus.PrnError;
                                }
                            }
                            else
                            {
                                // A scale name matching none of the three models returns PrnError
                                // without sending anything.
                                return EnumPrinterStatus.PrnError;
                            }
                        }
                        else
                        {
                            // A port type matching none of the three literals returns Normal, even
                            // though nothing was printed.
                            return EnumPrinterStatus.Normal;
                        }
                    }
                    else
                    {
                        return EnumPrinterStatus.PrnError;
                    }
                }
                else
                {
                    return EnumPrinterStatus.PrnRepError;
                }
            }
            catch
            {
                // This is the only place a PrnSetError can come from inside the dispatcher itself.
                return EnumPrinterStatus.PrnSetError;
            }
        }
        #endregion

        #region 交接班资金统计小票打印
        /// <summary>
        /// 交接班资金统计小票打印
        /// </summary>
        /// <param name="PrnReceipt"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnWorkInTurnMoneyInfo(List<string> sWorkListStr,
                                                               Models.PrintModels.PrinterParam PrnReceipt,
                                                               Models.PrintModels.PrnSendModel PrnSendParam)
        {
            // Empty input returns Normal without printing. A null list throws outside the try.
            if (sWorkListStr.Count > 0)
            {
                try
                {
                    List<Models.PrintModels.PrnTicketInfo> TicketList = new List<Models.PrintModels.PrnTicketInfo>();
                    foreach (string itm in sWorkListStr)
                    {
                        Models.PrintModels.PrnTicketInfo TmpInfo = new Models.PrintModels.PrnTicketInfo();
                        TmpInfo.sPrnLineStr = itm;
                        TmpInfo.iUnderLine = 0;
                        // Every handover line uses font 10 with no bold. On scale printers 10 is
                        // not below 10, so all of these lines print at the larger size.
                        TmpInfo.iPrnFontNo = 10;
                        TmpInfo.iSolid = 0;
                        TmpInfo.iHeigtTimes = 0;
                        TicketList.Add(TmpInfo);
                    }
                    // The handover lines go through the same dispatcher as the other reports.
                    return AllPrnContent(TicketList, PrnReceipt, PrnSendParam);
                }
                catch
                {
                    return EnumPrinterStatus.PrnSetError;
                }
            }
            else
            {
                return EnumPrinterStatus.Normal;
            }
        }
        #endregion

        #region  外卖订单打印
        /// <summary>
        /// 外卖订单打印
        /// </summary>
        /// <param name="TakeOutOrder"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnTakeOutOrderInfo(t_takeout_order_master_Model TakeOutOrder, t_vip_info_Model VipInfo)
        {
            PrnSendModel PrnSendParam = new PrnSendModel();
            // A null printer setting or a null PrnNums converts to 0, and the check below raises
            // that to one copy. A non-numeric string throws, and no catch here handles it.
            PrnSendParam.PrnTicketNums = Convert.ToInt32(CommBusiness.sysPrnParam?.PrnNums);
            if (PrnSendParam.PrnTicketNums < 1)
            {
                PrnSendParam.PrnTicketNums = 1;
            }
            PrnSendParam.TicketRePrint = false;
            // The takeout flag and the no-reprint flag go to the print thread through
            // PrnSendParam.
            PrnSendParam.PrnTakeOutOrderFlag = true;
            t_sale_master_Model TmpSaleMaster = new t_sale_master_Model();
            List<t_sale_detail_Model> PrnDetailList = new List<t_sale_detail_Model>();
            List<t_sale_payway_Model> PrnPayList = new List<t_sale_payway_Model>();

            // The order is mapped onto a sale master so the normal sale-ticket printing can be
            // reused.
            TmpSaleMaster.billno = TakeOutOrder.orderview;
            TmpSaleMaster.amt = TakeOutOrder.rramt; //应收
            // The printed delivery fee is net of the free part: a fee of 5 with 2 waived prints as
            // 3.
            TmpSaleMaster.deliveryfee = TakeOutOrder.deliverfee - TakeOutOrder.freedeliverfee; //快递费
            TmpSaleMaster.takeoutfavour = TakeOutOrder.takeoutfavour;//会员优惠
            TmpSaleMaster.shopfavour = TakeOutOrder.shopfavour;//商户优惠
            TmpSaleMaster.packageamt = TakeOutOrder.packageamt;//打包费
            TmpSaleMaster.createtime = TakeOutOrder.createtime;//订单时间 
            TmpSaleMaster.retailamt = TakeOutOrder.amt;//总计   
            TmpSaleMaster.address = TakeOutOrder.address;//配送地址   
            TmpSaleMaster.paytypeText = TakeOutOrder.paytypeText;//支付类型  
            // The discount is both favours added together: a takeout favour of 3 and a shop favour
            // of 2 give 5.
            TmpSaleMaster.discountamt = TakeOutOrder.takeoutfavour + TakeOutOrder.shopfavour; //优惠金额;;
            TmpSaleMaster.memo = TakeOutOrder.printmark;//备注
            TmpSaleMaster.orderstatusText = TakeOutOrder.orderstatusText;//订单状态
            TmpSaleMaster.sort = TakeOutOrder.sort;//排序
            TmpSaleMaster.takeoutText = TakeOutOrder.takeoutText;//订单类型
            // Sale type 5 is set for every takeout order.
            TmpSaleMaster.saletype = 5;//销售类型
            TmpSaleMaster.takeouttype = TakeOutOrder.takeout;//单类型
            TmpSaleMaster.sendTimeLabel = TakeOutOrder.sendTimeLabel;//送达时间 提示
            TmpSaleMaster.sendTimeText = TakeOutOrder.sendTimeText;//送达时间
            TmpSaleMaster.machno = CommBusiness.GetMachNo();
            // A missing user id becomes an empty cashier id instead of throwing.
            TmpSaleMaster.cashid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();
            TmpSaleMaster.cashname = CommBusiness.systemParam.SysUserModel.name;
            TmpSaleMaster.cashcode = CommBusiness.systemParam.SysUserModel.code;
            TmpSaleMaster.delivertime = TakeOutOrder.deliver;//下单时间
            string TmpAddrStr = "";
            if (TakeOutOrder.address != null)
            {
                TmpAddrStr = "配送地址：".SubStringByCharLeft(10, " ") + TakeOutOrder.address;
            }
            List<string> TmpAddrPrnLines = SplitStrByLen(TmpAddrStr, (int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 16), 0);

            // With no detail list, the ticket has no item lines.
            if (TakeOutOrder.detail != null)
            {
                List<t_takeout_order_detail_Model> groupDetails = new List<t_takeout_order_detail_Model>();
                // If any item has a non-blank group name, items are grouped and each group is
                // preceded by a header item that only carries the group name. Items A(hot),
                // B(cold), C(hot) become [hot header, A, C, cold header, B]. Blank names form
                // their own group.
                if (TakeOutOrder.detail.Any(i => !string.IsNullOrWhiteSpace(i.groupname)))
                {
                    var groups = TakeOutOrder.detail.GroupBy(i => i.groupname);
                    foreach (var group in groups.ToList())
                    {
                        groupDetails.Add(new t_takeout_order_detail_Model
                        {
                            groupname = group.Key
                        });
                        groupDetails.AddRange(group.ToList());
                    }
                }
                else
                {
                    // With no named groups, items keep their order and no header items are added.
                    groupDetails.AddRange(TakeOutOrder.detail);
                }
                // Header items go through the same mapping as real items, so they reach printing
                // as detail lines with only a group name from the order.
                foreach (t_takeout_order_detail_Model itm in groupDetails)
                {
                    t_sale_detail_Model tm=new t_sale_detail_Model();
                    t_bi_product_Model TmpProductModel = new t_bi_product_Model();
                    t_bi_type_Model TmpTypeModel = new t_bi_type_Model();
                    // The local product is found by the order item's code. It supplies the id,
                    // kitchen-print flag, label flag, unit and type used by later printing.
                    TmpProductModel = DBBusiness.ProductBusiness.QueryProductByBarCode(itm.code);
                    tm.productname = itm.name;
                    tm.productcode = itm.code;
                    tm.qty = itm.qty;
                    if (TmpProductModel != null)
                    {
                        tm.productid = TmpProductModel.productid;
                        tm.cookflag = TmpProductModel.cookflag;
                        tm.labelflag = TmpProductModel.labelflag;
                        tm.unit = TmpProductModel.unit;
                        TmpTypeModel = DBBusiness.ProductBusiness.QueryType(TmpProductModel.typeid);
                        if (TmpTypeModel != null)
                        {
                            // The big-type id comes from the type record's typeid1 and is logged
                            // for each item.
                            tm.bigtypeid = TmpTypeModel.typeid1;
                            Log4NetService.NotesToFile(itm.name + " 大类ID为：" + tm.bigtypeid);
                        }
                        else
                        {
                            // If the type record is missing, the product's own type id is used as
                            // the big type.
                            tm.bigtypeid = TmpProductModel.typeid;
                            Log4NetService.NotesToFile(itm.name + " 未在本地库中找到对应大类信息");
                        }
                    }
                    else
                    {
                        // An item unknown locally gets kitchen flag 0, and its product id, unit
                        // and big type stay at their defaults. The miss is logged.
                        tm.cookflag = 0;
                        Log4NetService.NotesToFile(itm.name + " 无法获取本地商品厨打标识");
                    }
                    // Unit and sell price both take the order price. The line amount is the
                    // order's item total and is not recomputed from quantity.
                    tm.rrprice = itm.price;
                    tm.sellprice = itm.price;
                    tm.rramt = itm.total;
                    tm.spec = itm.skuname;
                    tm.memodata = itm.property;
                    tm.groupname = itm.groupname;
                    if (TmpProductModel != null)
                    {
                        // The type id is set only for products found locally.
                        tm.typeid = TmpProductModel.typeid;
                    }
                    PrnDetailList.Add(tm);
                }
            }
            // Only pay type 2 adds a payment line. Its amount is the total minus the takeout
            // favour: 50 minus 5 prints 45. Other pay types leave the payment list empty.
            if (TakeOutOrder.paytype == 2)//快捷支付
            {
                try
                {
                    t_sale_payway_Model TmpPayWayModel = new t_sale_payway_Model();
                    TmpPayWayModel.payamt = TakeOutOrder.amt - TakeOutOrder.takeoutfavour; //应付金额;;
                    TmpPayWayModel.vipname = "";
                    TmpPayWayModel.payname = "外卖网上支付";
                    PrnPayList.Add(TmpPayWayModel);
                }
                catch
                {
                }
            }
            // A template name containing "自定义" switches printing to that user-defined template by
            // name.
            if (CommBusiness.sysPrnParam.PrnTabModelName.Contains("自定义"))
            {
                PrnSendParam.PrnByUserRep = true;
                PrnSendParam.PrnByUserRepName = CommBusiness.sysPrnParam.PrnTabModelName;
            }

            // A failure in either message is logged and printing still goes ahead. If the first
            // send throws, the second message is not sent.
            try
            {
                //触发正常小票打印之前将杯贴数据发送出去
                PrnMallGlassModel TmpPrnInfo = new PrnMallGlassModel();
                // Each message gets its own deep copies, so the handlers share no objects with
                // each other or with the print thread's data.
                TmpPrnInfo.prnmallmaster = TmpSaleMaster.DeepClone<t_sale_master_Model>();
                TmpPrnInfo.prnmalldetaillist = PrnDetailList.DeepClone<List<t_sale_detail_Model>>();
                TmpPrnInfo.prnmallpaylist = PrnPayList.DeepClone<List<t_sale_payway_Model>>();
                TmpPrnInfo.prnmallvip = VipInfo.DeepClone<t_vip_info_Model>();
                // The cup-label message is sent first, before the ticket print thread is created.
                Messenger.Default.Send<PrnMallGlassModel>(TmpPrnInfo, "PrintMallGlassMsg");

                PrnMallGlassModel prnInfo = new PrnMallGlassModel();
                prnInfo.prnmallmaster = TmpSaleMaster.DeepClone<t_sale_master_Model>();
                prnInfo.prnmalldetaillist = PrnDetailList.DeepClone<List<t_sale_detail_Model>>();
                prnInfo.prnmallpaylist = PrnPayList.DeepClone<List<t_sale_payway_Model>>();
                prnInfo.prnmallvip = VipInfo.DeepClone<t_vip_info_Model>();
                // The kitchen-dish message is sent second, with a separate copy of the same sale
                // data.
                Messenger.Default.Send(prnInfo, "PrintTakeOutDishMsg");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("外卖订单生成杯贴或者厨打信息异常：" + ex.Message);
            }
            // The thread uses the original master and lists, not copies. It reads
            // CommBusiness.sysPrnParam when it runs, not when it was created.
            Thread TmpThread = new Thread(delegate()
            {
                PrnTickInfoThread(TmpSaleMaster, PrnDetailList, PrnPayList, VipInfo, 
                                                CommBusiness.sysPrnParam, PrnSendParam, 0);
            });
            // The print thread is set to STA and marked background, so it does not keep the
            // process alive on exit.
            TmpThread.SetApartmentState(ApartmentState.STA);
            TmpThread.IsBackground = true;
            TmpThread.Start();
            // Normal is returned at once, so any print failure on the thread never reaches the
            // caller.
            return EnumPrinterStatus.Normal;
        }
        #endregion
    }
}
