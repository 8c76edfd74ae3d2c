using Models.DBModels;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness.GARLETORPayBusiness
{
    /// <summary>
    /// Contract for scale download work: reading the download queue, looking up members and
    /// products, and tracking when each scale last received data.
    /// </summary>
    public interface IPluDownloadBusiness
    {
        /// <summary>
        /// Returns the queued scale download entries.
        /// </summary>
        List<t_download_queue_info_Model> QueryDownLoadQueue();

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="memberCard"></param>
        /// <returns></returns>
        t_vip_info_Model ScalarQueryVipMember(string memberCard);

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="memberTen"></param>
        /// <returns></returns>
        t_vip_info_Model ScalarQueryTen(string memberTen);

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        t_bi_product_Model SelectProductByBarCode(string barcode);

        /// <summary>
        /// 更新下发时间
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdateScaleDownloadTime(t_download_scales_info model);

        /// <summary>
        /// 下发时间
        /// </summary>
        /// <param name="uniqueCode"></param>
        /// <returns></returns>
        DateTime GetScaleLastDownloadTime(string uniqueCode);
    }
}
