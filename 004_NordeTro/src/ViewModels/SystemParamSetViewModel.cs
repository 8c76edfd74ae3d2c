using System;
using System.Collections.Generic;
using System.Reflection;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using NordeTro.Commands;
using NordeTro.UI;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 系统参数与客显/钱箱参数设置
    /// </summary>
    public class SystemParamSetViewModel : BaseViewModel
    {
        private SystemParam m_CurrSystemParam = new SystemParam();
        private CashBoxParam m_CurrCashBoxDownParam = new CashBoxParam();
        private SystemParamSet thisWin;

        public SystemParam CurrSystemParam
        {
            get { return m_CurrSystemParam; }
            set
            {
                m_CurrSystemParam = value;
                RaisePropertyChanged("CurrSystemParam");
            }
        }
        public CashBoxParam CurrCashBoxDownParam
        {
            get { return m_CurrCashBoxDownParam; }
            set
            {
                m_CurrCashBoxDownParam = value;
                RaisePropertyChanged("CurrCashBoxDownParam");
            }
        }

        public IParamBusiness paraBusiness = new ParamBusiness();

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public SystemParamSetViewModel(Action closeAction, Action OkcloseAction, SystemParamSet win)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            thisWin = win;
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(o => BaseClose());
        }

        /// <summary>
        /// 每个属性存为一行参数（code = 属性名）
        /// </summary>
        private static void AddParams(List<t_bi_parameter_Model> list, object param, string type)
        {
            foreach (PropertyInfo pro in param.GetType().GetProperties())
            {
                object o = pro.GetValue(param, null);
                if (o != null)
                {
                    t_bi_parameter_Model recdAppParam = new t_bi_parameter_Model();
                    recdAppParam.sid = CommBusiness.GetSID();
                    recdAppParam.spid = CommBusiness.GetSPID();
                    recdAppParam.code = pro.Name;
                    recdAppParam.value = o.ToString();
                    recdAppParam.type = type;
                    list.Add(recdAppParam);
                }
            }
        }

        private void okCommand(object obj)
        {
            List<t_bi_parameter_Model> listParam = new List<t_bi_parameter_Model>();
            AddParams(listParam, CurrSystemParam, Constants.SYS_PARAMETER);
            AddParams(listParam, CurrCashBoxDownParam, Constants.SYS_sysCashBoxParam);
            DBBusiness.ParamBusiness.UpdateParameter(listParam);
            paraBusiness.LoadSystemParameter(CommBusiness.GetSID(), Program.systemParam);
            paraBusiness.LoadsysCashBoxScreenParameter(CommBusiness.GetSID(), Program.sysCashBoxScreenParam);
            BaseOkClose();
        }
    }
}
