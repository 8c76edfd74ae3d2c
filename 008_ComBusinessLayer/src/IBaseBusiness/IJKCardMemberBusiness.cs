using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// One-card member payments; pay and undo take the same ids and amount so a refund matches the
    /// original charge.
    /// </summary>
    public interface IJKCardMemberBusiness
    {
        /// <summary>
        /// 一卡通会员消费
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        BusunessResult OneCardMemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, string billno, string remark = "");
        /// <summary>
        /// 一卡通会员退货
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult OneCardMemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, string billno);
        /// <summary>
        /// 获取嘉凯会员卡信息
        /// </summary>
        /// <param name="code">查询编码-微信（39开头）或卡号(2开头)</param>
        /// <returns></returns>
        BusunessResult GetOneCardMemberList(string code);
        /// <summary>
        /// 获取嘉凯会员卡信息
        /// </summary>
        /// <param name="vipid"></param>
        /// <returns></returns>
        BusunessResult GetOneCardMemberInfo(string vipid);
    }
}
