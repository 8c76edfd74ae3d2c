/*
 * Turns online-mall orders into the point-of-sale sale master, detail and payment models and
 * prints them; it also prints report lines and prepared ticket lines. PrnMallOrderInfoRMF converts
 * an order, calls NewDllPrintMallOrder and marks the order printed straight away. PrnMallOrderInfo
 * also recalculates points and broadcasts a cup-label copy over the MvvmLight messenger. It then
 * prints kitchen tickets through PrnDishInfo and prints the receipt on a background thread.
 * PrnBillBusinessInfo sends business documents to the cloud print service when that is configured,
 * and otherwise repeats AllPrnContent once per copy. All of these read the shared settings
 * CommBusiness.sysPrnParam and CommBusiness.systemParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using SeviceLayer;
using SeviceLayer.DbService;
using Models;
using Models.DBModels;
using Models.PrintModels;
using ComBusinessLayer.IBaseBusiness;
using GalaSoft.MvvmLight.Messaging;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 全部打印业务类
    /// </summary>
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        #region 商城打印(R版)

        #region 打印商城订单小票(R版)
        /// <summary>
        /// 打印商城订单小票(R版)
        /// </summary>
        /// <param name="TmpMallOrder">订单数据</param>
        /// <param name="VipInfo">会员数据，NULL不打印会员信息</param>
        /// <returns>打印结果</returns>
        public static EnumPrinterStatus PrnMallOrderInfoRMF(t_mall_order_master_Model TmpMallOrder, t_vip_info_Model VipInfo)
        {
            // Reads the mall receipt copy count from the parameter table for the current store ID,
            // with "1" passed as the default argument.
            string sPrnNums = DBBusiness.ParamBusiness.GetParameter(
                    CommBusiness.GetSID(), Constants.MallOrderPrnNums, "1").value; ;

            PrnSendModel PrnSendParam = new PrnSendModel();
            // Convert.ToInt16 throws on a non-numeric parameter value, and nothing in this method
            // catches it, so a bad setting stops the method before any conversion.
            PrnSendParam.PrnTicketNums = Convert.ToInt16(sPrnNums); ;
            PrnSendParam.TicketRePrint = false;
            PrnSendParam.PrnMallOrderFlag = true;             //商城打印

            //商城订单转换
            t_sale_master_Model TmpSaleMaster = new t_sale_master_Model();
            List<t_sale_detail_Model> PrnDetailList = new List<t_sale_detail_Model>(); ;
            List<t_sale_payway_Model> PrnPayList = new List<t_sale_payway_Model>(); ;

            // Both amt and retailamt take goodsamt, so the order amount and the original price
            // show the same figure, and the discount travels separately in discountamt.
            TmpSaleMaster.billno = TmpMallOrder.billno;   //商城订单号
            TmpSaleMaster.amt = TmpMallOrder.goodsamt;    //订单金额
            TmpSaleMaster.deliveryfee = TmpMallOrder.deliveryfee;   //配送费
            TmpSaleMaster.createtime = TmpMallOrder.createtime;   //开单时间
            TmpSaleMaster.retailamt = TmpMallOrder.goodsamt;      //订单原价
            TmpSaleMaster.discountamt = TmpMallOrder.DiscountAmt;   //优惠金额 订单总值-实付
            TmpSaleMaster.memo = TmpMallOrder.remark;       //商品备注
            TmpSaleMaster.urgentstatus = TmpMallOrder.urgentstatus;     //加急状态
            TmpSaleMaster.saletype = 2;     //类型，固定为2
            string strType = "";
            // Builds the ticket-type label: the undetermined type "未确定" becomes "配送单", and any
            // other text gets "单" appended, so "自提" gives "自提单".
            if (TmpMallOrder.deliverytypeText == "未确定")
            {
                strType = "配送单";
            }
            else
            {
                strType = TmpMallOrder.deliverytypeText + "单";
            }
            // The take-code check runs first, so deliverytypeText is read only when takecode is
            // non-blank. A pickup order with a take code gets type, two spaces, take code, a comma
            // and the formatted flow number; every other order gets type, two spaces and flow
            // number.
            if (!string.IsNullOrWhiteSpace(TmpMallOrder.takecode) && TmpMallOrder.deliverytypeText.Contains("自提"))
            {
                TmpSaleMaster.InputCode = strType + "  " + TmpMallOrder.takecode + "," + TmpMallOrder.flownoFormat;//录单号 类型+自提码
            }
            else
            {
                TmpSaleMaster.InputCode = strType + "  " + TmpMallOrder.flownoFormat; //录单号 类型+单号
            }
            TmpSaleMaster.machno = CommBusiness.GetMachNo();  //收银机号
            // A null user ID gives an empty cashid, so cashid is never null here.
            TmpSaleMaster.cashid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();   //操作员
            TmpSaleMaster.cashname = CommBusiness.systemParam.SysUserModel.name;
            TmpSaleMaster.cashcode = CommBusiness.systemParam.SysUserModel.code;
            #region 配送信息
            string sendTime = "";   //配送时间
            string address = "";    //地址
            string ConsigneeName = "";  //收货人姓名
            string ConsigneeMobile = "";    //收货人电话

            string sendTimeText = TmpMallOrder.sendTimeText;     //送货状态(立即送达、指定时间送达)
            // The send time is formatted to the minute, for example 2 PM becomes "… 14:00".
            sendTime = Convert.ToDateTime(TmpMallOrder.sendtime).ToString("yyyy-MM-dd HH:mm");
            //配送地址 收货人 电话
            if (TmpMallOrder.consigneeaddress != null)
            {
                //地址
                address = StringExtensions.SubStringByCharLeft("配送地址：", 10, " ") + TmpMallOrder.addressNew;
            }
            // A null consignee name or mobile is left as an empty string, so the "，" separator in
            // deliveryinfo still prints with nothing on that side.
            if (TmpMallOrder.consigneename != null)
            {
                //收货人姓名
                ConsigneeName = TmpMallOrder.consigneename;
            }
            if (TmpMallOrder.consigneemobile != null)
            {
                //收货人电话
                ConsigneeMobile = TmpMallOrder.consigneemobile;
            }

            // The address is split with the printer word width minus 16 as the length, so a width
            // of 48 gives 32. Int32.Parse throws if PrnWordWidth is not numeric.
            List<string> retList = SplitStrByLen(address, Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 16, 0);
            string retStr = "";
            // Each piece gets a CRLF appended, so retStr ends with a line break and the consignee
            // name starts on a new line.
            foreach (var li in retList)
            {
                retStr = retStr + li + "\r\n";
            }

            // Builds deliveryinfo as the padded time label and time, a line break, the wrapped
            // address lines, then the name and mobile joined by "，". Every label here goes through
            // SubStringByCharLeft with 10 and a space, so the labels share one layout.
            TmpSaleMaster.deliveryinfo = StringExtensions.SubStringByCharLeft("送达时间：", 10, " ") + sendTime + "\r\n" +
                retStr + ConsigneeName + "，" + ConsigneeMobile;
            #endregion

            // Express info is set only when both the company name and the tracking number are
            // non-blank; otherwise mallExpressInfo keeps its default.
            if (!string.IsNullOrWhiteSpace(TmpMallOrder.expressname) && !string.IsNullOrWhiteSpace(TmpMallOrder.expressno))
            {
                TmpSaleMaster.mallExpressInfo = StringExtensions.SubStringByCharLeft("快递公司：", 10, " ") + TmpMallOrder.expressname + "\r\n"
                + StringExtensions.SubStringByCharLeft("快递单号：", 10, " ") + TmpMallOrder.expressno;   //快递信息
            }
            // A null detail list leaves PrnDetailList empty, and the ticket is still sent without
            // item lines.
            if (TmpMallOrder.detailList != null)
            {
                #region 订单明细 开始
                foreach (t_mall_order_detail_Model item in TmpMallOrder.detailList)
                {
                    t_sale_detail_Model tmpDetail = new t_sale_detail_Model();
                    t_bi_product_Model tmpProduct = new t_bi_product_Model();
                    t_bi_type_Model lightWeightAssetType = new t_bi_type_Model();
                    // Each item triggers a local product lookup, because the kitchen flag, unit
                    // and category come from the local catalogue rather than from the mall data.
                    tmpProduct = DBBusiness.ProductBusiness.QueryProduct(item.productid);
                    // The printed name here is showProductName, while the log messages below use
                    // productname.
                    tmpDetail.productname = item.showProductName;
                    tmpDetail.productcode = item.productcode;
                    tmpDetail.qty = item.qty;
                    if (tmpProduct != null)
                    {
                        tmpDetail.cookflag = tmpProduct.cookflag;
                        tmpDetail.unit = tmpProduct.unit;
                        // The big category is the type's typeid1 when the type is found locally.
                        // Otherwise it falls back to the product's own typeid. Both outcomes are
                        // logged.
                        lightWeightAssetType = DBBusiness.ProductBusiness.QueryType(tmpProduct.typeid);
                        if (lightWeightAssetType != null)
                        {
                            tmpDetail.bigtypeid = lightWeightAssetType.typeid1;
                            Log4NetService.NotesToFile(item.productname + " 大类ID为：" + tmpDetail.bigtypeid);
                        }
                        else
                        {
                            tmpDetail.bigtypeid = tmpProduct.typeid;
                            Log4NetService.NotesToFile(item.productname + " 未在本地库中找到对应大类信息" );
                        }
                    }
                    else
                    {
                        // With no local product, cookflag is forced to 0 and unit and bigtypeid
                        // stay unset.
                        tmpDetail.cookflag = 0;
                        Log4NetService.NotesToFile(item.productname + " 无法获取本地商品厨打标识");
                    }

                    // Price and line amount are copied from the mall line as they are, not
                    // recomputed from qty.
                    tmpDetail.rrprice = item.price;      //单价
                    tmpDetail.rramt = item.amt;    //总金额

                    #region 颜色尺寸
                    tmpDetail.colorid = item.colorid;           //颜色ID
                    tmpDetail.colorname = item.colorname;         //颜色名称
                    tmpDetail.sizeid = item.sizeid;                   //尺码ID
                    tmpDetail.sizename = item.sizename;           //尺码名称
                    // spec carries the mall product name next to the colour and size fields.
                    tmpDetail.spec = item.mallproductname;
                    #endregion

                    PrnDetailList.Add(tmpDetail);
                }
                #endregion
            }
            // Cash on delivery replaces the whole payment list with one line for payableamt, and
            // payList is ignored.
            if (TmpMallOrder.payoption == 2)    //货到付款
            {
                t_sale_payway_Model _payway = new t_sale_payway_Model();
                _payway.payamt = TmpMallOrder.payableamt;
                _payway.payname = "货到付款";
                PrnPayList.Add(_payway);
            }
            else
            {
                #region 支付方式 开始
                if (TmpMallOrder.payList != null)
                {
                    PayBusiness payBusiness = new PayBusiness();
                    foreach (var item in TmpMallOrder.payList)
                    {
                        t_sale_payway_Model tmpPayway = new t_sale_payway_Model();
                        tmpPayway.payamt = item.payamt;
                        tmpPayway.vipname = item.vipname;
                        // A blank payment name is resolved from the local payway table by payid.
                        // If it is found, both name and payid are taken from it. If not, the name
                        // is empty and payid stays unset.
                        if (string.IsNullOrWhiteSpace(item.payname))
                        {
                            PaywayinfoModel mp = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(item.payid);
                            if (mp != null)
                            {
                                tmpPayway.payname = mp.name;
                                tmpPayway.payid = mp.payid;
                            }
                            else
                            {
                                tmpPayway.payname = "";
                            }
                        }
                        else
                        {
                            tmpPayway.payname = item.payname;
                            tmpPayway.payid = item.payid;
                        }

                        // Member number and balance are copied per payment line, so several member
                        // payments each keep their own values.
                        tmpPayway.vipno = item.vipno;
                        // 会员现金余额
                        tmpPayway.vipnowmoney = item.nowmoney;
                        PrnPayList.Add(tmpPayway);
                    }
                }
                #endregion
            }

            // NewDllPrintMallOrder's outcome is not inspected: UpdateIsPrint runs as soon as it
            // returns, and Normal is returned. An exception from either call propagates to the
            // caller instead.
            NewDllPrintMallOrder(TmpMallOrder, TmpSaleMaster, PrnDetailList, PrnPayList, VipInfo);
            CommBusiness.mallOrderBusuness.UpdateIsPrint(TmpMallOrder);//是否打印成功
            return EnumPrinterStatus.Normal;
        }
        #endregion

        #endregion

        #region 报表打印（后台）
        /// <summary>
        /// 报表打印（后台）
        /// </summary>
        /// <param name="sWorkListStr">报表打印内容</param>
        /// <param name="PrnReceipt">打印信息</param>
        /// <param name="PrnSendParam">打印指令模式</param>
        /// <returns>打印结果</returns>
        public static EnumPrinterStatus PrnHandOverInfo(List<string> sWorkListStr, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            // An empty report returns Normal without touching the printer. The list is read before
            // the try block, so a null list throws out of the method.
            if (sWorkListStr.Count <= 0)
            {
                return EnumPrinterStatus.Normal;
            }

            try
            {
                List<PrnTicketInfo> PrnTicketItem = new List<PrnTicketInfo>();
                // Each report string becomes exactly one ticket line, in the same order.
                foreach (var s in sWorkListStr)
                {
                    PrnTicketInfo ItemTmpTicket = new PrnTicketInfo();
                    // Every CR and LF character is removed, so a string with embedded breaks still
                    // prints as a single entry.
                    ItemTmpTicket.sPrnLineStr = Regex.Replace(s, "[\r\n]", string.Empty, RegexOptions.Compiled);
                    ItemTmpTicket.iUnderLine = 0;
                    // Every report line gets font number 9, with underline, solid and height-times
                    // all set to 0, so the report has one uniform style.
                    ItemTmpTicket.iPrnFontNo = 9;
                    ItemTmpTicket.iSolid = 0;
                    ItemTmpTicket.iHeigtTimes = 0;
                    PrnTicketItem.Add(ItemTmpTicket);
                }
                return AllPrnContent(PrnTicketItem, PrnReceipt, PrnSendParam);
            }
            catch
            {
                // Any exception while building lines or inside AllPrnContent is reported as
                // PrnSetError.
                return EnumPrinterStatus.PrnSetError;
            }
        }
        #endregion

        #region 合成打印指引
        /// <summary>
        /// 合成打印指引
        /// </summary>
        /// <param name="sListPrnItem">打印内容</param>
        /// <param name="PrnReceipt">打印信息</param>
        /// <param name="PrnSendParam">打印指引模式</param>
        /// <param name="ActPrnNums">打印单数</param>
        /// <returns>打印结果</returns>
        public static EnumPrinterStatus PrnBillBusinessInfo(List<PrnTicketInfo> sListPrnItem, PrinterParam PrnReceipt, PrnSendModel PrnSendParam, int ActPrnNums = 1, EnumCloudBusinessDocumentsType cloudBusinessDocumentsType = EnumCloudBusinessDocumentsType.None, string billid = "")
        {
            // Takes the shared printer settings once, for the cloud-print check.
            PrinterParam sysPrnParam = CommBusiness.sysPrnParam;

            // Cloud printing is used only when a document type is given, billid is non-blank,
            // settings exist, a pono is set and the method setting is exactly "1". Any other
            // combination falls through to local printing.
            if (cloudBusinessDocumentsType!=EnumCloudBusinessDocumentsType.None)
            {
                if (!string.IsNullOrWhiteSpace(billid)&& sysPrnParam!=null &&
                    !string.IsNullOrWhiteSpace(sysPrnParam.BillsCloudPrintPono)&&
                    !string.IsNullOrWhiteSpace(sysPrnParam.BillsCloudPrintMethod) && 
                    sysPrnParam.BillsCloudPrintMethod.Equals("1"))
                {
                    string templateType = string.Empty;
                    string pono = sysPrnParam.BillsCloudPrintPono;
                    string templateCode = string.Empty;
                    // Maps the document type to a template type code and a template code from the
                    // settings. A type with no case leaves both empty and still calls the cloud
                    // service.
                    switch (cloudBusinessDocumentsType)
                    {
                        case EnumCloudBusinessDocumentsType.PurchaseWarehouse:
                            templateType = "zm_2";
                            templateCode = sysPrnParam.PurchaseWarehouseTemplateCode;
                            break;
                        case EnumCloudBusinessDocumentsType.PurchaseReturn:
                            templateType = "zm_3";
                            templateCode = sysPrnParam.PurchaseReturnTemplateCode;
                            break;
                        case EnumCloudBusinessDocumentsType.WholesaleSales:
                            templateType = "zm_5";
                            templateCode = sysPrnParam.WholesaleSalesTemplateCode;
                            break;
                        case EnumCloudBusinessDocumentsType.WholesaleReturn:
                            templateType = "zm_6";
                            templateCode = sysPrnParam.WholesaleReturnTemplateCode;
                            break;
                        case EnumCloudBusinessDocumentsType.RequestGoods:
                            templateType = "zm_7";
                            templateCode = sysPrnParam.RequestGoodsTemplateCode;
                            break;
                        case EnumCloudBusinessDocumentsType.TransferDocument:
                            templateType = "zm_8";
                            templateCode = sysPrnParam.PurchaseWarehouseTemplateCode;
                            break;
                        default:
                            break;
                    }
                
                    // The cloud result decides the status: Success gives Normal and anything else
                    // gives Exception. In both cases sListPrnItem is not printed locally.
                    if (_iCloudPrintBusiness.PrintTaskBoyou(templateType, pono, billid, templateCode).Success)
                    {
                        return EnumPrinterStatus.Normal;
                    }
                    else
                    {
                        return EnumPrinterStatus.Exception;
                    }
                }
            }

            EnumPrinterStatus PrnResult = EnumPrinterStatus.Normal;

            // An empty item list returns Normal without printing.
            if (sListPrnItem.Count > 0)
            {
                try
                {
                    #region 打印指令

                    // An explicit count above 1 wins. For 1 or less, the global PrnNums applies,
                    // so ActPrnNums=3 prints 3 copies, and ActPrnNums=1 with PrnNums "2" prints 2.
                    // The count is written into the caller's PrnSendParam, which still holds it
                    // afterwards.
                    if (ActPrnNums > 1)
                    {
                        PrnSendParam.PrnTicketNums = ActPrnNums;
                    }
                    else
                    {
                        // A non-numeric PrnNums throws here, inside the try, and becomes
                        // PrnSetError.
                        PrnSendParam.PrnTicketNums = Convert.ToInt16(CommBusiness.sysPrnParam.PrnNums);
                    }
                    List<PrnTicketInfo> PrnTicketItem = new List<PrnTicketInfo>();

                    // The caller's list is used directly, not copied.
                    PrnTicketItem = sListPrnItem;

                    // AllPrnContent is called once per copy, and only the last result is returned,
                    // so an earlier failed copy is masked by a later success. A count of 0 or less
                    // skips the loop and returns Normal.
                    for (int i = 0; i < PrnSendParam.PrnTicketNums; i++)
                    {
                        PrnResult = AllPrnContent(PrnTicketItem, PrnReceipt, PrnSendParam);

                        // The pause follows the second and later sends. For 3 copies the order is
                        // send, send, 100 ms, send, 100 ms.
                        if (i > 0)
                        {
                            Thread.Sleep(100);
                        }

                    }
                    return PrnResult;

                    #endregion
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

        #region 合成打印VDM指引
        /// <summary>
        /// 合成打印VDM指引
        /// </summary>
        /// <param name="PrnMaster">主数据</param>
        /// <param name="PrnDetailList">明细数据</param>
        /// <param name="PrnPayList">支付数据</param>
        /// <param name="VipMasterInfo">会员数据</param>
        /// <param name="PrnReceipt">打印信息</param>
        /// <param name="PrnSendParam">打印指引模式</param>
        /// <returns>打印内容</returns>
        public static List<PrnTicketInfo> MakeVDMTickInfo(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList,
            List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo,
            PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            List<PrnTicketInfo> fromPrnTicketItem = new List<PrnTicketInfo>();
            List<PrnTicketInfo> PrnTicketItem = new List<PrnTicketInfo>();
            // The first two item-set lists stay empty, and only the third is filled, by
            // GetParamItemSetList with 3 and false.
            List<PrnItemSet> PrnParamItemSetList = new List<PrnItemSet>();
            List<PrnItemSet> PrnParamRunItemSetList = new List<PrnItemSet>();
            List<PrnItemSet> PrnParamDitchItemSetList = new List<PrnItemSet>();
            PrnParamDitchItemSetList = GetParamItemSetList(PrnReceipt, 3, false, PrnSendParam);
            // 获取VIP参数 一流一票情况下用于打印
            List<PrnVipInfo> VipPayInfos = GetPrintVipInfo(PrnPayList);

            // All ticket composition is done by MakeTickInfo with a final argument of 0, and its
            // list is returned unchanged.
            return MakeTickInfo(PrnParamItemSetList, PrnParamRunItemSetList, PrnParamDitchItemSetList, PrnMaster, PrnDetailList,
                PrnPayList, VipMasterInfo, VipPayInfos, PrnSendParam, 0);
        }
        #endregion

        #region 单独打印厨打小票
        /// <summary>
        /// 单独打印厨打小票
        /// </summary>
        /// <param name="PrnMaster">订单主数据</param>
        /// <param name="PrnDetailList">订单明细数据</param>
        /// <param name="PrnPayList">订单支付</param>
        /// <param name="VipMasterInfo">会员数据</param>
        /// <param name="PrnReceipt">打印信息</param>
        /// <param name="PrnSendParam">打印指引信息</param>
        public static void PrnDishInfo(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList,
            List<t_sale_payway_Model> PrnPayList, MemberInfoModel VipMasterInfo,
            PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            // When bStartThreadDev is "1", the kitchen ticket is printed on a new thread and this
            // method returns without waiting. Any other value prints inline, and exceptions then
            // reach the caller.
            if (CommBusiness.systemParam.bStartThreadDev == "1")
            {
                // The lambda captures the caller's lists and objects, not copies, so the caller
                // must not change them while the thread may still be reading them.
                Thread PrnThread = new Thread(() =>
                {
                    PrnDishInfoThread(PrnMaster, PrnDetailList,
                        PrnPayList, VipMasterInfo,
                        PrnReceipt, PrnSendParam);
                });

                PrnThread.SetApartmentState(ApartmentState.STA);//SetApartmentState of a Thread must be called before the thread is started.
                // As a background thread it does not keep the process alive, so a print still
                // running at application exit is cut off.
                PrnThread.IsBackground = true;
                PrnThread.Start();
            }
            else
            {
                PrnDishInfoThread(PrnMaster, PrnDetailList,
                        PrnPayList, VipMasterInfo,
                        PrnReceipt, PrnSendParam);
            }

            // The 100 ms pause happens in both modes: after starting the thread, or after the
            // inline print has finished.
            Thread.Sleep(100);
        }
        #endregion
        #region 单独打印杯贴
        /// <summary>
        /// 单独打印杯贴
        /// </summary>
        /// <param name="PrnMaster">订单主数据</param>
        /// <param name="PrnDetailList">订单明细数据</param>
        /// <param name="PrnPayList">订单支付</param>
        /// <param name="VipMasterInfo">会员数据</param>
        /// <param name="PrnReceipt">打印信息</param>
        /// <param name="PrnSendParam">打印指引信息</param>
        public static void PrnGlassInfo(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList,
            List<t_sale_payway_Model> PrnPayList, MemberInfoModel VipMasterInfo,
            PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            // Same threading rule as PrnDishInfo: with bStartThreadDev "1" the cup label prints on
            // its own background STA thread and this method does not wait; otherwise it prints
            // inline.
            if (CommBusiness.systemParam.bStartThreadDev == "1")
            {
                Thread PrnThread = new Thread(() =>
                {
                    PrnGlassInfoThread(PrnMaster, PrnDetailList,
                        PrnPayList, VipMasterInfo,
                        PrnReceipt, PrnSendParam);
                });

                PrnThread.SetApartmentState(ApartmentState.STA);//SetApartmentState of a Thread must be called before the thread is started.
                PrnThread.IsBackground = true;
                PrnThread.Start();
            }
            else
            {
                PrnGlassInfoThread(PrnMaster, PrnDetailList,
                        PrnPayList, VipMasterInfo,
                        PrnReceipt, PrnSendParam);
            }

            // Pauses 100 ms after starting or finishing the cup-label print, matching the
            // kitchen-ticket path.
            Thread.Sleep(100);
        }
        #endregion


        #region 商城打印

        #region 打印商城订单小票
        /// <summary>
        /// 打印商城订单小票
        /// </summary>
        /// <param name="TmpMallOrder">订单数据</param>
        /// <param name="VipInfo">会员数据，NULL不打印会员信息</param>
        /// <returns>打印结果</returns>
        public static EnumPrinterStatus PrnMallOrderInfo(t_mall_order_master_Model TmpMallOrder, t_vip_info_Model VipInfo)
        {
            // Same copy-count lookup as the R version, with "1" passed as the default. Here
            // PrnSendParam is passed on to the kitchen and receipt prints.
            string sPrnNums = DBBusiness.ParamBusiness.GetParameter(
                    CommBusiness.GetSID(), Constants.MallOrderPrnNums, "1").value; ;

            PrnSendModel PrnSendParam = new PrnSendModel();
            PrnSendParam.PrnTicketNums = Convert.ToInt16(sPrnNums); ;
            PrnSendParam.TicketRePrint = false;
            PrnSendParam.PrnMallOrderFlag = true;             //商城打印

            //商城订单转换
            t_sale_master_Model TmpSaleMaster = new t_sale_master_Model();
            List<t_sale_detail_Model> PrnDetailList = new List<t_sale_detail_Model>(); ;
            List<t_sale_payway_Model> PrnPayList = new List<t_sale_payway_Model>(); ;

            TmpSaleMaster.billno = TmpMallOrder.billno;   //商城订单号
            TmpSaleMaster.amt = TmpMallOrder.goodsamt;    //订单金额
            TmpSaleMaster.deliveryfee = TmpMallOrder.deliveryfee;   //配送费
            TmpSaleMaster.createtime = TmpMallOrder.createtime;   //开单时间
            TmpSaleMaster.retailamt = TmpMallOrder.goodsamt;      //订单原价
            TmpSaleMaster.discountamt = TmpMallOrder.DiscountAmt;   //优惠金额 订单总值-实付
            TmpSaleMaster.memo = TmpMallOrder.remark;       //商品备注
            TmpSaleMaster.urgentstatus = TmpMallOrder.urgentstatus;     //加急状态
            TmpSaleMaster.saletype = 2;     //类型，固定为2
            // The delivery type code, the take-code text as flowno and the formatted flow number
            // as sortno are kept on the master for the ticket layout.
            TmpSaleMaster.deliverytype = TmpMallOrder.deliverytype;
            TmpSaleMaster.flowno = TmpMallOrder.takecodeText;
            TmpSaleMaster.sortno = TmpMallOrder.flownoFormat;
            string strType = "";
            if (TmpMallOrder.deliverytypeText == "未确定")
            {
                strType = "配送单";
            }
            else
            {
                strType = TmpMallOrder.deliverytypeText + "单";
            }

            // For a pickup order with a take code, InputCode holds only type and take code,
            // because the flow number is carried separately in sortno.
            if (!string.IsNullOrWhiteSpace(TmpMallOrder.takecode) && TmpMallOrder.deliverytypeText.Contains("自提"))
            {
                TmpSaleMaster.InputCode = strType + "  " + TmpMallOrder.takecode;//录单号 类型+自提码
            }
            else
            {
                TmpSaleMaster.InputCode = strType + "  " + TmpMallOrder.flownoFormat; //录单号 类型+单号
            }
            TmpSaleMaster.machno = CommBusiness.GetMachNo();  //收银机号
            TmpSaleMaster.cashid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();   //操作员
            TmpSaleMaster.cashname = CommBusiness.systemParam.SysUserModel.name;
            TmpSaleMaster.cashcode = CommBusiness.systemParam.SysUserModel.code;
            #region 配送信息
            string sendTime = "";   //配送时间
            string address = "";    //地址
            string ConsigneeName = "";  //收货人姓名
            string ConsigneeMobile = "";    //收货人电话

            string sendTimeText = TmpMallOrder.sendTimeText;     //送货状态(立即送达、指定时间送达)
            sendTime = Convert.ToDateTime(TmpMallOrder.sendtime).ToString("yyyy-MM-dd HH:mm");
            //配送地址 收货人 电话
            if (TmpMallOrder.consigneeaddress != null)
            {
                //地址

                string _addressNew = TmpMallOrder.addressNew; //区域名称
                // Drops everything up to and including the first comma, checking the ASCII comma
                // before the full-width one, so "A区,B路1号" becomes "B路1号". A comma at index 0
                // leaves the text unchanged.
                if (!string.IsNullOrWhiteSpace(_addressNew))
                {
                    if (_addressNew.IndexOf(",") > 0)
                        _addressNew = _addressNew.Substring(_addressNew.IndexOf(",") + 1);
                    else if (_addressNew.IndexOf("，") > 0)
                        _addressNew = _addressNew.Substring(_addressNew.IndexOf("，") + 1);
                }
                // Delivery type 3 labels the address as a pickup point; every other type labels it
                // as a delivery address.
                if (TmpMallOrder.deliverytype == 3)
                {
                    address = StringExtensions.SubStringByCharLeft("自提点：", 10, " ") + _addressNew;
                }
                else
                {
                    address = StringExtensions.SubStringByCharLeft("配送地址：", 10, " ") + _addressNew;
                }
            }
            if (TmpMallOrder.consigneename != null)
            {
                //收货人姓名
                ConsigneeName = TmpMallOrder.consigneename;
            }
            if (TmpMallOrder.consigneemobile != null)
            {
                //收货人电话
                ConsigneeMobile = TmpMallOrder.consigneemobile;
            }

            // The split is computed whatever the port, so Int32.Parse on PrnWordWidth can throw
            // even when the wrapped pieces end up unused.
            List<string> retList = SplitStrByLen(address, Int32.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 16, 0);
            string retStr = "";
            // For LPT or COM ports, or USB driver printing whose port type contains "驱动打印", the
            // address stays unwrapped with no trailing line break. The "客户信息：" label then follows
            // it in the same string. Other ports get wrapped pieces, each ending in CRLF.
            if (CommBusiness.sysPrnParam.PrnPort.Contains("LPT") || CommBusiness.sysPrnParam.PrnPort.Contains("COM") || (CommBusiness.sysPrnParam.PrnDrvByUSB == "1" && CommBusiness.sysPrnParam.PrnPortType.Contains("驱动打印")))
            {
                retStr = address;
            }
            else
            {
                foreach (var li in retList)
                {
                    retStr = retStr + li + "\r\n";
                }
            }

            // Time label: "送达时间：" by default, "取货时间：" for type 3 and "自提时间：" for type 1.
            string _time = "送达时间：";
            if (TmpMallOrder.deliverytype == 3)
            {
                _time = "取货时间：";
            }
            if (TmpMallOrder.deliverytype == 1)
            {
                _time = "自提时间：";
            }
            // Only type 3 passes the name and mobile through CommBusiness.GetFormatString; other
            // types print them unchanged.
            if (TmpMallOrder.deliverytype == 3)
            {
                TmpSaleMaster.deliveryinfo = StringExtensions.SubStringByCharLeft(_time, 10, " ") + sendTime + "\r\n" +
                retStr + StringExtensions.SubStringByCharLeft("客户信息：", 10, " ") + CommBusiness.GetFormatString(ConsigneeName) + "，" + CommBusiness.GetFormatString(ConsigneeMobile);
            }
            else
            {
                TmpSaleMaster.deliveryinfo = StringExtensions.SubStringByCharLeft(_time, 10, " ") + sendTime + "\r\n" +
                retStr + StringExtensions.SubStringByCharLeft("客户信息：", 10, " ") + ConsigneeName + "，" + ConsigneeMobile;
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(TmpMallOrder.expressname) && !string.IsNullOrWhiteSpace(TmpMallOrder.expressno))
            {
                TmpSaleMaster.mallExpressInfo = StringExtensions.SubStringByCharLeft("快递公司：", 10, " ") + TmpMallOrder.expressname + "\r\n"
                + StringExtensions.SubStringByCharLeft("快递单号：", 10, " ") + TmpMallOrder.expressno;   //快递信息
            }
            if (TmpMallOrder.detailList != null)
            {
                #region 订单明细 开始
                foreach (t_mall_order_detail_Model item in TmpMallOrder.detailList)
                {
                    t_sale_detail_Model tmpDetail = new t_sale_detail_Model();
                    t_bi_product_Model tmpProduct = new t_bi_product_Model();
                    t_bi_type_Model lightWeightAssetType = new t_bi_type_Model();
                    tmpProduct = DBBusiness.ProductBusiness.QueryProduct(item.productid);
                    tmpDetail.productname = item.productname;
                    tmpDetail.productcode = item.productcode;
                    // Product ID and cooking notes are kept so that later steps, such as the point
                    // calculation and kitchen printing, can see them, and the notes are logged per
                    // line.
                    tmpDetail.productid = item.productid;
                    tmpDetail.memodata = item.memonames;
                    Log4NetService.NotesToFile("品名：" + tmpDetail.productname + "；做法：" + tmpDetail.memodata);
                    tmpDetail.qty = item.qty;
                    if (tmpProduct != null)
                    {
                        tmpDetail.cookflag = tmpProduct.cookflag;
                        // labelflag is set only when the product exists locally, so an unknown
                        // product keeps the model's default flag.
                        tmpDetail.labelflag = tmpProduct.labelflag;
                        tmpDetail.unit = tmpProduct.unit;
                        lightWeightAssetType = DBBusiness.ProductBusiness.QueryType(tmpProduct.typeid);
                        if (lightWeightAssetType != null)
                        {
                            tmpDetail.bigtypeid = lightWeightAssetType.typeid1;
                            Log4NetService.NotesToFile(item.productname + " 大类ID为：" + tmpDetail.bigtypeid);
                        }
                        else
                        {
                            tmpDetail.bigtypeid = tmpProduct.typeid;
                            Log4NetService.NotesToFile(item.productname + " 未在本地库中找到对应大类信息");
                        }
                    }
                    else
                    {
                        tmpDetail.cookflag = 0;
                        Log4NetService.NotesToFile(item.productname + " 无法获取本地商品厨打标识");
                    }
                    tmpDetail.rrprice = item.price;      //单价
                    // sellprice is copied alongside rrprice and rramt, so the discounted price
                    // reaches the detail model.
                    tmpDetail.sellprice = item.sellprice;//商品销售价，根据单价*数量*折扣得出，会因为折扣而发生改变。
                    tmpDetail.rramt = item.amt;    //总金额

                    #region 颜色尺寸
                    tmpDetail.colorid = item.colorid;           //颜色ID
                    tmpDetail.colorname = item.colorname;         //颜色名称
                    tmpDetail.sizeid = item.sizeid;                   //尺码ID
                    tmpDetail.sizename = item.sizename;           //尺码名称
                    tmpDetail.spec = item.mallproductname;
                    #endregion

                    PrnDetailList.Add(tmpDetail);
                }
                #endregion
            }
            if (TmpMallOrder.payoption == 2)    //货到付款
            {
                t_sale_payway_Model _payway = new t_sale_payway_Model();
                _payway.payamt = TmpMallOrder.payableamt;
                _payway.payname = "货到付款";
                PrnPayList.Add(_payway);
            }
            else
            {
                #region 支付方式 开始
                if (TmpMallOrder.payList != null)
                {
                    PayBusiness payBusiness = new PayBusiness();
                    foreach (var item in TmpMallOrder.payList)
                    {
                        t_sale_payway_Model tmpPayway = new t_sale_payway_Model();
                        tmpPayway.payamt = item.payamt;
                        tmpPayway.vipname = item.vipname;
                        if (string.IsNullOrWhiteSpace(item.payname))
                        {
                            PaywayinfoModel mp = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(item.payid);
                            if (mp != null)
                            {
                                tmpPayway.payname = mp.name;
                            }
                            else
                            {
                                tmpPayway.payname = "";
                            }
                        }
                        else
                        {
                            tmpPayway.payname = item.payname;
                        }
                        tmpPayway.vipno = item.vipno;
                        // vipid is copied as well as vipno, so member payments carry both
                        // identifiers.
                        tmpPayway.vipid = item.vipid;
                        // 会员现金余额
                        tmpPayway.vipnowmoney = item.nowmoney;
                        PrnPayList.Add(tmpPayway);
                    }
                }
                #endregion
            }

            // Points are recalculated on an observable copy passed by ref.
            ObservableCollection<t_sale_detail_Model> PrnTmpDetailObsells = new ObservableCollection<t_sale_detail_Model>();
            PrnTmpDetailObsells = PrnDetailList.ToObservableCollection<t_sale_detail_Model>();
            detailBusiness.CalcPoint(TmpSaleMaster, ref PrnTmpDetailObsells, PrnPayList.ToList());

            // When CalcPoint leaves a non-null collection, PrnDetailList is refilled in place. The
            // same List instance, which the threads below share, then holds the recalculated
            // lines. A null result leaves the original lines.
            if (PrnTmpDetailObsells != null)
            {
                PrnDetailList.Clear();
                foreach (t_sale_detail_Model detail in PrnTmpDetailObsells)
                {
                    PrnDetailList.Add(detail);
                }
            }
            #region 自定义模板打商城小票
            // A printer template name containing "自定义" switches the receipt to user-report
            // printing with that template name.
            if (CommBusiness.sysPrnParam.PrnTabModelName.Contains("自定义"))
            {
                PrnSendParam.PrnByUserRep = true;
                PrnSendParam.PrnByUserRepName = CommBusiness.sysPrnParam.PrnTabModelName;
            }
            #endregion
            try
            {
                // The cup-label message gets deep clones, so receivers do not share objects with
                // the kitchen and receipt prints started below.
                var prnMallGlassModel = new PrnMallGlassModel();
                prnMallGlassModel.prnmallmaster = TmpSaleMaster.DeepClone();
                prnMallGlassModel.prnmalldetaillist = PrnDetailList.DeepClone();
                prnMallGlassModel.prnmallpaylist = PrnPayList.DeepClone();
                prnMallGlassModel.prnmallvip = VipInfo.DeepClone();

                // Only recipients registered for the "PrintMallGlassMsg" token receive it.
                Messenger.Default.Send<PrnMallGlassModel>(prnMallGlassModel, "PrintMallGlassMsg");
            }
            catch (Exception ex)
            {
                // A failure here is only logged; kitchen and receipt printing still go ahead.
                Log4NetService.NotesToFile("商城订单生成杯贴信息异常：" + ex.Message);
            }
            #region 单独打印厨打小票（菜谱）
            try
            {
                // If the cloned member object is not a MemberInfoModel, the cast throws, the catch
                // logs it and the kitchen ticket is skipped, while the receipt still prints.
                var tmpMemberInfoModel = (MemberInfoModel)VipInfo.DeepClone();
                PrnDishInfo(TmpSaleMaster, PrnDetailList, PrnPayList.ToList(),
                   tmpMemberInfoModel, CommBusiness.sysPrnParam, PrnSendParam);

                // In threaded mode this log line means only that the kitchen thread was started,
                // not that it finished.
                Log4NetService.NotesToFile("商城订单[" + TmpSaleMaster.billno + "] 已打印厨打小票");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("商城订单生成厨打信息异常：" + ex.Message);
            }
            #endregion
            // The receipt prints on a background thread that shares PrnDetailList, PrnPayList and
            // PrnSendParam with the kitchen print. The order is marked printed only when
            // PrnTickInfoThread returns Normal.
            Thread printThread = new Thread(() =>
            {
                if (PrnTickInfoThread(TmpSaleMaster, PrnDetailList, PrnPayList,
                VipInfo, CommBusiness.sysPrnParam, PrnSendParam,0) == EnumPrinterStatus.Normal)
                {
                    CommBusiness.mallOrderBusuness.UpdateIsPrint(TmpMallOrder);
                }
            });

            // The STA apartment is set before Start, which is the only time it can be set.
            printThread.SetApartmentState(ApartmentState.STA);
            printThread.IsBackground = true;
            printThread.Start();

            // Returns Normal as soon as the receipt thread has started, so the result does not
            // reflect whether the receipt actually printed.
            return EnumPrinterStatus.Normal;
        }
        #endregion

        #endregion
    }
}
