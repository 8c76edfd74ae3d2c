/*
 * Declares tasks to upload logs and the database, back up, delete old logs and history packages,
 * and upload a ticket image.
 */
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IUpLogBusiness
    {
        int UpLoadDBLogALL();
        int UpLoadDataBase();
        int UpLoadLogFile();
        void AutoDeleteLogFile();
        void BackupDB();

        void AutoDeleteHistoryPackage();

        void AutoDeleteElecDownLog();

        string UpWechatTicketImage(string fileName,t_sale_payway_Model wechatPay);
    }
}
