using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;

namespace NorleRio.UI
{
    /// <summary>
    /// LogLoading.xaml 的交互逻辑：联网登录后下载资料（1 增量，0 全部），完成后打开主界面
    /// </summary>
    public partial class LogLoading : Window
    {
        private BackgroundWorker BWLoading = new BackgroundWorker();
        private IUpdateDataBusiness updateDataBusiness = new UpdateDataBusiness();
        private bool incrementUpdate;

        public LogLoading(int increment)
        {
            InitializeComponent();
            incrementUpdate = increment == 1;
            BWLoading.WorkerReportsProgress = true;
            BWLoading.DoWork += BWLoading_DoWork;
            BWLoading.ProgressChanged += (s, e) => { pbLoad.Value = e.ProgressPercentage; txtTips.Text = e.UserState as string; };
            BWLoading.RunWorkerCompleted += BWLoading_RunWorkerCompleted;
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

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            BWLoading.RunWorkerAsync(incrementUpdate);
        }

        private void BWLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            bool inc = (bool)e.Argument;
            List<KeyValuePair<string, Action<bool>>> tables = GetTables();
            for (int i = 0; i < tables.Count; i++)
            {
                BWLoading.ReportProgress(i * 100 / tables.Count, (inc ? "正在增量下载" : "正在全部下载") + tables[i].Key + "...");
                try
                {
                    tables[i].Value(inc);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("下载" + tables[i].Key + "异常:" + ex.Message);
                }
            }
            BWLoading.ReportProgress(100, "数据下载完成");
        }

        private void BWLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Program.main = new PosMain();
            Program.main.Show();
            Close();
        }
    }
}
