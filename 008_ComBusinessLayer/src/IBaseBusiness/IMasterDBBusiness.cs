/*
 * Declares sale master operations. These include building, refreshing and registering masters,
 * inserting and deleting them, and querying them by status, bill number, sale id or a set of
 * conditions. Other members refresh amounts from detail lines or payments, and a further group
 * calls for returnable bills, refunds and product-based deletions. Local reads return models,
 * lists or DataTables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;
namespace ComBusinessLayer.IBaseBusiness
{
    public interface IMasterDBBusiness
    {//更新
        t_sale_master_Model RefreshMaster(string billno = "");
        //删除
        bool delMaster(long id);

        /// <summary>
        /// Returns the returnable bills as an untyped DataTable rather than as models.
        /// </summary>
        DataTable GetCanRetBillDT();
        //插入
        bool InsertMaster(t_sale_master_Model model);
        //得到过账单数量
        int GetGDCount();
        //通过id得到userCode
        string GetUserCodeByID(string tmpuserid);

        /// <summary>
        /// RegisterGD and RegisterQD both take a master's numeric id and report success as a bool.
        /// </summary>
        bool RegisterGD(long masterid);
        bool RegisterQD(long masterid);
        //查询
        List<t_sale_master_Model> GetMasterlistByStatus(int Status, string sqlwhere = "");
        List<t_sale_master_Model> GetRegisterMasterList(string sqlwhere = "");
        /// <summary>
        /// Takes both a bill number and a creation time, unlike GetSaleMasterByBillNo, which takes
        /// the number alone.
        /// </summary>
        List<t_sale_master_Model> GetMasterListByBillNo(string billno,DateTime createtime);

        /// <summary>
        /// Condition query over a start and end time, plus cashier, bill, bill type, VIP number and
        /// sale id filters; onlynotupflag is passed as a string, not a bool.
        /// </summary>
        DataTable GetMasterDTByCondition(DateTime starttime, DateTime endtime, string cashid, string bill, 
            int billtype, string vipno, string saleid, string onlynotupflag);

        t_sale_master_Model CheckMaster();
        /// <summary>
        /// Takes a master and its detail lines and returns a master model. RefreshHandleAmount
        /// instead takes the payment list and returns nothing.
        /// </summary>
        t_sale_master_Model RefreshMasterAmount(t_sale_master_Model master, List<t_sale_detail_Model> list);

        void RefreshHandleAmount(t_sale_master_Model Master, ObservableCollection<t_sale_payway_Model> SalePaywaylist);

        /// <summary>
        /// 获得上一比销售单
        /// </summary>
        /// <returns></returns>
        t_sale_master_Model GetLastedSaleBill();
        t_sale_master_Model RegisterMaster(t_sale_master_Model model, string billNo, DateTime billDate);
        int GetNeedUpLoadCount();

        /// <summary>
        /// 向后台获取可退单
        /// </summary>
        /// <returns></returns>
        BusunessResult GetServerCanReturnBill();
        BusunessResult GetServerSaleMasterForRefund(string billno = "");

        t_sale_master_Model NewMaster(t_mall_order_master_Model orderMaster);
        /// <summary>
        /// 检测单号是否重复
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        bool CheckDuplicateBillNo(string billno);
        t_sale_master_Model GetSaleMasterByBillNo(string billno);

        int GetLoginUserGDCount();

        /// <summary>
        /// 根据单号，联机查询退货单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="selfFlag"></param>
        /// <param name="SearchType">关键字类型 0单号、1手机、3取货码、4配送码</param>
        /// <returns></returns>
        BusunessResult GetRefundMasterFromServer(string billno = "", bool selfFlag = false, int SearchType=0);

        t_sale_master_Model GetLastedSaleMaster();

        int GetDeleteSaleByProductCount(DateTime starttime, DateTime endtime, string productid);

        DataTable GetDeleteSaleByProductData(DateTime starttime, DateTime endtime, string productid);

        bool DeleteSale(string saleid);

        bool UpdateMasterByDeleteSaleByProduct(string saleid, decimal rramt);

        BusunessResult DeleteServerSaleByProductData(DateTime starttime, DateTime endtime, string productid);

        t_sale_monitor_master_Model InsertMonitorMaster(t_sale_master_Model master, EnumMonitroType monitorType);

        int GetReUpLoadSaleInfoCountBySelf(DateTime startTime, DateTime endTime);
        /// <summary>
        /// Paged read over a time range, with pagesize defaulting to 50.
        /// GetReUpLoadSaleInfoCountBySelf takes the same range and returns an int.
        /// </summary>
        List<UploadSaleBillModel> GetReUpLoadSaleInfoBySelf(DateTime startTime, DateTime endTime, int page, int pagesize = 50);

        BusunessResult CheckDayLimitNums(List<t_mp_pt_detail_Model> list, int opertype,string vipid);
        /// <summary>
        /// 通过saleid获取主表信息
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        t_sale_master_Model GetSaleMasterBySaleID(string saleid);

        t_sale_master_Model NewMaster(t_takeout_order_master_Model orderMaster);

        t_sale_master_Model GetSaleMasterByDueSaleID(string duesaleid);

        bool CheckPrnBillHasFlag();

        /// <summary>
        /// Unlike GetRefundMasterFromServer, every argument is required, and it adds a search time
        /// and a store id.
        /// </summary>
        BusunessResult GetRefundMasterFromServerNew(string billno, bool selfFlag, int searchType, DateTime searchTime, string storeid);

        t_sale_master_Model GetServerSaleMasterByBillNo(string billno);
    }
}
