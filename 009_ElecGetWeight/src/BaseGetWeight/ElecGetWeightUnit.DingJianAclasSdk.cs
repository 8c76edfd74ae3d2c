/*
 * Sends label and hotkey data from a list of networked devices to scales, in one of two ways. The
 * file-based methods write the device addresses to MultiplyText.dat and SingleText.dat in the
 * application folder, then start ElecGetWeight.exe with a mode argument if it isn't already
 * running. The SDK methods call Initialize, then for each device look up its info, run a task and
 * wait for it, then call Finalize. Two fields are shared with the progress callbacks: sIpAddr
 * holds the current device and sAclasSDK_Info collects messages, so a callback's text is credited
 * to whichever address sIpAddr held when it fired. ElecExportProc checks the device's format name
 * before handing off to ElecExportFile.
 */
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using Newtonsoft.Json;
using SeviceLayer;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        #region 计量标签首次下发

        #region 电表下发-新版本

        /// <summary>
        /// Writes both address files and may launch the external program, then reports success. The
        /// launch is not checked, so success means only that the files were written; an exception
        /// from opening or writing a file is not caught and reaches the caller.
        /// </summary>
        public ElecDownloadRet DownToDingJian_AclasSDK(ObservableCollection<ElecDevItem> DownElecList)
        {
            string sTranIPList = "";
            string ipadress = "";
            foreach (var item in DownElecList)
            {
                ipadress = item.ipaddress;
                // Each address is followed by one line break, so addresses "a" and "b" give
                // "a\r\nb\r\n"; an empty list gives an empty file.
                sTranIPList = sTranIPList + ipadress + "\r\n";
            }
            // This file is encoded as Shift-JIS, while SingleText.dat below and both files in the
            // SDK 3.0 variant use GB2312.
            var bJiandingMsgBuffer = Encoding.GetEncoding("Shift-JIS").GetBytes(sTranIPList);

            //计量师档案
            FileStream aFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MultiplyText.dat", FileMode.Create);
            aFile.Write(bJiandingMsgBuffer, 0, bJiandingMsgBuffer.Length);
            aFile.Close();
            aFile.Dispose();

            sTranIPList = "";
            ipadress = "";

            foreach (var item in DownElecList)
            {
                if (item.downhotkey)
                {
                    ipadress = item.ipaddress + "\r\n";
                }
                else
                {
                    ipadress = item.ipaddress + "\r\n";
                }
                // In this second list each address ends up followed by two line breaks, so "a" and
                // "b" give "a\r\n\r\nb\r\n\r\n", with a blank line between entries.
                sTranIPList = sTranIPList + ipadress + "\r\n";
            }
            bJiandingMsgBuffer = Encoding.GetEncoding("gb2312").GetBytes(sTranIPList);

            //计量师档案
            aFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SingleText.dat", FileMode.Create);
            aFile.Write(bJiandingMsgBuffer, 0, bJiandingMsgBuffer.Length);
            aFile.Close();
            aFile.Dispose();

            #region 修改电表模式
            string exeName = "ElecGetWeight";
            string updatePath = AppDomain.CurrentDomain.BaseDirectory + @"ElecGetWeight.exe";
            if (File.Exists(updatePath))
            {
                try
                {
                    // Launches only when no process named ElecGetWeight is found; if one is
                    // already running, the new files are simply left on disk. Any exception from
                    // the lookup or the launch is swallowed, and the method still returns success.
                    if (Process.GetProcessesByName(exeName).Length == 0)
                    {
                        StartAndArrangeWindows(updatePath, "ElecDownload");
                    }
                }
                catch (Exception)
                {

                }
            }
            #endregion

            // The result is set to success in every case that reaches this point, with a fixed
            // message.
            var mRet = new ElecDownloadRet();
            mRet.DownloadRetStr = "下发电表成功";
            mRet.DownloadSuccess = true;
            return mRet;
        }

        /// <summary>
        /// Same flow as DownToDingJian_AclasSDK, but both files are written as GB2312 and the
        /// program is started with the "NewElecDownload" mode instead of "ElecDownload".
        /// </summary>
        public ElecDownloadRet NewDownToDingJian_AclasSDK30(ObservableCollection<ElecDevItem> DownElecList)
        {
            string sTranIPList = "";
            string ipadress = "";
            foreach (var item in DownElecList)
            {
                ipadress = item.ipaddress;
                sTranIPList = sTranIPList + ipadress + "\r\n";
            }
            var bJiandingMsgBuffer = Encoding.GetEncoding("GB2312").GetBytes(sTranIPList);

            //计量师档案
            FileStream aFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MultiplyText.dat", FileMode.Create);
            aFile.Write(bJiandingMsgBuffer, 0, bJiandingMsgBuffer.Length);
            aFile.Close();
            aFile.Dispose();

            sTranIPList = "";
            ipadress = "";

            foreach (var item in DownElecList)
            {
                if (item.downhotkey)
                {
                    ipadress = item.ipaddress + "\r\n";
                }
                else
                {
                    ipadress = item.ipaddress + "\r\n";
                }
                sTranIPList = sTranIPList + ipadress + "\r\n";
            }
            bJiandingMsgBuffer = Encoding.GetEncoding("GB2312").GetBytes(sTranIPList);

            //计量师档案
            aFile = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SingleText.dat", FileMode.Create);
            aFile.Write(bJiandingMsgBuffer, 0, bJiandingMsgBuffer.Length);
            aFile.Close();
            aFile.Dispose();

            #region 修改电表模式
            string exeName = "ElecGetWeight";
            string updatePath = AppDomain.CurrentDomain.BaseDirectory + @"ElecGetWeight.exe";
            if (File.Exists(updatePath))
            {
                try
                {
                    if (Process.GetProcessesByName(exeName).Length == 0)
                    {
                        StartAndArrangeWindows(updatePath, "NewElecDownload");
                    }
                }
                catch (Exception)
                {

                }
            }
            #endregion

            var mRet = new ElecDownloadRet();
            mRet.DownloadRetStr = "下发电表成功";
            mRet.DownloadSuccess = true;
            return mRet;
        }

        /// <summary>
        /// Runs one SDK task per device and waits for it, and reports nothing to the
        /// caller; results appear only in the log and in sAclasSDK_Info. Throws if the list is
        /// empty, because the file path is taken from the first item.
        /// </summary>
        public void DownToDingJian_AclasSDK_DO(ObservableCollection<ElecDevItem> DownElecList)
        {
            UInt32 dwDataType;
            // The file path is taken only from the first item and used for every device, so each
            // entry's own logpath is not read; an empty list throws here before Initialize is
            // called.
            string fileName = DownElecList[0].logpath;
            dwDataType = 0;
            // Cleared first because the progress callback only appends, and text from an earlier
            // run would otherwise carry over into this one.
            sAclasSDK_Info = "";
            AclasSDK_Initialize();
            foreach (var item in DownElecList)
            {
                sIpAddr = item.ipaddress;
                if (string.IsNullOrEmpty(sIpAddr))
                {
                    Log4NetService.NotesToFile(sIpAddr + "IP地址为空\r\n");
                }
                else
                {
                    Log4NetService.NotesToFile(sIpAddr + "\r\n");
                    // The converted address is passed to GetDevicesInfo, which fills pDevInfo;
                    // when it returns false, the device is treated as unreachable.
                    UInt32 jlBiIP = MakeHostToDWord(sIpAddr);
                    TASSDKDeviceInfo pDevInfo = new TASSDKDeviceInfo();
                    if (AclasSDK_GetDevicesInfo(jlBiIP, 0, 0, ref pDevInfo))
                    {
                        // A device that reports protocol type 0 is skipped and only logged, with
                        // nothing added to sAclasSDK_Info.
                        if (pDevInfo.ProtocolType == 0)
                        {
                            Log4NetService.NotesToFile(sIpAddr + "协议暂不支持\r\n");
                        }
                        else
                        {
                            // The progress callback reads sIpAddr when it fires. Waiting for the
                            // task keeps it valid for this device.
                            TASSDKOnProgressEvent OnProgressEvent = new TASSDKOnProgressEvent(AclasSDK_OnProgressEvent);
                            AclasSDK_WaitForTask(AclasSDK_ExecTaskA(pDevInfo.Addr, pDevInfo.Port, pDevInfo.ProtocolType, 0, dwDataType, fileName, OnProgressEvent, null));
                            Log4NetService.NotesToFile(sIpAddr + "：标签下发计量标签信息\r\n");
                        }
                    }
                    else
                    {
                        sAclasSDK_Info = sAclasSDK_Info + sIpAddr + "连接失败！\r\n";
                        Log4NetService.NotesToFile(sIpAddr + "标签下发计量标签信息失败" + "\r\n");
                    }
                }
            }
            // Finalize runs after every task has been waited for.
            AclasSDK_Finalize();
        }

        /// <summary>
        /// Sends the label file to each device, and also the hotkey file if downhotkey is set,
        /// waiting for each task in turn. An empty list throws at index 0. Success requires the
        /// counter to equal the devices with an IP plus those with hotkeys, as a hotkey send adds a second
        /// increment. For example, with 2 devices where one has hotkeys and both connect, the count
        /// is 3, which matches 2 + 1, so the result is reported as successful.
        /// </summary>
        public ElecDownloadRet DownToDingJian_NewAclasSDK(ObservableCollection<ElecDevItem> DownElecList)
        {
            var aElecDownloadRet = new ElecDownloadRet();

            UInt32 jlBiIP;
            UInt32 dwDataType;
            string fileName = DownElecList[0].logpath;
            dwDataType = 0;
            // Counts successful sends, with one count per task, so a device that also gets a
            // hotkey send can add two.
            int configSuccessElecCount = 0;
            sAclasSDK_Info = "";
            AclasSDK_Initialize();
            foreach (var item in DownElecList)
            {
                // Each device has its own try block, so an exception on one device still lets the
                // rest of the list run; its message is appended to sAclasSDK_Info with no
                // separator.
                try
                {
                    sIpAddr = item.ipaddress;
                    if (!string.IsNullOrEmpty(sIpAddr))
                    {
                        jlBiIP = MakeHostToDWord(sIpAddr);
                        // Resets the data type to 0 for every device, because the hotkey branch of
                        // the previous item left it at 3.
                        dwDataType = 0;
                        TASSDKDeviceInfo pDevInfo = new TASSDKDeviceInfo();
                        if (AclasSDK_GetDevicesInfo(jlBiIP, 0, 0, ref pDevInfo))
                        {
                            TASSDKOnProgressEvent OnProgressEvent = new TASSDKOnProgressEvent(AclasSDK_OnProgressEvent);
                            AclasSDK_WaitForTask(AclasSDK_ExecTaskA(pDevInfo.Addr, pDevInfo.Port, pDevInfo.ProtocolType, 0, dwDataType, fileName, OnProgressEvent, null));
                            configSuccessElecCount++;
                        }
                        else
                            sAclasSDK_Info = sAclasSDK_Info + sIpAddr + "下发计量标签信息失败！\r\n";

                        // The hotkey send looks up the device info again before it runs, so it can
                        // fail on its own even after the label send succeeded.
                        if (item.downhotkey)
                        {
                            dwDataType = 3;
                            pDevInfo = new TASSDKDeviceInfo();
                            if (AclasSDK_GetDevicesInfo(jlBiIP, 0, 0, ref pDevInfo))
                            {
                                TASSDKOnProgressEvent OnProgressEvent = new TASSDKOnProgressEvent(AclasSDK_OnProgressEvent);
                                // Uses data type 3 with a fixed file name, whatever the item's
                                // logpath is.
                                AclasSDK_WaitForTask(AclasSDK_ExecTaskA(pDevInfo.Addr, pDevInfo.Port, pDevInfo.ProtocolType, 0, dwDataType, @"调整文件.ctf", OnProgressEvent, null));
                                configSuccessElecCount++;
                            }
                            else
                                sAclasSDK_Info = sAclasSDK_Info + sIpAddr + "下发热键信息失败！\r\n";
                        }
                    }  
                }
                catch (System.Exception ex)
                {
                    sAclasSDK_Info += ex.Message;
                    AclasSDK_Finalize();
                }
            }
            AclasSDK_Finalize();

            // Empty IP addresses are skipped without adding to the count, so only entries with an IP
            // are compared. A list with none is a failure.
            if (configSuccessElecCount > 0 && DownElecList.Count(x => !string.IsNullOrEmpty(x.ipaddress)) + DownElecList.Count(x => x.downhotkey && !string.IsNullOrEmpty(x.ipaddress)) == configSuccessElecCount)
            {
                // Both branches return the collected messages; only DownloadSuccess differs
                // between them.
                aElecDownloadRet.DownloadRetStr = sAclasSDK_Info;
                aElecDownloadRet.DownloadSuccess = true;
                return aElecDownloadRet;
            }
            else
            {
                aElecDownloadRet.DownloadRetStr = sAclasSDK_Info;
                aElecDownloadRet.DownloadSuccess = false;
                return aElecDownloadRet;
            }
        }

        /// <summary>
        /// SDK 3.0 variant that sends only label data, with no hotkey step, so success requires one
        /// count per device that has an address. For example, with three items where one has an
        /// empty address and the other two connect, the count is 2, which matches 2, so the result
        /// is success. An empty list throws at index 0.
        /// </summary>
        public ElecDownloadRet DownToDingJian_AclasSDK30(ObservableCollection<ElecDevItem> DownElecList)
        {
            var aElecDownloadRet = new ElecDownloadRet();

            UInt32 dwDataType;
            string fileName = DownElecList[0].logpath;
            dwDataType = 0;
            int configSuccessElecCount = 0;
            sAclasSDK_Info = "";
            // The 3.0 SDK has its own Initialize, GetDevicesInfo, ExecTaskA and Finalize calls,
            // paired here with the 3.0 callback type; they are not mixed with the calls used by
            // the other methods.
            AclasSDK30_Initialize();
            foreach (var item in DownElecList)
            {
                try
                {
                    sIpAddr = item.ipaddress;
                    if (!string.IsNullOrEmpty(sIpAddr))
                    {
                        UInt32 jlBiIP = MakeHostToDWord(sIpAddr);
                        TASSDK30DeviceInfo pDevInfo = new TASSDK30DeviceInfo();
                        if (AclasSDK30_GetDevicesInfo(jlBiIP, 0, 0, ref pDevInfo))
                        {
                            TASSDK30OnProgressEvent OnProgressEvent = new TASSDK30OnProgressEvent(AclasSDK30_OnProgressEvent);
                            AclasSDK30_WaitForTask(AclasSDK30_ExecTaskA(pDevInfo.Addr, pDevInfo.Port, pDevInfo.ProtocolType, 0, dwDataType, fileName, OnProgressEvent, null));
                            configSuccessElecCount++;
                        }
                        else
                            sAclasSDK_Info = sAclasSDK_Info + sIpAddr + "下发计量标签信息失败！\r\n";
                    }
                }
                catch (System.Exception ex)
                {
                    // A failed device adds only its exception message, and the count stays short,
                    // so the result comes back as a failure.
                    sAclasSDK_Info += ex.Message;
                }
            }
            AclasSDK30_Finalize();

            // Devices with an empty address are not counted on either side of this check; if none
            // has an address, the first condition fails it.
            if (configSuccessElecCount > 0 && DownElecList.Count(x => !string.IsNullOrEmpty(x.ipaddress)) == configSuccessElecCount)
            {
                aElecDownloadRet.DownloadRetStr = sAclasSDK_Info;
                aElecDownloadRet.DownloadSuccess = true;
                return aElecDownloadRet;
            }
            else
            {
                aElecDownloadRet.DownloadRetStr = sAclasSDK_Info;
                aElecDownloadRet.DownloadSuccess = false;
                return aElecDownloadRet;
            }
        }
        /// <summary>
        /// Progress callback for the 3.0 SDK. Code 1 is ignored; code 0 appends a success line that
        /// includes Total; code 2 and every other code append a failure line followed by the code.
        /// For example, code 0 with Total 25 for address "x" appends "x：…共25条数据" and then an extra
        /// blank line.
        /// </summary>
        public void AclasSDK30_OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            switch (nErrorCode)
            {
                case 0:
                    // sIpAddr is read when the callback fires, not when the task is created, so it
                    // names whichever device the calling loop set last.
                    sAclasSDK_Info = sAclasSDK_Info + string.Format("{0}：计量标签下发成功！共{1}条数据\r\n", sIpAddr, Total) + "\r\n";
                    break;
                case 2:
                    sAclasSDK_Info = sAclasSDK_Info + string.Format("{0}：计量标签下发异常，请重新下发标签！\r\n", sIpAddr) + "\r\n" + "错误代码:" + nErrorCode.ToString() + "\r\n";
                    break;
                case 1:       //正在下发
                    break;
                default:
                    sAclasSDK_Info = sAclasSDK_Info + string.Format("{0}：计量标签下发失败！请重新下发标签！\r\n", sIpAddr) + "\r\n" + "错误代码:"+ nErrorCode .ToString ()+ "\r\n";
                    break;
            }
        }

        /// <summary>
        /// Same handling of the codes as the 3.0 callback; it is the one passed to the tasks in
        /// DownToDingJian_AclasSDK_DO and DownToDingJian_NewAclasSDK.
        /// </summary>
        public void AclasSDK_OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            switch (nErrorCode)
            {
                case 0:
                    sAclasSDK_Info = sAclasSDK_Info + string.Format("{0}：计量标签下发成功！共{1}条数据\r\n", sIpAddr, Total) + "\r\n";
                    break;
                case 2:
                    sAclasSDK_Info = sAclasSDK_Info + string.Format("{0}：计量标签下发异常，请重新下发标签！\r\n", sIpAddr) + "\r\n" + "错误代码:" + nErrorCode.ToString() + "\r\n";
                    break;
                case 1:       //正在下发
                    break;
                default:
                    sAclasSDK_Info = sAclasSDK_Info + string.Format("{0}：计量标签下发失败！请重新下发标签！\r\n", sIpAddr) + "\r\n" + "错误代码:" + nErrorCode.ToString() + "\r\n";
                    break;
            }
        }

        /// <summary>
        /// Export entry point for a single device: it checks the device's format name, then hands
        /// the device, the products and the path to ElecExportFile.
        /// </summary>
        public ElecDownloadRet ElecExportProc(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> ProductList, string sTranEleclogpath, bool isCustomPath = false)
        {
            var aElecDownloadRet = new ElecDownloadRet();

            string sGNElecName = "";

            sGNElecName = sTranDevItem.subelecformat;
            // A name that is null, empty, only whitespace, or exactly "确定" is rejected. The result
            // carries only the message and DownloadSuccess is left unset, and ElecExportFile is
            // not called.
            if (string.IsNullOrWhiteSpace(sGNElecName) || sGNElecName == "确定")
            {
                aElecDownloadRet.DownloadRetStr = "没有输入电表名称";
                return aElecDownloadRet;
            }

            // The result from ElecExportFile is returned as it is, with no further checks added
            // here.
            aElecDownloadRet = ElecExportFile(sTranDevItem, ProductList, sTranEleclogpath, isCustomPath);

            return aElecDownloadRet;
        }

        #endregion
        #endregion


    }
}
