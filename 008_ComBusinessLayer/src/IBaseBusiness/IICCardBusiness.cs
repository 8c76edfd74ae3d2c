using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Card-reader contract for member IC cards.
    /// </summary>
    public interface IICCardBusiness
    {
        /// <summary>
        /// 嘉凯读卡
        /// </summary>
        /// <returns></returns>
        string ReadCard();

        /// <summary>
        /// 嘉凯写卡 MifareOneDLL.dll
        /// </summary>
        /// <param name="memberNo">会员卡号</param>
        /// <returns></returns>
        bool Write_Card(string memberNo);

        /// <summary>
        /// 南科森通用卡读卡
        /// </summary>
        /// <returns></returns>
        BusunessResult NKSRead_Card();

        /// <summary>
        /// 恢复卡片尾块
        /// </summary>
        /// <returns></returns>
        bool Restore_Card();
    }
}
