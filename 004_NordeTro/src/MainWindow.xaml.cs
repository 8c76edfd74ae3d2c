/*
 * Main kiosk window. The constructor creates the shared view model, publishes it through
 * Program.MainWindowViewModel and binds it as DataContext. On Loaded, an update check starts on a
 * background thread while the UI thread runs account binding, login loading, authorization-code
 * setup, device initialization and navigation-mode selection. The update thread marshals its
 * prompt back through the Dispatcher. Failures in the loaded flow are logged, not rethrown.
 */
using NordeTro.ViewModels;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using NordeTro.UI;

namespace NordeTro
{
    /// <summary>
    /// NordeTro 一体机 主界面
    /// </summary>
    public partial class MainWindowTwo : BaseWindow
    {
        public Thread thread;
        /// <summary>
        /// Written by the update thread and read inside its Dispatcher callback.
        /// </summary>
        public versioninfo version;

        public MainWindowTwo()
        {
            InitializeComponent();
            Program.MainWindowViewModel = new ViewModels.MainWindowViewModel();
            this.DataContext = Program.MainWindowViewModel;
            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                thread = new Thread(InitBootService);
                thread.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive once the foreground threads
                // end.
                thread.IsBackground = true;
                thread.Start();

                //登录状态
                if (this.IsLoaded)
                {
                    // An empty last-login account means nothing is bound yet, so the binding
                    // dialog runs modally before CheckBinding is evaluated.
                    if (string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccount()))
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            BindAccount bindWin = new BindAccount();
                            bindWin.ShowDialog();
                        }));

                    }

                    //检测账员绑定关系返回用户信息
                    if (Program.MainWindowViewModel.CheckBinding() > 0)
                    {
                        Log4NetService.NotesToFile("自助收银账号校验绑定完成");
                        int m = Program.MainWindowViewModel.LoadLastLoginInfo();
                        // Only a positive result counts as a loaded login; otherwise the binding
                        // dialog is offered again.
                        if (m > 0)
                        {
                            // When Program.bindUpdateALL is set, the loading dialog is skipped.
                            if (!Program.bindUpdateALL)
                            {
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    LogLoading loadinWin = new LogLoading(true, 1);
                                    loadinWin.ShowDialog();
                                }));
                            }
                            // With no RFID users counted, the operator is prompted to set the
                            // authorization code.
                            if (((ISysUserBusiness)new SysUserBusiness()).RFIDUserCount() <= 0)
                            {
                                //判断是否设置自助授权码
                                InputOperCode auth = new InputOperCode(EnumInputType.SetAuthorCode);
                                auth.ShowDialog();
                            }
                        }
                        else
                        {

                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                BindAccount bindWin = new BindAccount();
                                bindWin.ShowDialog();
                            }));

                        }
                        try
                        {
                            // The value "NONE" disables the bag device. Any other value is opened
                            // as the port at 9600 baud, followed by a 500 ms pause before mode 1
                            // is set. Each device has its own try, so one failure does not block
                            // the other device or the navigation setup.
                            if (CommBusiness.GetOutPackComPort() != "NONE")
                            {
                                OutPutPackageService.InitPackageDev(CommBusiness.GetOutPackComPort(), "9600");
                                Thread.Sleep(500);
                                OutPutPackageService.SetOutPackMode(1);
                            }
                        }
                        catch (Exception ops)
                        {
                            Log4NetService.NotesToFile("初始化吐袋机接口异常: \r\n" + ops.Message);
                        }
                        try
                        {
                            FaceSwipService.InitFaceSwip();
                        }
                        catch (Exception ops)
                        {
                            Log4NetService.NotesToFile("初始化微信人脸算法接口异常: \r\n" + ops.Message);
                        }

                        // Setting "1" selects navImgTag "2"; every other value selects "1".
                        if (CommBusiness.GetSelfProductAutoModel() == "1")
                        {
                            Program.MainWindowViewModel.navImgTag = "2";
                        }
                        else
                        {
                            Program.MainWindowViewModel.navImgTag = "1";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("MainWindow.LoginWindow_Loaded异常:\r\n" + err.Message);
            }

            // These run even when the loaded flow above threw, because they sit outside the try.
            CommBusiness.GetSelfVipNotInputNo();
            CommBusiness.GetIsVipPayment();

            if (CommBusiness.dingdingStartFlag == "1")
            {
                Program.MainWindowViewModel.ReLoadParameter();
            }
        }


        public void DeleteFolder(string dir)
        {
        }

        /// <summary>
        /// 启动检查更新
        /// </summary>
        private void InitBootService()
        {
            string mycontent;
            string leVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Log4NetService.NotesToFile("当前使用版本：" + leVersion);
            leVersion = leVersion.Replace(".", "");

            version = CommBusiness.CheckUpdate(leVersion);
            // A null result means no update is offered, and nothing is shown.
            if (version != null)
            {
                mycontent = "";
                if (!string.IsNullOrWhiteSpace(version.updateinfo))
                {
                    // Each ';'-separated part goes on its own line: "a;b" becomes "\r\na\r\nb".
                    foreach (var item in version.updateinfo.Split(new[] { ';' }))
                    {
                        mycontent = mycontent + "\r\n" + item;
                    }
                }
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Without an update address no dialog appears, even when a version came back.
                    if (!string.IsNullOrWhiteSpace(version.updateaddress))
                    {
                        // A forced update (forceupdate == 1) ignores the updatecue setting.
                        if (version.forceupdate != 1)
                        {
                            string uc = SettingsHelper.ReadSetting("updatecue");
                            try
                            {
                                //（0|空|更新）
                                //（1）永久不更新
                                //（时间）如：2013 - 10 - 30 15:00:00
                                if (!(uc == "0" || string.IsNullOrWhiteSpace(uc)))
                                {
                                    if (uc == "1")
                                    {
                                        // This return leaves only the dispatched lambda, which
                                        // suppresses the dialog.
                                        return;
                                    }
                                    else
                                    {
                                        // A stored date postpones the prompt until that time. An
                                        // unparsable value throws, gets logged, and then falls
                                        // through to show the dialog.
                                        if (DateTime.Now < Convert.ToDateTime(uc))
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                            catch (Exception err)
                            {
                                Log4NetService.NotesToFile("指定不更新条件异常(updatecue:" + uc + "):\r\n" + err.Message);
                            }
                        }
                        // The dialog is modal on the UI thread, so the update thread stays blocked
                        // in Invoke until it closes.
                        UpdateMessage updatemsg = new UpdateMessage(version.vname, mycontent, version);
                        updatemsg.ShowDialog();
                    }
                }));
            }
        }
    }
}
