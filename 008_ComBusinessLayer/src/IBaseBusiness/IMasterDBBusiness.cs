using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;
namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Sale bill header contract: create, register, look up, upload and delete sale masters.
    /// </summary>
    public interface IMasterDBBusiness
    {//更新
        /// <summary>
        /// billno defaults to an empty string, where the implementation picks the bill to refresh.
        /// </summary>
        t_sale_master_Model RefreshMaster(string billno = "");
        //插入
        bool InsertMaster(t_sale_master_Model model);

        t_sale_master_Model CheckMaster();
        /// <summary>
        /// Recomputes the header totals from the given lines and returns the master.
        /// </summary>
        t_sale_master_Model RefreshMasterAmount(t_sale_master_Model master, List<t_sale_detail_Model> list);

        /// <summary>
        /// Recomputes paid and change amounts on the master from its payment lines.
        /// </summary>
        void RefreshHandleAmount(t_sale_master_Model Master, ObservableCollection<t_sale_payway_Model> SalePaywaylist);
        int GetNeedUpLoadCount();

        t_sale_master_Model NewMaster(t_mall_order_master_Model orderMaster);
        t_sale_master_Model GetSaleMasterByBillNo(string billno);
        /// <summary>
        /// 通过saleid获取主表信息
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        t_sale_master_Model GetSaleMasterBySaleID(string saleid);

        t_sale_master_Model NewMaster(t_takeout_order_master_Model orderMaster);

        bool CheckPrnBillHasFlag();
    }
}
