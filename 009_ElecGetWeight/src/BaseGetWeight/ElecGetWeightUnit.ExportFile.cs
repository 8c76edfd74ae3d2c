/*
 * Writes a product list to disk in the layout that a scale's configured export format needs, as
 * one part of the ElecGetWeightUnit partial class. ElecExportFile first checks the target path and
 * the DigitalScaleBarCodeRetention value on U3Inax7q6T9. It then fixes the file extension to suit
 * the format and builds the content, through BuildExportString for most formats or through XML
 * writers for two of them. Last, it writes the content to one or more files, most text outputs in
 * GB2312. Expected outcomes come back as an ElecDownloadRet holding a message and a success flag;
 * exceptions raised inside the export are caught and logged. GetFourthSegment is a small
 * standalone helper that picks the fourth dot-separated piece of a string.
 */
using ElecGetWeight.IBaseGetWeight;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

using Models;
using Models.DBModels;
using Models.DeviceModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;

using System.Runtime.CompilerServices;
using System.Threading;
using Newtonsoft.Json;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// DownloadSuccess ends up true only when the switch finishes and ExportBlocked is false;
        /// every other path returns false with a message. isCustomPath matters only for the
        /// torvavia format: when it is false, the target is forced to torvavia.txt under the
        /// application base.
        /// </summary>
        public ElecDownloadRet ElecExportFile(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> DownProductList, string sExportFilePath, bool isCustomPath = false)
        {
            string sElecFormat = sTranDevItem.subelecformat;
            string sFormatSpell = ChineseToSpell.Convert(sElecFormat);
            // This second "custom" copy is named from whatever ChineseToSpell.Convert returns for
            // the format. For a returned value of "abc", it is ApplicationBase + "abc-silow.txt".
            // Several cases below write it next to their main file.
            string sExportCustomFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + sFormatSpell + "-silow.txt";
            ElecDownloadRet sRet = new ElecDownloadRet();
            // Only a blank path is rejected, and that happens before any extension change. A
            // non-blank path that still fails later ends up in the catch block instead.
            if (string.IsNullOrWhiteSpace(sExportFilePath))
            {
                sRet.DownloadRetStr = "电子称下载路径错误";
                sRet.DownloadSuccess = false;
                return sRet;
            }
            // The extension is lowercased, so ".XLS" already counts as ".xls" and the path is left
            // as it is.
            string extension = Path.GetExtension(sExportFilePath).ToLower();
            // The extension fix-up compares against enum descriptions, while the switch below
            // matches literal strings. Which extension a path gets and which case writes the file
            // are therefore decided separately.
            if ((sElecFormat == EnumElecExportFormat.托特2.GetEnumDescription()) || (sElecFormat == EnumElecExportFormat.托特XLS.GetEnumDescription()) || (sElecFormat == EnumElecExportFormat.托特3.GetEnumDescription()) || (sElecFormat == EnumElecExportFormat.大华XLS.GetEnumDescription()))
            {
                if (extension != ".xls")
                {
                    sExportFilePath = Path.ChangeExtension(sExportFilePath, ".xls");
                }
            }
            else if (sElecFormat.Contains(EnumElecExportFormat.CSV.GetEnumDescription()))
            {
                // The CSV branch uses Contains rather than equality, so any format whose name
                // includes the CSV description lands here. For example, "C:\out\a.dat" becomes
                // "C:\out\a.csv".
                if (extension != ".csv")
                {
                    sExportFilePath = Path.ChangeExtension(sExportFilePath, ".csv");
                }
            }
            else if ((sElecFormat == EnumElecExportFormat.托特XLSX.GetEnumDescription()) || (sElecFormat == EnumElecExportFormat.权重智云.GetEnumDescription()))
            {
                // Formats in this group get ".xlsx" in place of any other extension.
                if (extension != ".xlsx")
                {
                    sExportFilePath = Path.ChangeExtension(sExportFilePath, ".xlsx");
                }
            }
            else if (sElecFormat == EnumElecExportFormat.torvavia.GetEnumDescription())
            {
                // With no custom path, the caller's path is dropped entirely, not just given a new
                // extension.
                if (!isCustomPath)
                {
                    sExportFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "torvavia.txt";
                }
            }
            else if (extension != ".txt")
            {
                // Every format not matched above is forced to ".txt". A path with no extension,
                // such as "C:\out\list", becomes "C:\out\list.txt".
                sExportFilePath = Path.ChangeExtension(sExportFilePath, ".txt");
            }
            // This static field is set on every call that gets past the path check, even when the
            // export later fails, so other readers of it see the most recent format.
            ChineseToSpell.sActExportElecOutputName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + sFormatSpell + "-output" + ".ACT";
            ElecExportStrRet sRetRut = new ElecExportStrRet();
            // The same path-error message is reused here, so the caller cannot tell this check
            // apart from a blank export path.
            if (string.IsNullOrWhiteSpace(U3Inax7q6T9.DigitalScaleBarCodeRetention))
            {
                sRet.DownloadRetStr = "电子称下载路径错误";
                sRet.DownloadSuccess = false;
                return sRet;
            }
            // An empty product list skips the export and falls to the failure branch at the end.
            if (DownProductList.Count > 0)
            {
                try
                {
                    string sFormatKey;
                    sFormatKey = sElecFormat;
                    // The cases that write a fixed local file (silow.txt or the other name in the
                    // application base) ignore sExportFilePath. Only the first case, the two XML
                    // cases and the default case use the adjusted path.
                    switch (sFormatKey)
                    {
                        case "托特2":
                            {
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                // If BuildExportString returns no table, reading Rows throws, and
                                // the catch block reports the path error.
                                if (sRetRut.ExportTable.Rows.Count > 0)
                                {
                                    ExcelService.ExportExcel(sRetRut.ExportTable, sExportFilePath);
                                }
                                else
                                {
                                    sRet.DownloadRetStr = "没有产品";
                                    sRet.DownloadSuccess = false;
                                    return sRet;
                                }
                                break;
                            }
                        case "JW-Audit（去皮秤）":
                            {
                                // Both XML writers take the product list directly, with no
                                // BuildExportString step and no empty-content check, and then fall
                                // through to the final result.
                                ExportProductsToXml2(DownProductList, sExportFilePath);
                                break;
                            }
                        case "JW-audit":
                            {
                                ExportProductsToXml(DownProductList, sExportFilePath);
                                break;
                            }
                        case "dalvedex":
                            {
                                // When the built string is blank, nothing is written, yet control
                                // still reaches the ExportBlocked check and can report success.
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    // FileMode.Create truncates an existing file, so each run
                                    // fully replaces both outputs. Closing the first stream before
                                    // opening the second keeps just one handle open at a time.
                                    byte[] exportBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportStr);
                                    FileStream localStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "silow.txt", FileMode.Create);
                                    localStream.Write(exportBytes, 0, exportBytes.Length);
                                    localStream.Close();
                                    localStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        case "乔安电子秤标签Excel云":
                            {
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    // Encoding.Default is the machine's ANSI code page on the .NET
                                    // Framework. The bytes here can therefore differ from the
                                    // GB2312 bytes the other cases write.
                                    byte[] exportBytes = Encoding.Default.GetBytes(sRetRut.ExportStr);
                                    // This case writes a different fixed local file name from the
                                    // silow.txt cases around it.
                                    FileStream localStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "樂水TXT.txt", FileMode.Create);
                                    localStream.Write(exportBytes, 0, exportBytes.Length);
                                    localStream.Close();
                                    localStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        case "乔安电子秤标签TXT云":
                            {
                                // The steps match the dalvedex case: GB2312 bytes go to silow.txt
                                // in the application base and then to the custom copy.
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    byte[] exportBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportStr);
                                    FileStream localStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "silow.txt", FileMode.Create);
                                    localStream.Write(exportBytes, 0, exportBytes.Length);
                                    localStream.Close();
                                    localStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        case "乔安电子秤标签TXT本地一":
                            {
                                // These are the same two GB2312 writes; a later format that also
                                // writes silow.txt overwrites this one's file.
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    byte[] exportBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportStr);
                                    FileStream localStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "silow.txt", FileMode.Create);
                                    localStream.Write(exportBytes, 0, exportBytes.Length);
                                    localStream.Close();
                                    localStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        case "电子秤格式A":
                            {
                                // This is the same pattern again. Only the format key differs,
                                // since BuildExportString receives the whole device item.
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    byte[] exportBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportStr);
                                    FileStream localStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "silow.txt", FileMode.Create);
                                    localStream.Write(exportBytes, 0, exportBytes.Length);
                                    localStream.Close();
                                    localStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        case "电子秤格式B":
                            {
                                // Again the same steps as the cases above; a blank result writes
                                // nothing and is not reported as a failure here.
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    byte[] exportBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportStr);
                                    FileStream localStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "silow.txt", FileMode.Create);
                                    localStream.Write(exportBytes, 0, exportBytes.Length);
                                    localStream.Close();
                                    localStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        case "CSV":
                            {
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                // This case checks the table rather than the string: the table
                                // goes to a fixed CSV file and the string goes to the custom copy.
                                if (sRetRut.ExportTable != null)
                                {
                                    CSVFileHelper.SaveCSV(sRetRut.ExportTable, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "开始.csv");
                                    // GetBytes throws on a null string. A null ExportStr next to a
                                    // non-null table therefore ends in the catch block, after the
                                    // CSV file is already saved.
                                    byte[] exportBytes = Encoding.Default.GetBytes(sRetRut.ExportStr);
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                }
                                break;
                            }
                        default:
                            {
                                // The default case is the only one that writes to the caller's
                                // adjusted path and that turns empty content into a failure
                                // result.
                                sRetRut = BuildExportString(sTranDevItem, DownProductList);
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportStr))
                                {
                                    byte[] exportBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportStr);
                                    // This uses the path after the extension fix-up above. For
                                    // torvavia without a custom path, that is torvavia.txt in the
                                    // application base.
                                    FileStream exportStream = new FileStream(sExportFilePath, FileMode.Create);
                                    exportStream.Write(exportBytes, 0, exportBytes.Length);
                                    exportStream.Close();
                                    exportStream.Dispose();
                                    Thread.Sleep(100);
                                    FileStream customStream = new FileStream(sExportCustomFilePath, FileMode.Create);
                                    customStream.Write(exportBytes, 0, exportBytes.Length);
                                    customStream.Close();
                                    customStream.Dispose();
                                    // One format also gets a third copy at a fixed absolute path
                                    // on drive D. It throws if that drive is missing, which the
                                    // catch block reports as the path error.
                                    if (sElecFormat == EnumElecExportFormat.托特优化.GetEnumDescription())
                                    {
                                        Thread.Sleep(100);
                                        FileStream fixStream = new FileStream(@"D:\托特优化Fix.txt", FileMode.Create);
                                        fixStream.Write(exportBytes, 0, exportBytes.Length);
                                        fixStream.Close();
                                        fixStream.Dispose();
                                    }
                                    // With a custom path, torvavia wrote to the caller's file
                                    // above, so the local torvavia.txt copy is kept here as well.
                                    // A non-short-circuit & is harmless, since both operands are
                                    // plain bools.
                                    if ((sElecFormat == EnumElecExportFormat.torvavia.GetEnumDescription()) & isCustomPath)
                                    {
                                        string sLocalFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "torvavia.txt";
                                        Thread.Sleep(100);
                                        FileStream localStream = new FileStream(sLocalFilePath, FileMode.Create);
                                        localStream.Write(exportBytes, 0, exportBytes.Length);
                                        localStream.Close();
                                        localStream.Dispose();
                                    }
                                }
                                else
                                {
                                    // Empty content fails with a CSV-specific message when the key
                                    // equals the CSV description, and with the format key plus a
                                    // generic message otherwise.
                                    if (sFormatKey == EnumElecExportFormat.CSV.GetEnumDescription())
                                    {
                                        sRet.DownloadRetStr = "CSV没有下载内容";
                                    }
                                    else
                                    {
                                        sRet.DownloadRetStr = sFormatKey + "电子秤没有转换出内容";
                                    }
                                    sRet.DownloadSuccess = false;
                                    return sRet;
                                }
                                // The hotkey and product-comment outputs use relative file names.
                                // They resolve against the process's current directory, not the
                                // application base used elsewhere, and are written only when their
                                // strings are non-blank.
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportHotKeyStr))
                                {
                                    byte[] hotKeyBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportHotKeyStr);
                                    FileStream hotKeyStream = new FileStream(@"hotkey.txt", FileMode.Create);
                                    hotKeyStream.Write(hotKeyBytes, 0, hotKeyBytes.Length);
                                    hotKeyStream.Close();
                                    hotKeyStream.Dispose();
                                }
                                // As with the hotkey file, an existing file is overwritten in
                                // full.
                                if (!string.IsNullOrWhiteSpace(sRetRut.ExportProductCommentStr))
                                {
                                    byte[] commentBytes = Encoding.GetEncoding("GB2312").GetBytes(sRetRut.ExportProductCommentStr);
                                    FileStream commentStream = new FileStream(@"temp-export-product-comment.txt", FileMode.Create);
                                    commentStream.Write(commentBytes, 0, commentBytes.Length);
                                    commentStream.Close();
                                    commentStream.Dispose();
                                }
                                break;
                            }
                    }
                    // ExportBlocked is read only after all writes, so the files stay on disk even
                    // when this returns failure.
                    if (ExportBlocked)
                    {
                        sRet.DownloadRetStr = "电子称扫码掉线";
                        sRet.DownloadSuccess = false;
                        return sRet;
                    }
                    else
                    {
                        // This is the one success result; the message text is set even though
                        // DownloadSuccess is true.
                        sRet.DownloadRetStr = "导出温馨提示没有数据";
                        sRet.DownloadSuccess = true;
                        return sRet;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building or writing (a missing directory, a null table or
                    // string, an unavailable drive) yields the same message; the real cause goes
                    // only to the log.
                    sRet.DownloadRetStr = "没有找到路径";
                    sRet.DownloadSuccess = false;
                    Log4NetService.NotesToFile("电子秤打印错误 : " + ex.Message);
                    return sRet;
                }
            }
            else
            {
                // Reached only when DownProductList has no items. A null list would have thrown at
                // the Count check, outside the try block.
                sRet.DownloadRetStr = "没有温馨提示";
                sRet.DownloadSuccess = false;
                return sRet;
            }
        }

        private string GetFourthSegment(string psPath)
        {
            string sText = psPath;
            string result = "";
            try
            {
                string[] textArr1 = sText.Split('.');
                // Any other piece count leaves the result empty rather than picking a piece by
                // position.
                if (textArr1.Length == 4)
                {
                    result = textArr1[3];
                }
            }
            catch (Exception)
            {
                // Split does not throw for a non-null string, so this is reached only when psPath
                // is null, and it returns "5" instead of "".
                result = "5";
            }
            return result;
        }
    }
}
