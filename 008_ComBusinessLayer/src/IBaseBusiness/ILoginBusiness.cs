using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Login and shift contract, for online and offline sign-in and duty checks.
    /// </summary>
    public interface ILoginBusiness
    {
        /// <summary>
        /// 联机时登录数据
        /// </summary>
        /// <param name="obj">Json数据</param>
        /// <param name="bjudgeworkin">当日是否下钱箱：上线时允许不下钱箱就重新签到</param>
        BusunessResult OnLineLoginData(JObject obj, bool bjudgeworkin = true);
        /// <summary>
        /// 脱机时登录数据
        /// </summary>
        /// <param name="account">账号</param>
        /// <param name="code">门店编码</param>
        /// <param name="pwd">密码</param>
        /// <param name="bjudgeworkin">当日是否下钱箱：上线时允许不下钱箱就重新签到</param>
        BusunessResult OffLineLoginData(string account, string code, string pwd, bool bjudgeworkin = true);
        /// <summary>
        /// 请求后台交班数据，如果交班时间与签到时间在今天之前，返回交班时间；其他返回-1
        /// </summary>
        /// <param name="loginStore"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        int CheckAfterHandOverFirstLoginTime(sys_store_Model loginStore, sys_user_Model loginUser);
        /// <summary>
        /// 门店是否已登录：有值返回- 内容：登录时间和用户id；其他返回-1
        /// </summary>
        /// <param name="loginStore"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        BusunessResult CheckloggedIn(sys_store_Model loginStore, sys_user_Model loginUser);
        /// <summary>
        /// 請求後臺檢查該用戶是否值班
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="userid"></param>
        /// <returns>Code:0 值班人员  Code:-1 非值班人员  Code:-2 今天值班，请联系店长获取解绑密码  Code:-3 今天非值班员，请联系店长解绑 为空表示值班或当天不值班，null表示报错，后台接口问题，请联系IT支持</returns>
        BusunessResult CheckDutyUser(int sid, string userid);
        /// <summary>
        /// 輪替収銀後更新設備已交接金額
        /// </summary>
        /// <param name="dutyamt"></param>
        void UpdateDutyAmount(decimal dutyamt, string salesid);
        /// <summary>
        /// Login check kept separate from CheckloggedIn, taking the same store and user.
        /// </summary>
        BusunessResult IndependentCheckloggedIn(sys_store_Model loginStore, sys_user_Model loginUser);
    }
}
