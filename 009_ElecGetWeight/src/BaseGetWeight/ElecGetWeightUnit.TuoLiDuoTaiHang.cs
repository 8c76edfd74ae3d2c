/*
 * Sends a data file to networked electronic scales, with one public method per scale family; each
 * method takes the device list and returns an ElecDownloadRet holding a success flag and a
 * message. Most TuoLiDuo methods rebuild IPMESSAGE.INI with one section per addressed device,
 * write ElectronicScale.txt with the data file name and scale numbers, then pass that file's path
 * to j11naquy0aG. The TaiHang and ShangSheng methods instead call a download routine once per
 * addressed device and turn its return codes into messages. Devices with an empty ipaddress get no
 * section and no download call, and repeated calls overwrite the same files in the application
 * directory.
 */
using SeviceLayer;
using ElecGetWeight.IBaseGetWeight;
using Models.DeviceModels;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Threading;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// Downloads to tuo li duo plus.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToTuoLiDuoPLUS(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            //获取下载的电子秤文件路径
            string path = AppDomain.CurrentDomain.BaseDirectory + "ElectronicScale.txt";

            //获取配置文件的路径及内容
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "IPMESSAGE.INI";

            //空.
            string NonEmptyCode = "";

            //数量.
            string WeightCounts = "";

            //秤号变量.
            int waigherNo = 0;

            //若文件存在则删除
            if (File.Exists(iniPath))
            {
                //删除
                File.Delete(iniPath);
            }

            //初始化配置文件的操作
            INIFileService configini = new INIFileService(iniPath);

            //写入主配置表
            configini.IniWriteValue("SCALING", "DOWNNUM", "");

            //遍历下载的设备
            foreach (var stem in DownElecList)
            {
                //判断IP是否为空
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    //增加-.
                    NonEmptyCode = NonEmptyCode + stem.weigher_no + ",";
                    //秤号+1.
                    waigherNo = waigherNo + 1;
                    //控制秤号为空时指定为下载序列
                    if (!string.IsNullOrWhiteSpace(stem.weigher_no))
                    {
                        // A non-blank weigher_no is used directly as the INI section name, so two
                        // addressed items with the same number write their keys into one shared
                        // section.
                        WeightCounts = stem.weigher_no;
                    }
                    else
                    {
                        // A blank number falls back to the running count of addressed items.
                        // Example: addressed items numbered "5", "" and "7" give sections 5, 2 and
                        // 7, NUM=3 and the code list "5,,7,". A fallback can clash with a real
                        // number: "2" followed by a blank item puts both into section 2.
                        WeightCounts = waigherNo.ToString();
                    }
                    //写入秤IP
                    configini.IniWriteValue(WeightCounts, "SCALING_IP", stem.ipaddress);
                    //写入秤端口.
                    configini.IniWriteValue(WeightCounts, "SCALING_PORT", stem.port);
                    //写入秤名.
                    configini.IniWriteValue(WeightCounts, "Equipment_name", stem.weigher_name);
                    //写入其他描述
                    if (string.IsNullOrEmpty(stem.des))
                    {
                        // Both branches write the Description key, so every scale section has one,
                        // empty when des is null or empty.
                        configini.IniWriteValue(WeightCounts, "Description", "");
                    }
                    else
                    {
                        configini.IniWriteValue(WeightCounts, "Description", stem.des);
                    }
                }
            }

            //写入主配置表
            configini.IniWriteValue("SCALING", "NUM", waigherNo.ToString());

            //如果设备IP全部为空直接返回
            if (string.IsNullOrEmpty(NonEmptyCode))
            {
                // Reached when no item has an address. By this point the INI has already been
                // rewritten with an empty DOWNNUM and NUM=0, and ElectronicScale.txt has not been
                // touched.
                downRes.DownloadRetStr = "电子秤IP地址未配置！";
                downRes.DownloadSuccess = false;
                return downRes;
            }

            //头信息和下载的内容.
            NonEmptyCode = System.IO.Path.GetFileName(DownElecList[0].logpath) + '\n' + NonEmptyCode;

            // FileMode.Create truncates any earlier ElectronicScale.txt. The content is the file
            // name of the first list item's logpath, even when that item has no address, then a
            // newline, then the comma-terminated scale numbers, e.g. plu.txt on the first line and
            // 5,,7, on the second.
            FileStream fs = new FileStream(path, FileMode.Create);
            // The writer uses the default UTF-8 encoding without a byte order mark. Closing it
            // flushes the text and also closes fs, so the file is complete before it is handed on.
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(NonEmptyCode);
            sw.Flush();
            sw.Close();
            fs.Close();
            fs.Dispose();

            // backRes stays 0 unless j11naquy0aG throws, so a reported success means only that the
            // call returned without an exception.
            int backRes = 0;
            try
            {
                j11naquy0aG(path);
            }
            catch
            {
                // An exception of any type is swallowed and mapped to the failure message. The
                // exception text is not kept.
                backRes = -10;
            }
            if (backRes >= 0)
            {
                downRes.DownloadRetStr = "下载成功！";
                downRes.DownloadSuccess = true;
            }
            else
            {
                downRes.DownloadRetStr = "下载失败！";
                downRes.DownloadSuccess = false;
            }
            return downRes;
        }

        /// <summary>
        /// Downloads to tuo li duo.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToTuoLiDuo(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            //获取下载的电子秤文件路径
            string path = AppDomain.CurrentDomain.BaseDirectory + "ElectronicScale.txt";

            //获取配置文件的路径及内容
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "IPMESSAGE.INI";

            //空.
            string NonEmptyCode = "";

            //数量.
            string WeightCounts = "";

            //秤号变量.
            int waigherNo = 0;

            //若文件存在则删除
            if (File.Exists(iniPath))
            {
                //删除
                File.Delete(iniPath);
            }

            //初始化配置文件的操作
            INIFileService configini = new INIFileService(iniPath);

            //写入主配置表
            configini.IniWriteValue("SCALING", "DOWNNUM", "");

            //遍历下载的设备
            foreach (var stem in DownElecList)
            {
                //判断IP是否为空
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    //增加-.
                    NonEmptyCode = NonEmptyCode + stem.weigher_no + ",";
                    //秤号+1.
                    waigherNo = waigherNo + 1;
                    // Unlike DownToTuoLiDuoPLUS, the sections are always numbered 1, 2, 3 and so
                    // on in the order of addressed items, whatever weigher_no holds. weigher_no
                    // only appears in the code list. Example: numbers "5", "" and "7" give
                    // sections 1, 2 and 3 and the list "5,,7,".
                    WeightCounts = waigherNo.ToString();
                    //写入秤IP
                    configini.IniWriteValue(WeightCounts, "SCALING_IP", stem.ipaddress);
                    //写入秤端口.
                    configini.IniWriteValue(WeightCounts, "SCALING_PORT", stem.port);
                    //写入秤名.
                    configini.IniWriteValue(WeightCounts, "Equipment_name", stem.weigher_name);
                    //写入其他描述
                    if (string.IsNullOrEmpty(stem.des))
                    {
                        configini.IniWriteValue(WeightCounts, "Description", "");
                    }
                    else
                    {
                        configini.IniWriteValue(WeightCounts, "Description", stem.des);
                    }
                }
            }

            //写入主配置表
            configini.IniWriteValue("SCALING", "NUM", waigherNo.ToString());

            //如果设备IP全部为空直接返回
            if (string.IsNullOrEmpty(NonEmptyCode))
            {
                // This is the same early exit as in the PLUS variant, taken after the INI has been
                // rewritten with NUM=0.
                downRes.DownloadRetStr = "电子秤IP地址未配置！";
                downRes.DownloadSuccess = false;
                return downRes;
            }

            //头信息和下载的内容.
            NonEmptyCode = System.IO.Path.GetFileName(DownElecList[0].logpath) + '\n' + NonEmptyCode;

            // Overwrites ElectronicScale.txt with the header line and the code list, in the same
            // layout as the PLUS variant.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(NonEmptyCode);
            sw.Flush();
            sw.Close();
            fs.Close();
            fs.Dispose();

            int backRes = 0;
            try
            {
                // As in the PLUS variant, only an exception thrown here turns the result into a
                // failure.
                j11naquy0aG(path);
            }
            catch
            {
                backRes = -10;
            }
            if (backRes >= 0)
            {
                downRes.DownloadRetStr = "下载成功！";
                downRes.DownloadSuccess = true;
            }
            else
            {
                downRes.DownloadRetStr = "下载失败！";
                downRes.DownloadSuccess = false;
            }
            return downRes;
        }

        /// <summary>
        /// Downloads to tuo li duo mt.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToTuoLiDuoMT(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            // m1 is a bare file name, while m2 is an absolute path built from the application
            // directory. m3 starts empty. All three go to ExecuteTaskInFile together with the flag
            // true.
            StringBuilder m1 = new StringBuilder("task.ini");
            StringBuilder m2 = new StringBuilder(AppDomain.CurrentDomain.BaseDirectory + "IPMESSAGE.ini");
            StringBuilder m3 = new StringBuilder("");
            try
            {
                // The success flag is whatever ExecuteTaskInFile returns, and the message follows
                // that flag. An exception also sets the failure message.
                downRes.DownloadSuccess = ExecuteTaskInFile(m1, m2, m3, true);
                downRes.DownloadRetStr = downRes.DownloadSuccess ? "下载成功！" : "下载失败！";
                return downRes;
            }
            catch
            {
                // Any exception from ExecuteTaskInFile ends here with the failure message.
                downRes.DownloadRetStr = "下载失败！";
                downRes.DownloadSuccess = false;
                return downRes;
            }
        }

        /// <summary>
        /// Downloads to tuo li duo three.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToTuoLiDuoThree(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            //获取下载的电子秤文件路径
            string path = AppDomain.CurrentDomain.BaseDirectory + "ElectronicScale.txt";

            //获取配置文件的路径及内容
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "IPMESSAGE.INI";

            //空.
            string emptyCode = "";

            //秤号变量.
            int weightCode = 0;

            //若文件存在则删除
            if (File.Exists(iniPath))
            {
                //删除
                File.Delete(iniPath);
            }
            //初始化配置文件的操作
            INIFileService configini = new INIFileService(iniPath);

            //写入主配置表
            configini.IniWriteValue("SCALING", "DOWNNUM", "");

            //遍历下载的设备
            foreach (var stem in DownElecList)
            {
                //判断IP是否为空
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    //增加-.
                    emptyCode = emptyCode + stem.weigher_no + ",";
                    //秤号+1.
                    weightCode = weightCode + 1;
                    //写入秤IP
                    configini.IniWriteValue(weightCode.ToString(), "SCALING_IP", stem.ipaddress);
                    //写入秤端口.
                    configini.IniWriteValue(weightCode.ToString(), "SCALING_PORT", stem.port);
                    //写入秤名.
                    configini.IniWriteValue(weightCode.ToString(), "Equipment_name", stem.weigher_name);
                    //写入其他描述
                    if (string.IsNullOrEmpty(stem.des))
                    {
                        // Section names come from the running count, as in DownToTuoLiDuo,
                        // converted to text on each write.
                        configini.IniWriteValue(weightCode.ToString(), "Description", "");
                    }
                    else
                    {
                        configini.IniWriteValue(weightCode.ToString(), "Description", stem.des);
                    }

                }
            }

            //写入主配置表
            configini.IniWriteValue("SCALING", "NUM", weightCode.ToString());

            //如果设备IP全部为空直接返回
            if (string.IsNullOrEmpty(emptyCode))
            {
                // With no addressed item, only the SCALING section (empty DOWNNUM, NUM=0) is
                // written before this exit.
                downRes.DownloadRetStr = "电子秤IP地址未配置！";
                downRes.DownloadSuccess = false;
                return downRes;
            }

            //头信息和下载的内容.
            emptyCode = System.IO.Path.GetFileName(DownElecList[0].logpath) + '\n' + emptyCode;

            // Uses the same file layout and overwrite behaviour as the other TuoLiDuo variants.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(emptyCode);
            sw.Flush();
            sw.Close();
            fs.Close();
            fs.Dispose();

            // A failure is reported only when j11naquy0aG throws.
            int backRes = 0;
            try
            {
                j11naquy0aG(path);
            }
            catch
            {
                backRes = -10;
            }
            if (backRes >= 0)
            {
                downRes.DownloadRetStr = "下载成功！";
                downRes.DownloadSuccess = true;
            }
            else
            {
                downRes.DownloadRetStr = "下载失败！";
                downRes.DownloadSuccess = false;
            }
            return downRes;
        }

        /// <summary>
        /// Downloads to tai hang.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToTaiHang(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();
            //句柄
            IntPtr ptr = IntPtr.Zero;
            // The list must not be empty, because index 0 is read before any check. The first
            // item's logpath is the data file sent to every scale, and ptr stays IntPtr.Zero for
            // every call.
            string file = DownElecList[0].logpath;
            string falseMsg = "";
            //下载的返回值
            int ret = -1;
            // ret keeps only the last value, so anyFail is what keeps a failure on an earlier
            // scale from being hidden by a later success.
            bool anyFail = false;
            foreach (var stem in DownElecList)
            {
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    //淘力秤秤号
                    string weightNo = stem.weigher_no;

                    // ret is overwritten for every item; any negative result is also recorded in
                    // anyFail so earlier failures decide the overall flag below too.
                    ret = DnAllPrice(ptr, stem.ipaddress, file);
                    if (ret < 0) anyFail = true;
                    // Each code from -10 to -1 appends a message tagged with weigher_no. For
                    // example, scale 3 returning -7 appends a communication-channel error for
                    // scale 3. Negative codes outside that range set anyFail but add no text.
                    switch (ret)
                    {
                        case -10:
                            falseMsg = falseMsg + weightNo + "号秤保存数据出错；";
                            break;
                        case -9:
                            falseMsg = falseMsg + weightNo + "号秤删除数据出错；";
                            break;
                        case -8:
                            falseMsg = falseMsg + weightNo + "号秤打开文件出错；";
                            break;
                        case -7:
                            falseMsg = falseMsg + weightNo + "号秤通讯通道出错；";
                            break;
                        case -6:
                            falseMsg = falseMsg + weightNo + "号秤发送数据出错；";
                            break;
                        case -5:
                            falseMsg = falseMsg + weightNo + "号秤数据校验出错；";
                            break;
                        case -4:
                            falseMsg = falseMsg + weightNo + "号秤接收数据出错；";
                            break;
                        case -3:
                            falseMsg = falseMsg + weightNo + "号秤创建连接出错；";
                            break;
                        case -2:
                            falseMsg = falseMsg + weightNo + "号秤显示打印出错；";
                            break;
                        case -1:
                            falseMsg = falseMsg + weightNo + "号秤输入参数出错；";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // An item without an address sets ret to -1 and adds no message. If it is the
                    // last item, the check after the loop reports failure.
                    ret = -1;
                }
            }

            // ResetFPCR is called once, after the whole loop, whatever the outcome.
            ResetFPCR();
            // Success needs zero or positive returns from every addressed scale.
            if (ret >= 0 && !anyFail)
            {
                downRes.DownloadRetStr = "下载成功！";
                downRes.DownloadSuccess = true;
            }
            else
            {
                // falseMsg can be empty here, for example when the only failures have codes below
                // -10 or when the last item has no address.
                downRes.DownloadRetStr = falseMsg;
                downRes.DownloadSuccess = false;
            }
            return downRes;
        }

        /// <summary>
        /// Downloads to shang sheng s s01.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToShangShengSS01(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            // The handle value and the constants m5, m6 and m7 are passed unchanged to every call.
            IntPtr GetCriticalHandle = new IntPtr(100);
            // The list must not be empty. The first item's logpath is the data file for every
            // scale.
            string m4 = DownElecList[0].logpath;
            int ret = 0;
            int addrNum = 0;
            //正确返回的个数
            int rightBackNum = 0;
            string falseMsg = "";
            foreach (var stem in DownElecList)
            {
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    addrNum++;
                    // weigher_no must parse as an int. Blank or non-numeric text throws, and
                    // because nothing here catches the exception, it ends the whole download.
                    int m1 = int.Parse(stem.weigher_no);
                    // Trim removes spaces around the address, but the emptiness test above checks
                    // the untrimmed value, so an address made only of spaces still reaches the
                    // call.
                    StringBuilder m2 = new StringBuilder(stem.ipaddress.Trim());
                    int m3 = stem.subtype;
                    int m5 = 1;
                    char m6 = ',';
                    int m7 = 1;
                    StringBuilder m8 = new StringBuilder(m4);

                    ret = Fbx2DownAllPlu(GetCriticalHandle, m1, m2, m8, m3, m6, m5, m7);
                    // Only a strictly positive return counts as a success. A return of 0 goes to
                    // the default message branch.
                    if (ret > 0)
                    {
                        rightBackNum++;
                    }
                    else
                    {
                        switch (ret)
                        {
                            case -1:
                                falseMsg = falseMsg + stem.ipaddress + "：PLU型号错误；";
                                break;
                            case -2:
                                falseMsg = falseMsg + stem.ipaddress + "：网络配置错误；";
                                break;
                            case -3:
                                falseMsg = falseMsg + stem.ipaddress + "：串口打开失败；";
                                break;
                            case -5:
                                falseMsg = falseMsg + stem.ipaddress + "：参数错误；";
                                break;
                            case -6:
                                falseMsg = falseMsg + stem.ipaddress + "：下载出错；";
                                break;
                            default:
                                // Codes not listed above, including 0 and -4, produce a message
                                // that carries the raw value. For example, ret 0 yields the
                                // address followed by "返回值0".
                                falseMsg = falseMsg + stem.ipaddress + "：下载失败，返回值" + ret.ToString() + "，请检查下载参数；";
                                break;
                        }
                    }
                }
            }
            // The count is compared with the number of addressed items. A list with no addressed
            // item is reported as a failure.
            if (addrNum > 0 && rightBackNum == addrNum)
            {
                downRes.DownloadRetStr = "下载成功！";
                downRes.DownloadSuccess = true;
                return downRes;
            }
            // With no addressed items, falseMsg is empty, so the failure is returned with an empty
            // message.
            downRes.DownloadRetStr = falseMsg;
            downRes.DownloadSuccess = false;
            return downRes;
        }

        /// <summary>
        /// Downloads to tai hang FBx.
        /// </summary>
        /// <param name="DownElecList">The download elec list.</param>
        /// <returns></returns>
        public ElecDownloadRet DownToTaiHang_FBx(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            // Uses the same fixed handle value and the same choice of data file as
            // DownToShangShengSS01.
            IntPtr hWnd = new IntPtr(100);
            string file = DownElecList[0].logpath;
            int ret = 0;
            //正确返回的个数
            int rightBackNum = 0;
            string falseMsg = "";
            //版本的管理
            string version = "all";
            int addrNum = 0;


            foreach (var stem in DownElecList)
            {
                if (!string.IsNullOrEmpty(stem.ipaddress))
                {
                    addrNum++;
                    // As in the ShangSheng method, blank or non-numeric weigher_no text throws out
                    // of the method.
                    int chenhao = int.Parse(stem.weigher_no);
                    StringBuilder addr = new StringBuilder(stem.ipaddress.Trim());
                    int ComStyle = (int)stem.subtype;
                    int sm = 1;
                    char Flag = ',';
                    int iFB = 1;
                    StringBuilder FileName = new StringBuilder(file);

                    if (version == "all")
                    {
                        ret = DownAllPLU(hWnd, chenhao, addr, FileName, ComStyle, Flag, sm, iFB);
                    }
                    else if (version == "add")
                    {
                        ret = FbxDownAddPlu(hWnd, chenhao, addr, FileName, ComStyle, Flag, sm, iFB);
                    }


                    // As in DownToShangShengSS01, only positive returns count. This table,
                    // however, maps -2 to a parameter error and -5 to an operation-prompt error.
                    if (ret > 0)
                    {
                        rightBackNum++;
                    }
                    else
                    {
                        switch (ret)
                        {
                            case -1:
                                falseMsg = falseMsg + stem.ipaddress + "：PLU型号错误；";
                                break;
                            case -2:
                                falseMsg = falseMsg + stem.ipaddress + "：参数错误；";
                                break;
                            case -3:
                                falseMsg = falseMsg + stem.ipaddress + "：串口打开失败；";
                                break;
                            case -5:
                                falseMsg = falseMsg + stem.ipaddress + "：操作提示错误；";
                                break;
                            case -6:
                                falseMsg = falseMsg + stem.ipaddress + "：下载出错；";
                                break;
                            default:
                                falseMsg = falseMsg + stem.ipaddress + "：下载失败，返回值" + ret.ToString() + "，请检查下载参数；";
                                break;
                        }
                    }
                }
            }
            // The count is compared with the number of addressed items. A list with no addressed
            // item is reported as a failure.
            if (addrNum > 0 && rightBackNum == addrNum)
            {
                downRes.DownloadRetStr = "下载成功！";
                downRes.DownloadSuccess = true;
                return downRes;
            }
            // An empty falseMsg here means no item had an address.
            downRes.DownloadRetStr = falseMsg;
            downRes.DownloadSuccess = false;
            return downRes;
        }

        /// <summary>
        /// Starts a workbook process for each addressed scale instead of calling a download
        /// routine. Whenever it returns, it reports success whatever happened in the loop, so
        /// problems show up only in the log.
        /// </summary>
        public ElecDownloadRet DownToTaiHang_FBxOld(ObservableCollection<ElecDevItem> DownElecList)
        {
            //定义返回的类
            ElecDownloadRet downRes = new ElecDownloadRet();

            string file = DownElecList[0].logpath;

            SeviceLayer.Log4NetService.NotesToFile("淘立秤下载开始-");
            foreach (var stem in DownElecList)
            {
                try
                {
                    Models.DeviceModels.ElecDevItem model = stem;

                    if (!string.IsNullOrEmpty(model.ipaddress))
                    {
                        int chenhao = int.Parse(model.weigher_no);
                        string processName = "excel";
                        //在exe文件夹内存放一个用于下载的Excel文件
                        string excelPathstr = "淘力配置.xlsx";
                        string path = AppDomain.CurrentDomain.BaseDirectory + excelPathstr;

                        //根据不同的下载方式传入参数不一样
                        string argsStr = "";
                        // The argument string is the scale number, then ",1|", then the raw
                        // address. For scale 3 it is "3,1|" followed by that scale's IP.
                        argsStr = chenhao.ToString() + ",1|" + model.ipaddress;
                        // If the workbook is missing next to the executable, no process starts,
                        // but the wait below still runs.
                        if (File.Exists(path))
                        {
                            // Running excel processes are killed first. The launch happens only if
                            // none remain, so a process that survives KillExe leaves this scale
                            // with no launch and no log entry.
                            KillExe("excel");
                            try
                            {
                                if (Process.GetProcessesByName(processName).Length == 0)
                                {
                                    RunProcess(path, "open:", "https://item.taobao.com/item.htm?id=651044245029", argsStr);
                                }
                            }
                            catch (Exception ex)
                            {
                                SeviceLayer.Log4NetService.NotesToFile("淘力秤下载进程报错" + ex.Message);
                            }
                        }
                        // Blocks the calling thread for 10 seconds per addressed scale. For
                        // example, 4 addressed scales take at least 40 seconds.
                        Thread.Sleep(10000);
                    }
                }
                catch(Exception ex)
                {
                    // A failure on one item, such as a non-numeric weigher_no, is logged, and the
                    // loop moves on to the next item.
                    SeviceLayer.Log4NetService.NotesToFile("淘立秤下载错误-" + ex.Message);
                }
            }
            downRes.DownloadRetStr = "下载成功！";
            downRes.DownloadSuccess = true;
    
            return downRes;
        }
    }
}
