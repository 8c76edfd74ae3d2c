/*
 * Code-behind for a payment-way selection window. It passes the member, the amount and the
 * quantity to a shared payway view model with close and confirm callbacks. Once the window has
 * loaded, it may play a spoken prompt depending on system parameters.
 */
using ComBusinessLayer.BaseBusiness;
using NordeTro.CommControls;
using NordeTro.ViewModels;
using log4net;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows;

namespace NordeTro.UI
{
    /// <summary>
    /// SpecSelectPayway.xaml 的交互逻辑
    /// </summary>
    public partial class SpecSelectPayway : BaseWindow
    {
        public SpecSelectPayway(MemberInfoModel member, decimal amt, decimal qty)
        {
            InitializeComponent();

            // The final argument is fixed at 0 for this window.
            var vm = new SelectPaywayViewModel(Close, OkClose, member, amt, qty, 0);
            this.DataContext = vm;

            this.Loaded += SpecSelectPayway_Loaded;
        }

        void SpecSelectPayway_Loaded(object sender, RoutedEventArgs e)
        {
            // Voice plays only when the flag is exactly "1" and the prompt text is not blank. For
            // example, a flag of "1" with whitespace-only text stays silent.
            if(CommBusiness.systemParam.SelfPaywayPlayVoice == "1"
                  && !string.IsNullOrWhiteSpace(CommBusiness.systemParam.SelfPaywayPlayVoiceText))
            {
                PlayVoice.SelfSpeak(EnumSelfPlayVoiceType.SelectPayay);
            }
        }
    }
}
