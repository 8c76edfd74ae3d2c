using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ElecGetWeight.BaseGetWeight;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using NorleRio.CommControls.CMessageBox;
using NorleRio.ViewModels;
using SeviceLayer;

namespace NorleRio.UI
{
    /// <summary>
    /// ElecDownSelect.xaml 的交互逻辑：勾选电子秤后把商品下传到这些秤。
    /// 商品为空时取 Program.zmmainVeiwModel 中已选的商品（手工下传）；调价单下传时传入勾选的单据商品。
    /// </summary>
    public partial class ElecDownSelect : Window
    {
        private ObservableCollection<ElecDevItem> elecList;
        private ObservableCollection<t_bi_product_Model> productList;
        private IElecGetWeightUnit electronicBusiness = new ElecGetWeightUnit(Program.sysElecParam);
        private BackgroundWorker BWDown = new BackgroundWorker();

        public ElecDownSelect(ObservableCollection<ElecDevItem> elecDevList, ObservableCollection<t_bi_product_Model> prodList)
        {
            InitializeComponent();
            if (Application.Current.MainWindow != null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
            }
            elecList = elecDevList ?? new ObservableCollection<ElecDevItem>();
            if (prodList != null)
            {
                productList = prodList.Where(c => c.IsSelected == true).ToObservableCollection();
            }
            else if (Program.zmmainVeiwModel != null)
            {
                productList = Program.zmmainVeiwModel.CurrProdSelDownList;
            }
            else
            {
                productList = new ObservableCollection<t_bi_product_Model>();
            }
            dgElec.ItemsSource = elecList;
            txtTips.Text = "勾选要下传的电子秤，共 " + productList.Count + " 个商品";
            BWDown.DoWork += BWDown_DoWork;
            BWDown.RunWorkerCompleted += BWDown_RunWorkerCompleted;
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<ElecDevItem> selList = elecList.Where(c => c.IsSelected).ToObservableCollection();
            if (selList.Count <= 0)
            {
                CMessageBox.Show("您还未选择要下传的电子秤！");
                return;
            }
            if (productList.Count <= 0)
            {
                CMessageBox.Show("您还未选择要下传的商品！");
                return;
            }
            if (BWDown.IsBusy)
            {
                return;
            }
            btnDown.IsEnabled = false;
            txtTips.Text = "正在下传...";
            BWDown.RunWorkerAsync(selList);
        }

        private void BWDown_DoWork(object sender, DoWorkEventArgs e)
        {
            ElecDevItem devModel = new ElecDevItem();
            devModel.subelecformat = Program.sysElecParam.DigitalScaleName;
            e.Result = electronicBusiness.ElecDownLoadProc(devModel, productList, (ObservableCollection<ElecDevItem>)e.Argument, true, false);
        }

        private void BWDown_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnDown.IsEnabled = true;
            if (e.Error != null)
            {
                Log4NetService.ErrorLog("手工下传电子秤异常:" + e.Error.ToString());
                txtTips.Text = "下传失败：" + e.Error.Message;
                return;
            }
            ElecDownloadRet ret = (ElecDownloadRet)e.Result;
            txtTips.Text = ret.DownloadSuccess ? "下传成功" : "下传失败：" + ret.DownloadRetStr;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
