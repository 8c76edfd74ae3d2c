/*
 * Exports a product list to a file whose format depends on the target scale name, and reports the
 * outcome as an ElecDownloadRet holding a success flag and a message. ElecExportFile rejects a
 * blank path, forces the path's extension to one chosen by the scale name through
 * ReplaceExtension, publishes the final path in a static field on ChineseToSpell, and requires the
 * electronicParam barcode retention setting. For a non-empty list it picks a spreadsheet export,
 * one of two XML writers, or BuildExportString followed by raw file writes, and the shared
 * exportFailed field decides success. GetFourthSegment returns the fourth part of a dotted string.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Text;
using Models.DBModels;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class NewElectronicBusiness : IBaseGetWeight.INewElectronicBusiness
    {
        /// <summary>
        /// Returns DownloadSuccess false, with a fixed message, on a blank path, a blank retention
        /// setting, an empty list, an empty table or export string, or a caught exception. It
        /// returns true only when the chosen writer finishes and exportFailed is false.
        /// DownProductList must be non-null, because Count is read outside the try block.
        /// </summary>
        public Models.DeviceModels.ElecDownloadRet ElecExportFile(string sTranElecName, ObservableCollection<Models.DBModels.t_bi_product_Model> DownProductList, string sExportFilePath)
        {
            // A second output path under the application's base directory, built from the
            // converted scale name plus a fixed suffix. Only the text-export branch writes to it.
            string applicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + SeviceLayer.InterfaceService.ChineseToSpell.Convert(sTranElecName) + StringDecoder.StringDecoder.rhFnxL9SWUU(-730605298 ^ -730597364);
            Models.DeviceModels.ElecDownloadRet elecDownloadRet = new Models.DeviceModels.ElecDownloadRet();
            if (string.IsNullOrWhiteSpace(sExportFilePath))
            {
                elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(-334764020 ^ -334771966);
                elecDownloadRet.DownloadSuccess = false;
                return elecDownloadRet;
            }
            // Path.GetExtension keeps the leading dot and returns an empty string when there is
            // none, so "Out.TXT" yields ".txt" after lowering.
            string text = Path.GetExtension(sExportFilePath).ToLower();
            // Chooses the required extension by scale name in this order: three exact names, then
            // any name containing a fixed substring, then two more exact names, then a default. A
            // name that passes an earlier test never reaches a later one, so reordering the tests
            // changes which extension some names get.
            if (sTranElecName == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-(1339025124)) ^ -1339017214) || sTranElecName == StringDecoder.StringDecoder.rhFnxL9SWUU(-716299553 ^ 491434743 ^ -939216636) || sTranElecName == StringDecoder.StringDecoder.rhFnxL9SWUU(-2045533325 >> 6 ^ -31952947))
            {
                if (text != StringDecoder.StringDecoder.rhFnxL9SWUU(682789124 ^ 682797162))
                {
                    // The path is rewritten only when the current extension differs from the
                    // required one, so a path that already ends correctly stays as it is.
                    sExportFilePath = ReplaceExtension(sExportFilePath, text, StringDecoder.StringDecoder.rhFnxL9SWUU(1172977151 ^ 834147153 ^ 1951532992));
                }
            }
            else if (sTranElecName.Contains(StringDecoder.StringDecoder.rhFnxL9SWUU(111935084 ^ 111927062)))
            {
                if (text != StringDecoder.StringDecoder.rhFnxL9SWUU(1088781962 ^ 1088773896))
                {
                    sExportFilePath = ReplaceExtension(sExportFilePath, text, StringDecoder.StringDecoder.rhFnxL9SWUU(-1527283043 ^ -1527274721));
                }
            }
            else if (sTranElecName == StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-2077823038 + 1223787336) ^ -854040364) || sTranElecName == StringDecoder.StringDecoder.rhFnxL9SWUU(1011206700 ^ 1011215266))
            {
                if (text != StringDecoder.StringDecoder.rhFnxL9SWUU(553290341 ^ 553298901))
                {
                    sExportFilePath = ReplaceExtension(sExportFilePath, text, StringDecoder.StringDecoder.rhFnxL9SWUU(-786849655 ^ -786857671));
                }
            }
            else if (text != StringDecoder.StringDecoder.rhFnxL9SWUU(-1991532457 << 2 ^ 623812702))
            {
                sExportFilePath = ReplaceExtension(sExportFilePath, text, StringDecoder.StringDecoder.rhFnxL9SWUU(-2531929 ^ -2523995));
            }
            // Set before the retention check below, so this static field holds the adjusted path
            // even when that check then fails.
            SeviceLayer.InterfaceService.ChineseToSpell.sActExportElecOutputName = sExportFilePath;
            Models.DeviceModels.ElecExportStrRet elecExportStrRet = new Models.DeviceModels.ElecExportStrRet();
            // electronicParam is shared with the rest of the partial class. A blank retention
            // setting stops the export before any file is written.
            if (string.IsNullOrWhiteSpace(electronicParam.DigitalScaleBarCodeRetention))
            {
                elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-(-7760240)) ^ 7751832);
                elecDownloadRet.DownloadSuccess = false;
                return elecDownloadRet;
            }
            // An empty list skips every writer and falls through to the failure result at the end
            // of the method.
            if (DownProductList.Count > 0)
            {
                try
                {
                    string text2 = sTranElecName;
                    // This one scale name exports a DataTable through the Excel service instead of
                    // a text string, and the table must have at least one row.
                    if (text2 == StringDecoder.StringDecoder.rhFnxL9SWUU(1032729234 ^ -149030640 ^ -896275848))
                    {
                        elecExportStrRet = BuildExportString(text2, DownProductList);
                        if (elecExportStrRet.ExportTable.Rows.Count > 0)
                        {
                            // The new table is replaced at once, so only the table built by
                            // BuildExportString is exported.
                            DataTable dataTable = new DataTable();
                            dataTable = elecExportStrRet.ExportTable;
                            SeviceLayer.InterfaceService.ExcelService.ExportExcel(dataTable, sExportFilePath);
                        }
                        else
                        {
                            elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(1127307468 - 1428604112) ^ -301289110);
                            elecDownloadRet.DownloadSuccess = false;
                            return elecDownloadRet;
                        }
                    }
                    else if (text2 == StringDecoder.StringDecoder.rhFnxL9SWUU(254410690 << 1 ^ 508816474))
                    {
                        // The XML writers create the file themselves. The result below then
                        // depends only on the exportFailed field, which this method does not set.
                        SaveProductsToXml2(DownProductList, sExportFilePath);
                    }
                    else if (text2 == StringDecoder.StringDecoder.rhFnxL9SWUU(148952824 << 4 ^ -1911730674))
                    {
                        SaveProductsToXml(DownProductList, sExportFilePath);
                    }
                    else
                    {
                        elecExportStrRet = BuildExportString(text2, DownProductList);
                        if (!string.IsNullOrWhiteSpace(elecExportStrRet.ExportStr))
                        {
                            // One encoding, named by a fixed string, is used for all three text
                            // writes in this branch.
                            byte[] bytes = Encoding.GetEncoding(StringDecoder.StringDecoder.rhFnxL9SWUU(-2108163843 ^ -2108171699)).GetBytes(elecExportStrRet.ExportStr);
                            // FileMode.Create truncates any existing file. The same bytes are then
                            // written again to applicationBase after a 100 ms pause.
                            FileStream fileStream = new FileStream(sExportFilePath, FileMode.Create);
                            fileStream.Write(bytes, 0, bytes.Length);
                            fileStream.Close();
                            fileStream.Dispose();
                            System.Threading.Thread.Sleep(100);
                            FileStream fileStream2 = new FileStream(applicationBase, FileMode.Create);
                            fileStream2.Write(bytes, 0, bytes.Length);
                            fileStream2.Close();
                            fileStream2.Dispose();
                        }
                        else
                        {
                            // An empty export string is a failure. One particular scale name gets
                            // its own message, and every other name gets its name followed by a
                            // fixed suffix.
                            if (text2 == StringDecoder.StringDecoder.rhFnxL9SWUU(1230823240 ^ 1230830634))
                            {
                                elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(-1527283043 ^ -1527275021);
                            }
                            else
                            {
                                elecDownloadRet.DownloadRetStr = text2 + StringDecoder.StringDecoder.rhFnxL9SWUU(~1185078680 ^ -1185087017);
                            }
                            elecDownloadRet.DownloadSuccess = false;
                            return elecDownloadRet;
                        }
                        // The hot-key and product-comment strings are optional. Each is written to
                        // a fixed relative path, which resolves against the process's current
                        // directory.
                        if (!string.IsNullOrWhiteSpace(elecExportStrRet.ExportHotKeyStr))
                        {
                            byte[] bytes2 = Encoding.GetEncoding(StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-(-926635990)) ^ 926643558)).GetBytes(elecExportStrRet.ExportHotKeyStr);
                            FileStream fileStream3 = new FileStream(StringDecoder.StringDecoder.rhFnxL9SWUU(-786849655 ^ -786857115), FileMode.Create);
                            fileStream3.Write(bytes2, 0, bytes2.Length);
                            fileStream3.Close();
                            fileStream3.Dispose();
                        }
                        if (!string.IsNullOrWhiteSpace(elecExportStrRet.ExportProductCommentStr))
                        {
                            byte[] bytes3 = Encoding.GetEncoding(StringDecoder.StringDecoder.rhFnxL9SWUU(-2043600351 ^ -2043608943)).GetBytes(elecExportStrRet.ExportProductCommentStr);
                            FileStream fileStream4 = new FileStream(StringDecoder.StringDecoder.rhFnxL9SWUU(262705130 ^ 262712302), FileMode.Create);
                            fileStream4.Write(bytes3, 0, bytes3.Length);
                            fileStream4.Close();
                            fileStream4.Dispose();
                        }
                    }
                    // exportFailed is read after every branch that completes without throwing,
                    // including the Excel and XML branches.
                    if (!exportFailed)
                    {
                        elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(2094029201 << 5 ^ -1710549496);
                        elecDownloadRet.DownloadSuccess = true;
                        return elecDownloadRet;
                    }
                    elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(38917029 ^ 38926227);
                    elecDownloadRet.DownloadSuccess = false;
                    return elecDownloadRet;
                }
                catch (Exception ex)
                {
                    // Any exception from the writers, the Excel export or the encoding lookup
                    // becomes a failure result, and its message is logged after a fixed prefix
                    // instead of being rethrown.
                    elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(-1040898487 << 4 ^ 525484248);
                    elecDownloadRet.DownloadSuccess = false;
                    SeviceLayer.Log4NetService.NotesToFile(StringDecoder.StringDecoder.rhFnxL9SWUU(-18739990 ^ -18732876) + ex.Message);
                    return elecDownloadRet;
                }
            }
            // Reached only when DownProductList is empty.
            elecDownloadRet.DownloadRetStr = StringDecoder.StringDecoder.rhFnxL9SWUU(unchecked(-880202834 - 1272489432) ^ 2142283584);
            elecDownloadRet.DownloadSuccess = false;
            return elecDownloadRet;
        }
        /// <summary>
        /// Splits on '.' and returns the fourth part only when there are exactly four parts. For
        /// example, "a.b.c.d" gives "d", while "a.b.c" or "a.b.c.d.e" gives the fixed default. An
        /// exception, such as a null value, returns a second fixed string.
        /// </summary>
        private string GetFourthSegment(string value)
        {
            string text = value;
            string text2 = StringDecoder.StringDecoder.rhFnxL9SWUU(553290341 ^ 553288145);
            try
            {
                string[] array = text.Split('.');
                if (array.Length == 4)
                {
                    text2 = array[3];
                }
            }
            catch (Exception)
            {
                text2 = StringDecoder.StringDecoder.rhFnxL9SWUU(1168886015 ^ 1168884555);
            }
            return text2;
        }
        /// <summary>
        /// An empty oldExtension means the path has none, so newExtension is appended, turning
        /// "out" into "out" plus the new extension. Otherwise string.Replace substitutes every
        /// occurrence of oldExtension anywhere in the path, not only at its end, and does so
        /// case-sensitively.
        /// </summary>
        private static string ReplaceExtension(string path, string oldExtension, string newExtension)
        {
            if (string.IsNullOrEmpty(oldExtension))
            {
                return path + newExtension;
            }
            return path.Replace(oldExtension, newExtension);
        }
    }
}
