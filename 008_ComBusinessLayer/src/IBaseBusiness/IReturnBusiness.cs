/*
 * Declares return and refund handling for sales. It covers refunding money across a list of
 * sale-payway rows, building full or product returns from a master with its details and payments,
 * and creating and saving partial returns. ReturnMoney, Returninfo and ProductReturninfo return
 * object[], while SavePartReturnBill and checkSaleUpload report through BusunessResult.
 * NewPartReturnMaster builds a new master from an old one and a return amount, and a master of
 * that type can be passed to SavePartReturnBill, which takes plain Lists rather than
 * ObservableCollections.
 */
using Models.DBModels;
using Models.SetModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IReturnBusiness
    {
        /// <summary>
        /// Takes the sale-payway rows and a bill number, and returns an object[].
        /// </summary>
        object[] ReturnMoney(ObservableCollection<t_sale_payway_Model> salePaywaylist,string billno);
        
        /// <summary>
        /// wxrefund is a string; ZJMMaster and permission default to null, so callers may omit
        /// them.
        /// </summary>
        object[] Returninfo(t_sale_master_Model  currentModel, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, string wxrefund, t_sale_master_Model ZJMMaster=null, Models.DBModels.PermissionResult permission = null);

        /// <summary>
        /// 新货出库退货使用
        /// </summary>
        /// <param name="currentModel"></param>
        /// <param name="detailList"></param>
        /// <param name="salePaywaylist"></param>
        /// <returns></returns>
        object[] ProductReturninfo(t_sale_master_Model currentModel, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> salePaywaylist);

        /// <summary>
        /// 新加 Payid 没取客户账户
        /// </summary>
        /// <param name="Payid"></param>
        /// <returns></returns>
        string GetCodeByPayid(string Payid);

        /// <summary>
        /// Takes the old master and a decimal return amount, and returns a new master model.
        /// </summary>
        t_sale_master_Model NewPartReturnMaster(t_sale_master_Model oldMaster,decimal returnAmt);
        /// <summary>
        /// 保存部分销售的退货
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="salePayList"></param>
        /// <returns></returns>
        BusunessResult SavePartReturnBill(t_sale_master_Model master, List<t_sale_detail_Model> detailList, List<t_sale_payway_Model> salePayList);
        /// <summary>
        /// 主机端查询支付金额=0的子表(在和0元差的允许上传服务器)
        /// </summary>
        /// <param name="saleid"></param>
        /// <param name="saleDetail"></param>
        /// <returns></returns>
        BusunessResult checkSaleUpload(string saleid, List<t_sale_detail_Model> saleDetail = null);
    }
}
