/*
 * Declares data synchronisation: reading update flags, pulling product data, checking whether the
 * network is online, and writing received table data into named local tables. Several flags have
 * matching Reset methods, which clear them once the work they signal has been handled. Generic
 * members take a table name and the element type T of its rows, so one method serves every table.
 */
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IUpdateDataBusiness
    {
        /// <summary>
        /// Flags come back as strings, so callers compare text rather than booleans.
        /// </summary>
        string GetRabbitUpdateFlag();
        BusunessResult UpdatePrudctData();
        bool ChangeUpdateFlag();
        string GetRabbitReceiveDate();

        /// <summary>
        /// 网络是否在线
        /// </summary>
        /// <returns></returns>
        bool IsHttpOnline();

        /// <summary>
        /// Receives the table's rows as the data string and optionally as a typed list; listData
        /// defaults to null, and the bool reports success.
        /// </summary>
        bool ReplaceData<T>(string tablename, string data, List<T> listData = null);

        /// <summary>
        /// 删除需销售的调拨单
        /// </summary>
        void DeleteSaleBySaveTime(bool delteAll = false);

        string GetRabbitDelDataUpdateFlag();
        void UpdateDownLoadQueueInfo(List<t_download_queue_info_Model> list);
        void UpdateLabelQueueInfo(List<t_label_queue_info_Model> list);
        void ResetRabbiDelDataUpdateFlag();
        string GetRabbitDelALLDataUpdateFlag();
        void ResetRabbiDelALLDataUpdateFlag();
        string GetRabbitDelSaleDataUpdateFlag();
        string GetRabbitDelVIPDataUpdateFlag();
        string GetRabbitPromotionFlag();
        void ResetRabbitPromotionFlag();
        /// <summary>
        /// incrementUpdate defaults to true; pass false to turn incremental updating off.
        /// </summary>
        void UpdateData<T>(string tablename, bool incrementUpdate = true);


        BusunessResult CheckHttpOnline();

        void ReplaceLabelDataAuto<T>(string tablename, string data,  List<T> listData = null);

        void ReplaceDataAuto<T>(string tablename, string data, List<T> listData = null,string delWhere="");

        void ReplaceDataAutoDepart<T>(string tablename, string data, List<T> listData = null);

        string GetRabbitServerStatusFlag();
        string GetRabbitEvaluateFlag();
        void ResetRabbitDelSaleDataUpdateFlag();

        /// <summary>
        /// 新数据替换，单独走消费机同步代码
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tablename"></param>
        /// <param name="data"></param>
        /// <param name="listData"></param>
        void XiaoFeiReplaceData<T>(string tablename, string data, List<T> listData = null);

        /// <summary>
        /// Takes typed rows only, with no data string.
        /// </summary>
        void UpdateOffLineSpecData<T>(string tablename, List<T> dataList);
    }
}
