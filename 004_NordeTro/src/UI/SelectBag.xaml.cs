/*
 * Shows a dialog of shopping bags built from the small, medium and large bag codes in
 * Program.systemParam and lets the customer pick one. On load, each configured code becomes a sale
 * detail line tagged S, M or L and is rendered with bagTemplate. A click selects that line, stores
 * it in CurrentBag, sends a dispenser command when an out-pack port is configured, and closes with
 * DialogResult true. CloseCommand closes without a result.
 */
using NordeTro.Commands;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace NordeTro.UI
{
    /// <summary>
    /// SelectBag.xaml 的交互逻辑
    /// </summary>
    public partial class SelectBag : BaseWindow
    {
        public SelectBag()
        {
            InitializeComponent();
            // CloseCommand is assigned before DataContext is set, because the property raises no
            // change notice and bindings read it when the DataContext is applied.
            CloseCommand = new DelegateCommand(closeCommand);
            this.DataContext = this;
        }

        List<t_sale_detail_Model> bagList; //购物袋列表
        public DelegateCommand CloseCommand { get; set; }
        /// <summary>
        /// 当前选中的购物袋
        /// </summary>
        public t_sale_detail_Model CurrentBag;

        /// <summary>
        /// 购物袋相关事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            IDetailBusiness bll = new DetailBusiness();
            bagList = new List<t_sale_detail_Model>();
            // Codes are checked in S, M, L order, which is also the order the bags appear in
            // OrderPanel; a blank code or a null lookup result leaves that size out.
            if (!string.IsNullOrWhiteSpace(Program.systemParam.Smallbag))
            {
                var s = bll.BagToSaleDetail(Program.systemParam.Smallbag.Trim(), "S");
                if (s != null)
                {
                    bagList.Add(s);
                }
            }
            if (!string.IsNullOrWhiteSpace(Program.systemParam.Mediumbag))
            {
                var s = bll.BagToSaleDetail(Program.systemParam.Mediumbag.Trim(), "M");
                if (s != null)
                {
                    bagList.Add(s);
                }
            }
            if (!string.IsNullOrWhiteSpace(Program.systemParam.Largebag))
            {
                var s = bll.BagToSaleDetail(Program.systemParam.Largebag.Trim(), "L");
                if (s != null)
                {
                    bagList.Add(s);
                }
            }

            foreach (var item in bagList)
            {
                UserControl Bag = new UserControl();
                // The model is stored as Content so the click handler can cast it back from the
                // sender.
                Bag.Content = item;
                //设置数据模板
                Bag.ContentTemplate = (DataTemplate)this.FindResource("bagTemplate");
                //购物袋点击事件
                Bag.MouseLeftButtonUp += Bag_MouseLeftButtonUp;
                //添加到列表
                this.OrderPanel.Children.Add(Bag);
            }
        }


        /// <summary>
        /// 购物袋点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bag_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //首先取消上一个的选中
            if (CurrentBag != null)
            {
                // Clearing the previous selection first keeps at most one bag marked; clicking the
                // same bag again just marks it again.
                CurrentBag.IsSelected = false;
            }
            CurrentBag = (t_sale_detail_Model)(sender as UserControl).Content;
            if (CurrentBag != null)
            {
                //配置了出袋机串口时发送出袋指令
                if (CommBusiness.GetOutPackComPort() != "NONE")
                {
                    // The bag type tag set during loading picks the command number sent to the
                    // dispenser.
                    if (CurrentBag.bagtype == "S")
                    {
                        OutPutPackageService.SendOutPackCMD(1);
                    }
                    if (CurrentBag.bagtype == "M")
                    {
                        OutPutPackageService.SendOutPackCMD(2);
                    }
                    if (CurrentBag.bagtype == "L")
                    {
                        OutPutPackageService.SendOutPackCMD(2);
                    }
                }
              
                CurrentBag.IsSelected = true;
                OKClose();
            }
        }

        /// <summary>
        /// 关闭弹窗
        /// </summary>
        /// <param name="SelectedItem">传入的对象</param>
        private void closeCommand(object SelectedItem)
        {
            this.Close();
        }

        private void OKClose()
        {
            // Setting DialogResult to true tells the caller a bag was chosen; WPF only allows this
            // on a window opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }
    }
}
