/*
 * Opens the payment method dialog by passing the member, amount, quantity and discount amount to
 * SelectPaywayViewModel along with Close and OkClose, and may speak a voice prompt once the window
 * has loaded.
 */
using NordeTro.ViewModels;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.UI
{
    /// <summary>
    /// SelectPayway.xaml 的交互逻辑
    /// </summary>
    public partial class SelectPayway : BaseWindow
    {
        public SelectPayway(MemberInfoModel member,decimal amt,decimal qty, decimal favamt)
        {
            InitializeComponent();
            this.DataContext = new SelectPaywayViewModel(this.Close, this.OkClose, member, amt,qty, favamt);
            this.Loaded += SelectPayway_Loaded;
        }

        private void SelectPayway_Loaded(object sender, RoutedEventArgs e)
        {
            // The prompt plays only when the flag is exactly "1" and prompt text is set; the text
            // itself is not passed here.
            if (CommBusiness.systemParam.SelfPaywayPlayVoice == "1")
            {
                if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.SelfPaywayPlayVoiceText))
                {
                    PlayVoice.SelfSpeak(EnumSelfPlayVoiceType.SelectPayay); 
                }
            }
        }
    }
}
