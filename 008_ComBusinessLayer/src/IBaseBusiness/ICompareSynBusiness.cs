/*
 * Declares update operations that each take a list of records. Typed methods cover specific models
 * such as products, VIP data, promotions, users and queues. Generic methods take a table name and
 * a list of any element type. UpdateALL is the only member that reports back, with a bool; all the
 * others return void.
 */
using Models.DBModels;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface ICompareSynBusiness
    {
        void UpdateType(List<t_bi_type_Model> list);
        void UpdateProduct(List<t_bi_product_Model> list);
        void UpdateParameter(List<t_bi_parameter_Model> list);
        void UpdateVIPType(List<t_vip_type_Model> list);
        void UpdatePayway(List<t_payway_info_Model> list);
        void UpdateCardNumCombo(List<t_vip_cardnum_combo_Model> list);
        void UpdateCardNumSet(List<t_vip_cardnum_set_Model> list);
        void UpdateVip(List<t_vip_info_Model> list);
        void UpdatePTMaster(List<t_mp_pt_master_Model> list);
        void UpdatePTDetail(List<t_mp_pt_detail_Model> list);
        void UpdatePTStore(List<t_mp_store_Model> list);
        void UpdatePTFree(List<t_mp_pt_free_Model> list);
        void UpdateUser(List<sys_user_Model> list);        
        /// <summary>
        /// In the generic forms, the table string names the target, and the element type of the
        /// list is chosen by the caller.
        /// </summary>
        bool UpdateALL<T>(string table, List<T> updateList);
        void UpdateALLNotDelete<T>(string table, List<T> updateList);
        void UpdateDownLoadQueueInfo(List<t_download_queue_info_Model> list);
        void UpdateLabelQueueInfo(List<t_label_queue_info_Model> list);
        void UpdateLabelChangeInfo(List<t_labelchange_info_Model> list);
        void XiaoFeiLabelUpdateALL<T>(string table, List<T> updateList);
    }
}
