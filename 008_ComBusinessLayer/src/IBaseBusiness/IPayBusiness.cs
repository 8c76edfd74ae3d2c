/*
 * Declares the payment side of a sale. It covers listing and looking up pay methods, working out
 * payments against a sale master, adding and removing sale-payway rows, saving the finished sale,
 * and starting online, bank, device and QR payments. GetPaywayinfolist returns an
 * ObservableCollection<PaywayinfoModel>, the same type that PayCalculation and RetPayCalculation
 * take, so its result can be passed straight to them. The calculation and payment calls return
 * object[] rather than a typed result, so callers rely on element positions that the
 * implementation defines. Many payment calls default ApDueinamt to 0, billno to an empty string
 * and detailList to null, so callers may leave them out.
 */
using Models.DBModels;
using ThoughtWorks.QRCode.Codec;
using ComBusinessLayer.BaseBusiness;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;


namespace ComBusinessLayer.IBaseBusiness
{
    public interface IPayBusiness
    {
        /// <summary>
        /// Returns an ObservableCollection, the type that the list-based PayCalculation and
        /// RetPayCalculation overloads take for their pay-method argument.
        /// </summary>
        ObservableCollection<PaywayinfoModel> GetPaywayinfolist();

        /// <summary>
        /// The caller chooses the element type T, so each row must be convertible to whatever T is
        /// requested.
        /// </summary>
        List<T> GetPayWayList<T>();

        /// <summary>
        /// 根据端口名图片获取支付方式
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        T GetPaywayinfolistByCode<T>(string Code);

        /// <summary>
        /// Looks up one pay method by its id string and returns it as the caller's T, like
        /// GetPaywayinfolistByCode does by code.
        /// </summary>
        T GetPaywayinfolistByPayID<T>(string payid);

        /// <summary>
        /// 付款运算
        /// </summary>
        /// <param name="master">主表信息</param>
        /// <param name="bindpaywaylist">付款方式</param>
        /// <param name="PayMoneyText">支付金额</param>
        /// <returns></returns>
        object[] PayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText, bool IsSmallChange = false);
        /// <summary>
        /// 付款运算_2016-03-01
        /// </summary>
        /// <param name="master">主表信息</param>
        /// <param name="payway">付款方式</param>
        /// <param name="PayMoneyText">支付金额</param>
        /// <param name="IsSmallChange">是否抹零操作</param>
        /// <returns></returns>
        object[] PayCalculation(t_sale_master_Model master, PaywayinfoModel payway, string PayMoneyText, bool IsSmallChange = false);

        /// <summary>
        /// 付款运算
        /// </summary>
        /// <param name="master">主表信息</param>
        /// <param name="bindpaywaylist">付款方式</param>
        /// <param name="PayMoneyText">支付金额</param>
        /// <returns></returns>
        object[] RetPayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText);


        /// <summary>
        /// 保存付款信息
        /// </summary>
        /// <param name="master">主表信息</param>
        /// <param name="detailList">子表信息</param>
        /// <param name="paywaylist">付款表信息</param>
        /// <returns></returns>
        bool SavePayInfo(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> paywaylist, t_takeout_flow_Model takeoutFlow = null);
        /// <summary>
        /// Takes the current sale-payway rows, one pay method, the sale id, a change amount and an
        /// optional paid amount that defaults to 0, and hands back a sale-payway collection; the
        /// returned collection is the result to keep.
        /// </summary>
        ObservableCollection<t_sale_payway_Model> InsertSalePaywayList(ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model, string saleid, decimal changeamt, decimal Payamt = 0);

        /// <summary>
        /// 在线支付
        /// </summary>
        /// <param name="PayWayCode"></param>
        /// <param name="PayCode"></param>
        /// <param name="Master"></param>
        /// <returns></returns>
        object[] OnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master,decimal ApDueinamt=0,string billno="",ObservableCollection<t_sale_detail_Model> detailList =null);

        /// <summary>
        /// Like OnlinePay but with an extra integer CheckType in front of the pay-way and pay
        /// codes, and with no detailList parameter.
        /// </summary>
        object[] VHKOnlinePay(int CheckType, string PayWayCode, string PayCode,t_sale_master_Model Master,decimal ApDueinamt=0,string billno="");
        /// <summary>
        /// Same parameters as VHKOnlinePay without CheckType; like it, it has no detailList
        /// parameter.
        /// </summary>
        object[] WXDerectOnlinePay(string PayWayCode, string PayCode,t_sale_master_Model Master,decimal ApDueinamt=0,string billno="");

        /// <summary>
        /// Returns void, so nothing built from the QrCode string is handed back to the caller
        /// through this call.
        /// </summary>
        void CreateQRCode(string QrCode);

       /// <summary>
       /// sid defaults to 0, so a caller that queries by sale id alone can omit it; the row type T
       /// is chosen by the caller.
       /// </summary>
       List<T> GetsalePaywaylistBysaleid<T>(string saleid,int sid=0);

       /// <summary>
       /// Takes only a sale id and returns the rows typed as the caller's T, with no sid parameter.
       /// </summary>
       List<T> GetPrnPreviewSalePaywaylist<T>(string saleid);
        /// <summary>
        /// Takes the master together with its sale-payway rows and reports the outcome as a
        /// BusunessResult, not an object[].
        /// </summary>
        BusunessResult MasterCalc(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> SalePaywaylist);

        /// <summary>
        /// Returns void, so whether the upload succeeded is not reported to the caller through this
        /// call.
        /// </summary>
        void UploadSaleBill(bool auto);

        /// <summary>
        /// Returns a plain List rather than the ObservableCollection that GetPaywayinfolist gives.
        /// </summary>
        List<PaywayinfoModel> GetReturnPayWayList();

        /// <summary>
        /// 查询主机端销售单支付方式
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        BusunessResult GetServerSalePayWayBySaleID(string saleid);

        /// <summary>
        /// Counterpart of InsertSalePaywayList: it takes the master, the current rows and one pay
        /// method, and returns the resulting row collection.
        /// </summary>
        ObservableCollection<t_sale_payway_Model> RemoveSalePayway(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model);


        /// <summary>
        /// Another plain List of PaywayinfoModel, the same return type as GetReturnPayWayList.
        /// </summary>
        List<PaywayinfoModel> GetVipAddPayWayList();

        /// <summary>
        /// 转成本地付款信息预览
        /// </summary>
        /// <returns></returns>
        ObservableCollection<t_sale_payway_Model> MallPayToLocalPayList(string saleid, wx_pay_recode_Model orderPay,ObservableCollection<t_sale_payway_Model> salePaywaylist);

        /// <summary>
        /// 用于重新销售使用新的支付方式
        /// </summary>
        /// <param name="paywaylist"></param>
        /// <returns></returns>
        bool Replacepaywaylist(ObservableCollection<t_sale_payway_Model> paywaylist);

        /// <summary>
        /// 计算余下金额
        /// </summary>
        /// <param name="Master"></param>
        /// <param name="payid"></param>
        /// <returns></returns>
        decimal GetDueinamt(t_sale_master_Model Master,string payid);

        /// <summary>
        /// Takes a payway row id as long and an amount as decimal, and reports success as a bool.
        /// </summary>
        bool UpdatePaywayByDeleteSaleByProduct(long id, decimal amt);

        /// <summary>
        /// Keys on the same long row id that UpdatePaywayByDeleteSaleByProduct takes.
        /// </summary>
        bool DeleteSalePayway(long id);
        /// <summary>
        /// Single-detail overload; the next overload takes a List of details, and both take the
        /// EnumMonitroType and the sale master first.
        /// </summary>
        void SaveMonitor(EnumMonitroType monitorType, t_sale_master_Model master, t_sale_detail_Model detail);

        /// <summary>
        /// List overload of SaveMonitor; like the single-detail form, it returns nothing.
        /// </summary>
        void SaveMonitor(EnumMonitroType monitorType, t_sale_master_Model master, List<t_sale_detail_Model> detailList);

        /// <summary>
        /// Unlike Replacepaywaylist, this one takes the sale master along with the rows.
        /// </summary>
        bool ReplacepaywaylistNew(ObservableCollection<t_sale_payway_Model> paywaylist, t_sale_master_Model master);

        /// <summary>
        /// Takes a PayID where OnlinePay takes a PayWayCode; the optional ApDueinamt, billno and
        /// detailList defaults are the same.
        /// </summary>
        object[] DingDingPay(string PayID, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null);

        /// <summary>
        /// Adds a leading sShiXinTongBillNo string; after it, the parameter list follows
        /// DingDingPay.
        /// </summary>
        object[] ShiXinTongPay(string sShiXinTongBillNo, string PayID, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null);

        /// <summary>
        /// Takes an IYSLPosBusiness instance from the caller in place of a pay code, plus the usual
        /// master and optional amount, bill number and details.
        /// </summary>
        object[] LANNEDEXConsumerMachinePay(IYSLPosBusiness lanneDexPosBusiness, string PayWayID, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null);
        /// <summary>
        /// Takes a CCBPayParmDto in front of the same parameters and defaults as OnlinePay.
        /// </summary>
        object[] CCBPay(Models.DtoModels.CCBPayParmDto cCBPayParmDto, string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null);

        /// <summary>
        /// 一平方K+支付
        /// </summary>
        /// <param name="info"></param>
        /// <param name="Master"></param>
        /// <returns></returns>
        object[] ECanTongPay(CMBPayQRCodeReplyInfo info, t_sale_master_Model Master);
    }
}
