using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NordeTro.Commands;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 选择支付方式。paywayType 对应 PosMainViewModel.ZMPay 的分支：
    /// 1 微信刷脸，2 扫码（微信/支付宝/银联），3 会员卡，4 仅条码，5 钉钉，6 收银通，7 优惠券，8 其他
    /// </summary>
    public class SelectPaywayViewModel : BaseViewModel
    {
        public int paywayType = 0;
        public PaywayinfoModel paywayModel;

        private ObservableCollection<PaywayinfoModel> m_PaywayList = new ObservableCollection<PaywayinfoModel>();
        private MemberInfoModel m_Member;
        private decimal m_PayAmt;
        private decimal m_PayQty;
        private decimal m_FavAmt;
        private Visibility m_FacePayVisibility = Visibility.Collapsed;

        public ObservableCollection<PaywayinfoModel> PaywayList
        {
            get { return m_PaywayList; }
            set
            {
                m_PaywayList = value;
                RaisePropertyChanged("PaywayList");
            }
        }
        public MemberInfoModel Member
        {
            get { return m_Member; }
            set
            {
                m_Member = value;
                RaisePropertyChanged("Member");
            }
        }
        public decimal PayAmt
        {
            get { return m_PayAmt; }
            set
            {
                m_PayAmt = value;
                RaisePropertyChanged("PayAmt");
            }
        }
        public decimal PayQty
        {
            get { return m_PayQty; }
            set
            {
                m_PayQty = value;
                RaisePropertyChanged("PayQty");
            }
        }
        public decimal FavAmt
        {
            get { return m_FavAmt; }
            set
            {
                m_FavAmt = value;
                RaisePropertyChanged("FavAmt");
            }
        }
        public Visibility FacePayVisibility
        {
            get { return m_FacePayVisibility; }
            set
            {
                m_FacePayVisibility = value;
                RaisePropertyChanged("FacePayVisibility");
            }
        }

        public DelegateCommand SelectPaywayCommand { get; set; }
        public DelegateCommand FacePayCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public SelectPaywayViewModel(Action closeAction, Action OkcloseAction, MemberInfoModel member, decimal amt, decimal qty, decimal favamt)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            Member = member;
            PayAmt = amt;
            PayQty = qty;
            FavAmt = favamt;
            SelectPaywayCommand = new DelegateCommand(selectPaywayCommand);
            FacePayCommand = new DelegateCommand(facePayCommand);
            CloseCommand = new DelegateCommand(o => BaseClose());
            //抹零不在自助端选择
            PaywayList = new ObservableCollection<PaywayinfoModel>(payBusiness.GetPaywayinfolist().Where(c => c.payid != Constants.PAY_REMOVEZERO));
            sys_store_Model store = Program.systemParam == null ? null : Program.systemParam.StoreInfo;
            if (store != null && !string.IsNullOrWhiteSpace(store.wxfacespappid))
            {
                FacePayVisibility = Visibility.Visible;
            }
            base.baseRunOverTime(Program.systemParam == null ? "" : Program.systemParam.SelfOverTimeByShopping);
        }

        /// <summary>
        /// 由支付方式编号得到结算分支
        /// </summary>
        public static int GetPaywayType(PaywayinfoModel pay)
        {
            if (pay.payid == Constants.PAY_WECHAT || pay.payid == Constants.PAY_ALIPAY || pay.payid == Constants.PAY_UNIONPAY)
            {
                return 2;
            }
            if (pay.payid == Constants.PAY_MEMBERCARD)
            {
                return 3;
            }
            if (pay.payid == Constants.PAY_DINGDINGPAY)
            {
                return 5;
            }
            if (pay.payid == Constants.PAY_SHIXINTONG)
            {
                return 6;
            }
            if (pay.payid == Constants.PAY_FAVOURABLE)
            {
                return 7;
            }
            return 8;
        }

        private void selectPaywayCommand(object obj)
        {
            PaywayinfoModel pay = obj as PaywayinfoModel;
            if (pay == null)
            {
                return;
            }
            paywayModel = pay;
            paywayType = GetPaywayType(pay);
            BaseOkClose();
        }

        private void facePayCommand(object obj)
        {
            string paywayID = string.IsNullOrWhiteSpace(Program.systemParam.FacePayWayID) ? Constants.PAY_WECHAT : Program.systemParam.FacePayWayID;
            paywayModel = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(paywayID);
            paywayType = 1;
            BaseOkClose();
        }
    }
}
