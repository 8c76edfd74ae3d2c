using Models.DBModels;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Sync contract that applies lists of downloaded base data to the local store, one method per
    /// table.
    /// </summary>
    public interface ICompareSynBusiness
    {
        void UpdateParameter(List<t_bi_parameter_Model> list);
        void UpdateVip(List<t_vip_info_Model> list);
        /// <summary>
        /// Returns bool, unlike the per-table void methods, so callers can find out whether the
        /// update by table name succeeded.
        /// </summary>
        bool UpdateALL<T>(string table, List<T> updateList);
        /// <summary>
        /// Same input as UpdateALL but, as its name says, existing rows are not deleted first; rows
        /// absent from updateList stay.
        /// </summary>
        void UpdateALLNotDelete<T>(string table, List<T> updateList);
        void UpdateDownLoadQueueInfo(List<t_download_queue_info_Model> list);
        void UpdateLabelQueueInfo(List<t_label_queue_info_Model> list);
        /// <summary>
        /// A separate generic update by table name for label data; it takes the same table plus
        /// list as UpdateALL.
        /// </summary>
        void XiaoFeiLabelUpdateALL<T>(string table, List<T> updateList);
    }
}
