using System;
using System.Collections.Generic;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Delivery-platform orders for three platforms: Meituan, Eleme and JDDJ. Each platform has its
    /// own enable flag, token flag and sign call.
    /// </summary>
    public interface ITakeOutBusiness
    {
        /// <summary>
        /// Returns this platform's enable flag as a string.
        /// </summary>
        string GetMeiTuanFlag();
        string GetElmFlag();

        /// <summary>
        /// Must run before any other call on this interface.
        /// </summary>
        void Init();


        /// <summary>
        /// 获取外卖订单
        /// </summary>
        /// <returns></returns>
        List<t_takeout_order_master_Model> GetOrderList();

        /// <summary>
        ///获取状态数量
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        int GetStatusNums(int status);


        /// <summary>
        /// 获取外卖平台订单数量
        /// </summary>
        /// <returns></returns>
        BusunessResult GetTakeOutStatus();

        /// <summary>
        /// The token flags show whether each platform is authorised. The Sign calls perform that
        /// authorisation.
        /// </summary>
        string GetElmTokenFlag();
        string GetMeituanTokenFlag();
        BusunessResult MeituanSign();
        BusunessResult ElmSign();

        /// <summary>
        /// Stores the auto-fetch and auto-print settings as strings. The Get methods return them as
        /// bool.
        /// </summary>
        void SetOrderAutoGetFlag(string flag);
        void SetOrderAutoPrintFlag(string flag);
        bool GetOrderAutoGetFlag();
        bool GetOrderAutoPrintFlag();

        /// <summary>
        /// 外卖平台帐户
        /// </summary>
        /// <param name="account"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult QueryAccount(string account, long sid);

        /// <summary>
        /// 注册帐户
        /// </summary>
        /// <param name="account"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult RegisterAccount(string account, long sid);

        /// <summary>
        /// 开启外卖平台门店
        /// </summary>
        /// <returns></returns>
        BusunessResult OpenStore();

        /// <summary>
        /// 关闭外卖平台门店
        /// </summary>
        /// <returns></returns>
        BusunessResult CloseStore();

        /// <summary>
        /// 检查本地订单是否存在
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        int getLocalBillCount(string billno);

        /// <summary>
        /// 保存订单（包括本地订单生成）
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        int SaveBill(t_takeout_order_master_Model orderMaster, PaywayinfoModel CODPayModel = null);

        /// <summary>
        /// 外卖订单确认
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        BusunessResult ConfirmOrder(t_takeout_order_master_Model orderMaster);

        /// <summary>
        /// 外卖订单退款同意
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        BusunessResult RefundAgreeOrder(t_takeout_order_master_Model orderMaster);

        /// <summary>
        /// 外卖订单取消
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        BusunessResult CancelOrder(t_takeout_order_master_Model orderMaster, string memo);

        /// <summary>
        /// 外卖订单退款不同意
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        BusunessResult RefundDisAgreeOrder(t_takeout_order_master_Model orderMaster, string reason);

        /// <summary>
        /// 外卖订单催单回复
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        BusunessResult ReplyReminderOrder(t_takeout_order_master_Model orderMaster, string reason);

        /// <summary>
        /// Prints the given delivery order.
        /// </summary>
        void PrintOrder(t_takeout_order_master_Model orderMaster);

        /// <summary>
        /// The JObject handlers apply platform push messages to local orders, one handler per
        /// message kind.
        /// </summary>
        void UpdateCancel(JObject obj);

        void UpdateReminderOrder(JObject obj);

        /// <summary>
        /// Syncs delivery orders with the platforms.
        /// </summary>
        void Syn();

        void Update(JObject obj);

        void ReturnBill(JObject obj);

        void UpdateOrderStatus(JObject obj);

        /// <summary>
        /// 获取外卖单详细
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="saleid"></param>
        /// <returns></returns>
        List<T> GetSaleTakeOutListBysaleid<T>(string saleid);

        /// <summary>
        /// 获取顾客的真实手机号
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        BusunessResult GetRealMobile(t_takeout_order_master_Model orderMaster);

        /// <summary>
        /// 获取外卖平台已完成订单
        /// </summary>
        /// <returns></returns>
        BusunessResult QueryFinishOrder(DateTime startDate, DateTime endDate, int currentPage, int pageSize);

        /// <summary>
        /// 获取销售订单的外卖订单
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        t_sale_master_Model getTakeOutLocalBill(string billno);

        /// <summary>
        /// Applies a platform confirmation that a return has completed.
        /// </summary>
        void UpdateReturnOK(JObject obj);

        /// <summary>
        /// Saves a local return bill for a delivery order.
        /// </summary>
        int AddSaveReturnBill(t_takeout_order_master_Model order);

        string GetJDDJFlag();
        string GetJDDJTokenFlag();
        BusunessResult JDDJSign();
        /// <summary>
        /// Maps one delivery-order line to a local product.
        /// </summary>
        t_bi_product_Model GetTakeOutProduct(t_takeout_order_master_Model orderMaster, t_takeout_order_detail_Model orderDetail);

        /// <summary>
        /// Reports the order to the platform as dispatched.
        /// </summary>
        BusunessResult DeliverOrder(t_takeout_order_master_Model orderMaster);

        /// <summary>
        /// Fetches platform orders within the date range.
        /// </summary>
        BusunessResult QueryOrder(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Setting that controls automatic checking and creation of local bills for delivery
        /// orders.
        /// </summary>
        bool GetAutoCheckGenLocalBillFlag();
        void SetAutoCheckGenLocalBillFlag(string flag);
    }
}
