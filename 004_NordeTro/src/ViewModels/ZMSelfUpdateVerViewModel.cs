/*
 * Backs a version screen that shows the running assembly's version. When the system is online, it
 * fetches the version history and the latest formal and test versions on thread-pool threads. The
 * history callback builds FormalVerLog and TestVerLog from each version's update info. The
 * latest-version callback stores the two versions and shows a download button for each one found.
 * The download commands read those stored versions, ask for confirmation and open an UpdateLoading
 * window on the UI thread; until the callback has finished, they report that there is nothing to
 * update.
 */
using System;
using System.Collections.Generic;
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;
using NordeTro.UI;
using Models;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System.Windows.Controls;
using System.Windows;
using System.Reflection;

namespace NordeTro.ViewModels
{
    public class ZMSelfUpdateVerViewModel : BaseViewModel
    {

        #region 属性
        private string m_CurrentVerText = "";
        public string CurrentVerText
        {
            get { return m_CurrentVerText; }
            set
            {
                m_CurrentVerText = value;
                RaisePropertyChanged("CurrentVerText");
            }
        }

        private string m_TestVerLog = "";
        public string TestVerLog
        {
            get { return m_TestVerLog; }
            set
            {
                m_TestVerLog = value;
                RaisePropertyChanged("TestVerLog");
            }
        }

        private string m_FormalVerLog = "";
        public string FormalVerLog
        {
            get { return m_FormalVerLog; }
            set
            {
                m_FormalVerLog = value;
                RaisePropertyChanged("FormalVerLog");
            }
        }

        private string m_LastestTestButtonText = "下载 体验版";

        public string LastestTestButtonText
        {
            get { return m_LastestTestButtonText; }
            set
            {
                m_LastestTestButtonText = value;
                RaisePropertyChanged("LastestTestButtonText");
            }
        }

        private string m_LastestFormalButtonText = "下载 正式版";

        public string LastestFormalButtonText
        {
            get { return m_LastestFormalButtonText; }
            set
            {
                m_LastestFormalButtonText = value;
                RaisePropertyChanged("LastestFormalButtonText");
            }
        }

        /// <summary>
        /// Collapsed by default, so a button appears only after checkLastestVersionAsyncCallBack
        /// finds a version.
        /// </summary>
        private Visibility m_LastestFormalButtonVisibility = Visibility.Collapsed;

        public Visibility LastestFormalButtonVisibility
        {
            get { return m_LastestFormalButtonVisibility; }
            set
            {
                m_LastestFormalButtonVisibility = value;
                RaisePropertyChanged("LastestFormalButtonVisibility");
            }
        }

        private Visibility m_LastestTestButtonVisibility = Visibility.Collapsed;

        public Visibility LastestTestButtonVisibility
        {
            get { return m_LastestTestButtonVisibility; }
            set
            {
                m_LastestTestButtonVisibility = value;
                RaisePropertyChanged("LastestTestButtonVisibility");
            }
        }

        public DelegateCommand UpdateFormalCommand { get; set; }

        public DelegateCommand UpdateTestCommand { get; set; }

        public DelegateCommand CloseCommand { get; set; }

        #endregion 属性

        public ZMSelfUpdateVerViewModel()
        {
            UpdateFormalCommand = new DelegateCommand(updateFormalCommand);
            UpdateTestCommand = new DelegateCommand(updateTestCommand);
            CloseCommand = new DelegateCommand(Closecommand);
            CurrentVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            intCurrentVer = int.Parse(CurrentVer.Replace(".", ""));
            CurrentVerText = CurrentVer.Substring(0, CurrentVer.LastIndexOf('.'));

            // When offline, no request is made, so the logs stay empty and both download buttons
            // stay collapsed.
            if (Program.systemParam.IsOnline)
            {
                CheckVerHandler dele = new CheckVerHandler(CheckVersion);
                // Delegate BeginInvoke runs each check on a thread-pool thread and calls its
                // callback there when it finishes. The two requests run side by side, and each
                // callback writes only its own fields.
                dele.BeginInvoke(checkVersionAsyncCallBack, null);

                dele = new CheckVerHandler(CheckLastestVersion);
                dele.BeginInvoke(checkLastestVersionAsyncCallBack, null);
            }
        }

        private string CurrentVer = "";
        private int intCurrentVer = 0;

        private BusunessResult CheckVersion()
        {
            return ClientSynBusiness.getAllVersion(intCurrentVer.ToString(), "10000");
        }

        List<sys_version_Model> testVersionList = new List<sys_version_Model>();
        List<sys_version_Model> formalVersionList = new List<sys_version_Model>();
        private void checkVersionAsyncCallBack(IAsyncResult result)
        {
            // The delegate is recovered from the AsyncResult to call EndInvoke, which returns
            // CheckVersion's result or rethrows what it threw.
            CheckVerHandler dele = (CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
            BusunessResult br = dele.EndInvoke(result);

            // Both lists are cleared first, so a null or unsuccessful result leaves nothing to
            // log. On success, ArrayData holds the formal list at index 0 and the test list at
            // index 1.
            formalVersionList.Clear();
            testVersionList.Clear();
            if (br != null && br.Success)
            {
                object[] allData = br.ArrayData;
                formalVersionList = (List<sys_version_Model>)allData[0];
                testVersionList = (List<sys_version_Model>)allData[1];
            }

            this.FormalVerLog = "";
            foreach (sys_version_Model ver in formalVersionList)
            {
                // IsMiniVerion "1" selects allupdateinfo and any other value selects jdupdateinfo.
                // Entries are split on ';' with one line each, so "a;b" adds "a\r\n" then "b\r\n".
                string updateinfo = CommBusiness.IsMiniVerion == "1" ? ver.allupdateinfo : ver.jdupdateinfo;
                if (!string.IsNullOrWhiteSpace(updateinfo))
                    foreach (string log in updateinfo.Split(';'))
                    {
                        this.FormalVerLog += log + "\r\n";
                    }
            }

            this.TestVerLog = "";
            // A null or empty test list shows the not-yet-released text instead of a blank log.
            if (testVersionList != null && testVersionList.Count > 0)
            {
                foreach (sys_version_Model ver in testVersionList)
                {
                    string updateinfo = CommBusiness.IsMiniVerion == "1" ? ver.allupdateinfo : ver.jdupdateinfo;
                    if (!string.IsNullOrWhiteSpace(updateinfo))
                        foreach (string log in updateinfo.Split(';'))
                        {
                            this.TestVerLog += log + "\r\n";
                        }
                }
            }
            else
            {
                this.TestVerLog = "最新体验版本未发布";
            }
        }

        private BusunessResult CheckLastestVersion()
        {
            return ClientSynBusiness.getLastestVersion("10000");
        }

        private void checkLastestVersionAsyncCallBack(IAsyncResult result)
        {
            CheckVerHandler dele = (CheckVerHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
            BusunessResult br = dele.EndInvoke(result);

            // Both fields are reset before the result is read, so a failed request hides both
            // buttons. Index 0 is the formal version and index 1 the test version.
            this.lastestTestVersion = null;
            this.lastestFormalVersion = null;
            if (br != null && br.Success)
            {
                object[] allData = br.ArrayData;
                this.lastestFormalVersion = (sys_version_Model)allData[0];
                this.lastestTestVersion = (sys_version_Model)allData[1];
            }

            // A null slot collapses its button; otherwise the button is shown with the version's
            // cname appended to its label.
            if (this.lastestFormalVersion == null)
            {
                LastestFormalButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                LastestFormalButtonText = "下载 正式版（" + lastestFormalVersion.cname + "）";
                LastestFormalButtonVisibility = Visibility.Visible;
            }

            if (this.lastestTestVersion == null)
            {
                LastestTestButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                LastestTestButtonText = "下载 体验版（" + lastestTestVersion.cname + "）";
                LastestTestButtonVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Written by checkLastestVersionAsyncCallBack and read by updateCommand; null means there
        /// is no version to offer.
        /// </summary>
        private sys_version_Model lastestTestVersion = null;
        private sys_version_Model lastestFormalVersion = null;
        /// <summary>
        /// A parameterless delegate type, so both server checks can run through BeginInvoke and
        /// EndInvoke.
        /// </summary>
        private delegate BusunessResult CheckVerHandler();

        private void updateFormalCommand(object obj)
        {
            updateCommand("F");
        }

        private void updateTestCommand(object obj)
        {
            updateCommand("T");
        }

        /// <summary>
        /// "F" picks the latest formal version and any other value picks the latest test version.
        /// When offline, only the warning is shown.
        /// </summary>
        private void updateCommand(string type)
        {
            if (Program.systemParam.IsOnline == false)
            {
                CMessageBox.Show(ComBusinessLayer.BaseBusiness.Constants.OfflineExecutionWaning);
                return;
            }

            sys_version_Model allData = null;
            if (type == "F")
            {
                if (this.lastestFormalVersion == null)
                {
                    CMessageBox.Show("没有要更新的正式版");
                    return;
                }
                allData = this.lastestFormalVersion.DeepClone();
                
            }
            else
            {
                if (lastestTestVersion == null)
                {
                    CMessageBox.Show("没有要更新的体验版");
                    return;
                }
                allData = this.lastestTestVersion.DeepClone();
            }
            // Any answer other than Yes cancels with no download.
            if (CMessageBox.Show("目标版本：Ver " + allData.cname + "\r\n" + "确定下载更新吗？", "版本更新", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
            {
                return;
            }

            // The chosen version is copied field by field into the versioninfo that UpdateLoading
            // takes, with vcode converted through Convert.ToInt32.
            versioninfo downVersion = new versioninfo();
            downVersion.vcode = Convert.ToInt32(allData.vcode);
            downVersion.vname = allData.cname;
            downVersion.updateaddress = allData.updateaddress;
            downVersion.forceupdate = allData.forceupdate;
            downVersion.remark = allData.memo;
            downVersion.updateinfo = allData.updateinfo;
            
            // The window is created through the application dispatcher so that it is built on the
            // UI thread; BeginInvoke queues that work and returns at once.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(
            new Action(() =>
            {
                NordeTro.UI.UpdateLoading ul = new NordeTro.UI.UpdateLoading(downVersion);
                ul.Show();
            })
            );
        }

        private void Closecommand(object obj)
        {
            BaseClose();
        }
    }
}
