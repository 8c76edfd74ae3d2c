using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 数据下载 / 上传界面：登录后自动下载基础数据，或手工增量、全量下载、上传单据与日志
    /// </summary>
    public class LogLoadingViewModel : BaseViewModel
    {
        private int m_LoadProgress = 0;
        private string m_Tips = "";
        private Visibility m_ButtonVisibility = Visibility.Collapsed;
        private bool logLoading;
        private BackgroundWorker BWLoading;

        public int LoadProgress
        {
            get { return m_LoadProgress; }
            set
            {
                m_LoadProgress = value;
                RaisePropertyChanged("LoadProgress");
            }
        }

        public string Tips
        {
            get { return m_Tips; }
            set
            {
                m_Tips = value;
                RaisePropertyChanged("Tips");
            }
        }

        public Visibility ButtonVisibility
        {
            get { return m_ButtonVisibility; }
            set
            {
                m_ButtonVisibility = value;
                RaisePropertyChanged("ButtonVisibility");
            }
        }

        public DelegateCommand NewChangeCommand { get; set; }
        public DelegateCommand AllChangeCommand { get; set; }
        public DelegateCommand UpLoadCommand { get; set; }
        public DelegateCommand UpLoadLogCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        /// <summary>
        /// 自助收银要用的基础数据表
        /// </summary>
        private List<KeyValuePair<string, Action<bool>>> GetTables()
        {
            List<KeyValuePair<string, Action<bool>>> list = new List<KeyValuePair<string, Action<bool>>>();
            list.Add(new KeyValuePair<string, Action<bool>>("商品", inc => updateDataBusiness.UpdateData<t_bi_product_Model>("t_bi_product", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("商品条码", inc => updateDataBusiness.UpdateData<t_bi_product_barcode_Model>("t_bi_product_barcode", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("商品类别", inc => updateDataBusiness.UpdateData<t_bi_type_Model>("t_bi_type", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("支付方式", inc => updateDataBusiness.UpdateData<t_payway_info_Model>("t_bi_payway", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("用户", inc => updateDataBusiness.UpdateData<sys_user_Model>("sys_user", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("快捷键", inc => updateDataBusiness.UpdateData<t_shortcutkey_Model>("t_shortcutkey", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("会员类型", inc => updateDataBusiness.UpdateData<t_vip_type_Model>("t_vip_type", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("促销", inc => PromotionService.SynPromotionData()));
            return list;
        }

        public LogLoadingViewModel(Action closeAction, Action OkcloseAction, bool logloading, int increment)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            logLoading = logloading;
            NewChangeCommand = new DelegateCommand(o => StartLoading(true));
            AllChangeCommand = new DelegateCommand(o => StartLoading(false));
            UpLoadCommand = new DelegateCommand(upLoadCommand);
            UpLoadLogCommand = new DelegateCommand(upLoadLogCommand);
            CloseCommand = new DelegateCommand(o => BaseClose());

            BWLoading = new BackgroundWorker();
            BWLoading.WorkerReportsProgress = true;
            BWLoading.DoWork += BWLoading_DoWork;
            BWLoading.ProgressChanged += BWLoading_ProgressChanged;
            BWLoading.RunWorkerCompleted += BWLoading_RunWorkerCompleted;

            if (logLoading)
            {
                StartLoading(increment == 1);
            }
            else
            {
                ButtonVisibility = Visibility.Visible;
            }
        }

        private void StartLoading(bool incrementUpdate)
        {
            if (BWLoading.IsBusy)
            {
                return;
            }
            LoadProgress = 0;
            Tips = incrementUpdate ? "正在增量下载数据..." : "正在全部下载数据...";
            BWLoading.RunWorkerAsync(incrementUpdate);
        }

        private void BWLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            bool incrementUpdate = (bool)e.Argument;
            List<KeyValuePair<string, Action<bool>>> tables = GetTables();
            for (int i = 0; i < tables.Count; i++)
            {
                BWLoading.ReportProgress(i * 100 / tables.Count, "正在下载" + tables[i].Key + "...");
                try
                {
                    tables[i].Value(incrementUpdate);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("下载" + tables[i].Key + "异常:" + ex.Message);
                }
            }
            PromotionService.LoadPromotion();
            BWLoading.ReportProgress(100, "数据下载完成");
        }

        private void BWLoading_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            LoadProgress = e.ProgressPercentage;
            Tips = e.UserState as string;
        }

        private void BWLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Tips = "下载异常：" + e.Error.Message;
                Log4NetService.NotesToFile(Tips);
            }
            if (logLoading)
            {
                BaseOkClose();
            }
        }

        private void upLoadCommand(object obj)
        {
            Tips = "正在上传单据...";
            payBusiness.UploadSaleBill(false);
            int count = masterDB.GetNeedUpLoadCount();
            Tips = count > 0 ? "还有" + count + "笔单据未上传" : "单据上传完成";
        }

        private void upLoadLogCommand(object obj)
        {
            ClientSynBusiness.SynSysLog("PC自助收银", "终端[" + CommBusiness.GetMachNo() + "]上传日志");
            Tips = "日志上传完成";
        }
    }
}
