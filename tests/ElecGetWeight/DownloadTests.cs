using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using global::ElecGetWeight.BaseGetWeight;
using global::Models.DeviceModels;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// Job 5: products to label scales. ElecDownLoadProc groups the scales by format and exports the
    /// group's file; its format dispatch compares hidden strings, so each DownTo* routine is also run on its
    /// own against the vendor-DLL stand-ins (stubs/scale_dll).
    /// </summary>
    [Collection("ElecGetWeight")]
    public class DownloadTests : IDisposable
    {
        private static readonly string AppDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        private readonly ScaleStandIn standIn = new ScaleStandIn();

        public void Dispose()
        {
            foreach (string name in new[] { "IPMESSAGE.INI", "ElectronicScale.txt", "elec-plu.txt", "MultiplyText.dat", "SingleText.dat", "UT-6100-silow.txt" })
            {
                File.Delete(AppDir + name);
            }
            File.Delete("temp-export-product-comment.txt");
            standIn.Dispose();
        }

        private ObservableCollection<ElecDevItem> Scales(string logpath, params string[] ips)
        {
            var list = new ObservableCollection<ElecDevItem>();
            for (int i = 0; i < ips.Length; i++)
            {
                list.Add(new ElecDevItem { weigher_no = (i + 1).ToString(), ipaddress = ips[i], port = "5002", subtype = 3, subelecformat = "UT-6100", logpath = logpath, spid = 7, sid = 8, shopname = "一店" });
            }
            return list;
        }

        [Fact]
        public void ElecDownLoadProc_ExportsTheGroupFile_ForTheFormatRoutine()
        {
            // scales without an address: the address files of the group (hidden names) are not written
            string logpath = Path.Combine(standIn.Dir, "plu.txt");
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", ""));
            var scales = Scales(logpath, "");
            var products = ExportTests.Products();

            var ret = unit.ElecDownLoadProc(scales[0], products, scales, false, false);

            Assert.StartsWith("1001,苹果,12.50,公斤,7", File.ReadAllText(logpath, System.Text.Encoding.GetEncoding("GB2312")));
            Assert.Same(products, unit.DownProductsList);
            Assert.True(ret.DownloadSuccess);
        }

        public static IEnumerable<object[]> Routines()
        {
            yield return new object[] { "DownToRongDaRLS1000", "rtscaledrv PLU 192.0.2.10 lfcode=1001 code=1001 name=苹果 price=1250 unit=4 shelf=7" };
            yield return new object[] { "DownToRongDa", "pbusdrv PLU 192.0.2.10 lfcode=1001 name=苹果 price=1250" };
            yield return new object[] { "DownToBaiLunSiLFAkg", "MBLSDRV PLU 192.0.2.10 lfcode=1001 code=1001 price=1250 unit=4" };
            yield return new object[] { "DownToTaiHang_FBx", "ACS_FBd200 DownAllPLU scale=1 addr=192.0.2.10 file={file} com=3 flag=, records=2" };
            yield return new object[] { "DownToTaiHang_FBD", "ACS_FBd200 DownDateTime scale=1 addr=192.0.2.10" };
            yield return new object[] { "DownToShangShengSS01", "FBx2 DownAllPLU scale=1 addr=192.0.2.10 file={file} com=3 flag=, records=2" };
            yield return new object[] { "DownToTaiHang", "Pethnet dnallprice ip=192.0.2.10 file={file} records=2" };
            yield return new object[] { "DownToTuoLiDuoPLUS", "TransferEth Transfer_Ethernet file={name} scales=1, records=2" };
            yield return new object[] { "DownToDingJian_NewAclasSDK", "AclasSDK ExecTask 192.0.2.10 type=0 file={file} records=2" };
            yield return new object[] { "DownToDingJian_AclasSDK30", "AclasSDK ExecTask 192.0.2.10 type=0 file={file} records=2" };
            yield return new object[] { "DownToYiJiaElec", "SyncSDK ExecTask 192.0.2.10 type=0 file={file} records=2" };
            yield return new object[] { "DownKaiShi", "FileTrans StartSendData 192.0.2.10 type=9 records=2" };
            yield return new object[] { "DownToSGSM110", "TransferScale SendDataToScale scales=1 type=0 file={file} format=0 records=2" };
        }

        [Theory]
        [MemberData(nameof(Routines))]
        public void DownToRoutine_SendsTheExportedFileToTheScale(string routine, string expectedLog)
        {
            // the Toledo transfer reads the PLU file beside its list file in the application folder
            string logpath = AppDir + "elec-plu.txt";
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", ""));
            var scales = Scales(logpath, "192.0.2.10");
            unit.DownProductsList = ExportTests.Products();
            Assert.True(unit.ElecExportFile(scales[0], unit.DownProductsList, logpath).DownloadSuccess);

            var ret = (ElecDownloadRet)typeof(ElecGetWeightUnit).GetMethod(routine).Invoke(unit, new object[] { scales });

            Assert.True(ret.DownloadSuccess, ret.DownloadRetStr);
            Assert.Contains(expectedLog.Replace("{file}", logpath).Replace("{name}", Path.GetFileName(logpath)), standIn.Log);
        }

        [Fact]
        public void DownToRongDaRLS1000_Hotkeys_CarryTheProductCodes()
        {
            string logpath = Path.Combine(standIn.Dir, "plu.txt");
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", ""));
            var scales = Scales(logpath, "192.0.2.10");
            scales[0].downhotkey = true;
            unit.DownProductsList = ExportTests.Products();

            var ret = unit.DownToRongDaRLS1000(scales);

            Assert.True(ret.DownloadSuccess, ret.DownloadRetStr);
            Assert.Contains("rtscaledrv HOTKEY 192.0.2.10 table=0 keys=2 first=1001", standIn.Log);
        }

        [Fact]
        public void AclasSDKPLUInfo_TaskFinishingAtOnce_KeepsTheFinalStatus()
        {
            // the stand-in runs the progress callback before ExecTaskA returns
            string logpath = Path.Combine(standIn.Dir, "plu.txt");
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", ""));
            var scales = Scales(logpath, "192.0.2.10");
            Assert.True(unit.ElecExportFile(scales[0], ExportTests.Products(), logpath).DownloadSuccess);
            var info = new downAclasSDKPLUInfo { ipaddress = "192.0.2.10" };

            info.DownToDingJian_AclasSDK_DO(logpath);

            Assert.Equal(1, info.downStatus);
        }

        [Theory]
        [InlineData("DownToRongDaRLS1000", "192.0.2.10,")]
        [InlineData("DownToDingJian_NewAclasSDK", "192.0.2.10下发计量标签信息失败！")]
        [InlineData("DownToTaiHang_FBx", "192.0.2.10：参数错误；")]
        public void DownToRoutine_ScaleNotAnswering_ReportsIt(string routine, string expectedMessage)
        {
            Environment.SetEnvironmentVariable("ELEC_STUB_SCALES", "192.0.2.99");
            string logpath = Path.Combine(standIn.Dir, "plu.txt");
            var unit = new ElecGetWeightUnit(ScaleStandIn.Param("电子秤", "COM1", ""));
            var scales = Scales(logpath, "192.0.2.10");
            unit.DownProductsList = ExportTests.Products();
            Assert.True(unit.ElecExportFile(scales[0], unit.DownProductsList, logpath).DownloadSuccess);

            var ret = (ElecDownloadRet)typeof(ElecGetWeightUnit).GetMethod(routine).Invoke(unit, new object[] { scales });

            Assert.False(ret.DownloadSuccess);
            Assert.Contains(expectedMessage, ret.DownloadRetStr);
        }
    }
}
