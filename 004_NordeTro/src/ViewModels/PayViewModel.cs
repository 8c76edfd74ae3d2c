/*
 * Drives a payment dialog that settles a sale, or a standalone amount, through one chosen pay way:
 * member card, coupon, or a scanned code sent to an online payment back end. Scans enter through
 * barcodePayStart and are routed by payid in barcodePay. Successful results go to barcodeSaveBill,
 * which merges the returned pay lines and sale master and calls Overpay; Overpay recalculates and,
 * once nothing is due, saves the sale and closes. When a platform reports a scanned order as still
 * paying, a one-second countdown timer and a BackgroundWorker poll it until it is paid, failed,
 * timed out or cancelled; the cashier can then query by hand or cancel. Master, SalePaywaylist,
 * LeshuaPaying and the two order numbers are shared by all of these paths.
 */
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.WechatPayBusiness;
using NordeTro.Commands;
using NordeTro.CommControls.CMessageBox;
using NordeTro.UI;
using Models;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Models.DBModels;
using System.Drawing.Imaging;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// View model for the pay dialog. Both constructors wire the same four commands and the two
    /// close callbacks, and the payment routes finish with BaseClose when cancelled or failed, or
    /// with BaseOkClose when paid.
    /// </summary>
    public class PayViewModel : BaseViewModel
    {
        /// <summary>
        /// Sale header being settled. barcodeSaveBill, MemberPay and Overpay replace it with the
        /// master returned by payBusiness, and its Dueinamt is the amount still to collect, which
        /// decides when Overpay saves.
        /// </summary>
        public t_sale_master_Model Master
        {
            get { return m_Master; }
            set { m_Master = value; RaisePropertyChanged("Master"); }
        }

        /// <summary>
        /// Sale lines passed to OnlinePay in sale mode and to SavePayInfo; Overpay also sums their
        /// rramt when rounding applies.
        /// </summary>
        public ObservableCollection<t_sale_detail_Model> detailList
        {
            get { return m_detailList; }
            set { m_detailList = value; RaisePropertyChanged("detailList"); }
        }

        /// <summary>
        /// Member whose balance MemberPay draws on. It is set by the first constructor or by
        /// SearchMember and stays null until then, in which case MemberPay asks for a card.
        /// </summary>
        public MemberInfoModel Member
        {
            get { return m_Member; }
            set { m_Member = value; RaisePropertyChanged("Member"); }
        }

        /// <summary>
        /// Visibility of the member password input. It stays at default(Visibility), which is
        /// Visible, unless the member was read by face.
        /// </summary>
        public Visibility VipPswVisibility
        {
            get { return m_VipPswVisibility; }
            set { m_VipPswVisibility = value; RaisePropertyChanged("VipPswVisibility"); }
        }

        public string InputCode
        {
            get { return m_InputCode; }
            set { m_InputCode = value; RaisePropertyChanged("InputCode"); }
        }

        /// <summary>
        /// Pay ways loaded from payBusiness, with the chosen one marked IsSelected. PayCalculation
        /// returns a replacement list, which is assigned back here.
        /// </summary>
        public virtual ObservableCollection<PaywayinfoModel> bindpaywaylist
        {
            get { return m_bindpaywaylist; }
            set { m_bindpaywaylist = value; RaisePropertyChanged("bindpaywaylist"); }
        }

        /// <summary>
        /// Amount text for the current payment. Overpay parses it with decimal.TryParse, so
        /// unparseable text counts as 0. The setter also raises change for OddPayMoneyText, so
        /// bindings on that name refresh along with this one.
        /// </summary>
        public string PayMoneyText
        {
            get { return m_PayMoneyText; }
            set { m_PayMoneyText = value; RaisePropertyChanged("PayMoneyText"); RaisePropertyChanged("OddPayMoneyText"); }
        }

        /// <summary>
        /// Countdown label rewritten by LeshuaQueryTimer_Tick while a scanned order is being
        /// polled.
        /// </summary>
        public string LeshuaPayingSecond
        {
            get { return m_LeshuaPayingSecond; }
            set { m_LeshuaPayingSecond = value; RaisePropertyChanged("LeshuaPayingSecond"); }
        }

        public Visibility LeshuaPayingSecondVisibility
        {
            get { return m_LeshuaPayingSecondVisibility; }
            set { m_LeshuaPayingSecondVisibility = value; RaisePropertyChanged("LeshuaPayingSecondVisibility"); }
        }

        /// <summary>
        /// Shown when polling ends with the order still marked pending, which exposes the manual
        /// query command.
        /// </summary>
        public Visibility LeshuaPayQueryVisibility
        {
            get { return m_LeshuaPayQueryVisibility; }
            set { m_LeshuaPayQueryVisibility = value; RaisePropertyChanged("LeshuaPayQueryVisibility"); }
        }

        /// <summary>
        /// Normal, Spec and ShiXinTong visibility are set as a group in the first constructor, so
        /// that one layout shows, chosen by the dingding and shixintong flags on CommBusiness.
        /// </summary>
        public Visibility NormalVisibility
        {
            get { return m_NormalVisibility; }
            set { m_NormalVisibility = value; RaisePropertyChanged("NormalVisibility"); }
        }

        public Visibility SpecVisibility
        {
            get { return m_SpecVisibility; }
            set { m_SpecVisibility = value; RaisePropertyChanged("SpecVisibility"); }
        }

        public Visibility ShiXinTongVisibility
        {
            get { return m_ShiXinTongVisibility;}
            set { m_ShiXinTongVisibility = value; RaisePropertyChanged("ShiXinTongVisibility"); }
        }


        #region 命令定义
        /// <summary>
        /// Close and Cancel both lead to cancelPayAndClose, OK dispatches on payModel.code, and the
        /// query command checks the pending order by BySoftOrderNo on demand.
        /// </summary>
        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand BarcodePayQueryCommand { get; set; }

        #endregion

        private t_sale_master_Model m_Master = new t_sale_master_Model();
        private ObservableCollection<t_sale_detail_Model> m_detailList = new ObservableCollection<t_sale_detail_Model>();
        private string m_InputCode = "";
        private ObservableCollection<PaywayinfoModel> m_bindpaywaylist = new ObservableCollection<PaywayinfoModel>();
        /// <summary>
        /// Initial countdown label, matching the 30-second starting value of LeshuaQueryCounter.
        /// </summary>
        private string m_LeshuaPayingSecond = "正在支付（30）";
        private Visibility m_LeshuaPayingSecondVisibility = System.Windows.Visibility.Collapsed;
        private Visibility m_LeshuaPayQueryVisibility = System.Windows.Visibility.Collapsed;
        private Visibility m_SpecVisibility = System.Windows.Visibility.Collapsed;
        private Visibility m_ShiXinTongVisibility = System.Windows.Visibility.Collapsed;
        private MemberInfoModel m_Member;
        private Visibility m_VipPswVisibility;
        private string m_PayMoneyText;
        private Visibility m_NormalVisibility;

        /// <summary>
        /// Platform order number and local order number of the last accepted scan. barcodePay
        /// clears both before each attempt; cancelPayAndClose needs LeshuaOrderNo to cancel
        /// remotely, and the manual query needs BySoftOrderNo.
        /// </summary>
        public string LeshuaOrderNo = "";
        public string BySoftOrderNo = "";  //本地订单号
        /// <summary>
        /// Pay lines collected for this sale. Overpay and MemberPay replace it with the list
        /// returned by InsertSalePaywayList, and SavePayInfo stores it.
        /// </summary>
        public ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

        /// <summary>
        /// Pay way code that CheckPayWay returned for the last scanned code; both forced-save paths
        /// look up the pay way to record by this value.
        /// </summary>
        private string PayCode = "";  //微信、支付宝等支付代码
        /// <summary>
        /// Lowered by one on each tick of LeshuaQueryTimer_Tick and reset to 30 each time polling
        /// starts.
        /// </summary>
        private int LeshuaQueryCounter = 30;    //乐刷扫码支付超时次数
        private DispatcherTimer LeshuaQueryTimer = new DispatcherTimer();   //查询乐刷订单计时器
        #region 成员属性
        /// <summary>
        /// One-shot timer that starts the payment for the code passed as MainPaycode shortly after
        /// construction.
        /// </summary>
        private DispatcherTimer MainPayCodeWaitTimer = new DispatcherTimer();   //主码支付微信刷卡条码计时器
        private string AutoPayCode = ""; //微信刷卡条码
     
        #endregion

        public string BillNo = "";//赠券订单id
        public delegate String GetMemberPwdHandler();

        /// <summary>
        /// Supplied by the view to read the typed member password; MemberPay calls it only when a
        /// password check applies.
        /// </summary>
        public GetMemberPwdHandler GetMemberPwd;
        /// <summary>
        /// Counts manual queries that found the order still pending; at 3 or more the query command
        /// offers forced saving.
        /// </summary>
        private int queryBySelfTimes;
        /// <summary>
        /// At most one of the two workers exists, created by the matching constructor, and only for
        /// payids 03 and 04 (plus PAY_UNIONPAY in the first constructor) on platforms other than
        /// JinHuimindWeXinAndAliPay and WxAndAliPay.
        /// </summary>
        public BackgroundWorker BWLeshuaQuery;
        public BackgroundWorker BWIssueLeshuaQuery;
        /// <summary>
        /// Results of the last OnlinePay call, kept so BWLeshuaQuery_RunWorkerCompleted can save
        /// them once polling confirms payment.
        /// </summary>
        private object[] onlinePayResults;
        /// <summary>
        /// True while a scanned order waits for confirmation. It is cleared when polling sees
        /// failure or when cancel saves an order already paid, and it is read by cancel and by both
        /// completion handlers.
        /// </summary>
        private bool LeshuaPaying;
        /// <summary>
        /// A nonzero value comes only from the second constructor. It makes barcodePay use
        /// standalone-amount mode, passing this amount and BillNo to OnlinePay with no master or
        /// details.
        /// </summary>
        private decimal ApDueinamt;
        /// <summary>
        /// Set when the cashier confirms cancellation; the next countdown tick stops polling when
        /// it sees this.
        /// </summary>
        public bool CancelPayFlag;
        /// <summary>
        /// Pay way chosen by the caller. Its payid selects the scan route, and its code selects
        /// what OK does.
        /// </summary>
        public PaywayinfoModel payModel;

        public PayViewModel(Action closeAction, Action OkcloseAction, t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, MemberInfoModel member, PaywayinfoModel pay, string MainPaycode = "")
        {
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            CancelCommand = new DelegateCommand(cancelCommand);
            BarcodePayQueryCommand = new DelegateCommand(barcodePayQueryCommand);

            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;

            // Master and detailList are taken from DeepClone of the caller's objects, and all
            // later edits in this dialog go to those results.
            Master = master.DeepClone();
            detailList = DetailList.DeepClone();


            if (member != null)
            {
                Member = member.DeepClone();
            }
            // The condition reads Member through the property, so it only runs when a member was
            // given; members read by face skip the password input.
            if (member != null && Member.readbyfaceflag == 1)
            {
                VipPswVisibility = System.Windows.Visibility.Collapsed;
            }
            // dingdingPayFlag takes precedence over shixintongPayFlag when both are set.
            if (CommBusiness.dingdingPayFlag)
            {
                SpecVisibility = System.Windows.Visibility.Visible;
                NormalVisibility = System.Windows.Visibility.Collapsed;
                ShiXinTongVisibility = Visibility.Collapsed;
            }
            else if (CommBusiness.shixintongPayFlag)
            {
                SpecVisibility = System.Windows.Visibility.Collapsed;
                NormalVisibility = Visibility.Collapsed;
                ShiXinTongVisibility = Visibility.Visible;
            }
            else
            {

                SpecVisibility = System.Windows.Visibility.Collapsed;
                NormalVisibility = System.Windows.Visibility.Visible;
                ShiXinTongVisibility = Visibility.Collapsed;
            }


            payModel = pay;
            AutoPayCode = "";
            // Polling is wired only for these payids and only on platforms that do not answer with
            // a final result at once. On JinHuimindWeXinAndAliPay and WxAndAliPay, barcodePay
            // saves directly instead.
            if (pay.payid == "03" || pay.payid == "04" || pay.payid == Constants.PAY_UNIONPAY)  //支付宝 微信
            {
                if (!(paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.JinHuimindWeXinAndAliPay || paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.WxAndAliPay))
                {
                    BWLeshuaQuery = new BackgroundWorker();
                    BWLeshuaQuery.WorkerSupportsCancellation = true;
                    BWLeshuaQuery.DoWork += BWLeshuaQuery_DoWork;
                    BWLeshuaQuery.RunWorkerCompleted += BWLeshuaQuery_RunWorkerCompleted;
                    LeshuaQueryTimer.Tick += LeshuaQueryTimer_Tick;
                    // The timer ticks every second, so the counter of 30 gives about a 30-second
                    // wait before polling is cancelled.
                    LeshuaQueryTimer.Interval = new TimeSpan(0, 0, 1);

                }
            }

            // Zero-amount pay lines from the caller are dropped; for example, lines of 50, 0 and
            // 20 carry over as 50 and 20.
            if (salePaywaylist.Count() > 0) //赊退需要用到之前已存在的salePaywaylist
            {
                foreach (t_sale_payway_Model itemPaywayModel in salePaywaylist)
                {
                    if (itemPaywayModel.payamt != 0)
                    {
                        SalePaywaylist.Add(itemPaywayModel);
                    }
                }
            }

            bindpaywaylist = payBusiness.GetPaywayinfolist();
            // If the payid is missing from the loaded list nothing is preselected, but payModel
            // still holds the caller's pay way.
            var show = bindpaywaylist.FirstOrDefault(c => c.payid == pay.payid);
            if (show != null)
            {
                show.IsSelected = true;
            }
            // The starting amount is what payBusiness says this pay way may collect on Master,
            // shown with two decimals; for example, 12.5 shows as 12.50.
            PayMoneyText = payBusiness.GetDueinamt(Master, pay.payid).ToString("#0.00");

            // A main pay code is not charged here. The timer defers barcodePayStart by 0.1 s, so
            // it runs after the constructor has returned.
            if (!string.IsNullOrWhiteSpace(MainPaycode))
            {
                //免开会员主码支付处理
                MainPayCodeWaitTimer.Tick += MainPayCodeWaitTimer_Tick;
                MainPayCodeWaitTimer.Interval = TimeSpan.FromSeconds(0.1);
                MainPayCodeWaitTimer.Start();
                AutoPayCode = MainPaycode;
            }

        }
        /// <summary>
        /// 第三方公众号支付
        /// </summary>
        /// <param name="topText"></param>
        /// <param name="closeAction"></param>
        /// <param name="OkcloseAction"></param>
        /// <param name="pay"></param>
        /// <param name="Paycode"></param>
        /// <param name="apDueinamt"></param>
        /// <param name="billno"></param>
        public PayViewModel(string topText, Action closeAction, Action OkcloseAction, PaywayinfoModel pay, string Paycode = "", decimal apDueinamt = 0, string billno = "")
        {
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            CancelCommand = new DelegateCommand(cancelCommand);
            BarcodePayQueryCommand = new DelegateCommand(barcodePayQueryCommand);

            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;

            // A nonzero ApDueinamt later sends barcodePay into standalone-amount mode. With the
            // default of 0, barcodePay uses sale mode on the Master created by the field
            // initializer.
            ApDueinamt = apDueinamt;
            BillNo = billno;
            payModel = pay;
            AutoPayCode = "";


            // DingDing pay needs no polling, so this route only marks the pay way, shows the
            // amount and returns.
            if (pay.payid == Constants.PAY_DINGDINGPAY)  //钉钉支付
            {
                bindpaywaylist = payBusiness.GetPaywayinfolist();
                var show = bindpaywaylist.FirstOrDefault(c => c.payid == pay.payid);
                if (show != null)
                {
                    show.IsSelected = true;
                }
                PayMoneyText = apDueinamt.ToString("0.00");
                return;
            }

            // Unlike the first constructor, this one wires no polling for PAY_UNIONPAY.
            if (pay.payid == "03" || pay.payid == "04")  //支付宝 微信
            {
                if (!(paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.JinHuimindWeXinAndAliPay || paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.WxAndAliPay))
                {
                    BWIssueLeshuaQuery = new BackgroundWorker();
                    BWIssueLeshuaQuery.WorkerSupportsCancellation = true;
                    BWIssueLeshuaQuery.DoWork += BWIssueLeshuaQuery_DoWork;
                    BWIssueLeshuaQuery.RunWorkerCompleted += BWIssueLeshuaQuery_RunWorkerCompleted;
                    LeshuaQueryTimer.Tick += LeshuaQueryTimer_Tick;
                    LeshuaQueryTimer.Interval = new TimeSpan(0, 0, 1);

                }
            }

            bindpaywaylist = payBusiness.GetPaywayinfolist();
            var showmodel = bindpaywaylist.FirstOrDefault(c => c.payid == pay.payid);
            if (showmodel != null)
            {
                showmodel.IsSelected = true;
            }
            PayMoneyText = apDueinamt.ToString("0.00");
        }

        /// <summary>
        /// Stops barcodePayStart from handling a second scan while barcodePay is still running.
        /// </summary>
        private bool isPaying = false;
        /// <summary>
        /// 条码支付开始
        /// </summary>
        /// <param name="PayCode"></param>
        public void barcodePayStart(string PayCode)
        {

            // A scan that arrives during an unfinished payment is logged and dropped, not queued.
            if (isPaying)
            {
                Log4NetService.NotesToFile("检测到条码" + PayCode + "，由于最近一次扫码未完成，返回不处理此次扫码");
                return;
            }

            //扫码之前先判断是否是付款码，如果不是直接返回
            if (payModel != null)
            {
                // For PAY_WECHAT and PAY_ALIPAY, codes that are not pay codes are ignored with
                // only a log entry. Other payids go on to barcodePay, which checks them along its
                // own route.
                if (payModel.payid.Equals(Constants.PAY_WECHAT) || payModel.payid.Equals(Constants.PAY_ALIPAY))
                {
                    if (barCodeBusiness.GetCodeType(PayCode) != EnumBarcode.PayCode)
                    {
                        Log4NetService.NotesToFile("检测到条码" + PayCode + "，非支付条码，返回不处理");
                        return;
                    }
                }
            }

            // The flag is cleared after a try/catch that catches every exception, so one failing
            // scan does not block later scans.
            isPaying = true;

            try
            {
                //标记为正在扫描的状态，防止还未处理完又扫新的条码数据过来
                barcodePay(PayCode);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("barcodePayStart异常：" + ex.ToString());
            }
            isPaying = false;

        }

        private void MainPayCodeWaitTimer_Tick(object sender, EventArgs e)
        {
            // The timer stops itself first so the main pay code is charged once; a DispatcherTimer
            // would otherwise fire again every 0.1 s.
            MainPayCodeWaitTimer.Stop();
            barcodePayStart(AutoPayCode);
        }

        /// <summary>
        /// 确定按钮逻辑
        /// </summary>
        /// <param name="obj"></param>
        private void okCommand(object objpara)
        {
            // Switches on code, not payid. Other codes make OK do nothing, because scanned
            // payments are driven by barcodePayStart.
            switch (payModel.code)
            {
                case "02":  //会员卡支付
                    MemberPay(); break;
                case "07":  //优惠券支付
                    FavPay(); break;
                default: break;

            }
        }
        /// <summary>
        /// 关闭按钮逻辑
        /// </summary>
        /// <param name="obj"></param>
        private void closeCommand(object obj)
        {
            cancelPayAndClose();
        }

        private void cancelCommand(object obj)
        {
            cancelPayAndClose();
        }

        /// <summary>
        /// 取消乐刷订单
        /// </summary>
        private void cancelPayAndClose()
        {
            // Any answer other than Yes leaves the dialog and any polling untouched.
            if (CMessageBox.Show("取消支付？", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
            {
                return;
            }

            //EnumPaymentPlatform.UnionPayREO或EnumPaymentPlatform.JinHuimindUnionPay出现失联情况，需要强制撤单
            if (LeshuaPaying && !string.IsNullOrWhiteSpace(LeshuaOrderNo))
            {
                // A remote cancel is tried only while an order waits for confirmation and has a
                // platform order number; otherwise the dialog just closes below.
                if (payModel.payid == "03" || payModel.payid == "04" || payModel.payid == Constants.PAY_UNIONPAY)  //支付宝 微信
                {
                    // If Cancel succeeds, execution falls through to the normal cancelled close
                    // below.
                    PaymentResult result = paymentBusiness.Cancel(LeshuaOrderNo, BySoftOrderNo);
                    if (!result.Success)
                    {
                        //id为4008的为能力平台已经取消此订单
                        if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.UnionPayREO && result.ErrorCode.Equals("-4008"))
                        {
                            // On UnionPayREO the code treats -4008 as the order having been paid.
                            // It records one pay line for PayCode covering the whole Dueinamt and
                            // saves through barcodeSaveBill instead of closing as cancelled.
                            CMessageBox.ShowOK("平台已收款\r\n系统将结算此单据", "", 0);
                            Log4NetService.NotesToFile("取消结算时，检测此订单已支付，软件将结算此单据");

                            // This local payModel hides the field. If PayCode has no matching pay
                            // way, the code falls through and closes as cancelled.
                            PaywayinfoModel payModel = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(PayCode);
                            if (payModel != null)
                            {
                                // Example: a Dueinamt of 35.00 becomes one pay line of 35.00 and
                                // payment grows by 35.00, then barcodeSaveBill runs Overpay on the
                                // updated Master.
                                payModel.payamt = Master.Dueinamt;
                                payModel.wxtrade = result.OrderNo;
                                payModel.wxclientid = result.ClientSN;
                                ObservableCollection<t_sale_payway_Model> salepaywaylist = new ObservableCollection<t_sale_payway_Model>();
                                salepaywaylist = payBusiness.InsertSalePaywayList(salepaywaylist, payModel, Master.saleid, 0, 0);
                                Master.payment += Master.Dueinamt;
                                // Cleared so the polling worker, on finding this order paid, does not save it again.
                                LeshuaPaying = false;
                                object[] result1 = new object[3] { true, salepaywaylist, Master };
                                barcodeSaveBill(result1);
                                return;
                            }
                        }
                        else
                        {
                            // Any other cancel failure keeps the dialog open, so polling goes on
                            // and the cashier can retry or query.
                            CMessageBox.Show(result.Message, 0);
                            return;
                        }
                    }

                }

            }

            // CancelPayFlag lets the next countdown tick stop the timer and cancel the worker.
            CancelPayFlag = true;
            Log4NetService.NotesToFile("取消结算");
            BaseClose();
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="code"></param>
        public void barcodePay(string code)
        {
            if (CommBusiness.systemParam != null)
            {
                // This writes to a shared system parameter on every scan, so the value stays set
                // after this dialog closes.
                CommBusiness.systemParam.WechatPayTimeOutAutoQuery = "1";
            }
            // The DingDing, ShiXinTong and ECanTong routes each finish the scan themselves and
            // return before the shared online path below.
            if (payModel.payid == Constants.PAY_DINGDINGPAY)  //钉钉支付
            {
                BusunessResult beginResult = DingDingPayBusiness.UserCheck(code);
                if (beginResult.Success)
                {
                    BusunessResult buyResult = DingDingPayBusiness.UserBuy(Master.billno, Master.Dueinamt.ToString("0.00"));
                    // The result array is built whatever buyResult says; only on success is it
                    // passed to barcodeSaveBill.
                    object[] result = payBusiness.DingDingPay(Constants.PAY_DINGDINGPAY, code, Master.DeepClone(), Master.Dueinamt, "", null);
                    if (buyResult.Success)
                    {
                        //打印小票
                        barcodeSaveBill(result);
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayOK);
                        BaseOkClose();
                    }
                    else
                    {
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayFail);
                        CMessageBox.ShowError(buyResult.Message);
                        BaseClose();
                    }
                    return;
                }
                else
                {
                    CMessageBox.ShowError(beginResult.Message);
                    BaseClose();
                    return;
                }
            }
            else if (payModel.payid == Constants.PAY_SHIXINTONG)
            {
                Log4NetService.NotesToFile("食信通支付刷卡："+code);
                BusunessResult buyResult = ShiXinTongPayBusiness.Pay(code, Master.billno, Master.Dueinamt.ToString("0.00"));
                string sRseult = "";
                // Data may be null, in which case an empty string is passed to ShiXinTongPay.
                if (buyResult.Data != null)
                {
                    sRseult = buyResult.Data.ToString();
                }
                object[] result = payBusiness.ShiXinTongPay(sRseult, Constants.PAY_SHIXINTONG, code, Master.DeepClone(), Master.Dueinamt, "", null);
                if (buyResult.Success)
                {
                    //打印小票
                    barcodeSaveBill(result);
                    PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayOK);
                    BaseOkClose();
                }
                else
                {
                    PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayFail);
                    CMessageBox.ShowError(buyResult.Message);
                    BaseClose();
                }
                return;
            }
            else if (payModel.payid == Constants.PAY_ECanTong)
            {

                Log4NetService.NotesToFile("E餐通支付扫码："+code);
                BusunessResult buyResult = CMBPayBusiness.QrcodePay(code, Master.billno, Master.Dueinamt);
                if (buyResult.Success)
                {
                    CMBPayQRCodeReplyInfo result = (CMBPayQRCodeReplyInfo)buyResult.Data;
                    // Only payStatus S counts as paid; any other status is treated as a failure
                    // and closes the dialog.
                    if (result.payStatus.Equals("S"))
                    {
                        //支付成功保存
                        object[] saveresult = payBusiness.ECanTongPay(result, Master.DeepClone());
                        // No explicit close follows here; Overpay inside barcodeSaveBill closes
                        // the dialog once the sale is saved.
                        barcodeSaveBill(saveresult);
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayOK);
                    }
                    else
                    {
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayFail);
                        CMessageBox.ShowError(buyResult.Message);
                        BaseClose();
                    }
                }
                else
                {
                    PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayFail);
                    CMessageBox.ShowError(buyResult.Message);
                    BaseClose();
                }
                return;

            }

            // Cleared first, so a failed attempt leaves no stale order numbers for cancel or the
            // manual query.
            LeshuaOrderNo = "";
            BySoftOrderNo = "";

            if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.Nothing)
            {
                CMessageBox.Show(Constants.SelfPayFlatError, 0);
                return;
            }

            if (barCodeBusiness.GetCodeType(code) != EnumBarcode.PayCode)
            {
                CMessageBox.Show("无效条码", 0);
                return;
            }

            //微信 支付宝
            PayCode = paymentBusiness.CheckPayWay(code);
            // Only pay way codes 03, 04 and 13 go on; any other value from CheckPayWay is rejected
            // with a warning.
            if (PayCode != "03" && PayCode != "04" && PayCode != "13")
            {
                CMessageBox.Show(Constants.AliPayCodeErrorWarning, "", CMessageBoxButton.OK, CMessageBoxImage.None);
                return;
            }

            object[] results = new object[0];
            // An ApDueinamt of 0 means sale mode, which sends a master and details. A nonzero
            // value, such as 25.00 from the second constructor, sends only that amount and BillNo.
            if (ApDueinamt == 0)
            {
                results = payBusiness.OnlinePay(PayCode, code, Master.DeepClone(), 0, "", detailList);
            }
            else
            {
                results = payBusiness.OnlinePay(PayCode, code, null, ApDueinamt, BillNo, null);
            }
            onlinePayResults = results;
            // results[0] is the PaymentResult; results[1] and results[2] hold the pay lines and
            // master that barcodeSaveBill reads.
            PaymentResult paymentResult = (PaymentResult)results[0];
            if (paymentResult.Success)
            {
                LeshuaOrderNo = paymentResult.OrderNo;
                BySoftOrderNo = paymentResult.ClientSNCheck;
                // These two platforms give a final result in the same call, so success is saved
                // straight away.
                if (paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.JinHuimindWeXinAndAliPay || paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.WxAndAliPay)
                {
                    barcodeSaveBill(results);
                }
                else
                {
                    if (paymentResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayOK)
                    {
                        barcodeSaveBill(results);
                    }
                    else
                    {
                        // The order is still pending: mark it, show the 30-second countdown and
                        // poll on a worker using PaymentNo.
                        LeshuaPaying = true;
                        LeshuaPayingSecondVisibility = System.Windows.Visibility.Visible;
                        LeshuaQueryCounter = 30;
                        LeshuaQueryTimer.Start();
                        // The first constructor wires BWLeshuaQuery (payways 03/04/13) and the
                        // second BWIssueLeshuaQuery (03/04); for other payways no background
                        // polling starts.
                        if (BWLeshuaQuery != null)
                        {
                            BWLeshuaQuery.RunWorkerAsync(paymentResult.PaymentNo);
                        }
                        else if (BWIssueLeshuaQuery != null)
                        {
                            BWIssueLeshuaQuery.RunWorkerAsync(paymentResult.PaymentNo);
                        }
                    }
                }
            }
            else
            {
                CMessageBox.ShowError(paymentResult.Message);
            }
        }
        /// <summary>
        /// 钉钉支付
        /// </summary>
        /// <param name="code"></param>
        public void DingDingbarcodePay(string code)
        {
        }

        /// <summary>
        /// Merges a payment's pay lines (index 1) into SalePaywaylist, announces each amount, takes
        /// the returned master (index 2), then lets Overpay recalculate and save. Callers pass
        /// either the result array of a payment route or a hand-built array of true, the lines and
        /// Master.
        /// </summary>
        private void barcodeSaveBill(object[] results)
        {
            Log4NetService.NotesToFile("开始保存微支付订单");
            ObservableCollection<t_sale_payway_Model> salepaywaylist = (ObservableCollection<t_sale_payway_Model>)results[1];
            if (salepaywaylist != null)
            {
               Log4NetService.NotesToFile("单据支付币种数量：" + salepaywaylist.Count());
               // With no lines, the loop below announces nothing, so a success sound plays here
               // instead.
               if (salepaywaylist.Count() == 0)
                {
                    PlayVoice.SelfPlayPayWavFile(PlayVoice.WeiZhiFuBillStatus.PayOK); //修复自助机结账一直TTS播报
                }
            }
            foreach (var itemPayModel in salepaywaylist)
            {
                SalePaywaylist.Add(itemPayModel);
                PlayVoice.PlaySoundWithMoney(itemPayModel.payid, itemPayModel.payamt); //微信支付成功播报
            }

            // Master is replaced before ClearRemoveZeroPay, which edits RemoveZero and roundamt on
            // the new master.
            Master = (t_sale_master_Model)results[2];

            // PAY_WECHAT is passed whichever route was taken, so rounding removal follows that pay
            // way's rules.
            ClearRemoveZeroPay(Constants.PAY_WECHAT);
            // PayMoneyText becomes the amount still due, with default formatting, and Overpay
            // parses it as the amount for its own pay line.
            PayMoneyText = Master.Dueinamt.ToString();
            Overpay();
        }

        /// <summary>
        /// 乐刷扫码支付超时计数器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeshuaQueryTimer_Tick(object sender, EventArgs e)
        {
            // Example: starting at 30, the label shows 29 after the first tick, and on the 30th
            // tick the counter reaches 0 and polling is cancelled.
            LeshuaQueryCounter = LeshuaQueryCounter - 1;
            LeshuaPayingSecond = "正在支付（" + LeshuaQueryCounter.ToString() + "）";
            if (LeshuaQueryCounter == 0 || CancelPayFlag)
            {
                // Null-conditional calls cover the worker that this instance never created.
                LeshuaQueryTimer?.Stop();
                BWLeshuaQuery?.CancelAsync();
                BWIssueLeshuaQuery?.CancelAsync();
            }
        }

        /// <summary>
        /// 乐刷订单查询 bgw
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BWIssueLeshuaQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            // Polls by PaymentNo every 100 ms until the worker is cancelled or the order fails or
            // is paid; a query that returns Success false is simply retried.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            try
            {
                while (true)
                {
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        CMessageBox.Show(Constants.AliPayTimeOutWarning, 0);
                        break;
                    }
                    PaymentResult queryResult = paymentBusiness.Query(null, e.Argument.ToString());
                    if (queryResult.Success)
                    {
                        if (queryResult.LeShuaOrderStatus != (int)EnumLeShuaQStatus.Paying)
                        {
                            if (queryResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayFail)
                            {
                                // A failed payment clears LeshuaPaying, so the completion handler
                                // does not offer the manual query.
                                e.Cancel = true;
                                LeshuaPaying = false;
                                CMessageBox.Show(queryResult.Message, 0);
                                break;
                            }

                            if (queryResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayOK)
                            {
                                // Result is set, but the completion handler only checks Cancelled
                                // and never reads it.
                                e.Result = queryResult;
                                break;
                            }
                        }

                    }
                    Thread.Sleep(100);
                }
            }
            catch
            {
                // Any exception ends polling as cancelled, and LeshuaPaying keeps its current
                // value.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// 乐刷订单查询 bgw
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BWLeshuaQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same polling loop as BWIssueLeshuaQuery_DoWork; the two differ only in what their
            // completion handlers do on success.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            try
            {
                while (true)
                {
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        CMessageBox.Show(Constants.AliPayTimeOutWarning, 0);
                        break;
                    }
                    PaymentResult queryResult = paymentBusiness.Query(null, e.Argument.ToString());
                    if (queryResult.Success)
                    {
                        if (queryResult.LeShuaOrderStatus != (int)EnumLeShuaQStatus.Paying)
                        {

                            if (queryResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayFail)
                            {
                                e.Cancel = true;
                                LeshuaPaying = false;
                                CMessageBox.Show(queryResult.Message, 0);
                                break;
                            }

                            if (queryResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayOK)
                            {
                                e.Result = queryResult;
                                break;
                            }
                        }

                    }
                    Thread.Sleep(100);
                }
            }
            catch
            {
                e.Cancel = true;
            }

        }

        private void BWIssueLeshuaQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled covers timeout, cancel, failure and exceptions. Only an order still
            // pending, after a timeout or an exception, exposes the manual query.
            if (e.Cancelled)
            {
                LeshuaPayingSecondVisibility = System.Windows.Visibility.Collapsed;
                if (LeshuaPaying)
                {
                    LeshuaPayQueryVisibility = System.Windows.Visibility.Visible;
                }
                return;
            }
            // On confirmation this worker closes the dialog directly, without calling
            // barcodeSaveBill.
            BaseOkClose();
        }

        private void BWLeshuaQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // LeshuaPaying is cleared when cancel has already saved the paid order.
            if (e.Cancelled || !LeshuaPaying)
            {
                LeshuaPayingSecondVisibility = System.Windows.Visibility.Collapsed;
                if (LeshuaPaying)
                {
                    LeshuaPayQueryVisibility = System.Windows.Visibility.Visible;
                }
                return;
            }
            // Saves the OnlinePay results stored when polling began, not the result of the query.
            barcodeSaveBill(onlinePayResults);
        }

        /// <summary>
        /// Returns -1 when there are no pay lines or a member or coupon check fails, 0 after the
        /// sale is saved and the dialog closed, and 1 when money is still due or SavePayInfo
        /// returns false.
        /// </summary>
        private int Overpay()
        {
            object[] result = null;
            Log4NetService.NotesToFile("进入Overpay");
            decimal payamt;
            decimal.TryParse(PayMoneyText, out payamt);
            // Adds a pay line for PayMoneyText when money is still due, or when the sale shows
            // zero, so a zero bill still gets a line.
            if (Master.Dueinamt != 0 || Master.Showamt == 0)
            {
                SalePaywaylist = payBusiness.InsertSalePaywayList(SalePaywaylist, payModel, Master.saleid, 0, payamt);
                Log4NetService.NotesToFile($"{Master.billno}结算，{payModel.name}，付款：{payamt}元");
            }
            if (SalePaywaylist.Count <= 0)
            {
                CMessageBox.Show(Constants.SalePaywayZeroCountWarning, 0);
                Log4NetService.NotesToFile(Constants.SalePaywayZeroCountWarning);
                return -1;
            }
            // Recalculates when money is due, or when every line has paycode 05; otherwise the
            // master is left as it is.
            if (Master.Dueinamt > 0 || SalePaywaylist.Where(c => c.paycode != "05").Count() <= 0)
            {
                //非找零则重新计算
                result = payBusiness.PayCalculation(Master, bindpaywaylist, PayMoneyText, false);
                Master = (t_sale_master_Model)result[0];
                bindpaywaylist = (ObservableCollection<PaywayinfoModel>)result[1];
            }
            if (Master.Dueinamt == 0)
            {
                // Member balances and coupons are committed online only once nothing is due, and a
                // failure there stops the save.
                if (CheckMemberOnlinePay() < 0)
                {
                    return -1;
                }

                // Example: lines with paycode 02 for 20, 05 for 5 and 08 for 3 give a payment of
                // 20.
                Master.payment = SalePaywaylist.Where(c => c.paycode != "05" && c.paycode != "08").Sum(a => a.payamt);
                // When rounding is nonzero and AmountHandleType is not 0, amt is rebuilt from the
                // sum of the details' rramt, and the rounding is copied into roundamtbydetail.
                if (Master.roundamt != 0 && Program.systemParam.AmountHandleType != "0")
                {
                    Master.amt = detailList.Sum(c => c.rramt);
                    Master.roundamtbydetail = Master.roundamt;
                }
                Master.saletype = 4;
                if (payBusiness.SavePayInfo(Master, detailList, SalePaywaylist))
                {
                    BaseOkClose();
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// 查询会员、截取突破等额度的部分
        /// </summary>
        /// <returns></returns>
        private int CheckMemberOnlinePay()
        {

            #region 调整会员支付余额
            // Charges member-card lines (paycode 02 with a vipid) online one by one, then checks
            // the unverified coupon lines in one batch. Returns -1 on the first failure and 1
            // otherwise.
            int paywayids = 0;
            foreach (t_sale_payway_Model itemModel in SalePaywaylist.ToList().FindAll(c => c.paycode == "02" && !string.IsNullOrWhiteSpace(c.vipid)))
            {
                if (!string.IsNullOrWhiteSpace(itemModel.vipid) && itemModel.paycode == "02")
                {
                    // vipnowmoney holds the balance left after this line, so adding payamt back
                    // gives the balance before it; for example, 20 left after paying 30 gives
                    // nowMoney 50.
                    decimal nowMoney = itemModel.vipnowmoney + itemModel.payamt;  //支付前的原始金额
                    decimal payReturnAmt = itemModel.payamt;

                    // Lines are numbered 1, 2 and so on in the order handled, and that number is
                    // passed to MemberPay.
                    paywayids++;
                    BusunessResult result = memberBusiness.MemberPay(itemModel.vipid, itemModel.vipno, itemModel.payid, itemModel.payname, payReturnAmt, nowMoney,
                    Master.billno, paywayids, "", null);
                    if (!result.Success)
                    {
                        CMessageBox.Show(result.Message, 0);
                        return -1;
                    }
                    else
                    {
                        if (result.Data != null)
                        {
                            JObject data = (JObject)result.Data;

                            if (data["payreturnmonery"] != null)
                            {
                                itemModel.payreturnmonery = decimal.Parse(data["payreturnmonery"].ToString());
                            }
                            else
                            {
                                // A reply without payreturnmonery marks the line with -1.
                                itemModel.payreturnmonery = decimal.MinusOne;
                            }

                            if (data["nowmoney"] != null)
                            {
                                itemModel.vipnowmoney = decimal.Parse(data["nowmoney"].ToString());
                            }

                        }
                    }
                }
            }
            #endregion

            #region 调整优惠券批量输入数量


            // Only coupon lines not yet flagged as verified go into the batch, so running Overpay
            // again does not verify them twice.
            List<t_sale_payway_Model> payWay = SalePaywaylist.ToList()
                .Where(c => c.payid.Equals(Constants.PAY_FAVOURABLE) && c.onlinepayokflag != 1)?.ToList();


            if (payWay?.Count > 0)
            {
                List<Dictionary<string, string>> data = new List<Dictionary<string, string>>();
                foreach (var item in payWay)
                {
                    Dictionary<string, string> d = new Dictionary<string, string>();
                    d.Add("fno", item.voucher);
                    d.Add("amt", item.rramt.ToString());
                    d.Add("billno", Master.billno);
                    d.Add("billamt", Master.amt.ToString());
                    d.Add("vipid", item.vipid);

                    data.Add(d);
                }

                BusunessResult rst = favourableBusiness.VerifyBatch(data);
                if (!rst.Success)
                {
                    CMessageBox.Show(rst.Message, 0);

                    return -1;
                }
                else
                {
                    // Flagged as verified, so later passes skip these lines.
                    payWay.ForEach(c => { c.onlinepayokflag = 1; });
                }
            }
            #endregion


            return 1;
        }

        public void SearchMember(string code)
        {
            // Looks up a member by card code and accepts them only if their balance covers the
            // whole amount due. For example, a balance of 40 against 50 due is rejected, and
            // Member stays unchanged.
            if (string.IsNullOrWhiteSpace(code))
            {
                CMessageBox.Show(Constants.MemberCardEmptyWarning, 0);
                return;
            }
            MemberLoginViewModel model = new MemberLoginViewModel(null, null);
            if (model.GetMember(code) < 0)
            {
                return;
            }
            if (model.Member == null)
            {
                return;
            }
            if (model.Member.nowmoney - Master.Dueinamt < 0)
            {
                CMessageBox.Show("会员余额不足", 0);
                return;
            }
            Member = model.Member;

        }
        /// <summary>
        /// Charges the member card for as much as it can: the pay way's collectable amount, capped
        /// by the member's sale limit and balance. It then checks the monthly limit and the
        /// password before deducting the balance and running Overpay.
        /// </summary>
        private void MemberPay()
        {
            decimal paytype = payBusiness.GetDueinamt(Master, Constants.PAY_MEMBERCARD); //支付方式可收金额
            decimal amt = paytype;

            // Nothing collectable on this pay way means there is nothing to charge.
            if (amt == 0)
            {
                return;
            }
            if (Member == null)
            {
                CMessageBox.Show("请刷会员卡", 0);
                return;
            }
            if (CommBusiness.GetMachVipMoney() != "1")
            {
                CMessageBox.Show(Constants.MachVipMoneyCloseWarning, 0);
                return;
            }

            // When offline, the method returns without a message.
            if (!Program.systemParam.IsOnline)
            {
                return;
            }
            if (Member.isvipmoney == 1 && Member.nowmoney <= 0)
            {
                CMessageBox.Show(Constants.MemberNowMoneyNotEnoughWarning, 0);
                return;
            }

            //  查会员卡　可消费　功能
            //  如果有设置　检查会员卡　可消费的　销售额度＝50元
            //  直接消费时　扣除额度50元　　或分批消费时　先后扣完50元
            decimal vipsalelimitamount = memberBusiness.GetVIPSaleLimitAmount(Member, Master.Showamt);
            // Example: collectable 80, sale limit 50, balance 30; amt becomes 50 after the limit
            // and 30 after the balance.
            if (vipsalelimitamount > 0)
            {
                if (amt > vipsalelimitamount)
                {
                    amt = vipsalelimitamount;
                }
            }

            if (Member.nowmoney < amt)
            {
                amt = Member.nowmoney;
            }

            if (amt > paytype)
            {
                amt = paytype;
            }

            if (CheckMemberSaleLimit(amt) < 0)
            {
                return;
            }
            // The password check applies only without a face read, when VipPassword is 1 or 3, the
            // member has stored value or a nonzero balance, and a password is set.
            if (Member.readbyfaceflag != 1)
            {
                if (Program.systemParam.VipPassword == "1" || Program.systemParam.VipPassword == "3")
                {
                    if (Member.isvipmoney == 1 || Member.nowmoney != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(Member.password))
                        {
                            string Password = GetMemberPwd();
                            if (string.IsNullOrWhiteSpace(Password))
                            {
                                CMessageBox.Show("请输入会员密码", 0);
                                return;
                            }
                            if (!Password.Equals(Member.password))
                            {
                                CMessageBox.Show("会员密码错误，请重新输入", 0);
                                return;
                            }
                        }
                    }
                }
            }

            // The balance is only lowered locally here. The online charge happens in
            // CheckMemberOnlinePay once Overpay finds nothing due, and it reads the vipnowmoney
            // set below.
            Member.nowmoney = Member.nowmoney - amt;
            payModel.vipid = Member.vipid;
            payModel.vipno = Member.vipno;
            payModel.vipname = Member.vipname;
            payModel.vipnowmoney = Member.nowmoney;
            payModel.viptypeid = Member.typeid;

            // amt is written to PayMoneyText first because PayCalculation reads that text as the
            // amount paid by this pay way.
            PayMoneyText = amt.ToString();
            object[] result = payBusiness.PayCalculation(Master, bindpaywaylist, PayMoneyText, false);
            Master = (t_sale_master_Model)result[0];
            bindpaywaylist = (ObservableCollection<PaywayinfoModel>)result[1];
            SalePaywaylist = payBusiness.InsertSalePaywayList(SalePaywaylist, payModel, Master.saleid, 0, amt);
            ClearRemoveZeroPay(Constants.PAY_MEMBERCARD);
            Overpay();

        }

        /// <summary>
        /// 会员当月销售额验证
        /// </summary>
        /// <param name="payamt"></param>
        /// <returns></returns>
        private int CheckMemberSaleLimit(decimal payamt)
        {
            if (Member == null)
            {
                // Without a member there is no limit to check.
                return 1;
            }

            // Adds the rramt of lines already paid by this member type to the new amount; for
            // example, 100 already on the bill plus 30 checks 130.
            decimal MonthViptypeSaleMoney = SalePaywaylist.ToList().FindAll(c => c.viptypeid == Member.typeid).Sum(c => c.rramt);
            BusunessResult result = memberBusiness.CheckMemberSaleLimit(Member, Master.Showamt, MonthViptypeSaleMoney + payamt);
            if (!result.Success)
            {
                CMessageBox.Show(result.Message, 0);
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Manual query for the pending scanned order. After three inconclusive queries it can
        /// force a save with an authorization code; otherwise it saves only when the platform
        /// confirms payment.
        /// </summary>
        private void barcodePayQueryCommand(object obj)
        {
            if (string.IsNullOrWhiteSpace(BySoftOrderNo))
            {
                CMessageBox.Show("本地订单号[" + BySoftOrderNo + "]为空,还未生成支付订单", 0);
                return;
            }

            //强制保存单据权限验证
            Log4NetService.NotesToFile("本地订单号[" + BySoftOrderNo + "]进入手动支付查询...");
            bool isSaveBill = false;
            bool isForceSave = false;
            if (queryBySelfTimes >= 3)
            {
                if (CMessageBox.Show("您已执行多次手动支付查询\r\n是否强制保存单据？\r\n请务必先查看用户手机支付结果！", CMessageBoxButton.YesNO) == CMessageBoxResult.Yes)
                {
                    //授权码授权
                    InputOperCode wInputOperCode = new InputOperCode(EnumInputType.AuthorCode);
                    // Either ShowDialog returning true or winDialogResult counts as authorized.
                    if (wInputOperCode.ShowDialog() == true || wInputOperCode.winDialogResult)
                    {
                        isForceSave = true;
                    }
                }

                if (isForceSave)
                {
                    isSaveBill = true;
                }
            }

            if (!isSaveBill)
            {
                // Queries by the local order number, while the workers query by PaymentNo.
                PaymentResult queryResult = paymentBusiness.Query(null, BySoftOrderNo);

                if (queryResult.Success)
                {
                    // On these two platforms, paid means an OrderStatus of PAID. A pending reply
                    // without an ErrorCode counts toward the three queries; one with an ErrorCode
                    // resets the count.
                    if (paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.JinHuimindWeXinAndAliPay || paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.WxAndAliPay)
                    {
                        if (queryResult.OrderStatus == "PAID")
                        {
                            isSaveBill = true;
                        }
                        else
                        {
                            string Msg = queryResult.Message;
                            if (string.IsNullOrWhiteSpace(Msg))
                            {
                                Msg = "支付中，请稍后再查询";
                            }

                            CMessageBox.Show(Msg);
                            if (string.IsNullOrWhiteSpace(queryResult.ErrorCode))
                            {
                                queryBySelfTimes++;
                            }
                            else
                            {
                                queryBySelfTimes = 0;
                            }
                        }
                    }
                    else if (queryResult.LeShuaOrderStatus != (int)EnumLeShuaQStatus.Paying)
                    {
                        // A failed order closes the dialog as cancelled.
                        if (queryResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayFail)
                        {
                            CMessageBox.Show(queryResult.Message);
                            Log4NetService.NotesToFile("手动查询，支付失败，取消结算 " + queryResult.Message);
                            BaseClose();
                            return;
                        }
                        else if (queryResult.LeShuaOrderStatus == (int)EnumLeShuaQStatus.PayOK)
                        {
                            isSaveBill = true;
                        }
                    }
                    else
                    {
                        // On the other platforms, a pending reply always counts toward the three
                        // queries.
                        CMessageBox.Show("支付中，请稍后再查询");
                        Log4NetService.NotesToFile("支付中，请稍后再查询");
                        queryBySelfTimes++;
                    }
                }
                else
                {
                    CMessageBox.Show(queryResult.Message);
                }
            }

            if (isSaveBill)
            {
                // Saving records one line for PayCode covering the whole amount still due, as
                // cancelPayAndClose does; if PayCode has no matching pay way, nothing is saved.
                PaywayinfoModel payModel = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(PayCode);
                if (payModel != null)
                {
                    if (isForceSave)
                    {
                        Log4NetService.NotesToFile("[" + BySoftOrderNo + "]进入强制保存单据...");
                        //强制保存单时，同步发送同步日志到服务器
                        Task.Factory.StartNew(() =>
                        {
                            ClientSynBusiness.SynSysLog(Constants.SysLogTypeOnlinePay, "单号：" + Master.billno + " 手动查询满3次后，收银员选择进入强制保存单据");
                        });
                    }
                    
                    payModel.payamt = Master.Dueinamt;
                    ObservableCollection<t_sale_payway_Model> salepaywaylist = new ObservableCollection<t_sale_payway_Model>();
                    salepaywaylist = payBusiness.InsertSalePaywayList(salepaywaylist, payModel, Master.saleid, 0, 0);
                    Master.payment += Master.Dueinamt;
                    object[] result1 = new object[3] { true, salepaywaylist, Master };
                    barcodeSaveBill(result1);
                    return;
                }
            }
        }

        /// <summary>
        /// Drops the rounding pay line and sets RemoveZero and roundamt to zero when
        /// AmountHandleType is 0 and rounding is present, and either the pay way has removezeroflag
        /// 0 or OnlinePayNotRemoveZero is 1 and the payid is in the list below.
        /// </summary>
        private void ClearRemoveZeroPay(string payid)
        {
            bool IsRemoveZeroPay = false;
            // Reads CommBusiness.systemParam here, but Program.systemParam for
            // OnlinePayNotRemoveZero below.
            if (CommBusiness.systemParam.AmountHandleType == "0" && Master.RemoveZero != 0)   //抹零
            {
                if (payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(payid)?.removezeroflag == 0)
                {
                    IsRemoveZeroPay = true;
                }
            }

            if (CommBusiness.systemParam.AmountHandleType == "0" && Program.systemParam.OnlinePayNotRemoveZero == "1"
                && Master.RemoveZero != 0)
            {
                if (payid == Constants.PAY_MEMBERCARD || payid == Constants.PAY_WECHAT || payid == Constants.PAY_ALIPAY || payid == Constants.PAY_BANKCARD
                    || payid == Constants.PAY_CONSUMEMACHINE || payid == Constants.PAY_UNIONPAY || payid == Constants.PAY_CONSUMEMACHINE) //会员卡|微信|支付宝|银行卡|消费机|机构扫码|消费机
                {
                    IsRemoveZeroPay = true;
                }
            }
            if (IsRemoveZeroPay) //在线支付不行使抹零规则
            {
                var remoovezero = SalePaywaylist.FirstOrDefault(c => c.payid == Constants.PAY_REMOVEZERO);
                if (remoovezero != null)
                {
                    SalePaywaylist.Remove(remoovezero);
                }
                Master.RemoveZero = 0;
                Master.roundamt = 0;
            }

        }

        #region 优惠券相关核销方法
        /// <summary>
        /// 优惠券支付
        /// </summary>
        private void FavPay()
        {
            // Checks the typed coupon code and keeps the first usable coupon after those already
            // on the bill are filtered out. It copies that coupon's details onto payModel and pays
            // its favpayamt through Overpay.
            if (string.IsNullOrWhiteSpace(InputCode))
            {
                CMessageBox.Show(Constants.InputFavourableNoFirst, 0);
                return;
            }
            InputCode = InputCode.Trim();
            BusunessResult Result = favourableBusiness.Query(InputCode, true);
            if (!Result.Success)
            {
                CMessageBox.Show(Result.Message, 0);
                return;
            }
            t_favourable_flow_Model favModel = (t_favourable_flow_Model)Result.Data;

            //过滤已添加的礼品卡数量
            BusunessResult filterResult = favourableBusiness.FilterAvaiableFavList(favModel, detailList, SalePaywaylist, new List<PaywayinfoModel>());
            if (!filterResult.Success)
            {
                CMessageBox.Show(filterResult.Message, 0);
                return;
            }

            List<t_favourable_flow_Model> favouablelist = (List<t_favourable_flow_Model>)filterResult.Data;
            if (favouablelist.Count() <= 0)
            {
                CMessageBox.Show("礼券校验失败，不允许核销", 0);
                return;
            }

            // Only the first filtered coupon is used, even if several are returned.
            decimal paytype = favouablelist[0].favpayamt;
            PayMoneyText = paytype.ToString();
            payModel.favpayamt = favouablelist[0].favpayamt;
            payModel.faceamt = favouablelist[0].faceamtNew;
            payModel.voucher = favouablelist[0].fno;
            payModel.favcardnotpay = favouablelist[0].favcardnotpay;
            payModel.favid = favouablelist[0].fid;
            payModel.vipid = favouablelist[0].memberid;

            // Overpay returns 1 when money is still due or saving failed, and the dialog then
            // closes through the OK path. On 0, Overpay has already closed it; on -1, the dialog
            // stays open.
            if (Overpay() == 1)
            {
                BaseOkClose();
            }
        }
        #endregion
    }
}
