/*
 * Declares sale-detail operations. They turn products, mall order lines, takeout order lines and
 * bags into detail models, recalculate lines, insert, replace and delete them, and read them back
 * by sale id or bill number. InsertDetail is overloaded for a single line, a collection, and a
 * collection with its sale master. NewDetail is overloaded for mall and takeout order lines.
 * Several readers are generic, so callers pick the element type of the returned list.
 */
using System.Collections.Generic;
using Models.DBModels;
using System.Collections.ObjectModel;
using Models.DtoModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IDetailBusiness
    {        
        /// <summary>
        /// 计算金额及积分
        /// </summary>
        /// <param name="model"></param>
        t_sale_detail_Model ProductModelChangeDetail(t_bi_product_Model model);

        /// <summary>
        /// 计算金额及积分
        /// </summary>
        /// <param name="model"></param>
        bool InsertDetail(t_sale_detail_Model model);
               
        t_sale_detail_Model Calculate(t_sale_detail_Model detail);
     
        bool delt_sale_detail(t_sale_detail_Model model);

        void deltdetails(string saleid);

        /// <summary>
        /// sid defaults to 0 when omitted, and the element type is chosen by the caller.
        /// </summary>
        List<T> GetdetaillistBysaleid<T>(string saleid, int sid = 0);

        List<T> GetPrnPreViewDetailList<T>(string saleid);

        /// <summary>
        /// 重算
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        t_sale_detail_Model DetailCalc(t_sale_detail_Model Model);
                
        List<T> GetDetailListByBillNo<T>(string billno);

        bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList);

        /// <summary>
        /// s替换指定货号的商品信息
        /// </summary>
        /// <param name="detailList"></param>
        /// <returns></returns>
        bool ReplaceDetail(ObservableCollection<t_sale_detail_Model> detailList);

        /// <summary>
        /// Argument order is the new sale id first, then the old sale id.
        /// </summary>
        bool DetailTurnRegister(string NewSaleid, string OldSaleid);

        BusunessResult GetServerDetailBySaleID(string saleid);

        List<t_sale_detail_Model> GetJKDSaleDetailData(t_sale_jkd_Model info);

        t_sale_detail_Model NewDetail(t_mall_order_detail_Model orderDetail);

        decimal GetSaleDetailTotalRRAmt(int spid, int sid, string saleid);

        /// <summary>
        /// Overload that takes the sale master alongside the lines, unlike the collection-only
        /// InsertDetail.
        /// </summary>
        bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList, t_sale_master_Model master);

        /// <summary>
        /// 返回 packageproduct 的 detailmodel 列表
        /// </summary>
        /// <param name="bagproductid"></param>
        /// <returns></returns>
        t_sale_detail_Model BagToSaleDetail(string bagproductid, string type);
        List<t_sale_detail_Model> GetJKDPrintProductData(t_sale_jkd_Model info);
        /// <summary>
        /// Removes by a sale id and product id pair, whereas delt_sale_detail takes a detail model.
        /// </summary>
        void DeleteDetailsByProduct(string saleid, string productid);
        bool InsertMonitorDetail(t_sale_monitor_master_Model moniMaster, List<t_sale_detail_Model> detailList);
        List<t_sale_monitor_detail_Model> GetUploadMonitorDetail(string idlist);        

        /// <summary>
        /// 处理订货
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        void SetDetailOrderQty(t_sale_master_Model master, ref ObservableCollection<t_sale_detail_Model> detailList);

        /// <summary>
        /// Takeout counterpart of the mall-order NewDetail; it needs the order master as well as
        /// the order line.
        /// </summary>
        t_sale_detail_Model NewDetail(t_takeout_order_master_Model orderMaster, t_takeout_order_detail_Model orderDetail);

        string GetCheckSNItems(List<t_sale_detail_Model> list);
    }
}
