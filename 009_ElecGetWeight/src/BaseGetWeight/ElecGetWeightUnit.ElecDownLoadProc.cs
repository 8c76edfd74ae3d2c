/*
 * Sends a product list to a set of devices by grouping the devices on their subelecformat value
 * and handing each group to a format-specific download method of the same partial class. For every
 * distinct format, it builds a joined address string, may write it to a file under the application
 * base, exports the products through ElecExportFile and then calls the matching DownTo* method.
 * Formats are handled one after another with a fixed three-second pause between them. When
 * IsIndependentVersion is set, one record per format is collected and saved through
 * AddElecDownload once all formats are done. The caller gets back only the result of the last
 * format handled.
 */
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using Newtonsoft.Json;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {

        /// <summary>
        /// Sends ProductList to every device in DownElecList, one format group at a time.
        /// sTranDevItem only supplies the subelecformat kept in tmpstr; the groups come from
        /// DownElecList. IsAutoDownLoad is accepted but not read in this body. The return value is
        /// whatever sRetDownLoad holds after the last group, so an earlier group's failure is not
        /// reported once a later group succeeds. If no group is handled, the result is the fresh
        /// object created at the start.
        /// </summary>
        public Models.DeviceModels.ElecDownloadRet ElecDownLoadProc(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> ProductList, ObservableCollection<ElecDevItem> DownElecList, bool IsIndependentVersion = false, bool IsAutoDownLoad = false)
        {
            // Running result that every group overwrites in turn. It is also the object returned
            // by the early exit inside the try block and at the end of the method.
            Models.DeviceModels.ElecDownloadRet sRetDownLoad = new Models.DeviceModels.ElecDownloadRet();

            Models.DeviceModels.ElecDownloadRet sRetDownLoad_new = new Models.DeviceModels.ElecDownloadRet();

            var subelecformat = "";
            // tmpstr keeps the subelecformat of sTranDevItem for the whole call, while
            // subelecformat is reassigned to each group's format inside the loop. The check after
            // ElecExportFile uses tmpstr, so it tests the passed-in item's format, not the current
            // group's format.
            string tmpstr = sTranDevItem.subelecformat;
            subelecformat = tmpstr;
            // The product list is stored on the instance in DownProductsList before any download
            // method runs, so members of this partial class that read that field see this call's
            // products.
            DownProductsList = ProductList;



            #region


            // Groups are later filtered from DownElecListBackup, not from DownElecList. The
            // devices passed to the download methods are therefore the items DeepClone returns.
            var DownElecListBackup = (DownElecList).ToList().DeepClone();

            var ItemFormatList = new List<Models.DeviceModels.ElecDevItem>();
            var ItemFormatDataList = new ObservableCollection<Models.DeviceModels.ElecDevItem>();
            var FormatList = new List<string>();
            // Keeps one representative device per distinct subelecformat. LINQ GroupBy yields
            // groups in the order their keys first appear. For example, devices with formats X, Y,
            // X and "" give representatives for X, Y and "", in that order.
            var GroupdownList = DownElecList.GroupBy(a => a.subelecformat).Select(a => a.FirstOrDefault()).ToList();

            var addListDown = new List<t_bi_elec_download_Model>();


            #region
            // Builds FormatList from the representatives. Blank or whitespace formats are skipped,
            // and so is the one format equal to the decoded constant. Continuing the example,
            // FormatList becomes X, Y.
            foreach (var onelist in GroupdownList)
            {
                if (!string.IsNullOrWhiteSpace(onelist.subelecformat) && onelist.subelecformat != StringDecoder.StringDecoder.rhFnxL9SWUU(~-1085843147 ^ 1085834664))
                {
                    FormatList.Add(onelist.subelecformat);
                }
            }
            #endregion

            // One pass per format. Each pass selects all devices of that format, runs the export
            // and the format-specific download, waits, and optionally records the outcome.
            foreach (var TmpOneFormat in FormatList)
            {
                // Collects every device whose subelecformat exactly equals the current format. The
                // comparison is ordinal and case-sensitive, matching how GroupBy formed the keys.
                ItemFormatList = DownElecListBackup.Where(a => a.subelecformat == TmpOneFormat).ToList();

                if (ItemFormatList != null && ItemFormatList.Count() > 0)
                {

                    #region
                    #region
                    subelecformat = TmpOneFormat;
                    // Logs the format being processed, followed by a fixed decoded suffix, before
                    // any device work starts for it.
                    SeviceLayer.Log4NetService.NotesToFile(subelecformat + StringDecoder.StringDecoder.rhFnxL9SWUU(-2103038245 ^ -2103031357));
                    #endregion

                    if (IsIndependentVersion)
                    {
                        // In the independent version, the current format is stored in
                        // DigitalScaleName on U3Inax7q6T9 before that format's download runs.
                        U3Inax7q6T9.DigitalScaleName = TmpOneFormat;
                    }
                    // The download methods take an ObservableCollection, so the filtered list is
                    // wrapped in one. ItemFormatDataList[0] is later used for the log path, which
                    // relies on the group being non-empty as checked just above.
                    ItemFormatDataList = new ObservableCollection<Models.DeviceModels.ElecDevItem>(ItemFormatList);

                    #region
                    var addressgroup = "";
                    var addressgroup2 = "";
                    int iProgress = 1;
                    // Joins the group's IP addresses into addressgroup, placing a decoded
                    // separator between entries. The separator is added only when the item is not
                    // the last one and addressgroup is not blank so far. Example with three
                    // devices whose IPs are "", "B" and "C": after the first item addressgroup is
                    // still empty and gets no separator, after the second it is "B" plus a
                    // separator, and after the third it is "B", separator, "C". The result has no
                    // leading or trailing separator.
                    foreach (var Item in ItemFormatDataList)
                    {
                        addressgroup += Item.ipaddress;
                        addressgroup2 += Item.ipaddress;
                        if (iProgress != ItemFormatDataList.Count && !string.IsNullOrWhiteSpace(addressgroup))
                        {
                            // addressgroup and addressgroup2 receive different decoded separators
                            // under the same condition, so they hold the same addresses joined
                            // differently.
                            addressgroup += StringDecoder.StringDecoder.rhFnxL9SWUU(956685689 ^ 956693413);
                            addressgroup2 += StringDecoder.StringDecoder.rhFnxL9SWUU(133583343 ^ 133580227);
                        }
                        ++iProgress;
                    }
                    #endregion



                    #region
                    #region
                    if (string.IsNullOrWhiteSpace(subelecformat))
                    {
                        subelecformat = "";
                    }
                    // For a format equal to this decoded constant, the joined address list is
                    // encoded with a named encoding and written to a file under the application's
                    // base directory. FileMode.Create replaces any earlier contents. Nothing is
                    // written when the group has no addresses.
                    if (!string.IsNullOrWhiteSpace(addressgroup) && subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1640900522 - 1425271577) ^ 215645369))
                    {
                        byte[] bytes2 = Encoding.GetEncoding(StringDecoder.StringDecoder.rhFnxL9SWUU(602723069 ^ 602730573)).GetBytes(addressgroup);
                        FileStream ostream2 = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + StringDecoder.StringDecoder.rhFnxL9SWUU(-2531929 ^ -2540927), FileMode.Create);
                        ostream2.Write(bytes2, 0, bytes2.Length);
                        ostream2.Close();
                        ostream2.Dispose();

                    }
                    // The same kind of address file is written for any format that contains a
                    // second decoded substring. This test uses Contains rather than equality, and
                    // it may hit for the same format as the check above.
                    if (!string.IsNullOrWhiteSpace(addressgroup) && subelecformat.Contains(StringDecoder.StringDecoder.rhFnxL9SWUU(-1580800966 ^ -1580815792)))
                    {
                        byte[] bytes2 = Encoding.GetEncoding(StringDecoder.StringDecoder.rhFnxL9SWUU(-1297394085 ^ -1297386261)).GetBytes(addressgroup);
                        FileStream ostream2 = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1127307468 - 1428604112) ^ -301271876), FileMode.Create);
                        ostream2.Write(bytes2, 0, bytes2.Length);
                        ostream2.Close();
                        ostream2.Dispose();
                    }
                    #endregion

                    try
                    {
                        // For this one format the method returns at once. That skips the remaining
                        // formats, the pause, the download record and the AddElecDownload call.
                        // The value returned is sRetDownLoad, while the message is set on
                        // sRetDownLoad_new.
                        if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-18739990 ^ -18731128))
                        {
                            sRetDownLoad_new.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(483094080 ^ 483068086);
                            return sRetDownLoad;
                        }
                        // Every group is first exported with ElecExportFile, using its first
                        // device and that device's logpath, and with false passed as the last
                        // argument. The result lands in sRetDownLoad.
                        sRetDownLoad = this.ElecExportFile(ItemFormatDataList[0], ProductList, ItemFormatDataList[0].logpath, false);
                        // A failed export has its message replaced with a decoded text. If tmpstr
                        // contains either decoded substring, a successful export is marked
                        // successful again.
                        if (!sRetDownLoad.DownloadSuccess)
                        {
                            sRetDownLoad.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(885029545 ^ 885005769) ;
                            sRetDownLoad.DownloadSuccess = false;
                        }
                        else if (tmpstr.Contains(StringDecoder.StringDecoder.rhFnxL9SWUU(-486659222 << 4 ^ 803387456)) || tmpstr.Contains(StringDecoder.StringDecoder.rhFnxL9SWUU(716285185 ^ 716292733)))
                        {
                            sRetDownLoad.DownloadSuccess = true;
                        }

                        // Chooses the device-specific download for the group's format by exact
                        // comparison against decoded constants. Some branches map several formats
                        // to one method, and some reuse a method with a different decoded second
                        // argument. A matching branch replaces the ElecExportFile result entirely,
                        // so the export outcome only survives for formats that reach the final
                        // else.
                        if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(411730366 ^ 411738114))
                        {
                            // The DaHua methods also receive a decoded mode string and the first
                            // device's logpath. The other methods receive only the device group.
                            sRetDownLoad = DownToDaHuaBZD(ItemFormatDataList, StringDecoder.StringDecoder.rhFnxL9SWUU(-529367334 ^ -529384124), ItemFormatDataList[0].logpath);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(~-1085843147 ^ 1085859476))
                        {
                            sRetDownLoad = DownToDaHuaTM(ItemFormatDataList, StringDecoder.StringDecoder.rhFnxL9SWUU(-1490993700 >> 2 ^ -372751155), ItemFormatDataList[0].logpath);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-529367334 ^ -529383774))
                        {
                            sRetDownLoad = DownToDaHuaTM(ItemFormatDataList, StringDecoder.StringDecoder.rhFnxL9SWUU(-18739990 ^ -18731960), ItemFormatDataList[0].logpath);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(682789124 ^ 682805654)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1172977151 ^ 834147153 ^ 1951531510)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-(-1963179369)) ^ 1963195733)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-1193204012 ^ -1193187814))
                        {
                            sRetDownLoad = DownToDaHuaTM(ItemFormatDataList, StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-1838622490 - 243985886) ^ -2082625386), ItemFormatDataList[0].logpath);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(~-364189831 ^ 364206120))
                        {
                            sRetDownLoad = DownToDaHuaTMWIFI(ItemFormatDataList, StringDecoder.StringDecoder.rhFnxL9SWUU(1353722443 ^ 1353738709), ItemFormatDataList[0].logpath);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-(-1118769519)) ^ 1118779019))
                        {
                            sRetDownLoad = DownToRongDaRLS1000(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-(1719879509)) ^ -1719887223))
                        {
                            // Some branches write a decoded marker to the log before their
                            // download starts.
                            SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(716285185 ^ 716292807));
                            sRetDownLoad = DownToBaiLunSiLB150(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1565950833 ^ 1565958471))
                        {
                            SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(~-1975840011 ^ 1975814906));
                            sRetDownLoad = DownToBaiLunSiLNA1500(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(262705130 ^ 262712740))
                        {
                            SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1905082219 + 964984292) ^ -1424894639));
                            sRetDownLoad = DownToBaiLunSiLFA1500(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-2000670592 ^ 1121530858 ^ -904322816))
                        {
                            SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(1990330782 ^ 1990353358));
                            sRetDownLoad = DownToBaiLunSiLFAkg(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1094388933 << 5 ^ 660733732))
                        {
                            SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(1835984218 ^ 1835961636));
                            sRetDownLoad = DownToYOYOAI(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-1986731381 + 303202274) ^ -1683552769))
                        {
                            sRetDownLoad = DownToRongDa(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(140559502 ^ -245224533 ^ -117264627))
                        {
                            sRetDownLoad = DownToSGSM110(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-1040898487 << 4 ^ 525485586))
                        {
                            sRetDownLoad = DownToSGSM120(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(682789124 ^ 682793690))
                        {
                            sRetDownLoad = DownToNaiKeSiADSP(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-2130695336 ^ -2130679478))
                        {
                            sRetDownLoad = DownToShangShengSS01(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-948582162 ^ -948598316))
                        {
                            sRetDownLoad = DownToTuoLiDuo(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1095733123 + -1120079719) ^ -24329898))
                        {
                            sRetDownLoad = DownToTuoLiDuoPLUS(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-1850597520 ^ -1850581488))
                        {
                            sRetDownLoad = DownToTuoLiDuoThree(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(392915151 ^ -135734051 ^ -528231502))
                        {
                            // This format uses DownToTuoLiDuo, the same method as the earlier
                            // branch, but is reached through a different constant.
                            sRetDownLoad = DownToTuoLiDuo(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1835984218 ^ 1835975892))
                        {
                            sRetDownLoad = DownToTuoLiDuoMT(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-334764020 ^ -334780046)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(885029545 ^ 885013299)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-1768419964 ^ -1768403924)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(~1416384160 ^ -1416367895))
                        {
                            sRetDownLoad = DownToTaiHang_FBx(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-948582162 ^ -948598486))
                        {
                            sRetDownLoad = DownToTaiHang_FBD(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(~1185078680 ^ -1185061967))
                        {
                            sRetDownLoad = DownToTaiHang_FBxOld(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-18739990 ^ -18723482))
                        {
                            sRetDownLoad = DownToTaiHang(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(254410690 << 1 ^ 508804722))
                        {
                            sRetDownLoad = DownToShuHeng_1(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1127307468 - 1428604112) ^ -301280776))
                        {
                            sRetDownLoad = DownToShuHeng_2(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1412724516 >> 6 ^ 22083238))
                        {
                            sRetDownLoad = DownToYouSheng(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-1527283043 ^ -1527266443))
                        {
                            sRetDownLoad = DownToDiBao(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-730605298 ^ -730595784)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(745126308 ^ 745119456)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1032729234 ^ -149030640 ^ -896275812)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(483094080 ^ 483086188))
                        {
                            sRetDownLoad = DownToDingJianLS6(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1904191645 ^ 1904183773))
                        {
                            sRetDownLoad = DownToBLSDingJianTwo(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(911377298 - 347010521) ^ 564374757))
                        {
                            sRetDownLoad = DownToMBLS(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(682789124 ^ 682798732)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-948582162 ^ -948572330)
                            || subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1127307468 - 1428604112) ^ -301289268))
                        {
                            sRetDownLoad = DownToDingJian_AclasSDK(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-723720135 ^ -723726427))
                        {
                            sRetDownLoad = DownToDingJian_NewAclasSDK(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-880202834 - 1272489432) ^ 2142282264))
                        {
                            sRetDownLoad = NewDownToDingJian_AclasSDK30(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(1573015827 ^ 1573025519))
                        {
                            sRetDownLoad = DownToYiJiaElec(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1682531182 + -353407398) ^ 1329126680))
                        {
                            sRetDownLoad = DownToSOLTEZA(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-161309415 ^ -161300713))
                        {
                            sRetDownLoad = DownToSOLTEZA2019(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(956685689 ^ 956676811))
                        {
                            sRetDownLoad = DownKaiShi(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(~2042313509 ^ -2042329660))
                        {
                            sRetDownLoad = DownToShiTian(ItemFormatDataList);
                        }
                        else if (subelecformat == StringDecoder.StringDecoder.rhFnxL9SWUU(-353504008 ^ -353510154))
                        {
                            // CS8na3fSd4l is called like the other handlers, with the group as its
                            // only argument.
                            sRetDownLoad = CS8na3fSd4l(ItemFormatDataList);
                        }
                        else
                        {
                            // An unrecognised format keeps the ElecExportFile result object but
                            // has a decoded message and DownloadSuccess set to false.
                            sRetDownLoad.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(262705130 ^ 262727496);
                            sRetDownLoad.DownloadSuccess = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the export or the download is logged with its message
                        // and swallowed. sRetDownLoad then keeps whatever it held before the
                        // throw, which may be the export result or a previous group's result, and
                        // the loop moves on to the next format.
                        SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(-872036980 ^ -872043162) + ex.Message);
                    }
                    // Waits three seconds after each format, whether it succeeded or threw. N
                    // formats therefore add at least 3N seconds to the call.
                    Thread.Sleep(3000);
                    #region
                    if (IsIndependentVersion)
                    {
                        // In the independent version, one record is queued per processed format.
                        // It holds the result message, the current time, and the shop fields of
                        // the group's first device. The state field is 1 when DownloadSuccess is
                        // true and 0 otherwise.
                        addListDown.Add(new t_bi_elec_download_Model
                        {
                            remark = sRetDownLoad.DownloadRetStr,
                            timescale = System.DateTime.Now,
                            shopname = ItemFormatList.FirstOrDefault().shopname,
                            sid = ItemFormatList.FirstOrDefault().sid,
                            spid = ItemFormatList.FirstOrDefault().spid,
                            state = sRetDownLoad.DownloadSuccess == true ? 1 : 0
                        });

                    }
                    #endregion

                    #endregion
                    #endregion

                }

            }


            // Queued records are saved together in one AddElecDownload call after all formats.
            // They are only saved when at least one format reached the recording step.
            if (IsIndependentVersion && addListDown.Count > 0)
            {
                AddElecDownload(addListDown);
            }
            #endregion

            // Returns the result of the last format processed, not a combined result of all
            // groups.
            return sRetDownLoad;


        }

    }
}
