/*
 * Shows an operator menu whose commands reprint a past receipt, open settings or product entry,
 * shut the computer down or exit the program. Each action first closes the menu with DialogResult
 * true and then does its work, so any follow-up dialog opens after the menu is gone. The optional
 * sale id from the constructor names a sale whose detail rows are deleted before shutdown or exit.
 * Reprint sets the shared Program.sysPrnParam printer settings before it prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Models;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;
using NordeTro.Commands;
using NordeTro.CommControls.CMessageBox;
using NordeTro.ViewModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using Models.PrintModels;

namespace NordeTro.UI
{
    public partial class OperMenu : BaseWindow
    {
        public DelegateCommand CloseCommand
        {
            get;
            set;
        }
        public DelegateCommand OKCommand
        {
            get;
            set;
        }

        public DelegateCommand SettingCommand
        {
            get;
            set;
        }

        public DelegateCommand RePrintCommand
        {
            get;
            set;
        }
        public DelegateCommand ShutdownCommand
        {
            get;
            set;
        }
        public DelegateCommand ExitCommand
        {
            get;
            set;
        }
        public DelegateCommand ProductRegisterCommand
        {
            get;
            set;
        }


        /// <summary>
        /// Empty when the menu is opened without a sale; then shutdown and exit delete nothing.
        /// </summary>
        private string saleID = "";
        public int type = 0;


        IDetailBusiness detailBusiness = new DetailBusiness();
        IPayBusiness payBusiness = new PayBusiness();
        IMemberBusiness memberBusiness = new MemberBusiness();
        public IMasterDBBusiness masterDB = new MasterDBBusiness();

        public OperMenu(string saleid = "")
        {
            InitializeComponent();

            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            SettingCommand = new DelegateCommand(settingCommand);
            RePrintCommand = new DelegateCommand(rePrintCommand);
            ShutdownCommand = new DelegateCommand(shutdownCommand);
            ExitCommand = new DelegateCommand(exitCommand);
            ProductRegisterCommand = new DelegateCommand(productRegisterCommand);
            this.DataContext = this;

            saleID = saleid;

            // The product entry button stays hidden unless this setting is exactly "1".
            if(CommBusiness.GetSelfProductAutoModel() == "1")
            {
                btnProdRegister.Visibility = System.Windows.Visibility.Visible;
            }
        }

        #region 底部按钮操作
        //关闭
        private void okCommand(object objpara)
        {
            // Closes with DialogResult true; the other actions call this first so the caller sees
            // the menu as confirmed.
            this.DialogResult = true;
            this.Close();
        }
        //关闭
        private void closeCommand(object obj)
        {
            this.Close();
        }

        //设置
        private void settingCommand(object obj)
        {
            this.okCommand(null);
            Setting f = new Setting();
            f.ShowDialog();
        }

        /*销售重打*/
        private void rePrintCommand(object obj)
        {
            this.okCommand(null);

            // The operator picks the sale to reprint in this dialog; its view model returns the
            // sale master through retObject.
            InputOperCode input = new InputOperCode(EnumInputType.RePrintReceipt);
            bool? dialogResult = input.ShowDialog();
            // Goes on if ShowDialog returned true or the dialog set its own winDialogResult flag.
            if (dialogResult == true || input.winDialogResult)
            {
                t_sale_master_Model saleMaster = (t_sale_master_Model)((InputOperCodeViewModel)input.DataContext).retObject;

                List<t_sale_detail_Model> detailList = detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(saleMaster.saleid, 0);
                List<t_sale_payway_Model> paywayList = payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(saleMaster.saleid, 0);
                MemberInfoModel member = null;
                // The member is looked up only when the sale has a vipid; otherwise null is passed
                // on to the printer.
                if (saleMaster.vipid != null)
                {
                    member = memberBusiness.QueryVIP<MemberInfoModel>(saleMaster.vipid);
                }
                string prnw = "80";
                string wordw = "1";
                string wordWidth = "42";

                Program.sysPrnParam.PrnName = CommBusiness.GetPrinterName();
                prnw = CommBusiness.GetPaperWidth();
                // Checks run in order and "0" wins: a paper width of "80" contains "0", giving 32
                // characters per line and type "0"; a value with "2" but no "0" gives 40 and "2";
                // anything else gives 42 and "1".
                if (prnw.Contains("0"))
                {
                    wordWidth = "32";
                    wordw = "0";
                }
                else if (prnw.Contains("2"))
                { 
                    wordWidth = "40";
                    wordw = "2";
                }
                else
                { 
                    wordWidth = "42";
                    wordw = "1";
                }

                // These fields live on the shared Program.sysPrnParam, so they stay in place for
                // later prints as well.
                Program.sysPrnParam.PrnWordWidth = wordWidth;
                Program.sysPrnParam.PrnPageWidthType = wordw;
                Program.sysPrnParam.PrnDrvByUSB = CommBusiness.GetPrnByUSB();
                Program.sysPrnParam.PrnPortType = "驱动打印";

                PrnSendModel printinfo = new PrnSendModel();
                // One copy, flagged as a reprint.
                printinfo.PrnTicketNums = 1;
                printinfo.TicketRePrint = true;//设置重打
                PrnModelBusiness.PrnTickInfo(saleMaster, detailList, paywayList, member, Program.sysPrnParam, printinfo, 0);
            }
        }
        //关机
        private void shutdownCommand(object obj)
        {
            // Detail rows of the open sale are removed before the machine goes down.
            if (!String.IsNullOrWhiteSpace(saleID))
            {
                detailBusiness.deltdetails(saleID);
            }

            // The menu closes before the shutdown call.
            this.okCommand(null);

            Log4NetService.NotesToFile("关机");
            MyComputer.ShutDown();
        }
        //退出
        private void exitCommand(object obj)
        {
            // Exit is refused while any bill is still waiting to upload; the message shows how
            // many, and nothing is deleted.
            int iNeedUp = masterDB.GetNeedUpLoadCount();
            if (iNeedUp > 0)
            {
                CMessageBox.Show("还有" + iNeedUp.ToString() + "笔单据未上传");
                return;
            }

            if (!String.IsNullOrWhiteSpace(saleID))
            {
                detailBusiness.deltdetails(saleID);
            }

            this.okCommand(null);

            // Runs only after the upload check passed and the open sale's details were deleted.
            Program.Exit();
        }

        //商品录入
        private void productRegisterCommand(object obj)
        {
            this.okCommand(null);
            ProdShow f = new ProdShow();
            f.ShowDialog();
        }
        #endregion
    }
}
