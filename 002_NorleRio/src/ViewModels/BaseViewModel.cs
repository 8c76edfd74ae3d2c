using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using ElecGetWeight.BaseGetWeight;
using ElecGetWeight.IBaseGetWeight;
using Models;
using System;
using System.Windows;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 页面视图模型基类
    /// </summary>
    public class BaseViewModel : NotificationObject
    {
        #region 指令
        /// <summary>
        /// viewmodel关闭
        /// </summary> 
        public Action _closeAction;
        /// <summary>
        /// 判定ok关闭页面
        /// </summary>
        public Action _OkcloseAction;
        #endregion

        #region 业务接口对象
        /// <summary>
        /// 电子标签队列
        /// </summary>
        public ILabelDBBusiness labelDBBusiness = new LabelDBBusiness();

        public ICompareSynBusiness comparmSynBusiness = new CompareSynBusiness();

        /// <summary>
        /// The login business
        /// </summary>
        public ILoginBusiness loginBusiness = new LoginBusiness();

        /// <summary>
        /// The product business
        /// </summary>
        public IProductDBBusiness productBusiness = new ProductDBBusiness();

        /// <summary>
        /// The sys user business
        /// </summary>
        public ISysUserBusiness sysUserBusiness = new SysUserBusiness();

        /// <summary>
        /// The update data business
        /// </summary>
        public IUpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();

        /// <summary>
        /// 电子秤下传、导出（用登录后加载的电子秤参数）
        /// </summary>
        public IElecGetWeightUnit electronicBusiness = new ElecGetWeightUnit(Program.sysElecParam);
        #endregion

        public void BaseClose()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_closeAction != null)
                {
                    _closeAction();
                }
            }));
        }

        /// <summary>
        /// 判定ok页面
        /// </summary>
        public void BaseOkClose()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_OkcloseAction != null)
                {
                    _OkcloseAction();
                }
            }));
        }
    }
}
