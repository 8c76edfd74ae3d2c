using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NorleRio.ViewModels;

namespace NorleRio.UI
{
    /// <summary>
    /// ElecDownParamSet.xaml 的交互逻辑：手工传秤（勾选商品下传、导出、按调价单下传、保质期）
    /// </summary>
    public partial class ElecDownParamSet : UserControl
    {
        private ElecDownParamSetViewModel vm;

        public ElecDownParamSet()
        {
            InitializeComponent();
            vm = new ElecDownParamSetViewModel(LoadElecProduct, null);
            this.DataContext = vm;
        }

        /// <summary>
        /// 第一次打开商品下传页时加载电子秤商品（称重、计件商品）。
        /// 视图模型构造完成后才执行，构造时会先清空商品列表。
        /// </summary>
        private void LoadElecProduct()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                string order = vm.CurrElecDownParam.ElecDownLoadSort == "1" ? " order by  a.createtime desc " : " order by  a.barcode ";
                DataTable dt;
                if (CommBusiness.systemParam.DigitalScaleProSpecElecFlag == "1")
                {
                    dt = vm.productBusiness.GetElecProductDataBySpec(@" and (a.pricetype = 2 or a.pricetype = 3 or a.pricingtype = 2 or a.pricingtype = 3)  ", order);
                }
                else
                {
                    dt = vm.productBusiness.GetElecProductData(@" and (a.pricetype = 2 or a.pricetype = 3)  ", order);
                }
                ObservableCollection<t_bi_product_Model> list = new ObservableCollection<t_bi_product_Model>();
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        t_bi_product_Model item = vm.productBusiness.DataRowToModel<t_bi_product_Model>(row);
                        item.oldvalidday = item.validday;
                        item.specid = item.barcode;
                        list.Add(item);
                    }
                }
                vm.CurrProdDownList = list;
                vm.CurrShowProdDownList = list;
            }));
        }

        private void cbAll_Click(object sender, RoutedEventArgs e)
        {
            if (vm.CurrShowProdDownList == null)
            {
                return;
            }
            foreach (var item in vm.CurrShowProdDownList)
            {
                item.IsSelected = cbAll.IsChecked == true;
            }
        }
    }
}
