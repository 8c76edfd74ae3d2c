/*
 * Runs a self-service sale screen. It keeps one sale header (Master), its line items (detailList)
 * and the payment lines (SalePaywaylist), and turns scanned or typed codes into line items that
 * are priced for the attached member and promotions, totalled, and passed to a payment window. The
 * constructor either resumes a header that already has stored lines or asks for a new one, loads
 * shortcut keys, starts the idle timers and starts the banner rotation. Every change to the lines
 * goes through AddDetailModel, the quantity methods or DetailDelete, which call ReloadPrice,
 * ChangeNumsBySpecPrice3 and CalcX2X and end in CalulateMasterTotal so the totals stay in step.
 * ZMPay prices the sale and branches on a numeric pay type, and PayOK then prints, closes the
 * screen and shows the result. The view's line panel follows detailList only through the
 * PanelAddDetal, PanelRemoveDetail and PanelClear delegates, and text for the VDM device is queued
 * in MVDMloglist and flushed by a background worker.
 */
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;
using NordeTro.UI;
using ComBusinessLayer.BaseBusiness;
using GalaSoft.MvvmLight.Messaging;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// The class is not partial, so members used here without a declaration (masterDB,
    /// detailBusiness, payBusiness, productBusiness, memberBusiness, barCodeBusiness, _closeAction,
    /// BaseClose and the overtime helpers) come from BaseViewModel.
    /// </summary>
    public class PosMainViewModel : BaseViewModel
    {
        #region 字段属性
        private string m_InputCode = "";
        public string InputCode
        {
            get { return m_InputCode; }
            set { m_InputCode = value; RaisePropertyChanged("InputCode"); }
        }

        /// <summary>
        /// Sum of the raw qty of every line, fractional weights included. Only CalulateMasterTotal
        /// writes it.
        /// </summary>
        private decimal m_TotalQty = 0;

        public decimal TotalQty
        {
            get { return m_TotalQty; }
            set { m_TotalQty = value; RaisePropertyChanged("TotalQty"); }
        }

        /// <summary>
        /// Item count shown as text. Lines with pricetype 1 count by their rounded-up qty and other
        /// lines count once each; see CalulateMasterTotal.
        /// </summary>
        private string m_TotalQtyInt = "0";
        public string TotalQtyInt
        {
            get { return m_TotalQtyInt; }
            set { m_TotalQtyInt = value; RaisePropertyChanged("TotalQtyInt"); }
        }


        /// <summary>
        /// Copied from Master.Showamt at the end of each CalulateMasterTotal pass, so it is the
        /// amount the header shows and not the raw sum of lines.
        /// </summary>
        private decimal m_TotalAmt = 0;

        public decimal TotalAmt
        {
            get { return m_TotalAmt; }
            set { m_TotalAmt = value; RaisePropertyChanged("TotalAmt"); }
        }


        /// <summary>
        /// Null while no member is attached, and ResetSaleInfo sets it back to null. SetMemberInfo
        /// stores a deep clone, so later changes to the caller's model do not reach it, except for
        /// the member passed to the constructor, which is stored as given.
        /// </summary>
        private MemberInfoModel m_MemberInfo;

        public MemberInfoModel MemberInfo
        {
            get { return m_MemberInfo; }
            set { m_MemberInfo = value; RaisePropertyChanged("MemberInfo"); }
        }

        /// <summary>
        /// 是否显示支付按钮
        /// </summary>
        private Visibility m_PayVisibility;

        /// <summary>
        /// Set once in the constructor: Visible only when CommBusiness.SelfPayVisible is "1",
        /// otherwise Collapsed.
        /// </summary>
        public Visibility PayVisibility
        {
            get { return m_PayVisibility; }
            set { m_PayVisibility = value; RaisePropertyChanged("PayVisibility"); }
        }


        /// <summary>
        /// Sale header of the current sale. The constructor replaces it, Refreshmaster replaces it,
        /// CalulateMasterTotal swaps in the header returned by MasterCalc, and successful pay
        /// windows hand back their own Master.
        /// </summary>
        private t_sale_master_Model m_Master = new t_sale_master_Model();
        public t_sale_master_Model Master
        {
            get { return m_Master; }
            set { m_Master = value; RaisePropertyChanged("Master"); }
        }


        /// <summary>
        /// Lines of the sale. index is the 1-based display position, while saleno is a running
        /// number that new lines continue from the highest existing value. ReloadPrice replaces the
        /// whole collection with what PromotionService.GetPrice returns, and pay windows replace it
        /// after payment.
        /// </summary>
        private ObservableCollection<t_sale_detail_Model> m_detailList = new ObservableCollection<t_sale_detail_Model>();
        public ObservableCollection<t_sale_detail_Model> detailList
        {
            get { return m_detailList; }
            set { m_detailList = value; RaisePropertyChanged("detailList"); }
        }

        /// <summary>
        /// A public field, not a property, so replacing it raises no change notification.
        /// CalulateMasterTotal, the face-pay branch of ZMPay and the pay windows all replace it,
        /// and ClearRemoveZeroPay removes entries from it.
        /// </summary>
        public ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

        /// <summary>
        /// Selected line. Code that moves the selection first clears IsSelected on the old line and
        /// then sets it on the new one. The constructor is the exception: it assigns the first line
        /// without setting the flag.
        /// </summary>
        private t_sale_detail_Model m_CurrentDetail;
        public t_sale_detail_Model CurrentDetail
        {
            get { return m_CurrentDetail; }
            set { m_CurrentDetail = value; RaisePropertyChanged("CurrentDetail"); }
        }

        #region 版本1.0 2.0通用绑定字段

        #region 图片资源


        private BitmapImage m_bindPosMainTopImg;
        public virtual BitmapImage bindPosMainTopImg
        {
            get { return m_bindPosMainTopImg; }

            set { m_bindPosMainTopImg = value; RaisePropertyChanged("bindPosMainTopImg"); }
        }

        /// <summary>
        /// Banner images built by StartImageLoop from up to four configured paths.
        /// imageLoopTimer_Tick cycles through them.
        /// </summary>
        private List<BitmapImage> m_posMainTopImgList;
        public virtual List<BitmapImage> posMainTopImgList
        {
            get { return m_posMainTopImgList; }

            set { m_posMainTopImgList = value; RaisePropertyChanged("posMainTopImgList"); }
        }
        #endregion

        /// <summary>
        /// Stays "0" unless the constructor reads "1" from CommBusiness.GetSelfProductAutoModel.
        /// </summary>
        private string m_UseProductAutoModel = "0";
        /// <summary>
        /// 启用商品建议模式
        /// </summary>
        public string UseProductAutoModel
        {
            get { return m_UseProductAutoModel; }
            set { m_UseProductAutoModel = value; RaisePropertyChanged("UseProductAutoModel"); }
        }

        private string m_Tips = "";
        /// <summary>
        /// 当前界面上所有操作顶部的黑色提示信息
        /// </summary>
        public string Tips
        {
            get { return m_Tips; }
            set { m_Tips = value; RaisePropertyChanged("Tips"); }
        }
        /// <summary>
        /// 当前界面上所有操作顶部的红色提示信息
        /// </summary>
        private string m_RedTips = "";
        public string RedTips
        {
            get { return m_RedTips; }
            set { m_RedTips = value; RaisePropertyChanged("RedTips"); }
        }
        #endregion

        #region 乐刷专享

        private Visibility m_LeshuaPayingSecondVisibility = Visibility.Collapsed;
        /// <summary>
        /// 乐刷接口提示已下单等待扫码枪扫码或手输条码
        /// 第一种提示是直接扫码对准乐刷码枪 未在上方的输入框输入 这时扫码枪出的条码会自动带出乐刷支付主界面发起支付
        /// 第二种提示是按下方按键输入条码以后再进行支付 这时支付界面已经触发了 不会带出乐刷支付主界面
        /// 所以需要有两种提示 两种都表明需要扫码支付
        /// 用户是无法选择走第二种路线的  只能扫乐刷自家的支付码
        /// </summary>
        public Visibility LeshuaPayingSecondVisibility
        {
            get { return m_LeshuaPayingSecondVisibility; }

            set { m_LeshuaPayingSecondVisibility = value; RaisePropertyChanged("LeshuaPayingSecondVisibility"); }
        }
        #endregion
        #region 字段属性--命令

        /// <summary>
        /// Bound by the view. The constructor wires each command to the private lower-case handler
        /// of the same name.
        /// </summary>
        public DelegateCommand ClearSalesCommand { get; set; }

        public DelegateCommand InputBarcodeCommand { get; set; }

        public DelegateCommand PayCommand { get; set; }

        public DelegateCommand SelectBagCommand { get; set; }
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// Created only when VDMDevType is not "none". SendVDMInfo checks the same setting before
        /// it touches the worker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker VDMWorker;
        /// <summary>
        /// Queue of text lines for the VDM device. ZMPay, SetMemberInfo, AddDetailModel and Print
        /// append to it on the calling thread, and UpVDMWorker_DoWork drains it.
        /// </summary>
        public List<string> MVDMloglist = new List<string>();
        /// <summary>
        /// The view assigns these delegates so that its own panel follows detailList. They are
        /// called without a null check, so they must be set before any line is added, removed or
        /// cleared.
        /// </summary>
        public delegate void PanelAddDetailHandler(t_sale_detail_Model model);
        public PanelAddDetailHandler PanelAddDetal;
        public PanelAddDetailHandler PanelRemoveDetail;
        public delegate void VoidHandler();
        public VoidHandler PanelClear;
        /// <summary>
        /// closeAction and OkcloseAction are kept for the base class. member, when given, is
        /// attached to the sale as it stands, without the expiry check that MemberSale applies.
        /// </summary>
        public PosMainViewModel(Action closeAction, Action OkcloseAction, MemberInfoModel member)
        {
            this.ClearSalesCommand = new DelegateCommand(this.clearSalesCommand);
            this.InputBarcodeCommand = new DelegateCommand(this.inputBarcodeCommand);
            this.PayCommand = new DelegateCommand(this.payCommand);
            this.SelectBagCommand = new DelegateCommand(this.selectBagCommand);
            this._closeAction = closeAction;
            this._OkcloseAction = OkcloseAction;
            // Built-in banner from the application resources. StartImageLoop switches to the
            // configured images when there are any and falls back to this one when there are none
            // or loading fails.
            defaultMainTopImg = new BitmapImage(new Uri("pack://application:,,,/Resource/Img/posMainImg.png"));
            this.bindPosMainTopImg = defaultMainTopImg;
            StartImageLoop();
            // CheckMaster returns either a header whose saved lines are reloaded below or null. On
            // null, Refreshmaster requests a new header.
            Master = masterDB.CheckMaster();
            if (Master == null)
            {
                Refreshmaster();
            }
            else
            {
                // Stored lines are renumbered 1..n by detaillistToObservableCollection. Each line
                // gets its product model, and an empty model is used when the product is not
                // found, so later code can read ProductInfo without a null check.
                detailList = detaillistToObservableCollection(detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(Master.saleid));
                foreach (var item in detailList)
                {
                    item.ProductInfo = ComBusinessLayer.BaseBusiness.DBBusiness.ProductBusiness.QueryProduct(item.productid);
                    if (item.ProductInfo == null)
                    {
                        item.ProductInfo = new t_bi_product_Model();
                    }
                }
            }

            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = false;
            }
            // The first reloaded line becomes current. IsSelected is not set here.
            if (detailList != null && detailList.Count() > 0)
            {
                CurrentDetail = detailList[0];
            }

            if (member != null)
            {
                MemberInfo = member;
                Master.vipid = MemberInfo.vipid;
                Master.vipno = MemberInfo.vipno;
                Master.vipname = MemberInfo.vipname;
            }
            // Totals are computed only after a possible member has been copied onto the header,
            // because CalulateMasterTotal passes Master to MasterCalc.
            CalulateMasterTotal();

            if (ComBusinessLayer.BaseBusiness.CommBusiness.GetSelfProductAutoModel() == "1")
            {
                UseProductAutoModel = "1";
            }
            if (ComBusinessLayer.BaseBusiness.CommBusiness.SelfPayVisible == "1")
            {
                PayVisibility = Visibility.Visible;
            }
            else
            {
                PayVisibility = Visibility.Collapsed;
            }
            // Shortcut keys for this screen: the shop's own list (systemParam.sid) is tried first,
            // and the list stored under sid 0 is used when the shop has none. The result is kept
            // in the shared CommBusiness.CommshortCutList.
            ComBusinessLayer.IBaseBusiness.IShortCutKeyBusiness md = new ComBusinessLayer.BaseBusiness.ShortCutKeyBusiness();
            CommBusiness.CommshortCutList = md.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, Program.systemParam.sid, false);
            if (CommBusiness.CommshortCutList == null || CommBusiness.CommshortCutList.Count <= 0)
            {
                CommBusiness.CommshortCutList = md.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, 0, false);
            }
            // Starts the base class's inactivity timer with the shopping timeout. payCommand and
            // CalulateBarcode pause it while payment dialogs are open and resume it afterwards.
            base.baseRunOverTime(Program.systemParam.SelfOverTimeByShopping);
            if (Program.systemParam.SelfShoppingPlayVoice == "1")
            {
                //自动播报
                baseRunOverTimeSpeak(Program.systemParam.SelfShoppingPlayVoiceTimes, EnumSelfPlayVoiceType.ScannBarcode);
            }

            // The worker exists only for a configured VDM device type. Its DoWork handler drains
            // MVDMloglist.
            if (Program.sysCashBoxScreenParam.VDMDevType.ToLower() != "none")
            {
                VDMWorker = new System.ComponentModel.BackgroundWorker();
                VDMWorker.DoWork += UpVDMWorker_DoWork;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It copies the queue into a local list and clears the
        /// queue, then sends each copied line in order. Lines appended after the copy wait for the
        /// next SendVDMInfo call. Every exception is swallowed, so a device failure never reaches
        /// the sale flow.
        /// </summary>
        void UpVDMWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (MVDMloglist != null && MVDMloglist.Count() > 0)
                {
                    List<string> dloglist = new List<string>();
                    dloglist.AddRange(MVDMloglist);
                    MVDMloglist.Clear();
                    foreach (string item in dloglist)
                    {
                        ComBusinessLayer.BaseBusiness.CommBusiness.VDMUtilSendInfo("", item);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts the worker only when a device is configured, the queue is not empty and the
        /// worker is idle. When the worker is busy, new lines stay queued until a later call finds
        /// it idle.
        /// </summary>
        public void SendVDMInfo()
        {
            if (Program.sysCashBoxScreenParam.VDMDevType.ToLower() != "none")
            {
                if (MVDMloglist != null && MVDMloglist.Count() > 0)
                {
                    if (VDMWorker.IsBusy)
                    {
                        return;
                    }
                    else
                    {
                        VDMWorker.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// Numbers lines in list order into both saleno and index. For example, three stored lines
        /// get 1, 2 and 3 whatever their stored saleno values were, so new lines then continue from
        /// 4.
        /// </summary>
        private ObservableCollection<t_sale_detail_Model> detaillistToObservableCollection(List<t_sale_detail_Model> list)
        {
            var dlist = new ObservableCollection<t_sale_detail_Model>();
            int index = 1;
            foreach (var item in list)
            {
                item.saleno = index;
                item.index = index;
                index++;
                dlist.Add(item);
            }
            return dlist;
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 刷新销售单头
        /// 如果此时后台已收银 收银系统需要清除单号
        /// 自助机不允许退出
        /// </summary>
        public void Refreshmaster()
        {
            Master = new t_sale_master_Model();

            Master = masterDB.RefreshMaster();
            // Only reports and logs a missing header or billno. Master keeps whatever
            // RefreshMaster returned.
            if (Master == null || string.IsNullOrWhiteSpace(Master.billno))
            {
                string sErr = "销售单号异常，请退出软件重新登录" + "\r\n" + "若问题再现，请联系软件销售公司";
                CMessageBox.Show(sErr);
                Log4NetService.NotesToFile(sErr);
            }
        }

        #region 清除销售

        /// <summary>
        /// With no lines, the screen is reset and closed without confirmation or authorization.
        /// With lines, the user must confirm, must enter an authorization code when
        /// GetSelfDelProductAuthorFlag is "1", and the stored header is read again; a nonzero
        /// payment there means the sale was already settled, so the stored lines are kept and only
        /// the screen is cleared.
        /// </summary>
        private void clearSalesCommand(object obj)
        {
            bool delDetailFlag = true;
            if (detailList.Count() > 0)
            {
                if (CMessageBox.Show("请确认是否取消购物？", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
                {
                    return;
                }
                if (CommBusiness.GetSelfDelProductAuthorFlag() == "1")
                {
                    InputOperCode winInput = new InputOperCode(EnumInputType.AuthorCode);
                    // The authorization dialog counts as passed only when ShowDialog does not
                    // return false and its own winDialogResult flag is set.
                    if (winInput.ShowDialog() == false || !winInput.winDialogResult)
                    {
                        return;
                    }
                }
                //增加判定销售单是否已结算
                t_sale_master_Model dmaster = masterDB.GetSaleMasterBySaleID(Master.saleid);
                if (dmaster != null && dmaster.payment != 0)
                {
                    Log4NetService.NotesToFile("取消购物，系统检测到此单已结算" + "\r\n" + "将不清除db库的商品明细");
                    delDetailFlag = false;
                }
            }
            ResetSaleInfo(delDetailFlag);

            BaseClose();
        }

        /// <summary>
        /// 重置销售单与明细单
        /// 仅当db库已结算时 才不清除db库的商品明细
        /// 前台不管是什么操作 全清理
        /// </summary>
        private void ResetSaleInfo(bool delDetailFlag = true)
        {
            Log4NetService.NotesToFile("取消购物");
            if (delDetailFlag)
            {
                // Stored lines are deleted by saleid only when delDetailFlag allows it. The screen
                // side below is always cleared.
                detailBusiness.deltdetails(Master.saleid);
            }
            detailList.Clear();
            PanelClear();
            MemberInfo = null;
            // Totals are recomputed over the now empty list. Then the cashier and member fields on
            // the header are blanked and RemoveZero is zeroed, while the header object, saleid and
            // billno are kept.
            CalulateMasterTotal();
            //重置单头
            Master.cashid = "";
            Master.cashname = "";
            Master.cashcode = "";
            Master.vipno = "";
            Master.vipid = "";
            Master.vipname = "";
            Master.RemoveZero = 0;
        }
        #endregion

        #region 录入条码

        private void inputBarcodeCommand(object obj)
        {
            InputOperCode input = new InputOperCode(EnumInputType.ProductCode);

            // The entry counts as accepted when either ShowDialog returns true or the window's
            // winDialogResult flag is set.
            if (input.ShowDialog() == true || input.winDialogResult)
            {
                InputOperCodeViewModel model = input.DataContext as InputOperCodeViewModel;
                // A null retObject on the dialog's view model opens the operations menu for this
                // sale instead of treating the input as a code.
                if (model.retObject == null)
                {
                    OperMenu menu = new OperMenu(Master.saleid);
                    menu.ShowDialog();
                    return;
                }
                Log4NetService.NotesToFile("手动输入条码" + model.InputCode);
                // The typed code follows the same path as a scanned code, so a typed payment code
                // can also trigger fast payment.
                CalulateBarcode(model.InputCode);
            }
        }

        /// <summary>
        /// 结账前刷新单号
        /// 以免发生存储过程生成的单号与此处发送的单号不一致的情况
        /// </summary>
        private void RefreshBillNo()
        {
            // The business layer's current bill number wins when it is not blank. If it is blank,
            // the header's existing number is kept, and only a header that still has no number
            // gets a newly generated one from GetBillNo.
            string newBillNo = ComBusinessLayer.BaseBusiness.CommBusiness.GetCurrentBillNo();
            if (!string.IsNullOrWhiteSpace(newBillNo))
            {
                Master.billno = newBillNo;
            }
            if (string.IsNullOrWhiteSpace(Master.billno))
            {
                Master.billno = ComBusinessLayer.BaseBusiness.CommBusiness.GetBillNo();
            }
        }

        #endregion

        #region 结算

        /// <summary>
        /// Refuses to open payment with no lines or while offline. The idle timer is paused while
        /// the pay-way dialog and any payment window are open, and it is resumed on cancel and
        /// again after ZMPay returns, whether or not payment succeeded.
        /// </summary>
        private void payCommand(object obj)
        {
            SpecSelectPayway winselect;
            if (detailList.Count() <= 0)
            {
                CMessageBox.Show(Constants.ProductAddSelectNot);
                return;
            }
            if (!Program.systemParam.IsOnline)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning);
                return;
            }

            baseCheckOverTimePause();

            // When dingdingStartFlag is "1", SpecSelectPayway is used and gets no favourable
            // amount. Otherwise SelectPayway is used.
            if (ComBusinessLayer.BaseBusiness.CommBusiness.dingdingStartFlag == "1")
            {
                winselect = new UI.SpecSelectPayway(this.MemberInfo, Master.Dueinamt, TotalQty);
                if (winselect.ShowDialog() == false)
                {
                    baseCheckOverTimeContinue();
                    return;
                }
                SelectPaywayViewModel smodel = winselect.DataContext as SelectPaywayViewModel;
                ZMPay(smodel.paywayType, smodel.paywayModel);
            }
            else
            {
                decimal Favourable = 0;
                if (ComBusinessLayer.BaseBusiness.CommBusiness.GetLQHXParmFlag() == "1")
                {
                    // When GetLQHXParmFlag is "1", existing favourable pay lines are summed and
                    // passed on. For example, two such lines of 5 and 3 pass a Favourable of 8;
                    // with the flag off or no such lines it stays 0.
                    if (SalePaywaylist.Any(a => a.payid.Equals(Constants.PAY_FAVOURABLE)))
                    {
                        Favourable = SalePaywaylist.Where(a => a.payid.Equals(Constants.PAY_FAVOURABLE)).Sum(a => a.payamt);
                    }
                }
                SelectPayway win = new NordeTro.UI.SelectPayway(this.MemberInfo, Master.Dueinamt, TotalQty, Favourable);
                if (win.ShowDialog() == false)
                {
                    baseCheckOverTimeContinue();
                    return;
                }
                SelectPaywayViewModel smodel = win.DataContext as SelectPaywayViewModel;
                ZMPay(smodel.paywayType, smodel.paywayModel);
            }
            //因结算未继续，恢复
            baseCheckOverTimeContinue();
        }

        /// <summary>
        /// ZMPay 自助收银业务启用的方法
        /// 自助机收银现阶段分为以下几种
        /// 1 vip结算 建议模式的扫码支付不验证vip 在这里收银界面验证一次 验证通过才可继续结算
        /// </summary>
        /// <param name="payType"></param>
        public void ZMPay(int payType, PaywayinfoModel payModel, string MainPayCode = "")
        {
            //显示收款界面
            if (detailList.Count() <= 0)
            {
                // Returns without a message when there are no lines, unlike payCommand and
                // CalulateBarcode, which check first and show one.
                return;
            }
            if (!Program.systemParam.IsOnline)
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning);
                return;
            }
            // SalePaywayShowList starts as the same collection object as detailList. It becomes a
            // separate copy only if the rounding branch below clones it or GetPresent returns a
            // different collection.
            var SalePaywayShowList = detailList;
            //刷新单号
            RefreshBillNo();
            // Pay type 3 needs a member. If none is attached, one is read by face or by login, and
            // MemberSale must accept it (expiry check and repricing). Either failing ends the
            // payment with nothing saved.
            if (payType == 3)
            {
                if (MemberInfo == null)
                {
                    MemberInfoModel memberInfo = MemberRead();
                    if (memberInfo == null)
                    {
                        return;
                    }
                    else
                    {
                        if (MemberSale(memberInfo) < 0)
                        {
                            return;
                        }
                    }
                }
            }
            // When AmountHandleType is "1" and any line has a nonzero roundamt, a deep clone is
            // priced instead, so the lines on screen keep their prices. Each rounded line's
            // rrprice is derived from rramt/qty to 6 places; for example, rramt 10.00 over qty 3
            // gives 3.333333.
            if (ComBusinessLayer.BaseBusiness.CommBusiness.systemParam.AmountHandleType == "1")
            {
                //免抹零金额重新计算
                if (SalePaywayShowList.Where(c => c.roundamt != 0).Count() > 0)
                {
                    var roundSaleList = SalePaywayShowList.DeepClone();
                    foreach (var item in roundSaleList)
                    {
                        if (item.roundamt != 0)
                        {
                            item.rrprice = Math.Round(item.rramt / item.qty, 6);
                        }
                    }
                    SalePaywayShowList = roundSaleList;
                }
            }

            // Promotion gifts for the member are merged in, the header amounts are recalculated
            // from that list into payMaster, and handling amounts are applied with the current pay
            // lines. The branches below work on payMaster and SalePaywayShowList, not on Master
            // and detailList.
            SalePaywayShowList = PromotionService.GetPresent(MemberInfo, SalePaywayShowList);
            t_sale_master_Model payMaster = masterDB.RefreshMasterAmount(Master, SalePaywayShowList.ToList());
            masterDB.RefreshHandleAmount(payMaster, SalePaywaylist);

            #region 命名
            Log4NetService.NotesToFile(payMaster.billno + "进入结账" + payType + ",账单金额="
                + payMaster.amt.ToString() + ",明细商品记录" + SalePaywayShowList.Count()
                + "条,明细总金额" + SalePaywayShowList.Sum(c => c.rramt).ToString());
            #endregion

            #region VDM
            try
            {
                // Bill number and cashier are padded to fixed widths for the device display. Any
                // failure here is ignored so that payment continues.
                MVDMloglist.Add("收银单号:" + payMaster.billno.SubStringByCharRight(20, " ") + "   开始结算");
                MVDMloglist.Add("结算人: " + Program.systemParam.SysUserModel.name.SubStringByCharRight(20, " ") + Program.systemParam.SysUserModel.code.SubStringByCharRight(10, " "));
                SendVDMInfo();
            }
            catch { }
            #endregion
            // Each successful branch ends in PayOK. A cancelled window just leaves the switch, and
            // payCommand then resumes the idle timer. Pay type values outside 1 to 8 do nothing
            // after the logging above.
            switch (payType)
            {
                case 1:
                    #region 微信刷脸
                    // This branch needs all four face-pay store settings to be non-blank. The
                    // store's wxfaceappid is passed on below but is not checked here.
                    if (string.IsNullOrWhiteSpace(Program.systemParam.StoreInfo.wxfacespappid) ||
                        string.IsNullOrWhiteSpace(Program.systemParam.StoreInfo.wxfacespno) ||
                        string.IsNullOrWhiteSpace(Program.systemParam.StoreInfo.wxfaceaccount) ||
                        string.IsNullOrWhiteSpace(Program.systemParam.StoreInfo.wxfacespappkey))
                    {
                        CMessageBox.Show(ComBusinessLayer.BaseBusiness.Constants.WXFacePayFlatError ?? "");
                        return;
                    }

                    // Starts the face-pay service executable from the Program Files (x86) folder
                    // when no process with that name is running. A failed start is only logged,
                    // and the payment call is still made.
                    Process[] processes = Process.GetProcessesByName("WxpayFaceService");
                    if (processes == null || processes.Count() <= 0)
                    {
                        string filepaths = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\WxpayFace\\WxpayFaceService.exe";
                        Process myproc = new Process();
                        myproc.StartInfo.FileName = filepaths;
                        try
                        {
                            myproc.Start();
                        }
                        catch (System.Exception eW)
                        {

                            Log4NetService.NotesToFile(eW.Message);
                        }
                    }
                    string redMsg = "";
                    string payTradeNo = "";
                    if (detailList.Count() > 0)
                    {
                        // Due amount for this pay id, sent in minor units: 12.34 becomes "1234"
                        // through ×100 and Convert.ToInt32, which rounds a half to the nearest
                        // even value, so 12.345 becomes "1234".
                        decimal payInAmtFace = payBusiness.GetDueinamt(payMaster, Constants.PAY_WECHAT);
                        ObservableCollection<t_sale_payway_Model> SalePaywayShowListFace = new ObservableCollection<t_sale_payway_Model>();
                        var macNo = CommBusiness.GetMachNo();
                        FSResult ret = new FSResult();
                        ret = SeviceLayer.InterfaceService.FaceSwipService.FaceSwipPay(false,
                            Program.systemParam.StoreInfo.wxfacespappid,
                            Program.systemParam.StoreInfo.wxfacespno,
                            Program.systemParam.StoreInfo.wxfaceappid,
                            Program.systemParam.StoreInfo.wxfaceaccount,
                            Program.systemParam.StoreInfo.wxfacespappkey,
                            Program.systemParam.StoreInfo.code,
                            Program.systemParam.StoreInfo.name,
                            macNo,
                            payMaster.billno,
                            Convert.ToInt32(payInAmtFace * 100).ToString(),
                            MainPayCode);
                        // A null result ends the branch without a message and without saving.
                        if (ret != null)
                        {
                            payTradeNo = ret.orderno;
                            redMsg = ret.ErrorMsg;
                            if (ret.IsSUCCESS)
                            {
                                #region
                                // The pay way saved on the sale is the configured FacePayWayID, or
                                // the fixed ID "03" when that setting is blank.
                                string paywayID = "";
                                if (string.IsNullOrWhiteSpace(Program.systemParam.FacePayWayID))
                                {
                                    paywayID = "03";
                                }
                                else
                                {
                                    paywayID = Program.systemParam.FacePayWayID;
                                }
                                var payway = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(paywayID);
                                payway.payamt = payInAmtFace;
                                payway.wxtrade = payTradeNo;
                                payway.wxclientid = "";
                                // Copies FacePayWayID into the business layer's systemParam, or
                                // points that systemParam at Program.systemParam when it is null.
                                if (ComBusinessLayer.BaseBusiness.CommBusiness.systemParam != null)
                                {
                                    ComBusinessLayer.BaseBusiness.CommBusiness.systemParam.FacePayWayID = Program.systemParam.FacePayWayID;
                                }
                                else
                                {
                                    ComBusinessLayer.BaseBusiness.CommBusiness.systemParam = Program.systemParam;
                                }
                                PlayVoice.PlaySoundWithMoney(payway.payid, payway.payamt);
                                // Builds a new pay-line list that holds only this payment. It then
                                // replaces SalePaywaylist.
                                SalePaywayShowListFace = (ObservableCollection<t_sale_payway_Model>)payBusiness.InsertSalePaywayList(SalePaywayShowListFace, payway, payMaster.saleid, 0, 0);
                                // Marks the header fully paid by adding the whole due amount to
                                // payment.
                                payMaster.payment = payMaster.payment + payMaster.Dueinamt;
                                SalePaywaylist = SalePaywayShowListFace;
                                //清理0元支付
                                ClearRemoveZeroPay(payMaster, Constants.PAY_WECHAT);
                                // saletype is set to 4 on the header just before it is saved
                                // together with the lines and the new pay lines.
                                payMaster.saletype = 4;
                                payBusiness.SavePayInfo(payMaster, SalePaywayShowList, SalePaywaylist);
                                PayOK();
                                return;

                                #endregion
                            }
                            else
                            {
                                // On a failed result, the voice prompt plays and the service's
                                // error text is shown. Nothing is saved.
                                PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.WechatPayPwd, "");

                                CMessageBox.Show(redMsg);
                                return;
                            }
                        }
                    }
                    else
                    {
                        CMessageBox.Show("请选择商品");
                        return;
                    }
                    #endregion
                    break;
                case 2:
                    #region 银联支付宝微信支付
                    // The barcode payment window gets the priced header and lists. On acceptance
                    // its view model's Master, detailList and SalePaywaylist replace this one's
                    // before PayOK, so printing uses the window's final state.
                    BarcodePay win1 = new BarcodePay(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel);
                    if (win1.ShowDialog() == true || win1.winDialogResult)
                    {
                        PayViewModel viewmodel = win1.DataContext as PayViewModel;
                        Master = viewmodel.Master;
                        detailList = viewmodel.detailList;
                        SalePaywaylist = viewmodel.SalePaywaylist;

                        PayOK();
                    }
                    #endregion
                    break;
                case 3:
                    #region 会员卡支付
                    // A pay-way rate other than 0 or 1 is copied onto the header before the due
                    // amount is computed. After the window closes, the rate is reset to 1 whatever
                    // the outcome.
                    if (payModel.rate != 0 && payModel.rate != 1)
                    {
                        payMaster.rate = payModel.rate;
                    }
                    decimal payInAmt = payBusiness.GetDueinamt(payMaster, payModel.payid);
                    // The balance is checked before the window opens. For example, nowmoney 50
                    // against a due amount of 58.50 is refused with a message.
                    if (MemberInfo != null && MemberInfo.nowmoney < payInAmt)
                    {
                        CMessageBox.Show("会员余额不足,请使用扫码支付");
                        return;
                    }
                    MemberPay win2 = new MemberPay(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel);
                    if (win2.ShowDialog() == true || win2.winDialogResult)
                    {
                        PayViewModel viewmodel = win2.DataContext as PayViewModel;
                        Master = viewmodel.Master;
                        detailList = viewmodel.detailList;
                        SalePaywaylist = viewmodel.SalePaywaylist;

                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.VipPayOK, "");//支持成功播报
                        PayOK();
                    }
                    else
                    {
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.WechatPayPwd, "");
                    }
                    payMaster.rate = 1;
                    #endregion
                    break;
                case 4:
                    #region 仅支持条码
                    //仅需支付方式对应金额大于0,即不需要使用条码界面
                    if (payBusiness.GetDueinamt(payMaster, payModel.payid) > 0)
                    {
                        // The window opens only when the due amount for this pay id is positive;
                        // otherwise this branch does nothing. MainPayCode, the code scanned in
                        // PayCodepay, is passed through.
                        BarcodePay winscan = new BarcodePay(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel, MainPayCode);
                        if (winscan.ShowDialog() == true || winscan.winDialogResult)
                        {
                            PayViewModel viewmodel = winscan.DataContext as PayViewModel;
                            Master = viewmodel.Master;
                            detailList = viewmodel.detailList;
                            SalePaywaylist = viewmodel.SalePaywaylist;

                            PayOK();
                        }
                    }
                    #endregion
                    break;
                case 5:
                    #region 仅支持条码(钉钉支付标识)
                    // Sets the shared CommBusiness.dingdingPayFlag before opening the window. This
                    // method does not reset it.
                    CommBusiness.dingdingPayFlag = true;
                    BarcodePay winscanding = new BarcodePay(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel);

                    if (winscanding.ShowDialog() == true || winscanding.winDialogResult)
                    {
                        PayViewModel viewmodel = winscanding.DataContext as PayViewModel;
                        Master = viewmodel.Master;
                        detailList = viewmodel.detailList;
                        SalePaywaylist = viewmodel.SalePaywaylist;

                        PayOK();
                    }
                    #endregion
                    break;
                case 6:
                    #region 仅支持条码(现金银行卡支付方式统一到一个键盘里面支持)
                    // Sets the shared CommBusiness.shixintongPayFlag before opening the window.
                    // This method does not reset it.
                    CommBusiness.shixintongPayFlag = true;
                    BarcodePay winscancash = new BarcodePay(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel);
                    if (winscancash.ShowDialog() == true || winscancash.winDialogResult)
                    {
                        PayViewModel viewmodel = winscancash.DataContext as PayViewModel;
                        Master = viewmodel.Master;
                        detailList = viewmodel.detailList;
                        SalePaywaylist = viewmodel.SalePaywaylist;
                        PayOK();
                    }
                    #endregion
                    break;
                case 7:
                    #region 仅支持优惠卷
                    FavPayView winsq = new FavPayView(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel);
                    if (winsq.ShowDialog() == true || winsq.winDialogResult)
                    {
                        PayViewModel viewmodel = winsq.DataContext as PayViewModel;
                        Master = viewmodel.Master;
                        SalePaywaylist = viewmodel.SalePaywaylist;
                        // Master is replaced first. If an amount is still due after the coupons,
                        // payCommand runs again so that another pay way can cover the rest. Only
                        // when nothing is due are the lines taken over and PayOK called.
                        if (Master.Dueinamt > 0)
                        {
                            payCommand(null);
                        }
                        else
                        {
                            detailList = viewmodel.detailList;
                            PayOK();
                        }
                    }
                    #endregion
                    break;
                case 8:
                    #region 仅支持现金(公共支付方式支持方法)
                    BarcodePay winscash = new BarcodePay(payMaster, SalePaywayShowList, SalePaywaylist, MemberInfo, payModel);
                    if (winscash.ShowDialog() == true || winscash.winDialogResult)
                    {
                        PayViewModel viewmodel = winscash.DataContext as PayViewModel;
                        Master = viewmodel.Master;
                        detailList = viewmodel.detailList;
                        SalePaywaylist = viewmodel.SalePaywaylist;
                        PayOK();
                    }
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// 进入会员界面
        /// </summary>
        /// <returns></returns>
        public MemberInfoModel MemberRead()
        {
            // MemberFace set to 1 selects face detection; any other value opens the login window.
            // Null means cancelled or not recognised, and ZMPay then abandons payment.
            if (CommBusiness.systemParam.MemberFace == 1)
            {
                MemberInfoModel member = FaceService.MemberFaceDetect(null);
                if (member == null)
                {
                    Log4NetService.NotesToFile("未识别到会员");
                    return null;
                }
                else
                {
                    return member;
                }
            }
            else
            {
                MemberLogin win = new UI.MemberLogin();
                if (win.ShowDialog() == false || !win.winDialogResult)
                {
                    return null;
                }
                MemberLoginViewModel viewmodel = win.DataContext as MemberLoginViewModel;
                if (viewmodel.Member != null)
                {
                    return viewmodel.Member;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 会员结算
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int MemberSale(MemberInfoModel model)
        {
            // Expiry is checked only when validflag is 1 and validdate is set and not
            // default(DateTime), against CommBusiness.GetNow. Returns -1 when refused and 1 when
            // accepted.
            if (model.validflag == 1 && model.validdate != null && model.validdate != new DateTime())
            {
                DateTime now = CommBusiness.GetNow();
                if (now > model.validdate)
                {
                    CMessageBox.Show(Constants.MemberValidWarning);
                    return -1;
                }
            }
            int memchange = 0;

            // The change is detected by id before SetMemberInfo, which returns early for the same
            // id. Only a real change reprices the sale: flag-5 lines are first reset so that
            // promotions can reapply them, then every line is reloaded from last to first with
            // recalulate set, then totals are recomputed.
            if (MemberInfo == null || MemberInfo.id != model.id)
            {
                memchange = 1;
            }
            SetMemberInfo(model);

            if (memchange != 0)
            {
                //刷新所有定价
                if (detailList.Where(c => c.specpriceflag == 5).Count() > 0)
                {
                    ResetSpecPriceFlag5();
                }
                for (int i = detailList.Count() - 1; i >= 0; i--)
                {
                    ReloadPrice(detailList[i], true);
                }
                CalulateMasterTotal();
            }
            return 1;
        }

        /// <summary>
        /// Reset特价5(N元任选X件)
        /// </summary>
        private void ResetSpecPriceFlag5()
        {
            // Each flag-5 line goes back to its sell price at discount 100 with no special-price
            // flag. ReloadPrice then decides afresh whether the promotion applies.
            foreach (var detail in detailList.Where(c => c.specpriceflag == 5).ToList())
            {
                detail.rrprice = detail.sellprice;
                detail.discount = 100;
                detail.specpriceflag = 0;
            }
        }


        /// <summary>
        /// 设置会员内容
        /// </summary>
        /// <param name="model"></param>
        public void SetMemberInfo(MemberInfoModel model)
        {
            // The same member id as the current one changes nothing. Otherwise the placeholder
            // created when MemberInfo is null is immediately replaced by a deep clone of model,
            // and the clone's vip fields are copied onto the header.
            if (MemberInfo == null)
            {
                MemberInfo = new MemberInfoModel();
            }
            else
            {
                if (MemberInfo.id == model.id)
                {
                    return;
                }
            }
            MemberInfo = model.DeepClone<MemberInfoModel>();
            Master.vipid = MemberInfo.vipid;
            Master.vipno = MemberInfo.vipno;
            Master.vipname = MemberInfo.vipname;
            #region VDM
            try
            {
                // Member name and number are padded for the VDM display. Failures are ignored.
                MVDMloglist.Add("选择会员:" + Master.vipname.SubStringByCharRight(20, " ") + "；" + Master.vipno.SubStringByCharRight(20, " "));
                SendVDMInfo();
            }
            catch { }
            #endregion
        }
        /// <summary>
        /// Order matters: print from the final Master, lines and pay lines; record the bill number
        /// as dingdingPayBillNo; close the sale window; start the upload worker; and only then show
        /// the modal result with Master.payment.
        /// </summary>
        private void PayOK()
        {
            Print(Master, detailList, SalePaywaylist);
            Log4NetService.NotesToFile(Master.billno + "结算完成，刷新界面");
            ComBusinessLayer.BaseBusiness.CommBusiness.dingdingPayBillNo = Master.billno;
            BaseClose();
            //启动直接调用UpLoad接口 不需要轮询
            Program.MainWindowViewModel.RunUpLoadBWorker();
            PayOK win = new PayOK(Master.payment);
            win.ShowDialog();
        }
        #endregion

        #region 打印EPOS小票
        /// <summary>
        /// Any exception is logged and not thrown, so a printing failure does not stop PayOK from
        /// closing the sale.
        /// </summary>
        public void Print(t_sale_master_Model Master, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> salePaywaylist)
        {
            try
            {
                Models.PrintModels.PrnSendModel sparamsOut = new Models.PrintModels.PrnSendModel();
                // One ticket, with member details enabled.
                sparamsOut.PrnTicketNums = 1;//打印1张小票
                sparamsOut.TicketPrnVipInfo = true;
                string sLocalTicketprint = "1";
                string paperWidth = "80";
                string PrnPageWidthType = "1";
                string PrnWordWidth = "42";
                // 1--有线打印机是否启用，问题，该值一直为1，界面无对应修改项目
                if (sLocalTicketprint == "1")
                {
                    try
                    {
                        // The ticket text is also queued line by line for the VDM display. That
                        // step has its own catch, so a failure there does not stop the paper
                        // print.
                        List<Models.PrintModels.PrnTicketInfo> vdmTickinfo = new List<Models.PrintModels.PrnTicketInfo>();
                        vdmTickinfo = ComBusinessLayer.BaseBusiness.PrnModelBusiness.MakeVDMTickInfo(
                        Master, DetailList.ToList(), salePaywaylist.ToList(), MemberInfo, Program.sysPrnParam, sparamsOut);
                        MVDMloglist.Add("开始打印小票");
                        foreach (Models.PrintModels.PrnTicketInfo itInfo in vdmTickinfo)
                        {
                            MVDMloglist.Add(itInfo.sPrnLineStr);
                        }
                        SendVDMInfo();
                    }
                    catch { }
                    //填充打印所需的系统参数
                    //方法调用
                    Program.sysPrnParam.PrnName = ComBusinessLayer.BaseBusiness.CommBusiness.GetPrinterName();
                    //sPrnWordWidth 的值与界面上的手撕小票类型有关联
                    paperWidth = ComBusinessLayer.BaseBusiness.CommBusiness.GetPaperWidth();
                    // Maps the configured paper width to the characters per line and the page
                    // type: a value containing "0" gives 32 and "0", one containing "2" gives 40
                    // and "2", anything else 42 and "1". The "0" test runs first, so a value
                    // containing both digits, such as "20", takes the first branch.
                    if (paperWidth.Contains("0"))
                    {
                        PrnWordWidth = "32";
                        PrnPageWidthType = "0";
                    }
                    else if (paperWidth.Contains("2"))
                    {
                        PrnWordWidth = "40";
                        PrnPageWidthType = "2";
                    }
                    else
                    {
                        PrnWordWidth = "42";//默认
                        PrnPageWidthType = "1";
                    }
                    // These settings are written to the shared Program.sysPrnParam and stay there
                    // for later prints.
                    Program.sysPrnParam.PrnWordWidth = PrnWordWidth;
                    Program.sysPrnParam.PrnPageWidthType = PrnPageWidthType;
                    Program.sysPrnParam.PrnDrvByUSB = ComBusinessLayer.BaseBusiness.CommBusiness.GetPrnByUSB();
                    Program.sysPrnParam.PrnPortType = "驱动打印";
                    Program.sysPrnParam.JustPrintSaleReport = "0";
                    //设置打印样式
                    ComBusinessLayer.BaseBusiness.PrnModelBusiness.PrnTickInfo(
                        Master, DetailList.ToList(), salePaywaylist.ToList(), MemberInfo, Program.sysPrnParam, sparamsOut);
                }
            }
            catch (Exception eP)
            {
                SeviceLayer.Log4NetService.NotesToFile("PosMainVeiwModel.Print接口异常:" + "\r\n" + eP.Message);
            }
        }
        #endregion



        #region 扫码支付
        /// <summary>
        /// Guard against starting a second scan payment while one is in progress, for example while
        /// a modal payment window is open.
        /// </summary>
        bool isPaying = false;

        /// <summary>
        /// Refused when no payment platform is configured. Otherwise the pay way with code "03" is
        /// loaded and ZMPay runs as pay type 4 with the scanned code, so the barcode window opens
        /// already holding it. Exceptions are logged and the guard is cleared afterwards.
        /// </summary>
        public void PayCodepay(string PayCode)
        {
            if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.Nothing)
            {
                CMessageBox.Show(Constants.SelfPayFlatError);
                return;
            }
            if (isPaying)
            {
                return;
            }
            isPaying = true;
            try
            {
                PaywayinfoModel pModel = payBusiness.GetPaywayinfolistByCode<PaywayinfoModel>("03");
                ZMPay(4, pModel, PayCode);
            }
            catch (Exception ew)
            {
                Log4NetService.NotesToFile("SelfPayCodepay异常：" + ew.ToString());
            }
            isPaying = false;
        }
        #endregion

        #region 扫码处理
        /// <summary>
        /// The business layer classifies the code. Payment codes go to fast payment, barcodes are
        /// resolved into ready-made lines (such as scale labels), and product codes go through a
        /// chain of lookups. In every case the last-operation time is refreshed at the end.
        /// </summary>
        public void CalulateBarcode(string Code)
        {
            Log4NetService.NotesToFile("PosMain检测到条码:" + Code);
            EnumBarcode codetype = this.barCodeBusiness.GetCodeType(Code);
            switch (codetype)
            {
                case EnumBarcode.PayCode:
                    //调用扫码支付
                    if (ComBusinessLayer.BaseBusiness.CommBusiness.SelfFastPay == "1")
                    {
                        // Fast payment checks the same conditions as payCommand and pauses the
                        // idle timer around the payment. With SelfFastPay off, a payment code is
                        // only logged.
                        if (detailList.Count() <= 0)
                        {
                            CMessageBox.Show(Constants.ProductAddSelectNot);
                            return;
                        }
                        if (!Program.systemParam.IsOnline)
                        {
                            CMessageBox.Show(Constants.OfflineExecutionWaning);
                            return;
                        }
                        this.baseCheckOverTimePause();
                        PayCodepay(Code);
                        baseCheckOverTimeContinue();

                    }
                    else
                    {
                        Log4NetService.NotesToFile("未启用快捷扫码支付参数！");
                    }

                    break;
                case EnumBarcode.BarCode:
                    string sMessage = "";
                    // Resolves the code into a complete line; sMessage is filled by the business
                    // layer but not shown here. A null result plays the failure sound when voice
                    // is on and shows a message.
                    t_sale_detail_Model ModelBarCode = this.barCodeBusiness.JudgeElecProduct(null, Code, out sMessage);
                    if (ModelBarCode != null)
                    {
                        try
                        {
                            //电子秤启用按条码价格计算 并且条码类型是3、4或5 称重或计件商品以条码价格为售价
                            if (ComBusinessLayer.BaseBusiness.CommBusiness.sysElecParam.bCalByElecPrice == "1"
                                && new string[] { "3", "4", "5" }.Contains(ComBusinessLayer.BaseBusiness.CommBusiness.sysElecParam.DigitalScaleBarSelType))
                            {
                                // When the scale is set to price by label and the scale barcode
                                // type is 3, 4 or 5, lines with pricetype 2 or 3 take their label
                                // price rrprice as sellprice. Any exception while reading these
                                // settings is ignored and the line is added as it is.
                                if (ModelBarCode.pricetype == 2 || ModelBarCode.pricetype == 3)
                                {
                                    if (ModelBarCode.rrprice != ModelBarCode.sellprice)
                                    {
                                        ModelBarCode.sellprice = ModelBarCode.rrprice;
                                    }
                                }
                            }
                        }
                        catch { }
                        AddDetailModel(ModelBarCode, null);
                    }
                    else
                    {
                        if (ComBusinessLayer.BaseBusiness.CommBusiness.systemParam.ScanCodePlayVoice == "1")
                        {
                            ComBusinessLayer.BaseBusiness.PlayVoice.ScanPlaySound("ScanCodeFaild.wav");
                        }
                        CMessageBox.Show(Constants.JudgeBarcodeFail);
                    }
                    break;
                case EnumBarcode.ProductCode:
                    // Lookup order: GetProductModel; then QueryProductByCode, used only when it
                    // finds exactly one product (two matches are ignored); then
                    // QueryProductBarCodeByCode. Only when all three fail does LmAproduct search
                    // by barcode and offer a choice.
                    t_bi_product_Model pModel = barCodeBusiness.GetProductModel(Code);
                    if (pModel == null)
                    {
                        List<t_bi_product_Model> pList = productBusiness.QueryProductByCode(Code);
                        if (pList != null && pList.Count() == 1)
                        {
                            pModel = pList[0];
                        }
                    }
                    if (pModel == null)
                    {
                        Log4NetService.NotesToFile("自助收银开始执行一品多码查找流程，编码：" + Code);
                        pModel = productBusiness.QueryProductBarCodeByCode(Code);
                    }
                    if (pModel != null)
                    {
                        Prodctcommand(pModel);
                    }
                    else
                    {
                        LmAproduct(Code);
                    }
                    break;
            }
            ComBusinessLayer.BaseBusiness.CommBusiness.RefreshLastOperDateTime();
        }

        /// <summary>
        /// Takes object so it can also serve as a command handler. Products whose sellflag is not
        /// 1, or whose itemstatus is 2, are refused with a sound and a message.
        /// </summary>
        public void Prodctcommand(object obj)
        {
            t_bi_product_Model pmodel = (t_bi_product_Model)obj;
            if (pmodel == null)
            {
                return;
            }
            if (pmodel.sellflag != 1 || pmodel.itemstatus == 2)
            {

                if (ComBusinessLayer.BaseBusiness.CommBusiness.systemParam.ScanCodePlayVoice == "1")
                {
                    ComBusinessLayer.BaseBusiness.PlayVoice.ScanPlaySound("ScanCodeFaild.wav");
                }
                CMessageBox.Show(Constants.ProductStopWarning);
                return;
            }
            AddDetailModel(null, pmodel);
        }

        /// <summary>
        /// 按条码查询商品 单个结果直接添加 多个结果弹出选择
        /// </summary>
        /// <param name="Code"></param>
        public void LmAproduct(string Code)
        {
            List<t_bi_product_Model> productlist = productBusiness.QueryProductByBarcode2(Code);
            // A single match is added directly, several open a selection window, and a cancelled
            // window or no selection adds nothing. An empty or null result plays the failure sound
            // and shows the code back to the customer.
            if (productlist != null && productlist.Count() > 0)
            {
                if (productlist.Count() == 1)
                {
                    Prodctcommand(productlist[0]);
                }
                else
                {
                    ProductSelect win = new ProductSelect(productlist);

                    if (win.ShowDialog() == true || win.winDialogResult)
                    {
                        ProductSelectViewModel crsmodel = win.DataContext as ProductSelectViewModel;
                        if (crsmodel.selectProduct != null)
                        {
                            Prodctcommand(crsmodel.selectProduct);
                        }
                    }
                }
            }
            else
            {
                if (ComBusinessLayer.BaseBusiness.CommBusiness.systemParam.ScanCodePlayVoice == "1")
                {
                    ComBusinessLayer.BaseBusiness.PlayVoice.ScanPlaySound("ScanCodeFaild.wav");
                }
                CMessageBox.Show("条码[" + Code + "]无效，请重新扫码");
            }
        }


        /// <summary>
        /// 明细添加
        /// </summary>
        /// <param name="slModel">商品信息对象</param>
        /// <returns></returns>
        public void AddDetailModel(t_sale_detail_Model detailMode, t_bi_product_Model slModel = null)
        {
            // A product is converted to a line with qty 1. Products whose itemtype is 7 are
            // dropped silently before anything is saved.
            if (detailMode == null && slModel != null)
            {
                detailMode = detailBusiness.ProductModelChangeDetail(slModel);
                detailMode.qty = 1m;
                if (detailMode.itemtype == 7)
                {
                    return;
                }
            }
            if (detailMode == null)
            {
                return;
            }
            //序列号直接取对象中的序列数，设置前面没有设置isnew属性的都不要动。否则保存时不会进入insert操作造成查询为空的错误
            if (detailList != null && detailList.Count() > 0)
            {
                // saleno continues from the highest existing value and index from the count. For
                // example, lines with saleno 1, 2 and 5 give the new line saleno 6 and index 4.
                detailMode.saleno = detailList.Max(c => c.saleno) + 1;
                detailMode.index = detailList.Count() + 1;
            }
            else
            {
                detailMode.saleno = 1;
                detailMode.index = 1;
            }
            // The line takes saleid, sid and spid from the header before pricing. It is not in
            // detailList yet, so ReloadPrice adds its rramt to the total used for member pricing.
            detailMode.saleid = Master.saleid;
            detailMode.sid = Master.sid;
            detailMode.spid = Master.spid;
            //对detailMode内的价格进行处理
            ReloadPrice(detailMode, false);

            if (ComBusinessLayer.BaseBusiness.CommBusiness.systemParam.ScanCodePlayVoice == "1")
            {
                ComBusinessLayer.BaseBusiness.PlayVoice.ScanPlaySound("ScanCodeSuccess.wav");
            }
            // A line with the same product, spec, colour and size and no special price takes the
            // new qty when it is a bag (bagtype set), or when auto-accumulate is "1", its
            // pricetype is 1 or 4 and the new line has no special price. Otherwise the new line is
            // stored, calculated and appended.
            t_sale_detail_Model existsDetail = detailList.FirstOrDefault(c => c.productid == detailMode.productid && c.specid == detailMode.specid
               && c.specpriceflag == 0 && c.colorid == detailMode.colorid && c.sizeid == detailMode.sizeid);
            if (existsDetail != null && (!string.IsNullOrWhiteSpace(existsDetail.bagtype) || (Program.systemParam.SystemAutoAccumCount == "1"
                && (existsDetail.pricetype == 1 || existsDetail.pricetype == 4) && detailMode.specpriceflag == 0)))
            {
                existsDetail.qty = existsDetail.qty + detailMode.qty;
                existsDetail = detailBusiness.DetailCalc(existsDetail);
            }
            else
            {
                existsDetail = detailMode;
                #region VDM
                try
                {
                    // detailList is still empty here when this is the first line of the sale, so
                    // the bill number heading is sent to the display first.
                    if (detailList.Count() + 1 == 1)
                    {
                        MVDMloglist.Add("收银单号:" + Master.billno.SubStringByCharRight(20, " ") + " 商品点单");
                    }
                    MVDMloglist.Add(existsDetail.index.ToString().SubStringByCharRight(3, " ") + existsDetail.productname.SubStringByCharRight(36, " "));
                    MVDMloglist.Add(existsDetail.productcode.SubStringByCharRight(20, " ") + existsDetail.qty.ToString().SubStringByCharLeft(6, " ")
                        + existsDetail.rrprice.ToString().SubStringByCharLeft(6, " ") + existsDetail.rramt.ToString().SubStringByCharLeft(8, " "));
                    SendVDMInfo();
                }
                catch { }
                #endregion
                Log4NetService.NotesToFile("保存商品明细　品名=" + existsDetail.productname + ",金额=" + existsDetail.rramt.ToString());
                // The line is inserted into storage before DetailCalc runs and before it is added
                // to the list and the view's panel.
                detailBusiness.InsertDetail(existsDetail);
                Log4NetService.NotesToFile("保存商品明细 结束");
                existsDetail = detailBusiness.DetailCalc(existsDetail);
                detailList.Add(existsDetail);
                PanelAddDetal(existsDetail);
            }
            // Totals are updated first. The line is then selected and CalcX2X checks buy-X-get-X
            // rules against it, which may add or remove gift lines.
            CalulateMasterTotal();
            Log4NetService.NotesToFile("AddDetailMode 上屏准备");
            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = false;
            }
            CurrentDetail = existsDetail;
            CurrentDetail.IsSelected = true;
            CalcX2X(existsDetail);
            Log4NetService.NotesToFile("AddDetailMode 上屏结束");
        }
        #endregion

        #region 获得收银界面的金额合计数量合计
        /// <summary>
        /// 获得收银界面的金额合计数量合计
        /// </summary>
        public void CalulateMasterTotal()
        {
            decimal totalQty = 0;
            decimal totalRetailamt = 0;
            decimal totalPayment = 0;
            foreach (t_sale_detail_Model item in detailList)
            {
                totalQty += item.qty;
                totalRetailamt += item.sellamt;
                totalPayment += item.rramt;
            }
            TotalQty = totalQty;
            // Lines with pricetype 1 count their qty rounded up, and every other line counts once.
            // For example, one pricetype-1 line with qty 2.5 plus two other lines gives 3 + 2 =
            // "5".
            TotalQtyInt = (Convert.ToInt32(detailList.Where(c => c.pricetype == 1).Sum(a => Math.Ceiling(a.qty)))
                + detailList.Where(a => a.pricetype != 1).Count()).ToString();
            if (Master != null)
            {
                // retailamt is the sum of sellamt and amt the sum of rramt over all lines.
                Master.retailamt = totalRetailamt;
                Master.amt = totalPayment;
                //如果不用计算金额区间 且免抹零不为0元 不计算
                if (!(Program.systemParam.AmountHandleType == "0" && Program.systemParam.OnlinePayNotRemoveZero == "1"))
                {
                    //计算金额区间
                    BusunessResult result = payBusiness.MasterCalc(Master, SalePaywaylist);
                    // MasterCalc is skipped only when AmountHandleType is "0" and
                    // OnlinePayNotRemoveZero is "1". On success it returns a new header and
                    // pay-line list that replace the current ones; on failure both stay as they
                    // were.
                    if (result.Success)
                    {
                        Master = ((object[])result.ArrayData)[0] as t_sale_master_Model;
                        SalePaywaylist = ((object[])result.ArrayData)[1] as ObservableCollection<t_sale_payway_Model>;
                    }
                }
                // With any AmountHandleType other than "0", the header's rounding is the sum of
                // the lines' roundamt.
                if (Program.systemParam.AmountHandleType != "0")
                {
                    Master.roundamt = detailList.Sum(c => c.roundamt);
                    Master.roundamtbydetail = Master.roundamt;
                }
            }
            TotalAmt = Master.Showamt;
            ComBusinessLayer.BaseBusiness.CommBusiness.RefreshLastOperDateTime();
        }
        #endregion

        #region  明细重新载入 处理会员价 促销价（尽量在 t_sale_detail_Model ModelDel中处理完成）
        /// <summary>
        /// 对明细进行会员价 促销价处理
        /// </summary>
        /// <param name="detail">要处理的销售明细</param>
        /// <param name="recalulate">true:对监控模式中的明细选择是否进行重算;false:不重算监控模式的明细</param>
        public void ReloadPrice(t_sale_detail_Model detail, bool recalulate = false)
        {
            if (detail == null)
            {
                return;
            }
            // Loads the product model when it is missing. A null from the lookup is tried once
            // more before member pricing.
            if (detail.ProductInfo == null)
            {
                detail.ProductInfo = productBusiness.QueryProduct(detail.productid);
            }
            t_bi_product_Model pModel = detail.ProductInfo;

            // With recalulate set, each non-gift line starts again from its hand-entered price
            // (monitorflag 1 or 4) or from its sell price at discount 100. Promotion markers are
            // cleared unless specpriceflag is 7.
            if (recalulate && detail.presentflag != 1)
            {
                if (detail.monitorflag == 1 || detail.monitorflag == 4)
                {
                    detail.rrprice = detail.handrrprice;
                    detail.discount = detail.handdiscount;
                }
                else
                {
                    detail.rrprice = detail.sellprice;
                    detail.discount = 100;
                }
                if (detail.specpriceflag != 7)
                {
                    detail.specpriceflag = 0;
                    detail.mpbillid = "";
                    detail.mpdetailid = 0;
                    detail.daylimitnumflag = 0;
                }
            }
            //会员价重新载入
            decimal memberDiscount = detail.discount;
            decimal memberPrice = detail.rrprice;
            // Member pricing sees the sale total including this line. Master.amt already holds the
            // lines in detailList, so only a line not yet listed adds its rramt; for example, amt
            // 100 plus a new 20 line gives 120.
            if (MemberInfo != null)
            {
                //通过totalamt来判断价格问题
                decimal amtForMember = Master.amt + (detailList.Contains(detail) ? 0 : (detail).rramt);
                if (pModel == null)
                {
                    pModel = productBusiness.QueryProduct(detail.productid);
                }
                object[] mobj = memberBusiness.GetMemberPrice(MemberInfo, pModel, detail, amtForMember);
                if (mobj != null)
                {
                    memberPrice = (decimal)mobj[0];
                    memberDiscount = (decimal)mobj[1];
                    // A member discount lower than the current discount makes the line
                    // non-editable by setting monitorflag to 0.
                    if (memberDiscount < detail.discount)
                    {
                        //比会员价更优的改成不允许修改的模式
                        detail.monitorflag = 0;
                    }
                }
            }
            detail.discount = memberDiscount;
            detail.rrprice = memberPrice;

            // PromotionService returns the collection that becomes detailList and may push lines
            // to the view through PanelAddDetal. detail is passed by ref, so it can be replaced.
            detailList = PromotionService.GetPrice(ref detail, MemberInfo, detailList, recalulate, this.PanelAddDetal);

            detail = detailBusiness.DetailCalc(detail);

        }

        /// <summary>
        /// Full repricing after a deletion: flag-5 lines are reset, every line is reloaded from
        /// last to first, then CalcX2X runs with null, which removes every gift line when the rule
        /// no longer holds, and the totals are recomputed.
        /// </summary>
        private void ReloadPricePro()
        {
            //刷新通知清除特价5 会在新一轮的计算中添加
            if (detailList.Where(c => c.specpriceflag == 5).Count() > 0)
            {
                ResetSpecPriceFlag5();
            }
            for (int i = detailList.Count() - 1; i >= 0; i--)
            {
                ReloadPrice(detailList[i], true);
            }
            CalcX2X(null);
            CalulateMasterTotal();
        }
        #endregion

        #region 修改数量
        /// <summary>
        /// 检查明细数量是否允许修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int CheckChangeCount(t_sale_detail_Model model)
        {
            // Lines with specpriceflag 2 or 5 may not change quantity and get a message and -1.
            // Any other flag returns 1.
            if (model.specpriceflag != 0)
            {
                if (model.specpriceflag == 2)
                {
                    CMessageBox.Show(Constants.PromLimitPriceCannotChangeNums);
                    return -1;
                }
                if (model.specpriceflag == 5)
                {
                    CMessageBox.Show(Constants.PromNPriceCannotChangeNums);
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// 修改数量
        /// </summary>
        public void DetailQtyEdit()
        {
            decimal sourceqty = 0;
            if (CurrentDetail == null)
            {
                CMessageBox.Show(Constants.SelectItemFirst);
                return;
            }
            if (CheckChangeCount(CurrentDetail) < 0)
            {
                return;
            }
            sourceqty = CurrentDetail.qty;
            decimal inputqty;
            InputOperCode win = new InputOperCode(EnumInputType.ChangeQty);
            // Only a false result cancels.
            if (win.ShowDialog() == false)
            {
                return;
            }
            InputOperCodeViewModel viewmodel = win.DataContext as InputOperCodeViewModel;
            string sQty = viewmodel.InputCode;
            // Text that does not parse leaves inputqty at 0. Any value below the current qty is
            // refused, so non-numeric input is refused too. For example, with qty 2, an input of
            // "1" is refused and "3" sets qty to 3.
            decimal.TryParse(sQty, out inputqty);
            if (sourceqty > inputqty)
            {
                CMessageBox.Show("数量不允许改小！");
                return;
            }
            if (inputqty != 0)
            {
                // The new qty is calculated, then the group special price (flag 3) is
                // re-evaluated, then the totals are recomputed.
                CurrentDetail.qty = inputqty;
                CurrentDetail = detailBusiness.DetailCalc(CurrentDetail);
                //添加判定组合个数变更重新计算特价3的逻辑
                ChangeNumsBySpecPrice3(CurrentDetail);
                CalulateMasterTotal();
            }
        }
        #endregion

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="detail"></param>
        public void DetailDelete(t_sale_detail_Model detail)
        {
            if (detail == null)
            {
                return;
            }
            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = false;
            }
            CurrentDetail = detail;
            CurrentDetail.IsSelected = true;
            ComBusinessLayer.BaseBusiness.CommBusiness.RefreshLastOperDateTime();
            //增加判定销售单是否已结算
            t_sale_master_Model dmaster = masterDB.GetSaleMasterBySaleID(Master.saleid);
            // A stored header with a nonzero payment means the sale was settled elsewhere. The
            // screen is reset without deleting the stored lines and the window closes.
            if (dmaster != null && dmaster.payment != 0)
            {
                Log4NetService.NotesToFile("删除商品，系统检测到此单已结算" + "\r\n" + "将自动退出主界面");
                ResetSaleInfo(false);
                BaseClose();
                return;
            }
            if (CommBusiness.GetSelfDelProductAuthorFlag() == "1")
            {
                InputOperCode winInput = new InputOperCode(EnumInputType.AuthorCode);
                if (winInput.ShowDialog() == false || !winInput.winDialogResult)
                {
                    return;
                }
            }

            t_sale_detail_Model dModel = CurrentDetail;

            Log4NetService.NotesToFile(Master.billno + "删除明细商品id=" + dModel.id + "品名=" + dModel.productname + ",金额=" + dModel.rramt.ToString() + " " + "准备");
            // The screen changes only if the stored line was deleted.
            if (detailBusiness.delt_sale_detail(dModel))
            {
                // Repricing is needed afterwards when any line (counted before removal) has flag 3
                // or 5 or is a buy-X-get-X gift, unless the deleted line is itself a gift.
                bool isspaecprice3 = false;
                //删除验证是否存在特价3
                if (detailList.Where(c => c.specpriceflag == 3 || c.specpriceflag == 5 || c.bxxpxxflag == 1).Count() > 0 && dModel.bxxpxxflag != 1)
                {
                    isspaecprice3 = true;
                }
                // The view's panel is updated before the list. Lines after the removed one get
                // their index renumbered: removing index 2 of 4 turns the former 3 and 4 into 2
                // and 3. saleno values do not change.
                int index = detailList.IndexOf(dModel);
                PanelRemoveDetail(dModel);
                detailList.RemoveAt(index);
                foreach (var item in detailList.Skip(index))
                {
                    item.index = detailList.IndexOf(item) + 1;
                }
                decimal hq = dModel.qty;
                dModel.qty = 0;
                dModel.qty = hq;
                if (CurrentDetail != null)
                {
                    CurrentDetail.IsSelected = false;
                }
                // The last remaining line becomes selected, or none when the list is empty.
                CurrentDetail = detailList.LastOrDefault();
                if (CurrentDetail != null)
                {
                    CurrentDetail.IsSelected = true;
                }
                // The whole remaining list is written back to storage before the totals are
                // recomputed.
                detailBusiness.ReplaceDetail((ObservableCollection<t_sale_detail_Model>)detailList);
                CalulateMasterTotal();
                if (detailList.Count() > 0 && isspaecprice3)
                {
                    //删除时批量刷新
                    ReloadPricePro();
                }
                Log4NetService.NotesToFile(Master.billno + "删除明细商品id=" + dModel.id + " " + "结束");
            }
        }

        #region 数量加
        /// <summary>
        /// 确认的明细数量递加
        /// </summary>
        /// <param name="detail"></param>
        public void DetailQtyAdd(t_sale_detail_Model detail)
        {
            // Selects the line, checks that its quantity may change, adds 1, recalculates,
            // re-evaluates the group special price and buy-X-get-X rules, and updates the totals.
            if (detail == null)
            {
                return;
            }
            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = false;
            }
            CurrentDetail = detail;
            CurrentDetail.IsSelected = true;
            ComBusinessLayer.BaseBusiness.CommBusiness.RefreshLastOperDateTime();
            if (CheckChangeCount(CurrentDetail) < 0)
            {
                return;
            }
            CurrentDetail.qty = CurrentDetail.qty + 1;
            CurrentDetail = detailBusiness.DetailCalc(CurrentDetail);
            //添加判定组合个数变更重新计算特价3的逻辑
            ChangeNumsBySpecPrice3(CurrentDetail);
            CalcX2X(CurrentDetail);
            CalulateMasterTotal();
        }
        #endregion
        #region 数量减

        /// <summary>
        /// 数量减
        /// </summary>
        /// <param name="detail"></param>
        public void DetailQtySub(t_sale_detail_Model detail)
        {
            if (detail == null)
            {
                return;
            }
            if (CurrentDetail != null)
            {
                CurrentDetail.IsSelected = false;
            }
            CurrentDetail = detail;
            CurrentDetail.IsSelected = true;
            ComBusinessLayer.BaseBusiness.CommBusiness.RefreshLastOperDateTime();
            if (CheckChangeCount(CurrentDetail) < 0)
            {
                return;
            }
            // Going down from qty 1 deletes the line instead. The deletion runs its own
            // settled-sale and authorization checks.
            if (CurrentDetail.qty == 1)
            {
                DetailDelete(CurrentDetail);
                return;
            }
            CurrentDetail.qty = CurrentDetail.qty - 1;
            CurrentDetail = detailBusiness.DetailCalc(CurrentDetail);

            #region 遍历特价3的逻辑
            //添加判定组合个数变更重新计算特价3的逻辑
            ChangeNumsBySpecPrice3(CurrentDetail);
            CalcX2X(CurrentDetail);
            #endregion

            CalulateMasterTotal();
        }
        #endregion

        #region 组合个数变更重新计算特价3+CopyDetail
        /// <summary>
        /// 添加判定组合个数变更重新计算特价3的逻辑
        /// 处理当此行的商品数量变化，会对组合特价3的商品也产生影响的情况
        /// </summary>
        public void ChangeNumsBySpecPrice3(t_sale_detail_Model model)
        {
            //清掉原有的价格调整标识
            decimal hand_rrp = model.rrprice;
            decimal hand_hdc = model.discount;
            int showindex = 0;
            int prommflag = 0;
            string promProductCode = "";
            decimal lessTotalQty = 0;
            // The result array is used as follows: [0] becomes the new specpriceflag, [1] and [2]
            // the group price and discount, [3] chooses which lines share the group, [4] a
            // type-code prefix for that choice, and [5] a remaining quantity limit, where 0 means
            // no limit.
            object[] oRet = new PromSpecPrice(MemberInfo, detailList.ToList()).GetResult(model, 3);
            showindex = (int)oRet[0];
            // Acts only when the group price now applies (3), or when the line was at flag 3 and
            // no longer qualifies (0). In the second case the price falls back to the sell price
            // at discount 100.
            if (showindex == 3 || (model.specpriceflag == 3 && showindex == 0))
            {
                hand_rrp = (decimal)oRet[1];
                hand_hdc = (decimal)oRet[2];
                prommflag = (int)oRet[3];
                promProductCode = oRet[4] == null ? "" : oRet[4].ToString();
                lessTotalQty = oRet[5] == null ? 0 : (decimal)oRet[5];
                if (showindex == 0)
                {
                    hand_rrp = model.sellprice;
                    hand_hdc = 100;
                }
                // The changed line is updated directly unless the promotion applies with a
                // quantity limit. In that case the limit handling below decides which quantities
                // get the price.
                if (showindex != 3 || lessTotalQty == 0)
                {
                    model.specpriceflag = showindex;
                    model.rrprice = hand_rrp;
                    model.discount = hand_hdc;
                }
                #region 按组合范围找出参与特价3的明细
                List<t_sale_detail_Model> checkDetail = new List<t_sale_detail_Model>();
                List<t_sale_detail_Model> listDetail = detailList.ToList();
                // Lines that share the group: 0 means the same productid; 1 means lines whose
                // typeid matches a t_bi_type row whose code starts with the prefix; 2 means the
                // same brand; 3 means all lines; 4 means the same supid. Any other value gives an
                // empty group.
                switch (prommflag)
                {
                    case 0:
                        string updateProductID = model.productid;
                        checkDetail = detailList.ToList().FindAll(c => c.productid == updateProductID);
                        break;
                    case 1:
                        List<t_bi_type_Model> typeList = DBBusiness.ProductBusiness.GetData<t_bi_type_Model>("t_bi_type");
                        var detailList1 = listDetail.SelectMany(d => typeList, (d, t) => new { d, t }).Where(a => a.d.typeid == a.t.typeid && a.t.code.StartsWith(promProductCode)).Select(a => a.d);
                        checkDetail.AddRange(detailList1.ToList());
                        break;
                    case 2:
                        string brandname = model.brand;
                        checkDetail = detailList.ToList().FindAll(c => c.brand == brandname);
                        break;
                    case 3:
                        checkDetail = detailList.ToList();
                        break;
                    case 4:
                        string supid = model.supid;
                        checkDetail = detailList.ToList().FindAll(c => c.supid == supid);
                        break;
                    default:
                        break;
                }
                #endregion
                // With no limit, or when the promotion was dropped, every promotion-eligible
                // non-gift line in the group takes the new flag, price and discount and becomes
                // non-editable.
                if (lessTotalQty == 0 || showindex == 0)
                {
                    foreach (var item in checkDetail)
                    {
                        if (item.promotionflag == 1 && item.presentflag != 1)
                        {
                            // prommflag 0 uses the group price itself; other groups apply the
                            // discount to each line's own sell price to 3 places. For example,
                            // 12.50 at 80 gives 10.000.
                            decimal itemhand_rrp = prommflag == 0 ? hand_rrp : Math.Round(item.sellprice * hand_hdc / 100, 3);

                            item.specpriceflag = showindex;
                            item.rrprice = itemhand_rrp;
                            item.discount = hand_hdc;
                            item.monitorflag = 0;
                        }
                    }
                }
                else
                {
                    #region
                    // The limit is reduced by the qty already at flag 3. For example, a limit of 5
                    // with 7 units flagged gives -2, so 2 units are over the limit and must go
                    // back to their own price.
                    decimal sumqty = 0;
                    if (lessTotalQty != 0)
                    {
                        var currspeccount = checkDetail.Where(c => c.specpriceflag == 3).Count();
                        //如果当前是特价3 N元任选的类型，就不记自己的总数 把所有的数量加起来 先递减 再改数量；
                        if (currspeccount > 0)
                        {
                            sumqty = checkDetail.Where(c => c.specpriceflag == 3).Sum(c => c.qty);
                        }
                        lessTotalQty = lessTotalQty - sumqty;
                    }
                    if (lessTotalQty < 0)
                    {
                        // The excess is removed in this order: first a flag-3 line whose qty
                        // equals the excess, then any smaller flag-3 line, otherwise a larger one
                        // is split.
                        lessTotalQty = Math.Abs(lessTotalQty);
                        //超出组合数量的部分 逐个恢复原价
                        while (lessTotalQty > 0)
                        {
                            //1找完全符合的 
                            var remodel = checkDetail.Where(c => c.specpriceflag == 3 && c.qty == lessTotalQty).FirstOrDefault();
                            if (remodel != null)
                            {
                                //找到则先进行修改
                                remodel.rrprice = remodel.sellprice;
                                remodel.discount = 100;
                                remodel.specpriceflag = 0;
                                lessTotalQty = lessTotalQty - remodel.qty;
                            }
                            else
                            {
                                //2找一个小于的 
                                remodel = checkDetail.Where(c => c.specpriceflag == 3 && c.qty < lessTotalQty).FirstOrDefault();
                                if (remodel != null)
                                {
                                    //找到则先进行修改
                                    remodel.rrprice = remodel.sellprice;
                                    remodel.discount = 100;
                                    remodel.specpriceflag = 0;
                                    lessTotalQty = lessTotalQty - remodel.qty;
                                }
                                else
                                {
                                    //找一个大于的方法
                                    remodel = checkDetail.Where(c => c.specpriceflag == 3 && c.qty > lessTotalQty).FirstOrDefault();
                                    if (remodel != null)
                                    {
                                        // Split example: a line of 5 with an excess of 2 keeps 3
                                        // at the group price, and a copy of 2 is added at its sell
                                        // price.
                                        remodel.qty = remodel.qty - lessTotalQty;
                                        //Copy一个新的增加
                                        t_sale_detail_Model copymodel = CopyDetail(remodel);
                                        copymodel.qty = lessTotalQty;
                                        //Copy的明细 采用原价
                                        copymodel.rrprice = remodel.sellprice;
                                        copymodel.discount = 100;
                                        copymodel.specpriceflag = 0;
                                        lessTotalQty = 0;
                                    }
                                }
                            }
                        }
                        //组合数量全部修改完毕 进行组合价格编辑
                        foreach (var item in checkDetail)
                        {
                            // Once the excess is removed, the lines still at flag 3 are re-stamped
                            // with the current price.
                            decimal itemhand_rrp = prommflag == 0 ? hand_rrp : Math.Round(item.sellprice * hand_hdc / 100, 3);
                            if (item.specpriceflag == 3)
                            {
                                item.specpriceflag = showindex;
                                item.rrprice = itemhand_rrp;
                                item.discount = hand_hdc;
                                item.monitorflag = 0;
                            }
                        }
                    }
                    else
                    {
                        // When there is room left, flag-3 lines keep the price. Other eligible
                        // lines are taken in whole while the room covers their qty, and the first
                        // one that exceeds it is split. For example, with room 3 and a line of 5,
                        // that line keeps 3 at the group price and a copy of 2 goes at sell price.
                        foreach (var item in checkDetail)
                        {
                            decimal itemhand_rrp = prommflag == 0 ? hand_rrp : Math.Round(item.sellprice * hand_hdc / 100, 3);
                            if (item.specpriceflag == 3)
                            {
                                item.specpriceflag = showindex;
                                item.rrprice = itemhand_rrp;
                                item.discount = hand_hdc;
                                item.monitorflag = 0;
                            }
                            else if (item.promotionflag == 1 && lessTotalQty > 0)
                            {
                                if (lessTotalQty >= item.qty)
                                {
                                    item.specpriceflag = showindex;
                                    item.rrprice = itemhand_rrp;
                                    item.discount = hand_hdc;
                                    item.monitorflag = 0;
                                    lessTotalQty = lessTotalQty - item.qty;
                                }
                                else
                                {
                                    t_sale_detail_Model model1 = CopyDetail(item);
                                    model1.qty = item.qty - lessTotalQty;
                                    //复制出的明细 采用原价
                                    model1.discount = 100;
                                    model1.rrprice = model1.sellprice;

                                    item.qty = lessTotalQty;
                                    item.specpriceflag = showindex;
                                    item.rrprice = itemhand_rrp;
                                    item.discount = hand_hdc;
                                    item.monitorflag = 0;
                                    lessTotalQty = 0;
                                }
                            }
                        }
                    }
                    #endregion
                    // Totals are recomputed here only in the limited branch. Callers recompute
                    // them again anyway.
                    CalulateMasterTotal();
                }
            }
        }

        /// <summary>
        /// 处理特价3的时候 把一行明细复制
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private t_sale_detail_Model CopyDetail(t_sale_detail_Model item)
        {
            // The clone gets the next saleno after the highest one and index count+1. It is
            // recalculated, appended, pushed to the view's panel and becomes the selected line.
            int maxSaleno = 0;
            int count = 0;
            if (detailList.Count() > 0)
            {
                maxSaleno = detailList.Max(c => c.saleno);
                count = detailList.Count();
            }
            maxSaleno++;
            count++;
            t_sale_detail_Model model = item.DeepClone();
            model.saleno = maxSaleno;
            model.index = count;
            model.IsSelected = false;
            model = new DetailBusiness().DetailCalc(model);
            detailList.Add(model);
            PanelAddDetal(model);
            SelectCurrentDetail(model);
            return model;
        }

        public void SelectCurrentDetail(t_sale_detail_Model detail)
        {
            // Clears the first line that is flagged as selected, then flags and selects the given
            // line.
            t_sale_detail_Model selectModel = detailList.FirstOrDefault(c => c.IsSelected);
            if (selectModel != null)
            {
                selectModel.IsSelected = false;
            }
            detail.IsSelected = true;
            CurrentDetail = detail;
        }
        #endregion

        #region 选择购物袋

        private void selectBagCommand(object obj)
        {
            // At least one bag size must be configured.
            if (string.IsNullOrWhiteSpace(Program.systemParam.Smallbag) && string.IsNullOrWhiteSpace(Program.systemParam.Mediumbag) && string.IsNullOrWhiteSpace(Program.systemParam.Largebag))
            {
                CMessageBox.Show("未配置购物袋");
                return;
            }
            SelectBag win = new SelectBag();
            if (win.ShowDialog() == true)
            {
                // The chosen bag's selection flag is cleared before it is added, because
                // AddDetailModel selects the line itself. Bags with bagtype set merge into an
                // existing bag line, so choosing the same bag again raises its qty.
                if (win.CurrentBag != null)
                {
                    win.CurrentBag.IsSelected = false;
                }
                AddDetailModel(win.CurrentBag);
            }
        }
        #endregion

        #region 图图片循环加载 

        /// <summary>
        /// 启动图片轮播
        /// </summary>
        public void StartImageLoop()
        {
            // Stops any running rotation and rebuilds the list from up to four configured image
            // paths, relative or absolute. One image is shown without rotation, two or more rotate
            // every 3 seconds, and none or any load failure shows the default image.
            if (imageLoopTimer != null)
            {
                imageLoopTimer.Stop();
            }
            if (posMainTopImgList == null)
            {
                posMainTopImgList = new List<BitmapImage>();
            }
            else
            {
                posMainTopImgList.Clear();
            }
            try
            {
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfPosMainImg1))
                {
                    posMainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfPosMainImg1, UriKind.RelativeOrAbsolute)));
                }
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfPosMainImg2))
                {
                    posMainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfPosMainImg2, UriKind.RelativeOrAbsolute)));
                }
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfPosMainImg3))
                {
                    posMainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfPosMainImg3, UriKind.RelativeOrAbsolute)));
                }
                if (!string.IsNullOrWhiteSpace(Program.systemParam.SelfPosMainImg4))
                {
                    posMainTopImgList.Add(new BitmapImage(new Uri(Program.systemParam.SelfPosMainImg4, UriKind.RelativeOrAbsolute)));
                }
                if (posMainTopImgList.Count() > 0)
                {
                    bindPosMainTopImg = posMainTopImgList[0];
                    if (posMainTopImgList.Count() > 1)
                    {
                        // The timer is created once and reused on later calls, so the Tick handler
                        // is attached only once.
                        if (imageLoopTimer == null)
                        {
                            imageLoopTimer = new System.Windows.Threading.DispatcherTimer();
                            imageLoopTimer.Tick += new EventHandler(imageLoopTimer_Tick);
                            imageLoopTimer.Interval = TimeSpan.FromSeconds(3);
                        }
                        // The first image is already showing and the first tick shows index 0
                        // again, so the first image stays up for about two intervals, roughly 6
                        // seconds.
                        imageIndex = 0;
                        imageLoopTimer.Start();
                    }
                }
                else
                {
                    bindPosMainTopImg = defaultMainTopImg;
                }
            }
            catch
            {
                bindPosMainTopImg = defaultMainTopImg;
            }
        }
        /// <summary>
        /// 默认的图片
        /// </summary>
        private BitmapImage defaultMainTopImg;
        /// <summary>
        /// 图片轮播计时器
        /// </summary>
        private System.Windows.Threading.DispatcherTimer imageLoopTimer;

        /// <summary>
        /// 轮播图片索引
        /// </summary>
        private int imageIndex;


        private void imageLoopTimer_Tick(object sender, EventArgs e)
        {
            // Wraps back to 0 once the index passes the last image: with three images, the ticks
            // show 0, 1, 2, 0 and so on. Any failure shows the default image.
            int maxIndex = posMainTopImgList.Count() - 1;
            try
            {
                if (imageIndex > maxIndex)
                {
                    imageIndex = 0;
                }
                bindPosMainTopImg = posMainTopImgList[imageIndex];
                imageIndex++;
            }
            catch
            {
                bindPosMainTopImg = defaultMainTopImg;
            }
        }
        #endregion

        #region 文字提示 
        /// <summary>
        /// Omitting redtext clears the red line.
        /// </summary>
        public void ShowTips(string text, string redtext = "")
        {
            Tips = text;
            RedTips = redtext;
        }
        #endregion
        /// <summary>
        /// 满足条件时清理抹零支付
        /// </summary>
        /// <param name="Master"></param>
        /// <param name="payid"></param>
        private void ClearRemoveZeroPay(t_sale_master_Model Master, string payid)
        {
            bool isRemoveZero = false;
            // The rounding payment is dropped in two cases. The first is AmountHandleType "0" with
            // a nonzero RemoveZero when the pay way's removezeroflag is 0; a pay way that is not
            // found does not match.
            if (CommBusiness.systemParam.AmountHandleType == "0" && Master.RemoveZero != 0)
            {
                var payConfig = payBusiness.GetPaywayinfolistByPayID<PaywayinfoModel>(payid);
                if (payConfig?.removezeroflag == 0)
                {
                    isRemoveZero = true;
                }
            }
            // The second case is the same setting plus OnlinePayNotRemoveZero "1", when payid is
            // one of the listed card or electronic pay ids.
            if (CommBusiness.systemParam.AmountHandleType == "0"
                && Program.systemParam.OnlinePayNotRemoveZero == "1"
                && Master.RemoveZero != 0)
            {
                if (payid == Constants.PAY_MEMBERCARD || payid == Constants.PAY_WECHAT || payid == Constants.PAY_ALIPAY ||
                    payid == Constants.PAY_BANKCARD || payid == Constants.PAY_UNIONPAY ||
                    payid == Constants.PAY_CHAOAI || payid == Constants.PAY_CONSUMEMACHINE)
                {
                    isRemoveZero = true;
                }
            }

            // Removes the first rounding pay line from SalePaywaylist and zeroes RemoveZero and
            // roundamt on the header that was passed in.
            if (isRemoveZero)
            {
                var removezeropaywayModel1 = SalePaywaylist.FirstOrDefault(c => c.payid == Constants.PAY_REMOVEZERO);
                if (removezeropaywayModel1 != null)
                {
                    SalePaywaylist.Remove(removezeropaywayModel1);
                }
                Master.RemoveZero = 0;
                Master.roundamt = 0;
            }
        }

        #region 买x送x
        /// <summary>
        /// 动态触发买X送X规则
        /// </summary>
        /// <param name="currentDetail"></param>
        public void CalcX2X(t_sale_detail_Model currentDetail)
        {
            // An empty result leaves the lines and totals untouched. Otherwise the first element
            // holds the outcome: 0 means the rule no longer holds and gift lines are removed, 3
            // means gifts are due, and any other value changes no lines.
            object[] objs = PromotionService.GetXToX(MemberInfo, detailList, currentDetail);
            if (objs.Length < 1)
                return;
            var flag = Convert.ToInt16(objs[0]);
            switch (flag)
            {
                case 0:
                    //规则不再满足 删除赠送明细
                    if (currentDetail == null)
                    {
                        // With no current line, every gift line (bxxpxxflag 1) is removed; with
                        // one, only the gifts whose promproductid is that line's product. The loop
                        // runs backwards so that removal does not shift lines still to be visited,
                        // and only lines that were deleted from storage leave the screen.
                        for (int i = detailList.Count - 1; i >= 0; i--)
                        {
                            var _detail = detailList[i];
                            if (_detail.bxxpxxflag == 1)
                            {
                                if (detailBusiness.delt_sale_detail(_detail))
                                {
                                    PanelRemoveDetail(_detail);
                                    detailList.Remove(_detail);
                                    Log4NetService.NotesToFile("自动删除买x送x赠送商品[" + _detail.productname + "]");
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = detailList.Count - 1; i >= 0; i--)
                        {
                            var _detail = detailList[i];
                            if (_detail.promproductid == currentDetail.productid
                                && _detail.bxxpxxflag == 1)
                            {
                                if (detailBusiness.delt_sale_detail(_detail))
                                {
                                    PanelRemoveDetail(_detail);
                                    detailList.Remove(_detail);
                                    Log4NetService.NotesToFile("自动删除买x送x赠送商品[" + _detail.productname + "]");
                                }
                            }
                        }
                    }
                    break;
                case 3:
                    //满足买x 增加赠送明细
                    foreach (var detail in (List<t_sale_detail_Model>)objs[1])
                    {
                        // An existing gift with the same product, promotion product and price
                        // takes the new qty when auto-accumulate is "1", the gift's pricetype is 1
                        // or 4, and the existing line's snflag is not 1. Otherwise the gift is
                        // appended and pushed to the view's panel.
                        var _detail = detailList.FirstOrDefault(p => p.productid == detail.productid && p.promproductid == detail.promproductid &&
                        p.rrprice == detail.rrprice && p.bxxpxxflag == 1);
                        if (Program.systemParam.SystemAutoAccumCount == "1" && _detail != null
                            && ((detail.pricetype == 1 || detail.pricetype == 4) && _detail.snflag != 1))
                        {
                            _detail.qty += detail.qty;
                            continue;
                        }
                        detailList.Add(detail);
                        PanelAddDetal(detail);
                    }
                    break;
            }
            // When nothing is selected, the last line becomes selected before the totals are
            // recomputed.
            if (CurrentDetail == null && detailList.Count() > 0)
            {
                SelectCurrentDetail(detailList.LastOrDefault());
            }
            CalulateMasterTotal();
        }
        #endregion
        /// <summary>
        /// 刷新明细面板
        /// </summary>
        private void RefreshPanel()
        {
            // Clears the view's panel and adds every line again in list order.
            PanelClear();
            foreach (var item in detailList)
            {
                PanelAddDetal(item);
            }
        }
        #endregion
    }
}
