using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Uploads logs and the database, and removes old local files.
    /// </summary>
    public interface IUpLogBusiness
    {

        /// <summary>
        /// Uploads a WeChat payment receipt image for the given payment and returns a string
        /// result.
        /// </summary>
        string UpWechatTicketImage(string fileName,t_sale_payway_Model wechatPay);
    }
}
