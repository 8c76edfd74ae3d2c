/*
 * Declares message-center queries and updates: filtered message lists, call records, per-status
 * counts and inventory warnings. Date bounds and filters are passed as strings.
 */
using Models.DBModels;
using Models.DtoModels.APIResult;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IMessageCenterBusiness
    {
        /// <summary>
        /// 获取短信中心列表
        /// </summary>
        /// <param name="sstart"></param>
        /// <param name="send"></param>
        /// <param name="smsgtype"></param>
        /// <param name="smsgcontent"></param>
        /// <returns></returns>
        List<t_storemessage_Model> GetStoreMessageList(string sstart, string send, string smsgtype, string smsgcontent);
        /// <summary>
        /// 获取来电弹屏信息
        /// </summary>
        /// <param name="sexesqlstr"></param>
        /// <returns></returns>
        List<t_callshow_record_Model> GetCallShowList(string sexesqlstr);
        /// <summary>
        /// 获取消息类型
        /// </summary>
        /// <returns></returns>
        List<t_bi_otherdata_nocode_Model> GetMessageType();
        /// <summary>
        /// Takes an int status and returns a count.
        /// </summary>
        int GetStatusNums(int status);
        void SaveCallShow(t_callshow_record_Model model);
        void SynMessageStatus(string messageid, string messagetitle);
        /// <summary>
        /// UpdateCallStatus and UpdateVipAddress return bool, while SaveCallShow and
        /// SynMessageStatus return void.
        /// </summary>
        bool UpdateCallStatus(int callid);
        bool UpdateVipAddress(string address, string cardnostr);
        /// <summary>
        /// Two overloads: one returns a flat list for warningdays, and the other adds quantity,
        /// type and condition filters with paging and returns one WarningProductResultData.
        /// </summary>
        List<WarningCommodityDetails> GetStoreInventoryWarningInfo(string warningdays);
        WarningProductResultData GetStoreInventoryWarningInfo(string warningdays, int qtyflag, string typeid, string cond, int page, int pagesize);
    }
}
