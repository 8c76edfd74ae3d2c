using Models.DBModels;
using System;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Member top-up and points contract, keyed on phone, vip id and number.
    /// </summary>
    public interface IQDDMemberBusinesss
    {
        /// <summary>
        /// Looks up the member by phone number.
        /// </summary>
        BusunessResult GetMemberInfo(string phone);

        /// <summary>
        /// 会员储值
        /// </summary>
        /// <returns></returns>
        BusunessResult MemberAddMoney(string vipid,string vipno,sys_user_Model user, decimal payamt, string remark,string billno);
        /// <summary>
        /// 会员赠送积分
        /// </summary>
        /// <param name="model"></param>
        /// <param name="point"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        BusunessResult MemberAddPoint(MemberInfoModel model,sys_user_Model user, decimal point, string remark, string billno);

        /// <summary>
        /// 会员储值记录表
        /// </summary>
        /// <returns></returns>
        BusunessResult GetVipMoneyList(DateTime starttime, DateTime endtime, string mobile,string billno, int page, int pagesize);

        /// <summary>
        /// 会员积分记录表
        /// </summary>
        /// <returns></returns>
        BusunessResult GetVipPointList(DateTime starttime, DateTime endtime, string mobile, string billno, int page, int pagesize);
    }
}
