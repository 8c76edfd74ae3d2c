/*
 * Declares three download-queue queries. Only QueryAllDownLoadQueue takes filters: a date range,
 * an int status and a search string.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IElecDownDBBusiness
    {
        List<t_download_queue_info_Model> QueryAllDownLoadQueue(DateTime startDate, DateTime endDate, int status, string sSearchStr);
        List<t_download_queue_info_Model> QuerySendDownLoadQueueByLimit();
        List<t_download_queue_info_Model> QuerySendDownLoadQueue();
    }
}
