/*
 * Code-behind for the system parameter settings window. It creates the view model, giving it close
 * and confirm callbacks and this window, and exposes that view model through a public field. When
 * the window has loaded, it asks the view model's business object to load the system and cash-box
 * screen parameters into the view model's own parameter objects.
 */
using ComBusinessLayer.BaseBusiness;
using NordeTro.ViewModels;
using log4net;
using Models.DBModels;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// SystemParamSet.xaml 的交互逻辑
    /// </summary>
    public partial class SystemParamSet : BaseWindow
    {
        public SystemParamSetViewModel SystemParamSetSV;
        public SystemParamSet()
        {
            InitializeComponent();
            SystemParamSetSV = new SystemParamSetViewModel(Close, OkClose, this);
            this.DataContext = SystemParamSetSV;

            this.Loaded += SystemParamSet_Loaded;
        }

        /// <summary>
        /// Loading runs on Loaded, after the data context is set. Both calls use the same ID from
        /// CommBusiness.GetSID().
        /// </summary>
        void SystemParamSet_Loaded(object sender, RoutedEventArgs e)
        {
            //绑定数据
            SystemParamSetSV.paraBusiness.LoadSystemParameter(CommBusiness.GetSID(),SystemParamSetSV.CurrSystemParam);
            SystemParamSetSV.paraBusiness.LoadsysCashBoxScreenParameter(CommBusiness.GetSID(), SystemParamSetSV.CurrCashBoxDownParam);
        }
    }
}
