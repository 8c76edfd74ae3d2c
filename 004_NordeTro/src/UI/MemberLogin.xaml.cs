using System.Windows;
using NordeTro.ViewModels;

namespace NordeTro.UI
{
    /// <summary>
    /// MemberLogin.xaml 的交互逻辑：刷卡 / 扫码 / 手机号识别会员
    /// </summary>
    public partial class MemberLogin : BaseWindow
    {
        public MemberLogin()
        {
            InitializeComponent();
            this.DataContext = new MemberLoginViewModel(Close, OkClose);
            this.Loaded += (s, e) => txtInput.Focus();
        }
    }
}
