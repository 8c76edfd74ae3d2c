using System;
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Contract for picking (sorting) bills. Work is held in a local store and uploaded later by
    /// AutoUploadSorting.
    /// </summary>
    public interface ISortingBusiness
    {
        /// <summary>
        /// 配送配货申请
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="applysid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetApplyList(string billno, DateTime startDate,
            DateTime endDate, int applysid, int status, int page, int pagesize);



        /// <summary>
        /// 分拣单-保存
        /// </summary>
        /// <returns></returns>
        BusunessResult SaveSorting(t_sorting_bill_master_Model master);

        /// <summary>
        /// 获取分拣人
        /// </summary>
        /// <returns></returns>
        List<sys_user_Model> GetSortUserList();


        /// <summary>
        /// Paged list of picking bills. userid limits it to one picker, and billtype selects the
        /// kind of bill.
        /// </summary>
        BusunessResult GetSortingList(string billno, DateTime startDate, DateTime endDate,
            int status, string userid, int page, int pagesize, int billtype);
        
        /// <summary>
        /// 删除分拣单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        BusunessResult DeleteSorting(t_sorting_bill_master_Model master);

        /// <summary>
        /// 获取分拣单详情
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        List<t_sorting_bill_detail_Model> GetSortingDetailList(string billid, int billtype,string sortUserID = "");

        /// <summary>
        /// 分拣单-作废商品
        /// </summary>
        /// <returns></returns>
        BusunessResult DeleteSortingProduct(t_sorting_bill_master_Model master, string productid);
        /// <summary>
        /// 更新分拣单分拣数量
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult UpdateSortingDetail(t_sorting_bill_master_Model master, List<t_sorting_bill_detail_Model> detailList);
        /// <summary>
        /// 签收
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        BusunessResult SignSorting(t_sorting_bill_master_Model master);

        /// <summary>
        /// 查询鞥省差异明细
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        BusunessResult GetSortDetailDiffList(string billno, DateTime startDate, DateTime endDate,
            int page, int pagesize, int billtype);

        /// <summary>
        /// Reports whether the current user may use the newer picking flow.
        /// </summary>
        bool hasSortingNewPermit();
        bool IsSortingUser();
        /// <summary>
        /// The Local calls write to the local store only. The return value is a count.
        /// </summary>
        int LocalSaveMaster(List<t_sorting_bill_master_Model> list);

        /// <summary>
        /// Inserts or overwrites one detail row, so calling it twice with the same row does not
        /// create duplicates.
        /// </summary>
        bool ReplaceDetail(t_sorting_bill_detail_Model model);

        int LocalSaveDetail(List<t_sorting_bill_detail_Model> list);

        bool ReplaceDetailList(List<t_sorting_bill_detail_Model> detailList);

        /// <summary>
        /// Removes a picking bill from the local store only.
        /// </summary>
        bool LocalDeleteSort(string billid);

        /// <summary>
        /// Sends locally saved picking work to the server.
        /// </summary>
        void AutoUploadSorting();

        /// <summary>
        /// Reads one detail row from the local store by its numeric ID.
        /// </summary>
        t_sorting_bill_detail_Model QuerySortDetailInfo(Int64 id);
        /// <summary>
        /// Paged list of supermarket orders for picking, filtered by customer and status.
        /// </summary>
        BusunessResult GetPFOrderList(string billno, DateTime startDate, DateTime endDate, string custID, int status, int page, int pagesize);
    }
}
