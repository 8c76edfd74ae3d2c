using System.Collections.ObjectModel;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 用户信息接口
    /// </summary>
    public interface ISysUserBusiness
    {

        /// <summary>
        /// 获取营业员列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<sys_user_Model> GetSalesClerklist();
        
        /// <summary>
        /// 获取收银员列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<sys_user_Model> GetCashierlistlist();

        /// <summary>
        /// 获取支付方式列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<t_payway_info_Model> GetPspayidlist();

        /// <summary>
        /// Condition is a filter applied to the user lookup, so it should not be built from
        /// unchecked user input.
        /// </summary>
        sys_user_Model GetSysusermodelByCondition(string Condition);

        /// <summary>
        /// The Code, RFID and Mobile lookups return a single user, or no match when nothing is
        /// found.
        /// </summary>
        sys_user_Model GetSysUserModelByCode(string Code);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        BusunessResult ChangePassWord(string oldpwd, string newpwd); 

        /// <summary>
        /// 获取营业员列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<sys_user_Model> GetSalesManList(bool withempty = false);
   
        /// <summary>
        /// Looks up a user by code or RFID in one call.
        /// </summary>
        sys_user_Model GetSysUserModelByCodeRFID(string Code);

        /// <summary>
        /// Cashier lookups are scoped to store sid, so the same code can match a different person
        /// in another store.
        /// </summary>
        sys_user_Model GetSysCashUserByCode(string code, int sid);
        sys_user_Model GetSysCashUserByMobile(string mobile, int sid);

        /// <summary>
        /// GetUserListWithAll adds an all-users option on top of this list.
        /// </summary>
        ObservableCollection<sys_user_Model> GetUserList();
        ObservableCollection<sys_user_Model> GetUserListWithAll();
        sys_user_Model GetSysUserModelByID(string userid);
        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        sys_user_Model GetSysUserModelByRFID(string Code);
        /// <summary>
        /// Number of users that have an RFID card bound.
        /// </summary>
        int RFIDUserCount();
        /// <summary>
        /// Binds an RFID card to a user.
        /// </summary>
        BusunessResult UpdateRFID(string userid, string rfid);

        /// <summary>
        /// 获取营业员信息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        sys_user_Model GetSalesUserModelByID(string userid);
    }
}
