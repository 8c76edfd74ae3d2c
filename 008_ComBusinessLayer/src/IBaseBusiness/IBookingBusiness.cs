/*
 * Declares the presale booking operations. Two factories build a due master and a due payment
 * record. The main operations create, edit, cancel, list, detail and pay bookings. Six of the nine
 * members return a BusunessResult; the other three return models or a list directly.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 预售预定相关业务
    /// </summary>
    public interface IBookingBusiness
    {
        t_sale_due_master_Model NewMaster();

        /// <summary>
        /// Takes a payment method, the sale id, the paid amount and the change amount, and returns
        /// a single due-payment model.
        /// </summary>
        t_sale_due_payway_Model NewPaywayInfo(PaywayinfoModel model,string saleid,decimal Payamt,decimal changeamt);

        /// <summary>
        /// 预售预定新建
        /// </summary>
        BusunessResult NewBooking(t_sale_due_master_Model master,PaywayinfoModel payway);

        /// <summary>
        /// 预售预定修改
        /// </summary>
        BusunessResult EditBooking(t_sale_due_master_Model master);

        /// <summary>
        /// 预售预定取消
        /// </summary>
        BusunessResult CancelBooking(t_sale_due_master_Model master);

        /// <summary>
        /// 预售预定查询
        /// </summary>
        BusunessResult GetBookingList(int dataType, DateTime startTime, DateTime endTime, string CashierID, string vipmobile, string Status, string InputCode, int pageSize, int page);

        /// <summary>
        ///  获取预售预定单详情
        /// </summary>
        BusunessResult GetBookingDetailList(t_sale_due_master_Model master);

        /// <summary>
        /// 预售预定支付
        /// </summary>
        BusunessResult PayBooking(string dueSaleID, t_sale_master_Model saleMaster, List<t_sale_payway_Model> salePaywayList);

        /// <summary>
        /// Takes the due sale id and the final sale's payment list, the same pair PayBooking
        /// receives, and returns a list of due-payment models.
        /// </summary>
        List<t_sale_due_payway_Model> NewEndPaywayList(string dueSaleID, List<t_sale_payway_Model> salePaywayList);
    }
}
