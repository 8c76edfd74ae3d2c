/*
 * Backs a settings dialog. The constructor reads feature switches to show or hide sections, loads
 * system parameters into CurrSystemParam and fills the pay way list, and when the ECanTong switch
 * is on it reads the stored activation code and merchant number. The OK command turns every
 * non-null property of CurrSystemParam into a parameter record and saves them all locally. It also
 * sends two of them to the server on a background thread when online, sets the main window's
 * navigation tag and closes through BaseOkClose. Further commands play a voice test and run
 * ECanTong activation and sign-in (key exchange) through CMBPayBusiness.
 */
using ComBusinessLayer;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using log4net;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NordeTro.CommControls.CMessageBox;
using Models;
using NordeTro.Commands;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 语音设置
    /// </summary>
    public class PlayVoiceSettingViewModel : BaseViewModel
    {
        /// <summary>
        /// Filled in place by LoadSystemParameter in the constructor and read by reflection in
        /// okCommand, so each public property of SystemParam becomes one saved parameter code.
        /// </summary>
        private SystemParam m_CurrSystemParam = new SystemParam();
        public SystemParam CurrSystemParam
        {
            get { return m_CurrSystemParam; }
            set { this.m_CurrSystemParam = value; RaisePropertyChanged("CurrSystemParam"); }
        }

        private PaywayinfoModel m_SelectPayWay = new PaywayinfoModel();
        public PaywayinfoModel SelectPayWay
        {
            get { return m_SelectPayWay; }
            set { this.m_SelectPayWay = value; RaisePropertyChanged("SelectPayWay"); }
        }

        /// <summary>
        /// Stays an empty collection if loading the pay way list throws in the constructor.
        /// </summary>
        private ObservableCollection<PaywayinfoModel> m_BindPayWayList = new ObservableCollection<PaywayinfoModel>();
        public ObservableCollection<PaywayinfoModel> BindPayWayList
        {
            get { return m_BindPayWayList; }
            set { this.m_BindPayWayList = value; RaisePropertyChanged("BindPayWayList"); }
        }
        private Visibility m_SpecVisibility = Visibility.Collapsed;
        /// <summary>
        /// 是否显示特殊单位模式
        /// </summary>
        public Visibility SpecVisibility
        {
            get
            {
              
                return m_SpecVisibility;
            }
            set {  this.m_SpecVisibility = value; RaisePropertyChanged("SpecVisibility"); }
        }

        private Visibility m_ShiXinTongVisibility = Visibility.Collapsed;
        /// <summary>
        /// 失信通的开关
        /// </summary>
        public Visibility ShiXinTongVisibility
        {
            get
            {
                return m_ShiXinTongVisibility;
            }
            set { this.m_ShiXinTongVisibility = value; RaisePropertyChanged("ShiXinTongVisibility"); }
        }

        private Visibility m_ECanTongVisibility = Visibility.Collapsed;
        public Visibility ECanTongVisibility
        {
            get { return m_ECanTongVisibility; }
            set { this.m_ECanTongVisibility = value; RaisePropertyChanged("ECanTongVisibility"); }
        }

        private string m_ECanTongActiveCode;
        public string ECanTongActiveCode
        {
            get { return m_ECanTongActiveCode; }
            set { this.m_ECanTongActiveCode = value; RaisePropertyChanged("ECanTongActiveCode"); }
        }

        private string m_ECanTongActiveMerchantID;
        public string ECanTongActiveMerchantID
        {
            get { return m_ECanTongActiveMerchantID; }
            set { this.m_ECanTongActiveMerchantID = value; RaisePropertyChanged("ECanTongActiveMerchantID"); }
        }

        /// <summary>
        /// 1 means the terminal counts as activated; ActionECanTongExchangeKeyCommand refuses to
        /// sign in unless it is 1, and with the ECanTong switch off it keeps its default 0.
        /// </summary>
        private int m_ECanTongActiveFlag;
        public int ECanTongActiveFlag
        {
            get { return m_ECanTongActiveFlag; }
            set { this.m_ECanTongActiveFlag = value; RaisePropertyChanged("ECanTongActiveFlag"); }
        }

        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }
        /// <summary>
        /// 语音音量测试
        /// </summary>
        public DelegateCommand VolumeCommand { get; set; }

        public DelegateCommand ECanTongActiveCommand { get; set; }
        public DelegateCommand ECanTongExchangeKeyCommand { get; set; }
        /// <summary>
        /// Created per instance; the constructor uses it once to load CurrSystemParam.
        /// </summary>
        public IParamBusiness paraBusiness = new ComBusinessLayer.BaseBusiness.ParamBusiness();

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlayVoiceSettingViewModel(Action closeAction, Action OkcloseAction)
        {
            // Feature switches are compared to the string "1"; any other value, including null,
            // collapses the section.
            if (CommBusiness.dingdingStartFlag == "1")
            {
                this.SpecVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.SpecVisibility = System.Windows.Visibility.Collapsed;
            }

            if (CommBusiness.ShiXinTongStartFlag == "1")
            {
                this.ShiXinTongVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.ShiXinTongVisibility = System.Windows.Visibility.Collapsed;
            }

            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            VolumeCommand = new DelegateCommand(volumeCommand);
            ECanTongActiveCommand = new DelegateCommand(ActionECanTongActiveCommand);
            ECanTongExchangeKeyCommand = new DelegateCommand(ActionECanTongExchangeKeyCommand);
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            // Runs after the commands are wired; the properties it fills are the ones okCommand
            // later writes back as parameters.
            paraBusiness.LoadSystemParameter(CommBusiness.GetSID(), CurrSystemParam);

           // Any exception from the pay way query is swallowed, so the dialog still opens, with an
           // empty list.
           try
            {
                BindPayWayList = BaseHelper.ToObservableCollection<PaywayinfoModel>(payBusiness.GetVipAddPayWayList());
            }
            catch 
            {
                
            }


           if (CommBusiness.GetEcantong20241024() == "1")
           {
               ECanTongVisibility = Visibility.Visible;
               ECanTongActiveCode = CMBPayBusiness.GetCDKey();
               ECanTongActiveMerchantID = CMBPayBusiness.GetMerchantID();
               // Activation state is inferred from the stored merchant number alone: a non-blank
               // ID gives 1, blank or null gives 0, and the activation code is not checked.
               if (!string.IsNullOrWhiteSpace(ECanTongActiveMerchantID))
               {
                   ECanTongActiveFlag = 1;
               }
               else
               {
                   ECanTongActiveFlag = 0;
               }
           }
        }

        /// <summary>
        /// 确认按钮事件
        /// </summary>
        private void okCommand(object objpara)
        {
            List<t_bi_parameter_Model> listParam = new List<t_bi_parameter_Model>();
            List<t_bi_parameter_Model> UpLoadSystemParamList = new List<t_bi_parameter_Model>();
            // Every public property of SystemParam is written out, with its property name used as
            // the parameter code.
            PropertyInfo[] props = CurrSystemParam.GetType().GetProperties();
            foreach (PropertyInfo pro in props)
            {
                string _Code = pro.Name;
                string _Value = "";
                object o = pro.GetValue(CurrSystemParam, null);
                // Null properties are skipped, so they are neither saved locally nor uploaded;
                // other values are stored as their ToString text, for example a bool becomes
                // "True".
                if (o != null)
                {
                    _Value = o.ToString();
                    t_bi_parameter_Model recdAppParam = new t_bi_parameter_Model();
                    recdAppParam.sid = CommBusiness.GetSID();
                    recdAppParam.spid = CommBusiness.GetSPID();
                    recdAppParam.code = _Code;
                    recdAppParam.value = _Value;
                    recdAppParam.type = Constants.SYS_PARAMETER;
                    listParam.Add(recdAppParam);

                    //人脸支付方式参数和顾客隐私参数别的页面也需要
                    if (_Code.Equals("VipPrivateProtect") || _Code.Equals("FacePayWayID"))
                    {
                        UpLoadSystemParamList.Add(recdAppParam);
                    }
                }
            }
            // The upload runs on a background STA thread, so saving and closing do not wait for
            // the server, and the thread does not keep the process alive on exit.
            if (Program.systemParam.IsOnline)
            {
                try
                {
                    Thread _thread = new Thread(new ThreadStart(delegate
                    {
                        // Captures UpLoadSystemParamList, which this method does not change after
                        // the thread starts.
                        ClientSynBusiness.UpdateServerParam(UpLoadSystemParamList);
                    }));
                    _thread.SetApartmentState(ApartmentState.STA);
                    _thread.IsBackground = true;
                    _thread.Start();
                }
                catch (Exception ex)
                {
                    // 判断异常Log
                    Log4NetService.NotesToFile(string.Format("自助收银程序上传服务器参数异常：{0}",
                        ex.Message));
                }
            }
            // Example: "1" sets navImgTag to "2"; "0", an empty string or null all set it to "1".
            if (CurrSystemParam.SelfProductAutoModel == "1")
            {
                Program.MainWindowViewModel.navImgTag = "2";
            }
            else
            {
                Program.MainWindowViewModel.navImgTag = "1";
            }
            // The local save happens after the upload thread starts and writes the full list, not
            // only the two uploaded codes.
            ComBusinessLayer.BaseBusiness.DBBusiness.ParamBusiness.UpdateParameter(listParam);


            CommControls.CMessageBox.CMessageBox.ShowOK("保存成功！");

            BaseOkClose();
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }

        private void volumeCommand(object obj)
        {
            int cishu = 1;
            // If parsing fails, TryParse sets cishu to 0, so the initial 1 never survives a failed
            // parse; "3" passes 3 and "abc" passes 0.
            int.TryParse(CurrSystemParam.SelfPlayVoiceVolume, out cishu);
            PlayVoice.SpeakTest(CurrSystemParam.SelfShoppingPlayVoiceText, cishu, CurrSystemParam.AliPayPlayVoiceTwo);
        }

        private void ActionECanTongActiveCommand(object obj)
        {
            // Checks run in order: configuration, then activation code, then merchant number; the
            // first failure shows its message and stops before any activation call.
            if (!CMBPayBusiness.CheckAppConfig())
            {
                CommControls.CMessageBox.CMessageBox.Show("请在后台配置E餐通参数");
                return;
            }

            if (string.IsNullOrWhiteSpace(ECanTongActiveCode))
            {
                CommControls.CMessageBox.CMessageBox.Show("请输入激活码");
                return;
            }
            if (string.IsNullOrWhiteSpace(ECanTongActiveMerchantID))
            {
                CommControls.CMessageBox.CMessageBox.Show("请输入商户号");
                return;
            }

            // Both values are passed exactly as typed in the dialog; only blank or whitespace
            // input was rejected above.
            var _ret = CMBPayBusiness.Active(ECanTongActiveCode, ECanTongActiveMerchantID);
            if (!_ret.Success)
            {
                CommControls.CMessageBox.CMessageBox.Show("激活失败：" + _ret.Message);
                return;
            }
            // Set before sign-in so that, if the automatic key exchange fails, the manual sign-in
            // command still passes its activation check.
            ECanTongActiveFlag = 1;
            //签到
            _ret = CMBPayBusiness.ExchangeKey();
            if (!_ret.Success)
            {
                CommControls.CMessageBox.CMessageBox.Show("已激活，自动签到失败，请尝试手动签到");
                return;
            }
            CommControls.CMessageBox.CMessageBox.ShowOK("激活成功");
            // The flag becomes 1 once activation succeeds in this session, whether or not sign-in succeeds.
            ECanTongActiveFlag = 1;
        }

        private void ActionECanTongExchangeKeyCommand(object obj)
        {
            // Same configuration check as activation, done before the activation flag is tested.
            if (!CMBPayBusiness.CheckAppConfig())
            {
                CommControls.CMessageBox.CMessageBox.Show("请在后台配置E餐通参数");
                return;
            }
            // The flag is 1 only if a merchant number was stored when the dialog opened, or after
            // a successful activation in this session.
            if (ECanTongActiveFlag != 1)
            {
                CommControls.CMessageBox.CMessageBox.Show("当前终端未激活，请先激活");
                return;
            }

            // On failure the message returned by the service is appended to the prompt;
            // ECanTongActiveFlag is left unchanged either way.
            var _ret = CMBPayBusiness.ExchangeKey();
            if (!_ret.Success)
            {
                CommControls.CMessageBox.CMessageBox.Show("签到失败：" + _ret.Message);
                return;
            }
            CommControls.CMessageBox.CMessageBox.ShowOK("签到成功");
        }
    }
}
