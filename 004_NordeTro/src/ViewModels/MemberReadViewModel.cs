/*
 * Holds the bound state of a member-card read dialog and decides whether the Ok button may confirm
 * the loaded member. The constructor stores the read type, add-money flag, amount, fast-pay
 * delegate and status-check flag in private fields, and of these only checkMemberStatus is read in
 * this class. Member is a notifying property that this class never assigns itself. BtCloseCommand
 * routes on the clicked button's Name: "keyClose" closes the window, and "keyOk" checks Member and
 * then calls BaseOkClose.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using System;
using SeviceLayer;
using System.Windows.Controls;
using NordeTro.UI;
using NordeTro.Commands;
using System.Windows.Threading;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 会员登录
    /// </summary>
    public class MemberReadViewModel : BaseViewModel
    {

        #region 公共属性声明
        //会员实体
        private Models.DBModels.MemberInfoModel m_Member;
        /// <summary>
        /// Default window title; the setter raises a change so that a new title appears in the
        /// bound view.
        /// </summary>
        private string m_WinTitile = "读取会员卡";
        public string WinTitile
        {

            get { return m_WinTitile; }
            set
            {
                m_WinTitile = value;
                RaisePropertyChanged("WinTitile");
            }
        }
        public Models.DBModels.MemberInfoModel Member
        {

            get { return m_Member; }
            set
            {
                m_Member = value;
                RaisePropertyChanged("Member");
            }
        }

        private string m_InputCode;

        public string InputCode
        {
            get
            {
                return m_InputCode;
            }

            set
            {
                m_InputCode = value;
                RaisePropertyChanged("InputCode");
            }
        }

        /// <summary>
        /// Public counters and flags, reset in the constructor; this class does not read them
        /// afterwards.
        /// </summary>
        public int isuccessReadNums = 0; //成功读卡总次数
        public bool iShowFlag;

        /// <summary>
        /// Set by the field initializer to the local time at which the instance is built.
        /// </summary>
        private DateTime inputStartTime = System.DateTime.Now;

        /// <summary>
        /// Never changed in this class.
        /// </summary>
        private bool isReading = false;  //是否正在读卡
        private bool showAddMoney;

        private Decimal chkPayAmt;

        public bool isMemberPay;
        private bool checkMemberStatus;

        private DelegateMemberReadFastPayHander MemberPay;
        private EnumMemberReadType enumMemberType;

        public DelegateCommand CloseCommand { get; set; }

        public DelegateCommand BtCloseCommand { get; set; }

        public DelegateCommand KeyDownCommand { get; set; }

        public DelegateCommand TextChangedCommand { get; set; }


        #endregion


        #region 构造

        public MemberReadViewModel(Action closeAction, Action OkcloseAction
            , EnumMemberReadType enumType, bool show, Decimal amt, DelegateMemberReadFastPayHander _memberPay,bool _checkStatus
            ) 
        {
            // Each command wraps a private handler. CloseCommand closes the window without any
            // check.
            CloseCommand = new DelegateCommand(Closecommand);
            BtCloseCommand = new DelegateCommand(BtClosecommand);
            KeyDownCommand = new DelegateCommand(KeyDownCommandEvent);

            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            isuccessReadNums = 0;
            iShowFlag = true;
            enumMemberType =enumType;
            showAddMoney=show;
            chkPayAmt =amt;
            MemberPay = _memberPay;
            checkMemberStatus = _checkStatus;
        }


        #endregion

        #region 会员读取
        
        private void KeyDownCommandEvent(object obj)
        {

        }
        
        private void Closecommand(object obj)
        {
            this.BaseClose();
        }

        private void BtClosecommand(object obj)
        {
            // The command parameter must be the clicked Button. Any other object, including null,
            // is ignored.
            Button button = obj as Button;
            if (button != null)
            {
                // Routing depends on the button's Name in the view, so renaming "keyClose" or
                // "keyOk" silently disables that path.
                if (button.Name == "keyClose")
                {
                    this.BaseClose();
                }
                else if (button.Name == "keyOk")
                {
                    // With no member loaded, keyOk does nothing and the window stays open.
                    if (Member != null)
                    {
                        // When the constructor's status flag is false, any loaded member is
                        // accepted with no expiry or status check.
                        if (checkMemberStatus)
                        {
                            // Expiry is checked before card status, which is the reverse of the
                            // login view, so this order decides which message appears when both
                            // fail. Member is not cleared on failure.
                            if (Member.validflag == 1)
                            {
                                if ((Member.validdate != null) && (Member.validdate != new DateTime()))
                                {
                                    System.DateTime now = CommBusiness.GetNow();
                                    if (now > Member.validdate)
                                    {
                                        CommControls.CMessageBox.CMessageBox.Show(Constants.MemberValidWarning);
                                        return;
                                    }
                                }
                            }
                            // Any cardstatus other than 1 blocks confirmation.
                            if (Member.cardstatus != 1)
                            {
                                CommControls.CMessageBox.CMessageBox.Show(Constants.MemberStatusInvalid);
                                return;
                            }
                        }
                        this.BaseOkClose();
                    }
                }
                
            }
        }
        #endregion
    }
}
