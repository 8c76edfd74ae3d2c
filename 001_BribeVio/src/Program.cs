using System;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;

namespace BribeVio
{
    /// <summary>
    /// 标签监控程序全局状态（系统参数）、启动加载与退出
    /// </summary>
    public static class Program
    {
        public static SystemParam systemParam;

        /// <summary>
        /// 启动加载：用本地最后登录的门店与操作员（终端程序已登录过）初始化系统参数。
        /// 返回空串为成功，否则为失败原因。
        /// </summary>
        public static string LoadParam()
        {
            string account = CommBusiness.GetLastLoginAccount();
            string code = CommBusiness.GetLastLoginShort();
            string pwd = CommBusiness.GetLastLoginUserPwd();
            ILoginBusiness loginBusiness = new LoginBusiness();
            //标签监控不判断当班
            BusunessResult result = loginBusiness.OffLineLoginData(account, code ?? "", pwd, false);
            if (!result.Success)
            {
                Log4NetService.NotesToFile("标签监控启动失败:" + result.Message);
                return result.Message;
            }
            sys_store_Model loginStore = (sys_store_Model)result.ArrayData[0];
            sys_user_Model loginUser = (sys_user_Model)result.ArrayData[1];
            //实例化公共数据
            CommBusiness.systemParam = new SystemParam();
            CommBusiness.systemParam.StoreInfo = loginStore;
            CommBusiness.systemParam.SysUserModel = loginUser;
            IParamBusiness pb = new ParamBusiness();
            systemParam = pb.InitParameter(loginStore, loginUser);
            IUpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();
            systemParam.IsOnline = updateDataBusiness.IsHttpOnline();
            Log4NetService.NotesToFile("标签监控启动，门店 " + loginStore.name + "，操作员 " + loginUser.name + "，" + (systemParam.IsOnline ? "连网" : "断网"));
            return "";
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public static void Exit()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Application.Current.Shutdown();
            }));
        }
    }
}
