using System;
using System.Collections.Generic;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 云端下传的数据写入本地表（写法在 UpdateDataBusiness / ParamBusiness 中）
    /// </summary>
    public class CompareSynBusiness : ICompareSynBusiness
    {
        private UpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();

        public void UpdateType(List<t_bi_type_Model> list)
        {
            updateDataBusiness.ReplaceData<t_bi_type_Model>("t_bi_type", "", list);
        }

        public void UpdateProduct(List<t_bi_product_Model> list)
        {
            updateDataBusiness.ReplaceData<t_bi_product_Model>("t_bi_product", "", list);
        }

        public void UpdateParameter(List<t_bi_parameter_Model> list)
        {
            DBBusiness.ParamBusiness.UpdateParameter(list);
        }

        public void UpdateVIPType(List<t_vip_type_Model> list)
        {
            updateDataBusiness.ReplaceData<t_vip_type_Model>("t_vip_type", "", list);
        }

        public void UpdatePayway(List<t_payway_info_Model> list)
        {
            updateDataBusiness.ReplaceData<t_payway_info_Model>("t_bi_payway", "", list);
        }

        public void UpdateCardNumCombo(List<t_vip_cardnum_combo_Model> list)
        {
            updateDataBusiness.ReplaceData<t_vip_cardnum_combo_Model>("t_vip_cardnum_combo", "", list);
        }

        public void UpdateCardNumSet(List<t_vip_cardnum_set_Model> list)
        {
            updateDataBusiness.ReplaceData<t_vip_cardnum_set_Model>("t_vip_cardnum_set", "", list);
        }

        /// <summary>
        /// 会员写入本地：本地已有该会员（vipid）时沿用那一行的 id 更新它，新会员取新 id
        /// </summary>
        public void UpdateVip(List<t_vip_info_Model> list)
        {
            long nextid = SaleTableHelper.NextID("t_vip_info");
            foreach (t_vip_info_Model item in list)
            {
                object id = DbHelper.ExecuteScalar("select id from t_vip_info where vipid = @vipid order by id limit 1", new { vipid = item.vipid });
                item.id = id == null || id == DBNull.Value ? (int)nextid++ : Convert.ToInt32(id);
            }
            updateDataBusiness.ReplaceData<t_vip_info_Model>("t_vip_info", "", list);
        }

        public void UpdatePTMaster(List<t_mp_pt_master_Model> list)
        {
            updateDataBusiness.ReplaceData<t_mp_pt_master_Model>("t_mp_pt_master", "", list);
        }

        public void UpdatePTDetail(List<t_mp_pt_detail_Model> list)
        {
            updateDataBusiness.ReplaceData<t_mp_pt_detail_Model>("t_mp_pt_detail", "", list);
        }

        public void UpdatePTStore(List<t_mp_store_Model> list)
        {
            updateDataBusiness.ReplaceData<t_mp_store_Model>("t_mp_store", "", list);
        }

        public void UpdatePTFree(List<t_mp_pt_free_Model> list)
        {
            updateDataBusiness.ReplaceData<t_mp_pt_free_Model>("t_mp_pt_free", "", list);
        }

        public void UpdateUser(List<sys_user_Model> list)
        {
            updateDataBusiness.ReplaceData<sys_user_Model>("sys_user", "", list);
        }

        /// <summary>
        /// 全量更新：先清空本地表，再写入列表（列表中没有的行即被删除）
        /// </summary>
        public bool UpdateALL<T>(string table, List<T> updateList)
        {
            if (updateList == null)
            {
                return false;
            }
            if (!DbHelper.ExecuteSql("delete from " + table))
            {
                Log4NetService.NotesToFile("全量更新 " + table + " 清空失败");
                return false;
            }
            return updateDataBusiness.ReplaceData<T>(table, "", updateList);
        }

        public void UpdateALLNotDelete<T>(string table, List<T> updateList)
        {
            updateDataBusiness.ReplaceData<T>(table, "", updateList);
        }

        public void UpdateDownLoadQueueInfo(List<t_download_queue_info_Model> list)
        {
            updateDataBusiness.UpdateDownLoadQueueInfo(list);
        }

        public void UpdateLabelQueueInfo(List<t_label_queue_info_Model> list)
        {
            updateDataBusiness.UpdateLabelQueueInfo(list);
        }

        public void UpdateLabelChangeInfo(List<t_labelchange_info_Model> list)
        {
            updateDataBusiness.ReplaceData<t_labelchange_info_Model>("t_labelchange_info", "", list);
        }

        public void XiaoFeiLabelUpdateALL<T>(string table, List<T> updateList)
        {
            updateDataBusiness.XiaoFeiReplaceData<T>(table, "", updateList);
        }
    }
}
