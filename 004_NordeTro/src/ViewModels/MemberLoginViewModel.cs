/*
 * Looks up a member from an entered or scanned code and checks the card's status and expiry. When
 * the check passes, the record is kept in Member and the window closes through BaseOkClose.
 * OKCommand calls MemberLogin, which rejects blank input and then calls GetMember. GetMember
 * returns -1 after showing a message or when a selection dialog is cancelled, and 1 otherwise, and
 * only a non-negative result closes the window. When the system is online, an exact-code query
 * first resolves the code to a vipid and vipno, and the main list query then uses them. The
 * constructor sets KeyBoardEnable from CommBusiness.SelfVipNotInputNo.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;
using System;
using System.Collections.Generic;
using SeviceLayer;
using NordeTro.Commands;
using NordeTro.UI;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 会员登录
    /// </summary>
    public class MemberLoginViewModel : BaseViewModel
    {

        #region 公共属性声明

        /// <summary>
        /// 输入编号
        /// </summary>
        private string m_InputCode = "";
        /// <summary>
        /// Bound input; MemberLogin and GetMember read whatever value the view last pushed when the
        /// command runs.
        /// </summary>
        public virtual string InputCode
        {

            get { return m_InputCode; }
            set
            {
                m_InputCode = value;
                RaisePropertyChanged("InputCode");
            }
        }

        //UI--->Load会员资料
        public MemberInfoModel Member;

        //键盘虚拟可用
        private bool m_KeyBoardEnable;
        public virtual bool KeyBoardEnable
        {

            get { return m_KeyBoardEnable; }
            set
            {
                m_KeyBoardEnable = value;
                RaisePropertyChanged("KeyBoardEnable");
            }
        }

        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }

        #endregion

        #region 构造
        public MemberLoginViewModel(Action closeAction, Action OkcloseAction
            )
        {
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);

            //判断是否允许自助会员号

            if (String.IsNullOrWhiteSpace(CommBusiness.SelfVipNotInputNo))
            {
                KeyBoardEnable = false;
            }
            else
            {
                KeyBoardEnable = CommBusiness.SelfVipNotInputNo == "0";
            }

            // These are base-class fields; this class itself only calls BaseClose and BaseOkClose.
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;

        }
        #endregion

        #region 公共方法
        private void okCommand(object obj)
        {
            MemberLogin();
        }

        private void closeCommand(object obj)
        {
            this.BaseClose();
        }

        /// <summary>
        /// 会员登录
        /// </summary>
        public void MemberLogin()
        {
            // Whitespace counts as empty, so input of "  " shows the warning and leaves the window
            // open.
            if (String.IsNullOrWhiteSpace(InputCode))
            {
                CMessageBox.Show(Constants.MemberCardEmptyWarning);
                return;
            }

            #region 获取登录的会员档案

            // GetMember has already shown its own message, so this path simply returns without
            // closing.
            if (GetMember(InputCode) < 0)
            {
                return;
            }

            #endregion

            this.BaseOkClose();
        }


        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <returns></returns>
        public int GetMember(string code)
        {
            bool queryVip = false;
            string vipno = "";
            // The test is > 0 rather than >= 0, so a code that starts with "&" is kept whole. For
            // example, "12345&x=9" is cut to "12345".
            if (code.IndexOf("&") > 0)
            {
                //会员二维码带附加参数时，截取&之前的部分
                code = code.Substring(0, code.IndexOf("&"));
            }

            // Offline, queryVip stays false and vipno stays empty, so GetMemberList receives the
            // trimmed code as it stands.
            if (CommBusiness.systemParam.IsOnline)
            {
                List<MemberInfoModel> vips = memberBusiness.QueryVIPByCodeAccurately(code);
                // If the exact lookup finds nothing, queryVip stays false and the code passes on
                // unchanged.
                if (vips != null && vips.Count() > 0)
                {
                    if (vips.Count() > 1)
                    {
                        MemberSelect select = new MemberSelect(vips);
                        bool? boo = select.ShowDialog();
                        // Only an explicit false cancels. If the dialog returns anything else but
                        // no row is picked, code and vipno keep their earlier values while
                        // queryVip is still set to true.
                        if (boo == false)
                        {
                            return -1;
                        }
                        else
                        {
                            if (select.CurrentDetail != null)
                            {
                                code = select.CurrentDetail.vipid;
                                vipno = select.CurrentDetail.vipno;
                            }
                        }
                    }
                    else
                    {
                        code = vips[0].vipid;
                        vipno = vips[0].vipno;
                    }
                    queryVip = true;
                }
            }

            // The literal arguments pass as they stand; on success Data is cast to a list of
            // MemberInfoModel.
            BusunessResult result = memberBusiness.GetMemberList(code, "1", "50", true, queryVip, vipno,false);
            if (!result.Success)
            {
                CMessageBox.Show(result.Message);
                return -1;
            }

            List<Models.DBModels.MemberInfoModel> membInfoLst = result.Data as List<Models.DBModels.MemberInfoModel>;

            // An empty list means no member matched the code.
            if (membInfoLst.Count <= 0)
            {
                CMessageBox.Show(Constants.MemberInvalidWarning);
                return -1;
            }

            // With several matches the user picks one. If the dialog is not cancelled but no row
            // is chosen, Member keeps whatever value it held before this call.
            if (membInfoLst.Count > 1)
            {
                MemberSelect select = new MemberSelect(membInfoLst);
                bool? boo = select.ShowDialog();
                if (boo == false)
                {
                    return -1;
                }
                else
                {
                    if (select.CurrentDetail != null)
                    {
                        Member = select.CurrentDetail;
                    }
                }
            }
            else
            {
                Member = membInfoLst[0];
            }

            if (Member != null)
            {
                // Any cardstatus other than 1 rejects the card. Member is cleared so that no
                // rejected record stays visible to callers.
                if (Member.cardstatus != 1)
                {
                    CMessageBox.Show(Constants.MemberStatusInvalid);
                    Member = null;
                    return -1;
                }
                // Expiry applies only when validflag is 1. A null or default DateTime validdate
                // means no limit. The comparison uses CommBusiness.GetNow, so a validdate earlier
                // than that time rejects the card.
                if (Member.validflag == 1)
                {
                    if (Member.validdate != null && Member.validdate != new DateTime())
                    {
                        DateTime now = CommBusiness.GetNow();
                        if (now > Member.validdate)
                        {
                            CMessageBox.Show(Constants.MemberValidWarning);
                            Member = null;
                            return -1;
                        }
                    }
                }
            }

            // A result of 1 also covers the case where Member stayed null because nothing was
            // selected.
            return 1;
        }

        #endregion
    }
}
