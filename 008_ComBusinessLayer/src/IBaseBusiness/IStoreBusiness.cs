using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 门店信息接口
    /// </summary>
    public interface IStoreBusiness
    {
        /// <summary>
        /// T is the row type the caller wants the store list mapped to.
        /// </summary>
        List<T> QueryStoreList<T>();

        /// <summary>
        /// 门店配置表保存
        /// </summary>
        /// <param name="model"></param>
        void UpdateSysStore(sys_store_Model model);

        /// <summary>
        /// Looks up store settings by account rather than by ID.
        /// </summary>
        sys_store_Model QueryStoreInfo(string account);

        /// <summary>
        /// 查询门户信息
        /// </summary>
        /// <param name="storeID"></param>
        /// <returns></returns>
        sys_store_Model QueryStoreInfoByID(string storeID);

        /// <summary>
        /// 获取门店库存单位
        /// </summary>
        /// <returns></returns>
        List<t_sys_stock_store_Model> GetStockStoreList(int sid);
    }
}
