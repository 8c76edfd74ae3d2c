using Models.DBModels;
using NordeTro.ViewModels;

namespace NordeTro.UI
{
    /// <summary>
    /// PayIssueMember.xaml 的交互逻辑：付费开卡
    /// </summary>
    public partial class PayIssueMember : BaseWindow
    {
        public PayIssueMember(t_vip_type_Model vipType, string mobile)
        {
            InitializeComponent();
            this.DataContext = new PayIssueMemberViewModel(Close, OkClose, () => Focus(), vipType, mobile);
        }
    }
}
