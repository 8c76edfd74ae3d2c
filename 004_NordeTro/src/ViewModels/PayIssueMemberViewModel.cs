/*
 * Drives a self-service paid-card issue: the user picks a validity rule and pays through one of
 * two payment buttons, and on success the new member is saved and the dialog closes through
 * BaseOkClose. The constructor loads the rules for the given vip type, preselects the first rule
 * or keeps a placeholder whose validname is "-1", fetches a bill number and the payway for code
 * "01", and sets the amounts from the vip type. ZFBOKCommandEvent and WXOKCommandEvent run the
 * same guards and differ only in payway code, "04" or "03". Both fill Member from the mobile
 * number passed in and call Issue. Issue validates the record, runs MemberAddCheck, takes payment
 * through FinalyPay when PayAmt is positive, and then calls MemberAdd. Each failing step shows a
 * message and returns -1.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using System;
using System.Collections.Generic;
using SeviceLayer;
using NordeTro.Commands;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using NordeTro.CommControls;
using NordeTro.CommControls.CMessageBox;
using NordeTro.UI;
using System.Windows.Threading;
using System.Linq;
using System.Windows;
using Models.DtoModels;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 开卡
    /// </summary>
    public class PayIssueMemberViewModel : BaseViewModel
    {

        #region 公共属性声明

        #region 会员信息


        /// <summary>
        /// Starts as an empty model so the payment handlers can set fields at once; the constructor
        /// also assigns a fresh one.
        /// </summary>
        private Models.DBModels.MemberInfoModel m_Member = new Models.DBModels.MemberInfoModel();
        public Models.DBModels.MemberInfoModel Member
        {

            get { return m_Member; }
            set
            {
                m_Member = value;
                RaisePropertyChanged("Member");
            }
        }

        #endregion

        #region 前端页面显示提示
        /// <summary>
        /// Bound for display only; no method in this class reads or writes it.
        /// </summary>
        private String m_tips = "";

        public String tips
        {

            get { return m_tips; }
            set
            {
                m_tips = value;
                RaisePropertyChanged("tips");
            }
        }
        #endregion

        /// <summary>
        /// Bound for display only. The number actually used for the member is currmobileno.
        /// </summary>
        private String m_linkMobile = "";  //UI绑定变量

        public String linkMobile
        {

            get { return m_linkMobile; }
            set
            {
                m_linkMobile = value;
                RaisePropertyChanged("linkMobile");
            }
        }

        #region 销售人员

        /// <summary>
        /// Left as an empty model and passed to MemberAdd unchanged.
        /// </summary>
        private Models.DBModels.sys_user_Model m_SalesMan = new Models.DBModels.sys_user_Model();
        public Models.DBModels.sys_user_Model SalesMan
        {

            get { return m_SalesMan; }
            set
            {
                m_SalesMan = value;
                RaisePropertyChanged("SalesMan");
            }
        }
        #endregion

        #region 会员类型
        /// <summary>
        /// The chosen rule; its payamt, typeid and validdays feed the amounts, Member.typeid and,
        /// for viptype 2, the validity days.
        /// </summary>
        public t_vip_paidcard_validset_Model CurrentIssueType
        {

            get { return m_CurrentIssueType; }
            set
            {
                m_CurrentIssueType = value;
                RaisePropertyChanged("CurrentIssueType");
            }
        }
        private t_vip_paidcard_validset_Model m_CurrentIssueType;
        #endregion

        #region 增加付费有效期规则选择
        public ObservableCollection<t_vip_paidcard_validset_Model> IssueTypeList
        {

            get { return m_IssueTypeList; }
            set
            {
                m_IssueTypeList = value;
                RaisePropertyChanged("IssueTypeList");
            }
        }
        private ObservableCollection<t_vip_paidcard_validset_Model> m_IssueTypeList;
        /// <summary>
        /// The raw list from the business layer. Null or empty means no rules, which blocks both
        /// payment handlers.
        /// </summary>
        private List<t_vip_paidcard_validset_Model> DataValidSetList;
        #endregion

        private decimal m_PayAmt;
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal PayAmt
        {

            get { return m_PayAmt; }
            set
            {
                m_PayAmt = value;
                RaisePropertyChanged("PayAmt");
            }
        }

        private decimal m_CardAmt;
        /// <summary>
        /// 售卡金额
        /// </summary>
        public decimal CardAmt
        {

            get { return m_CardAmt; }
            set
            {
                m_CardAmt = value;
                RaisePropertyChanged("CardAmt");
            }
        }

        private Models.DBModels.PaywayinfoModel m_Payway = null;
        /// <summary>
        /// 付款方式
        /// </summary>
        public Models.DBModels.PaywayinfoModel Payway
        {

            get { return m_Payway; }
            set
            {
                m_Payway = value;
                RaisePropertyChanged("Payway");
            }
        }
        #region 会员储值



        /// <summary>
        /// Mobile number from the constructor, copied into Member's mobile, vipno and vipname at
        /// payment time.
        /// </summary>
        private string currmobileno = "";//UI录入值

        /// <summary>
        /// Fetched once in the constructor and used both for payment and for MemberAdd, so the
        /// charge and the saved record share one bill number.
        /// </summary>
        private string BillNo = string.Empty;
        #endregion

        #region 介绍人
        /// <summary>
        /// Empty model whose vipid is passed to MemberAdd as the introducer.
        /// </summary>
        private Models.DBModels.MemberInfoModel m_Introducer = new Models.DBModels.MemberInfoModel();
        public Models.DBModels.MemberInfoModel Introducer
        {

            get { return m_Introducer; }
            set
            {
                m_Introducer = value;
                RaisePropertyChanged("Introducer");
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Replaced by the constructor argument; its viptype decides whether Issue applies the
        /// rule's validdays.
        /// </summary>
        private Models.DBModels.t_vip_type_Model CurrVipType = new Models.DBModels.t_vip_type_Model();

        #endregion
        #endregion


        #region 命令

        public DelegateCommand CloseCommand { get; set; }

        public DelegateCommand OKCommand { get; set; }

        public DelegateCommand ZFBOKCommand { get; set; }

        public DelegateCommand WXOKCommand { get; set; }

        public DelegateCommand SelectIssueTypeCommand { get; set; }

        #endregion
        #region 构造函数
        public PayIssueMemberViewModel(Action closeAction, Action OkcloseAction, Action focusAction, Models.DBModels.t_vip_type_Model IssueVipType, string mobileno) 
        {
            CloseCommand = new DelegateCommand(Closecommand);
            OKCommand = new DelegateCommand(OKcommand);
            ZFBOKCommand = new DelegateCommand(ZFBOKCommandEvent);
            WXOKCommand = new DelegateCommand(WXOKCommandEvent);
            SelectIssueTypeCommand = new DelegateCommand(SelectIssueTypeCommandEvent);

            // IssueVipType must not be null, because its typeid is read here before any null
            // check.
            DataValidSetList = memberBusiness.QueryVIPPaidCardValidSetList<t_vip_paidcard_validset_Model>(IssueVipType.typeid);
            IssueTypeList = new ObservableCollection<t_vip_paidcard_validset_Model>();

            // Placeholder whose validname "-1" makes the payment handlers report that no rule is
            // chosen; it survives only when no rules are loaded.
            CurrentIssueType = new t_vip_paidcard_validset_Model();
            CurrentIssueType.validname = "-1";
            // InitCardAmt then sets CardAmt and PayAmt from the vip type's salemoney. A payment
            // button later overwrites both with the rule's payamt.
            CurrVipType = IssueVipType;
            //售卡金额
            InitCardAmt(CurrVipType);

            //获取新会员信息
            Member = new MemberInfoModel();

            // The bill number is created before any payment and kept for the life of the dialog.
            BillNo = memberBusiness.GetMemberBillNo();

            //付款方式
            Payway = payBusiness.GetPaywayinfolistByCode<PaywayinfoModel>("01");

            //具有购卡规则的付费会员卡----------------------------------
            if (DataValidSetList != null && DataValidSetList.Count > 0)
            {
                // The first rule becomes current, but its IsSelected flag is not set here;
                // SelectIssueTypeCommandEvent sets that flag.
                IssueTypeList = BaseHelper.ToObservableCollection(DataValidSetList);

                //默认第1个卡规则选中
                CurrentIssueType = IssueTypeList[0];
            }
            //--------------------------------------------

            currmobileno = mobileno;

            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;

            _FocuseAction = focusAction;
        }
        #endregion


        #region 公共方法

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void Closecommand(object obj)
        {
            this.BaseClose();
        }

        /// <summary>
        /// 确定、开卡
        /// </summary>
        private void OKcommand(object obj)
        {
        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        /// <param name="obj"></param>
        private void ZFBOKCommandEvent(object obj)
        {
            // The guards run in order: payment platform, rules present, rule chosen, and amount
            // not negative. A payamt of 0 passes and later skips payment in Issue.
            if (CommBusiness.PaymentPlat==EnumPaymentPlatForm.YINSHANHTLPAY)
            {
                CMessageBox.Show(Constants.SelfPayFlatError);
                return;
            }
            if (DataValidSetList == null || DataValidSetList.Count==0)
            {
                CMessageBox.Show("您还未在后台设定开卡规则，无法开通！");
                return;
            }
            if (CurrentIssueType.validname=="-1")
            {
                CMessageBox.Show("您还未选择开卡规则！");
                return;
            }
            if (CurrentIssueType.payamt <0)
            {
                CMessageBox.Show("您设置的付款金额有误，请在后台重新设置！");
                return;
            }
            // Replaces the vip-type amounts with the rule's payamt and nowmoney, so PayAmt equals
            // the rule price.
            InitPaidCardAmt(CurrentIssueType);

            //付款方式
            Payway = payBusiness.GetPaywayinfolistByCode<PaywayinfoModel>("04");

            // The mobile number serves as mobile, card number and name. For that reason Issue's
            // message about an empty card number appears when the mobile is blank.
            Member.typeid = CurrentIssueType.typeid;
            Member.mobile = currmobileno;
            Member.vipno = currmobileno;

            //会员名称
            Member.vipname = currmobileno;

            // Logging and closing happen only on a positive result; otherwise the dialog stays
            // open after Issue's message.
            if (Issue() > 0)
            {
                Log4NetService.NotesToFile("自助发卡，会员手机号："+Member.mobile);
                this.BaseOkClose();
            }
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="obj"></param>
        private void WXOKCommandEvent(object obj)
        {
            // Same sequence as the other payment handler except that it uses payway code "03".
            if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.YINSHANHTLPAY)
            {
                CMessageBox.Show(Constants.SelfPayFlatError);
                return;
            }
            if (DataValidSetList == null || DataValidSetList.Count == 0)
            {
                CMessageBox.Show("您还未在后台设定开卡规则，无法开通！");
                return;
            }
            if (CurrentIssueType.validname == "-1")
            {
                CMessageBox.Show("您还未选择开卡规则！");
                return;
            }
            if (CurrentIssueType.payamt < 0)
            {
                CMessageBox.Show("您设置的付款金额有误，请在后台重新设置！");
                return;
            }
            InitPaidCardAmt(CurrentIssueType);

            //付款方式
            Payway = payBusiness.GetPaywayinfolistByCode<PaywayinfoModel>("03");

            Member.typeid = CurrentIssueType.typeid;
            Member.mobile = currmobileno;
            Member.vipno = currmobileno;

            //会员名称
            Member.vipname = currmobileno;

            if (Issue() > 0)
            {
                Log4NetService.NotesToFile("自助发卡，会员手机号：" + Member.mobile);
                this.BaseOkClose();
            }
        }


        /// <summary>
        /// 售卡金额
        /// </summary>
        private void InitCardAmt(Models.DBModels.t_vip_type_Model type)
        {
            // CardAmt is reset to 0 first. With a null type, PayAmt and nowmoney keep their
            // previous values.
            CardAmt = 0;
            if (type != null)
            {
                CardAmt = type.salemoney;
                PayAmt = CardAmt;
                Member.nowmoney = type.nowmoney;//充值型会员、储值送
                
            }
        }
        private void InitPaidCardAmt(Models.DBModels.t_vip_paidcard_validset_Model model)
        {
            // A null rule leaves all amounts unchanged.
            if (model != null)
            {
                CardAmt = model.payamt;
                PayAmt = CardAmt;
                Member.nowmoney = model.nowmoney;//充值型会员、储值送

            }
        }
        /// <summary>
        /// 会员开卡
        /// </summary>
        /// <returns></returns>
        private int Issue()
        {
            // validdays stays 0 unless the vip type's viptype is 2, and then it takes the current
            // rule's validdays. CardAmt is taken again from the rule so that it matches the
            // current selection.
            int validdays = 0;

            //售卡金额
            CardAmt = this.CurrentIssueType.payamt;

            #region 会员信息检查
            if (String.IsNullOrWhiteSpace(Member.mobile))
            {
                CMessageBox.Show("请输入会员卡号");
                 
                return -1;
            }
            if (String.IsNullOrWhiteSpace(Member.vipname))
            {
                 CMessageBox.Show("请输入会员名称");
                return -1;
            }
            // Names longer than 20 characters are rejected. Because vipname is the mobile number,
            // the 15-character mobile limit below also applies to it.
            if (Member.vipname.Length > 20)
            {
                CMessageBox.Show("会员名称长度不能超过20位");
                 
                return -1;
            }
            if (String.IsNullOrWhiteSpace(Member.typeid))
            {
                CMessageBox.Show("请选择会员类别");
                 
                return -1;
            }

            if (CurrVipType != null && CurrVipType.viptype==2)
            {
                validdays = CurrentIssueType.validdays;
            }
            #endregion

            if (!String.IsNullOrWhiteSpace(Member.mobile))
            {
                if (Member.mobile.Length > 15)
                {
                    CMessageBox.Show("手机号码长度不能超过15位");
                     
                    return -1;
                }
                // vipEqualPhone "2" skips the duplicate check, and "3" makes a duplicate fatal.
                // Any other value shows the warning and continues, so with "1" a number already in
                // use is still issued.
                if (Program.systemParam.vipEqualPhone != "2")
                {
                    List<MemberInfoModel> result = memberBusiness.CheckDupMemberByMobile<MemberInfoModel>(Member.mobile);

                    // Records whose vipid equals the new Member's vipid are ignored, so only other
                    // members count as duplicates.
                    if (result != null && result.FirstOrDefault(c => c.vipid != Member.vipid) != null)
                    {
                        CMessageBox.Show("此手机号码[" + Member.mobile + "]已被使用");
                         
                        if (Program.systemParam.vipEqualPhone == "3")
                        {
                            return -1;
                        }
                    }
                }
            }
            if (!String.IsNullOrWhiteSpace(Member.address) && Member.address.Length > 50)
            {
                CMessageBox.Show("地址长度不能超过50位");
                 
                return -1;
            }
            if (!String.IsNullOrWhiteSpace(Member.memo) && Member.memo.Length > 50)
            {
                CMessageBox.Show("备注长度不能超过50位");
                 
                return -1;
            }
            //检查出生日
            DateTime? date = null;
            // birthdaytype 1 keeps birthdaylan and clears birthday; any other value does the
            // reverse, so only one of the two is saved. A date after today's date is rejected, and
            // today itself is allowed.
            if (Member.birthdaytype == 1)
            {
                Member.birthday = null;
                date = Member.birthdaylan;
            }
            else
            {
                Member.birthdaylan = null;
                date = Member.birthday;
            }
            if (date != null)
            {
                if (date > DateTime.Now.Date)
                {
                    CMessageBox.Show(Constants.MemberBirthBiggerThanToday);
                    return -1;
                }
            }
            //检查会员信息和会员开卡相对应的设置条件是否符合
            BusunessResult chkresult = memberBusiness.MemberAddCheck(Member);
            // The business layer's own opening rules for this member must pass before any money is
            // taken.
            if (!chkresult.Success)
            {
                CMessageBox.Show(chkresult.Message);
                return -1;
            }

            // When PayAmt is 0, the limit, payway and payment steps are skipped and the member is
            // saved directly.
            if (PayAmt > 0)
            {
                if (PayAmt > Constants.MaxPriceNumber)
                {
                    CMessageBox.Show("售卡实收不能超过" + Constants.MaxPriceNumber.ToString());
                    return -1;
                }
                // A null payway, or one whose id is 0, counts as having no payment method chosen.
                if (Payway == null || Payway.id == 0)
                {
                    CMessageBox.Show(Constants.SelectPaywayFirst);
                    return -1;
                }

                // Payment runs before MemberAdd, and a negative result stops the issue before
                // anything is saved.
                if (FinalyPay() < 0)
                {
                    return -1;
                }
            }

            //保存会员档案
            #region 保存会员档案
            BusunessResult businessResult;
            // The bill number, introducer vipid and validdays are passed with the member, payway,
            // sales person and both amounts.
            businessResult = memberBusiness.MemberAdd(Member, Payway, SalesMan, (decimal)this.PayAmt, CardAmt,
                BillNo, Introducer.vipid, (int)validdays);
            // On success Member is replaced by the saved record returned in Data, so the caller's
            // log line uses that record's mobile.
            if (!businessResult.Success)
            {
                CMessageBox.Show(businessResult.Message);
                return -1;
            }

            //会员档案
            Member =(MemberInfoModel) businessResult.Data;
            #endregion

            return 1;
        }

        private int FinalyPay()
        {
            // Only payway codes "03" and "04" go through CommWechatPay. Any other code, such as
            // the constructor's default "01", returns 1 with no charge.
            String paywayCode = this.Payway.payid;

            //03为微信，04为支付宝
            if (paywayCode == "03" || paywayCode == "04")
            {
                if (!CommViewModel.CommWechatPay(this.Payway, this.PayAmt, this.BillNo))
                    return -1;
            }

            return 1;
        }
        #endregion


        /// <summary>
        /// The parameter is cast straight to the rule type, so any other non-null type throws and
        /// null is ignored. Every list entry is cleared before the chosen rule is flagged, so it is
        /// the only one marked as selected.
        /// </summary>
        private void SelectIssueTypeCommandEvent(object obj)
        {
            t_vip_paidcard_validset_Model s = (t_vip_paidcard_validset_Model)obj;
            if (s == null)
                return;
            CurrentIssueType = s;
            foreach (t_vip_paidcard_validset_Model cVM in IssueTypeList)
            {
                cVM.IsSelected = false;
            }
            CurrentIssueType.IsSelected = true;
        }

    }
}
