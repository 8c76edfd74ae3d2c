/*
 * Declares label-queue queries, plus UpdatePromotionInfo. QuerySendLabelQueue takes an isumrec
 * count that defaults to 900, while QuerySendLabelQueueNoLimit takes no such count.
 */
using Models.DBModels;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface ILabelDBBusiness
    {
        List<t_label_queue_info_Model> QueryAllLabelQueue(DateTime startDate, DateTime endDate, int status, string sSearchStr);
        List<t_label_queue_info_Model> QueryTop100LabelQueue(DateTime startDate, DateTime endDate, int status, string sSearchStr);
        List<t_label_queue_info_Model> QuerySendLabelQueue(int isumrec = 900);
        void UpdatePromotionInfo();
        List<t_label_queue_info_Model> QuerySendLabelQueueNoLimit();
        List<t_labelchange_info_Model> QueryAllLabelDetail(string ssendflagid);
    }
}
