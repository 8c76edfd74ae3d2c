using Models.DBModels;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 定时获取电子秤下载队列信息业务
    /// </summary>
    public interface IElecAutomaticDownloadService
    {
        /// <summary>
        /// 获取电子秤下载队列信息
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="state">判断是否已读</param>
        /// <returns></returns>
        List<t_bi_elec_download_Model> GetElecDownloadList(DateTime startDate, DateTime endDate, int state);
        /// <summary>
        /// 批量插入电子秤下载队列信息
        /// </summary>
        /// <param name="t_Bi_Elec_Download_Models"></param>
        /// <returns></returns>
        bool AddElecDownload(List<t_bi_elec_download_Model> t_Bi_Elec_Download_Models);
    }
}
