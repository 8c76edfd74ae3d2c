using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;

namespace IxroLix.UI
{
    /// <summary>
    /// DataExchange.xaml 的交互逻辑：从云端增量或全部下载资料（手工，或登录后由 LogLoading 自动）
    /// </summary>
    public partial class DataExchange : Window
    {
        private BackgroundWorker BWLoading = new BackgroundWorker();
        private IUpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();

        /// <summary>
        /// 登录后自动下载时，下载结束要做的事（打开主界面）
        /// </summary>
        private Action loadedAction;

        public DataExchange()
        {
            InitializeComponent();
            if (Application.Current.MainWindow != null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
            }
            InitLoading();
        }

        /// <summary>
        /// 登录后自动下载（LogLoading）：显示后即开始，结束后执行 completed 并关闭
        /// </summary>
        protected DataExchange(bool incrementUpdate, Action completed)
        {
            InitializeComponent();
            loadedAction = completed;
            btnNew.Visibility = Visibility.Collapsed;
            btnAll.Visibility = Visibility.Collapsed;
            btnClose.Visibility = Visibility.Collapsed;
            InitLoading();
            this.ContentRendered += (s, e) =>
            {
                if (!StartLoading(incrementUpdate))
                {
                    LoadedClose();
                }
            };
        }

        private void InitLoading()
        {
            BWLoading.WorkerReportsProgress = true;
            BWLoading.DoWork += BWLoading_DoWork;
            BWLoading.ProgressChanged += (s, e) => { pbLoad.Value = e.ProgressPercentage; txtTips.Text = e.UserState as string; };
            BWLoading.RunWorkerCompleted += (s, e) =>
            {
                btnNew.IsEnabled = true;
                btnAll.IsEnabled = true;
                LoadedClose();
            };
        }

        private void LoadedClose()
        {
            if (loadedAction != null)
            {
                loadedAction();
                Close();
            }
        }

        /// <summary>
        /// 电子标签终端要用的资料表
        /// </summary>
        private List<KeyValuePair<string, Action<bool>>> GetTables()
        {
            List<KeyValuePair<string, Action<bool>>> list = new List<KeyValuePair<string, Action<bool>>>();
            list.Add(new KeyValuePair<string, Action<bool>>("商品", inc => updateDataBusiness.UpdateData<t_bi_product_Model>("t_bi_product", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("商品条码", inc => updateDataBusiness.UpdateData<t_bi_product_barcode_Model>("t_bi_product_barcode", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("商品类别", inc => updateDataBusiness.UpdateData<t_bi_type_Model>("t_bi_type", inc)));
            list.Add(new KeyValuePair<string, Action<bool>>("用户", inc => updateDataBusiness.UpdateData<sys_user_Model>("sys_user", inc)));
            return list;
        }

        private bool StartLoading(bool incrementUpdate)
        {
            if (BWLoading.IsBusy)
            {
                return true;
            }
            if (!updateDataBusiness.IsHttpOnline())
            {
                txtTips.Text = Constants.OfflineExecutionWaning;
                return false;
            }
            btnNew.IsEnabled = false;
            btnAll.IsEnabled = false;
            BWLoading.RunWorkerAsync(incrementUpdate);
            return true;
        }

        private void BWLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            bool incrementUpdate = (bool)e.Argument;
            List<KeyValuePair<string, Action<bool>>> tables = GetTables();
            for (int i = 0; i < tables.Count; i++)
            {
                BWLoading.ReportProgress(i * 100 / tables.Count, (incrementUpdate ? "正在增量下载" : "正在全部下载") + tables[i].Key + "...");
                try
                {
                    tables[i].Value(incrementUpdate);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("下载" + tables[i].Key + "异常:" + ex.Message);
                }
            }
            BWLoading.ReportProgress(100, "数据下载完成");
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            StartLoading(true);
        }

        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            StartLoading(false);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            //下载中不关闭
            e.Cancel = BWLoading.IsBusy;
        }
    }
}
