/*
 * Sends the products in DownProductsList to networked label scales of three kinds. The RongDa and
 * DingJian methods run the same steps for each scale that has an IP. They connect through
 * rtscaleConnectEx with an .EXC and a .DB path under ArmLog, build one PLU_RLS1000 record per
 * product from the product fields and the U3Inax7q6T9 settings, send the records four at a time,
 * optionally send hot-key pages, then disconnect. Each collects messages for every scale in one
 * string and reports success only when every scale with an IP got through. The YouSheng method
 * writes the scale list to a text file and starts BC.exe, returning before it finishes.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.IO.Ports;
using ElecGetWeight.IBaseGetWeight;
using Models.DeviceModels;
using Models.DBModels;
using SeviceLayer;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.Windows.Controls;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// 下载到电子秤--荣大
        /// </summary>
        /// <returns></returns>
        public ElecDownloadRet DownToRongDaRLS1000(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet retResult = new ElecDownloadRet();
            string FailedStr = "";
            int successCount = 0;
            if (!Directory.Exists("ArmLog\\"))
            {
                Directory.CreateDirectory("ArmLog\\");
            }
            // Both paths are passed to rtscaleConnectEx for every scale in the list, so all RongDa
            // scales share these two files; the .DB path, relative to the base directory, is also
            // what the method returns on full success.
            string excLogPath = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\RDLFZK.EXC";
            string cfgPath = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\RDLFZK.DB";
            string downLogMsg = "要下载到的秤的数量：";
            // Counts every scale passed in, including those without an IP, and is used only for
            // the log line; the success test at the end counts only scales with an IP.
            int rdsbguestCount = DownElecList.Count();
            Log4NetService.NotesToFile(downLogMsg + rdsbguestCount.ToString() + ",电子秤类型为荣大");

            foreach (var item in DownElecList)
            {
                ElecDevItem elemodel = item;
                // Scales with a null or empty IP are skipped without a message: they add nothing
                // to FailedStr and are left out of the final comparison.
                if (!string.IsNullOrEmpty(elemodel.ipaddress))
                {
                    Log4NetService.NotesToFile("电子秤ip不为空，下载到该秤");
                    //RLS1000初始化服务
                    int a = rtscaleConnectEx(excLogPath, cfgPath, elemodel.ipaddress);
                    // A negative return means the connection failed; only the IP and a comma go
                    // into FailedStr, and the loop moves to the next scale without calling
                    // rtscaleDisConnectEx or counting it.
                    if (a < 0)
                    {
                        Log4NetService.NotesToFile("电子秤连接不成功");
                        FailedStr += elemodel.ipaddress + ",";
                        continue;
                    }
                    else
                    {
                        // Barcode type sent in every record: 7 only when the setting is exactly
                        // "EAN-13"; "EAN-8" and any other or null setting keep 2.
                        int type = 2;
                        if (U3Inax7q6T9.DigitalScaleBarCodeType == "EAN-8")
                        {
                            type = 2;
                        }
                        else if (U3Inax7q6T9.DigitalScaleBarCodeType == "EAN-13")
                        {
                            type = 7;
                        }

                        //最大产品数
                        int maxProductNum = DownProductsList.Count;
                        // j is the next free slot in plu and ends as the number of products that
                        // converted; it is reused later as the batch and page counter.
                        int j = 0;
                        Log4NetService.NotesToFile("要下载的产品数：" + maxProductNum);

                        PLU_RLS1000[] plu;
                        // The array is sized for every product up front and the fields are written
                        // straight into the slots; slots left unused are trimmed by Array.Resize
                        // after the loop.
                        plu = new PLU_RLS1000[maxProductNum];
                        string deptStr = U3Inax7q6T9.DigitalScaleBarCodeId;//厂商编码，使用部门

                        foreach (var tempproduct in DownProductsList)
                        {
                            //产品名
                            string tempproductName = string.Empty;
                            // The name is read with no null check. Names longer than 36 characters
                            // keep their first 36, so a 50-character name is cut to characters 0
                            // to 35, while a name of 36 or fewer is sent as it is.
                            if (tempproduct.name.Length > 36)//荣大一个商品名占两个字符
                            {
                                tempproductName = tempproduct.name.Substring(0, 36);//截取商品名，荣大规定不能超过40个字符，所以取前36位
                            }
                            else
                            {
                                tempproductName = tempproduct.name;
                            }
                            plu[j].Name = tempproductName;

                            //产品编号
                            if (string.IsNullOrWhiteSpace(tempproduct.code))//如果产品编号为空则取条码
                            {
                                // The barcode is written back into the product object itself, so
                                // the change stays in DownProductsList and is seen by later scales
                                // and by any other code that reads the list.
                                tempproduct.code = tempproduct.barcode;
                            }
                            string x4Str = tempproduct.code;//产品编号
                            try
                            {
                                // Convert.ToInt32 throws on a non-numeric or out-of-range code.
                                // The product is then skipped without advancing j, so the next
                                // product reuses this slot. Slots left at the end are trimmed
                                // after the loop.
                                plu[j].LFcode = Convert.ToInt32(x4Str);//产品编号
                            }
                            catch (Exception)
                            {
                                // The bad code is recorded, but setting a to -1 does not stop this
                                // scale: whenever any product converts, a is overwritten by the
                                // first batch transfer below.
                                FailedStr += "产品编号为" + tempproduct.code + "不存在；";
                                a = -1;
                                continue;
                            }
                            // Code keeps the original text while LFcode holds its integer value;
                            // for example the code "00123" gives Code "00123" and LFcode 123.
                            plu[j].Code = x4Str;
                            // The WeightUnit that follows is 4 or 7 for pricetype 0, depending on
                            // whether DigitalScaleUnit contains "公斤", and 9 for any other
                            // pricetype; DigitalScaleUnit is read only when pricetype is 0.
                            plu[j].BarCode = type;//条码类型
                                                  //销售类型，false标示按公斤或者磅销售，true标示按件销售
                            plu[j].WeightUnit = (tempproduct.pricetype == 0) ? (U3Inax7q6T9.DigitalScaleUnit.Contains("公斤") ? 4 : 7) : 9;


                            //部门
                            int deptmentID;
                            // The department is parsed again for every product from the same
                            // setting; a missing or non-numeric value leaves deptmentID at 0, and
                            // 0 is sent.
                            int.TryParse(deptStr, out deptmentID);
                            plu[j].Deptment = deptmentID;//部门编号

                            //单价
                            decimal productPrice = tempproduct.sellprice;

                            // The promotion price replaces sellprice only when the setting is
                            // exactly "促销价", the getPromotionPrice delegate is set, and it returns
                            // a model for this product.
                            if (U3Inax7q6T9.DigitalDownPromotePrice == "促销价" && U3Inax7q6T9.getPromotionPrice != null)
                            {
                                ElecDonwPromitonPriceModel elpro = U3Inax7q6T9.getPromotionPrice(tempproduct);
                                if (elpro != null)
                                {
                                    productPrice = elpro.promPrice;
                                }
                            }
                            // The price is sent in hundredths. Math.Round on a decimal rounds half
                            // to even, so 12.345 becomes 12.34 and is sent as 1234, while 12.355
                            // becomes 12.36 and is sent as 1236.
                            plu[j].UnitPrice = (int)(Math.Round(productPrice, 2) * 100);//单价

                            //皮重
                            plu[j].Tare = 0;
                            //包装物料类型
                            plu[j].PackageType = 0;
                            //包装物重量
                            plu[j].PackageWeight = 0;
                            //公差
                            plu[j].Tolerance = 0;
                            //打印时是否参与优惠--最后一位是否参与优惠
                            byte[] retbyte = Encoding.Default.GetBytes("Y");//是
                            // Only the first byte of "Y" in the system default encoding is stored.
                            plu[j].Rebate = retbyte[0];

                            //保质天数
                            Nullable<int> RetentionDate = 0;
                            // Shelf life starts at 0 and takes the setting when it is non-empty; a
                            // non-numeric setting makes Convert.ToInt32 throw here and ends the
                            // whole call. A validday above 0 then wins, so setting "7" with
                            // validday 30 gives 30, and validday 0 or null gives 7.
                            if (!string.IsNullOrEmpty(U3Inax7q6T9.DigitalScaleBarCodeRetention))
                            {
                                RetentionDate = Convert.ToInt32(U3Inax7q6T9.DigitalScaleBarCodeRetention);
                            }
                            //如果产品的保质天数不为空，下载的保质天数使用产品的保质天数
                            if (tempproduct.validday != null && tempproduct.validday > 0)
                            {
                                RetentionDate = (int)tempproduct.validday;
                            }
                            plu[j].ShlefTime = (int)RetentionDate;
                            // j advances only for products that reach this point, so skipped
                            // products leave no gap in plu.
                            j++;
                        }
                        // Trims the unused tail; for example 10 products with 2 bad codes leave j
                        // = 8 and an 8-element array.
                        Array.Resize(ref plu, j);

                        #region  下载产品

                        // With no usable products nothing is sent, and the code goes straight on
                        // to disconnecting and counting the scale.
                        if (plu.Length > 0)
                        {
                            int l;
                            //下载次数
                            int times = plu.Length / 4 + ((plu.Length % 4 > 0) ? 1 : 0);
                            // Batches hold four records, with the count rounded up: 10 records
                            // give 10/4 = 2, plus 1 for the remainder, so 3 batches holding
                            // records 0–3, 4–7 and 8–9.
                            for (j = 0; j < times; j++)
                            {
                                // A new four-slot array for each batch, so padding slots never
                                // carry a record from an earlier batch.
                                PLU_RLS1000[] playPlu = new PLU_RLS1000[4];
                                for (l = 0; l < 4; l++)
                                {
                                    if (j * 4 + l < plu.Length)
                                    {
                                        playPlu[l] = plu[j * 4 + l];
                                    }
                                    else
                                    {
                                        // Slots past the end in the last batch get an empty Code
                                        // and Name, and their other fields keep default values; in
                                        // the 10-record example, slots 2 and 3 of the third batch
                                        // are filled this way.
                                        playPlu[l].Code = "";
                                        playPlu[l].Name = "";
                                    }
                                }
                                try
                                {
                                    Log4NetService.NotesToFile("下载到秤");
                                    // Each call sends one four-record batch over the connection
                                    // opened above; a negative result or an exception stops the
                                    // remaining batches.
                                    a = rtscaleTransferPLUCluster(playPlu);
                                }
                                catch (Exception e)
                                {
                                    FailedStr += e.Message + ";";
                                    a = -1;
                                }

                                if (a < 0)
                                    break;
                            }
                            // After a failed batch the scale is recorded as failed and skipped, so
                            // rtscaleDisConnectEx is not reached and the scale is not counted.
                            if (a < 0)
                            {
                                FailedStr += elemodel.ipaddress + "下载失败,";
                                continue;
                            }

                            //判断是否下载热键数据	
                            if (item.downhotkey)
                            {
                                // Hot-key pages hold 84 codes each, rounded up and capped at 3, so
                                // at most 252 products get keys; 200 products give 2 + 1 = 3
                                // pages, and 300 would give 4 but only the first 252 are sent.
                                times = (int)(plu.Length / 84 + ((plu.Length % 84 > 0) ? 1 : 0));
                                if (times > 3)
                                    times = 3;
                                int tempj = 0;
                                for (j = 0; j < times; j++)
                                {
                                    // A fresh page on each pass, so keys that are not filled stay
                                    // 0.
                                    int[] hotKey = new int[84];

                                    for (int k = 0; k < 84; k++)
                                    {
                                        // tempj counts 1, 2, 3… across all keys of all pages. Key
                                        // k on page j gets the LFcode of the product at position
                                        // j*84+k. Keys past the end of the list stay 0.
                                        tempj++;
                                        foreach (PLU_RLS1000 p in plu)
                                        {
                                            if (j * 84 + k < plu.Length)
                                            {
                                                hotKey[k] = plu[j * 84 + k].LFcode;
                                                break;
                                            }
                                        }
                                    }

                                    try
                                    {
                                        Log4NetService.NotesToFile("写热键码");
                                        // j is passed as the page number, 0 to 2, and each page
                                        // carries LFcode values in list order.
                                        a = rtscaleTransferHotkey(hotKey, j);
                                    }
                                    catch (Exception e)
                                    {
                                        FailedStr += e.Message + ";";
                                        a = -1;
                                    }

                                    if (a < 0)
                                        break;
                                }

                                if (a < 0)
                                {
                                    // A hot-key failure marks the scale as failed even though its
                                    // products were sent, and it also skips the disconnect and the
                                    // count.
                                    FailedStr += elemodel.ipaddress + "写热键码失败,";
                                    continue;
                                }
                            }
                        }
                        #endregion
                    }

                    // Reached only when the connect, every batch and, if asked for, every hot-key
                    // page succeeded, or when no product was usable.
                    Log4NetService.NotesToFile("断开与电子秤的连接");
                    //断开与电子秤的连接
                    rtscaleDisConnectEx(elemodel.ipaddress);
                    Log4NetService.NotesToFile("产品下载完成");
                    // The success entry goes into FailedStr too, so a failed result also lists the
                    // scales that did succeed.
                    FailedStr += elemodel.ipaddress + "下载成功,";
                    successCount++;
                }
            }
            // Only scales with a non-empty IP that finish every step are counted, and they are
            // compared with the scales that have an IP. A list with none is a failure.
            if (successCount > 0 && successCount == DownElecList.Count(x => !string.IsNullOrEmpty(x.ipaddress)))
            {
                // On full success the caller gets the .DB path relative to the base directory
                // instead of the messages.
                retResult.DownloadRetStr = "ArmLog\\RDLFZK.DB";
                retResult.DownloadSuccess = true;
                return retResult;
            }
            else
            {
                retResult.DownloadRetStr = FailedStr;
                retResult.DownloadSuccess = false;
                return retResult;
            }
        }

        /// <summary>
        /// 下载到电子秤
        /// </summary>
        /// <returns></returns>
        public ElecDownloadRet DownToDingJianLS6(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Same steps as DownToRongDaRLS1000; only the ArmLog file names, the scale-type text
            // in the log and the hot-key loop differ.
            ElecDownloadRet retResult = new ElecDownloadRet();
            string FailedStr = "";
            int successCount = 0;
            if (!Directory.Exists("ArmLog\\"))
            {
                Directory.CreateDirectory("ArmLog\\");
            }
            // These two files are shared by all DingJian scales in the list, and the .DB path is
            // what full success returns.
            string excLogPath = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\DJLFZK.EXC";
            string cfgPath = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\DJLFZK.DB";
            string downLogMsg = "要下载到的秤的数量：";
            int rdsbguestCount = DownElecList.Count();
            Log4NetService.NotesToFile(downLogMsg + rdsbguestCount.ToString() + ",电子秤类型为鼎鉴");

            foreach (var item in DownElecList)
            {
                ElecDevItem elemodel = item;
                if (!string.IsNullOrEmpty(elemodel.ipaddress))
                {
                    Log4NetService.NotesToFile("电子秤ip不为空，下载到该秤");
                    //RLS1000初始化服务
                    int aIndex = rtscaleConnectEx(excLogPath, cfgPath, elemodel.ipaddress);
                    // A failed connect puts only the IP and a comma into FailedStr; the scale is
                    // skipped without a disconnect and without being counted.
                    if (aIndex < 0)
                    {
                        Log4NetService.NotesToFile("电子秤连接不成功");
                        FailedStr += elemodel.ipaddress + ",";
                        continue;
                    }
                    else
                    {
                        int type = 2;
                        // As in the RongDa method, "EAN-13" selects 7 and every other value stays
                        // at 2.
                        if (U3Inax7q6T9.DigitalScaleBarCodeType == "EAN-8")
                        {
                            type = 2;
                        }
                        else if (U3Inax7q6T9.DigitalScaleBarCodeType == "EAN-13")
                        {
                            type = 7;
                        }

                        //最大产品数
                        int maxProductNum = DownProductsList.Count;
                        int j = 0;
                        Log4NetService.NotesToFile("要下载的产品数：" + maxProductNum);
                        PLU_RLS1000[] plu;
                        plu = new PLU_RLS1000[maxProductNum];
                        string deptStr = U3Inax7q6T9.DigitalScaleBarCodeId;//厂商编码，使用部门

                        foreach (var tempproduct in DownProductsList)
                        {
                            //产品名
                            string tempproductName = string.Empty;
                            if (tempproduct.name.Length > 36)//荣大一个商品名占两个字符
                            {
                                tempproductName = tempproduct.name.Substring(0, 36);//截取商品名，荣大规定不能超过40个字符，所以取前36位
                            }
                            else
                            {
                                tempproductName = tempproduct.name;
                            }
                            plu[j].Name = tempproductName;

                            //产品编号
                            if (string.IsNullOrWhiteSpace(tempproduct.code))//如果产品编号为空则取条码
                            {
                                // Writes the barcode into the shared product object, so later
                                // scales, of either kind, see the changed code.
                                tempproduct.code = tempproduct.barcode;
                            }
                            string x4Str = tempproduct.code;//产品编号
                            try
                            {
                                // A code that is not a 32-bit integer throws, and the product is
                                // skipped with j unchanged, so the next product reuses this slot.
                                plu[j].LFcode = Convert.ToInt32(x4Str);//产品编号
                            }
                            catch (Exception)
                            {
                                FailedStr += "产品编号为" + tempproduct.code + "不存在；";
                                // This -1 is replaced by the first batch result whenever any
                                // product converted.
                                aIndex = -1;
                                continue;
                            }
                            plu[j].Code = x4Str;
                            plu[j].BarCode = type;//条码类型

                            //销售类型，false标示按公斤或者磅销售，true标示按件销售
                            plu[j].WeightUnit = (tempproduct.pricetype == 0) ? (U3Inax7q6T9.DigitalScaleUnit.Contains("公斤") ? 4 : 7) : 9;


                            //部门
                            int deptmentID;
                            int.TryParse(deptStr, out deptmentID);
                            plu[j].Deptment = deptmentID;//部门编号

                            //单价
                            decimal productPrice = tempproduct.sellprice;

                            if (U3Inax7q6T9.DigitalDownPromotePrice == "促销价" && U3Inax7q6T9.getPromotionPrice != null)
                            {
                                ElecDonwPromitonPriceModel elpro = U3Inax7q6T9.getPromotionPrice(tempproduct);
                                if (elpro != null)
                                {
                                    productPrice = elpro.promPrice;
                                }
                            }
                            // Rounded half to even to two places and sent in hundredths: 9.995
                            // rounds to 10.00 and is sent as 1000.
                            plu[j].UnitPrice = (int)(Math.Round(productPrice, 2) * 100);//单价

                            //皮重
                            plu[j].Tare = 0;
                            //包装物料类型
                            plu[j].PackageType = 0;
                            //包装物重量
                            plu[j].PackageWeight = 0;
                            //公差
                            plu[j].Tolerance = 0;
                            //打印时是否参与优惠--最后一位是否参与优惠
                            byte[] retbyte = Encoding.Default.GetBytes("Y");//是
                            plu[j].Rebate = retbyte[0];

                            //保质天数
                            Nullable<int> RetentionDate = 0;
                            if (!string.IsNullOrEmpty(U3Inax7q6T9.DigitalScaleBarCodeRetention))
                            {
                                // A non-empty setting must be numeric; a validday above 0 then
                                // overrides it.
                                RetentionDate = Convert.ToInt32(U3Inax7q6T9.DigitalScaleBarCodeRetention);
                            }
                            //如果产品的保质天数不为空，下载的保质天数使用产品的保质天数
                            if (tempproduct.validday != null && tempproduct.validday > 0)
                            {
                                RetentionDate = (int)tempproduct.validday;
                            }
                            plu[j].ShlefTime = (int)RetentionDate;
                            j++;
                        }
                        // Only the j products that converted remain.
                        Array.Resize(ref plu, j);

                        #region  下载产品

                        if (plu.Length > 0)
                        {
                            int l;
                            //下载次数
                            int times = plu.Length / 4 + ((plu.Length % 4 > 0) ? 1 : 0);
                            // The batch count is length/4 rounded up: 4 records give exactly 1
                            // batch, and 5 give 2, the second padded with three empty slots.
                            for (j = 0; j < times; j++)
                            {
                                PLU_RLS1000[] playPlu = new PLU_RLS1000[4];
                                for (l = 0; l < 4; l++)
                                {
                                    if (j * 4 + l < plu.Length)
                                    {
                                        playPlu[l] = plu[j * 4 + l];
                                    }
                                    else
                                    {
                                        playPlu[l].Code = "";
                                        playPlu[l].Name = "";
                                    }
                                }
                                try
                                {
                                    Log4NetService.NotesToFile("下载到秤");
                                    // Any negative result or exception ends the batch loop for
                                    // this scale.
                                    aIndex = rtscaleTransferPLUCluster(playPlu);
                                }
                                catch (Exception e)
                                {
                                    FailedStr += e.Message + ";";
                                    aIndex = -1;
                                }

                                if (aIndex < 0)
                                    break;
                            }
                            // The scale is recorded as failed and is neither disconnected nor
                            // counted.
                            if (aIndex < 0)
                            {
                                FailedStr += elemodel.ipaddress + "下载失败,";
                                continue;
                            }

                            //判断是否下载热键数据	
                            if (item.downhotkey)
                            {
                                // The page count is length/84 rounded up and capped at 3: 84
                                // products give 1 page, and 85 give 2.
                                times = (int)(plu.Length / 84 + ((plu.Length % 84 > 0) ? 1 : 0));
                                if (times > 3)
                                    times = 3;

                                for (j = 0; j < times; j++)
                                {
                                    int[] hotKey = new int[84];

                                    for (int k = 0; k < 84; k++)
                                    {
                                        // Keys past the end keep the 0 of the new array, so with
                                        // 100 products the second page holds products 84–99 in
                                        // keys 0–15 and leaves keys 16–83 at 0.
                                        if (j * 84 + k < plu.Length)
                                            hotKey[k] = plu[j * 84 + k].LFcode;
                                    }

                                    try
                                    {
                                        Log4NetService.NotesToFile("写热键码");
                                        // The page index j tells the call which of the up to three
                                        // pages this is.
                                        aIndex = rtscaleTransferHotkey(hotKey, j);
                                    }
                                    catch (Exception e)
                                    {
                                        FailedStr += e.Message + ";";
                                        aIndex = -1;
                                    }

                                    if (aIndex < 0)
                                        break;
                                }

                                if (aIndex < 0)
                                {
                                    // A failed hot-key page marks the scale as failed after its
                                    // products were already sent.
                                    FailedStr += elemodel.ipaddress + "写热键码失败,";
                                    continue;
                                }
                            }
                        }
                        #endregion
                    }

                    // Reached after every step succeeded, or when no product converted.
                    Log4NetService.NotesToFile("断开与电子秤的连接");
                    //断开与电子秤的连接
                    rtscaleDisConnectEx(elemodel.ipaddress);
                    Log4NetService.NotesToFile("产品下载完成");
                    FailedStr += elemodel.ipaddress + "下载成功,";
                    successCount++;
                }
            }
            // Scales with a blank IP are never counted, so only the scales with an IP are compared.
            if (successCount > 0 && successCount == DownElecList.Count(x => !string.IsNullOrEmpty(x.ipaddress)))
            {
                // Returned only when at least one scale with an IP was counted and every such
                // scale was; an empty list, or one with no IPs, fails with an empty FailedStr.
                retResult.DownloadRetStr = "ArmLog\\DJLFZK.DB";
                retResult.DownloadSuccess = true;
                return retResult;
            }
            else
            {
                retResult.DownloadRetStr = FailedStr;
                retResult.DownloadSuccess = false;
                return retResult;
            }
        }



        /// <summary>
        /// 下载到电子秤
        /// </summary>
        /// <returns></returns>
        public ElecDownloadRet DownToYouSheng(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Does not call the rtscale functions: it writes the scale list to a text file next to
            // the executable, starts BC.exe from the same folder, and never reports success.
            ElecDownloadRet retResult = new ElecDownloadRet();
            string FailedStr = string.Empty;
            string downpath = AppDomain.CurrentDomain.BaseDirectory + "ForWin7DownToYouShang.txt";
            foreach (var item in DownElecList)
            {
                if (!string.IsNullOrEmpty(item.ipaddress))
                {
                    // Each scale with an IP adds a line break and then ip#des#, so the text begins
                    // with a line break and holds one line per scale; scales without an IP are
                    // left out.
                    FailedStr = FailedStr + Environment.NewLine + item.ipaddress + "#" + item.des + "#";
                }
            }

            // CreateFile receives the whole text at once; when no scale has an IP it gets an empty
            // string.
            CreateFile(downpath, FailedStr);//写入txt文件
            ExportBlocked = true;

            ExportBlocked = false;
            // When ArmLog\PLUData.DAT is missing under the base directory, BC.exe is not started
            // and the caller gets that full path with DownloadSuccess false.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"ArmLog\PLUData.DAT"))
            {
                retResult.DownloadRetStr = AppDomain.CurrentDomain.BaseDirectory + "ArmLog\\PLUData.DAT";
                retResult.DownloadSuccess = false;
                return retResult;
            }

            // Process.Start does not wait for BC.exe to exit, so the method returns at once.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "BC.exe");
            // DownloadSuccess stays false even after the start, and the text only says the
            // download is in progress, so the caller cannot tell from this result whether it
            // worked.
            retResult.DownloadRetStr = "下载中……";
            retResult.DownloadSuccess = false;
            return retResult;
        }
    }
}
