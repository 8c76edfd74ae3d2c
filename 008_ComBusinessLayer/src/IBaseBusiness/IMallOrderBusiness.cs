/*
 * Declares mall order handling. JObject handlers for order updates, cancellations, returns, rider
 * status and mall info all return void. Other members list and count orders, save sale and return
 * bills, and print orders. Status changes, redelivery, rider-cancel confirmation, order notices
 * and mall status calls return a BusunessResult.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IMallOrderBusiness
    {
        void Init();

        void Update(JObject obj);

        List<t_mall_order_master_Model> GetOrderList();

        int GetStatusNums(int status);

        /// <summary>
        /// CODPayModel may be omitted, in which case null is passed.
        /// </summary>
        int SaveBill(t_mall_order_master_Model orderMaster, PaywayinfoModel CODPayModel=null);

        /// <summary>
        /// 发同步请求
        /// </summary>
        void Syn();

        /// <summary>
        /// 更新商城订单状态
        /// </summary>
        /// <param name="master"></param>
        /// <param name="status"></param>
        BusunessResult UpdateStatus(t_mall_order_master_Model master,  int status,Dictionary<string, object> param=null);

        /// <summary>
        /// getLocalBillCount and getReturnBillCount each take a bill number and return an int.
        /// </summary>
        int getLocalBillCount(string billno);

        void UpdateCancel(JObject obj);

        /// <summary>
        /// Paged query: currentPage and pageSize select the page within the startDate to endDate
        /// range, and code is an additional string filter.
        /// </summary>
        BusunessResult QueryFinishOrder(DateTime startDate, DateTime endDate, 
            int currentPage, int pageSize, string code);

        BusunessResult UpdateIsPrint(t_mall_order_master_Model master);

        int getReturnBillCount(string billno);

        int SaveReturnBill(t_mall_order_master_Model orderMaster);

        void ReturnBill(JObject obj);

        void UpdateReturnOK(JObject obj);

        void PrintOrder(t_mall_order_master_Model orderMaster);

        BusunessResult GetOrderInfo(string billid);

        BusunessResult GetExpressInfo();

        BusunessResult GetMallStatus();

        BusunessResult UpdateMallStatus(int status);

        /// <summary>
        /// 商城订单 继续配送
        /// </summary>
        /// <param name="master"></param>
        /// <param name="deliverytype"></param>
        /// <param name="reasonid"></param>
        /// <param name="reason"></param>
        /// <param name="deliverycode"></param>
        /// <returns></returns>
        BusunessResult AfreshOrder(t_mall_order_master_Model master, int deliverytype, 
            int reasonid, string reason, string deliverycode);

        void UpdateRiderStatus(JObject obj);

        /// <summary>
        /// 确认或者拒绝取消配送
        /// </summary>
        /// <param name="master"></param>
        /// <param name="isConfirm"></param>
        /// <returns></returns>
        BusunessResult ConfirmOrNotRiderCancel(t_mall_order_master_Model master, int isConfirm);

        void UpdateMallInfo(JObject obj);

        /// <summary>
        /// 商铺通知订单状态
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="billno"></param>
        BusunessResult NoticeOrder(string billid,string billno);

        void AddReturnBill(t_mall_order_master_Model order);

        void RefreshDefaultPSUserid(string psuserid);
    }
}
