/*
 * Reads one weight from whichever scale driver the configured device name selects and returns it
 * in the shared dllWeightData result object. Each case calls its own read routine, parses the raw
 * text or numbers into a value rounded to three decimals, and sets ProductsWeight and
 * WeightSuccess. A thrown exception zeroes the weight and marks failure. Because dllWeightData
 * outlives each call, a case that reads nothing keeps the previous call's values. After the read,
 * a configured weighing mode may multiply the weight, and appliedWeightFactor records that factor
 * so the next call divides it back out first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows;

using System.IO.Ports;
using Models.DeviceModels;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 全新电子秤(仅供参考)
    /// </summary>
    public partial class NewElectronicBusiness : ElecGetWeight.IBaseGetWeight.INewElectronicBusiness
    {
        #region 动态链接库

        /// <summary>
        /// Multiplier applied to dllWeightData.ProductsWeight at the end of the previous call, or 1
        /// when none was applied. The next call divides it back out before reading, so the scaling
        /// never compounds across calls.
        /// </summary>
        private decimal appliedWeightFactor = 1m;

        /// <summary>
        /// 电子秤取重
        /// </summary>
        /// <returns></returns>
        public WeightData ElecGetWeightDll()
        {
            // These locals are reset in each case before use, so no value carries from one case
            // into another within a call.
            string strDataContent = "";
            string strWeightContent = "";
            string strWeightContentTemp = "";
            decimal Weightg = 0;//0.000kg
            int isreaderok = -1;


            // The outp1..outp5 slots receive the five ref results of the 高拓 driver call; outp
            // holds the leading status digit in the cases that parse one.
            ulong outp;
            int outp1 = 0;
            int outp2 = 0;
            int outp3 = 0;
            int outp4 = 0;
            int outp5 = 0;
            double weight = 0.00;
            int ALight = 0;
            // Records which device name this call dispatches on, before any reading happens.
            SeviceLayer.Log4NetService.NotesToFile3("电子秤型号：" + electronicParam.ElecName + "/", electronicParam.ElecComLog);
            // Restores the unscaled reading left over from the previous call. Example: a 0.5
            // reading returned as 5 under the x10 mode is divided back to 0.5 here. Without this
            // step, a case that leaves ProductsWeight untouched would get multiplied again at the
            // end and grow on every call.
            if (appliedWeightFactor != 1m)
            {
                dllWeightData.ProductsWeight = dllWeightData.ProductsWeight / appliedWeightFactor;
                appliedWeightFactor = 1m;
            }

            // The device name must match a case label exactly. Any other name falls to default,
            // which reads nothing and returns the previous result.
            switch (electronicParam.ElecName)
            {


                case "中科价":

                    //电子秤取重
                    try
                    {
                        // GetAllValue returns a semicolon-separated record, and the weight is its
                        // second field. A record with fewer than two fields leaves
                        // strWeightContent empty, so nothing below updates the result.
                        strDataContent = GetAllValue();
                        strWeightContent = "";
                        strWeightContentTemp = "";
                        Weightg = 0;
                        if (!string.IsNullOrWhiteSpace(strDataContent))
                        {
                            string[] arr = strDataContent.Split(';');
                            if (arr != null && arr.Length >= 2)
                            {
                                strWeightContent = arr[1];
                            }

                            SeviceLayer.Log4NetService.NotesToFile2("电子秤返回重量：" + strWeightContent);

                            // A minus sign anywhere in the field is moved to the front, so a
                            // negative reading such as "-  0.120" or "0.120-" is read as -0.120.
                            if (strWeightContent.IndexOf("-") >= 0)
                            {
                                strWeightContent = "-" + strWeightContent.Replace("-", "").Trim();
                            }
                            if (strWeightContent.IndexOf("+") >= 0)
                            {
                                strWeightContent = strWeightContent.Replace("+", "");
                            }
                            // strWeightContentTemp was cleared a few lines above, so this test
                            // passes for any non-blank field.
                            if (!string.IsNullOrWhiteSpace(strWeightContent) && strWeightContent != strWeightContentTemp)
                            {
                                strWeightContentTemp = strWeightContent;

                                // A failed parse is not checked; Weightg is then 0, and 0 counts
                                // as not stable in the test below.
                                decimal.TryParse(strWeightContentTemp, out Weightg);

                                Weightg = Math.Round(Weightg, 3);
                                // Stability rule: a reading counts only when it equals the
                                // previous reading, kept in lastWeight, and is above zero.
                                // Example: 0.250 then 0.250 gives failure on the first call and
                                // success on the second, while 0.250 then 0.260 fails both times
                                // and stores 0.260 for the next comparison.
                                if (Weightg == lastWeight && Weightg > decimal.Zero)
                                {
                                    dllWeightData.ProductsWeight = Weightg;
                                    dllWeightData.WeightSuccess = true;
                                }
                                else
                                {
                                    // The unstable value is still reported so the caller can show
                                    // it, and it becomes the reference for the next call.
                                    dllWeightData.ProductsWeight = Weightg;
                                    dllWeightData.WeightSuccess = false;
                                    lastWeight = Weightg;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in this case, from GetAllValue or the parsing, reports
                        // zero and failure instead of propagating.
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;

                // Same parsing and stability rule as the 中科价 case, except that the field is
                // divided by 1000 before rounding.
                case "优乐选":

                    //电子秤取重
                    try
                    {
                        strDataContent = GetAllValue();
                        strWeightContent = "";
                        strWeightContentTemp = "";
                        Weightg = 0;
                        if (!string.IsNullOrWhiteSpace(strDataContent))
                        {
                            string[] arr = strDataContent.Split(';');
                            if (arr != null && arr.Length >= 2)
                            {
                                strWeightContent = arr[1];
                            }

                            SeviceLayer.Log4NetService.NotesToFile2("电子秤返回重量：" + strWeightContent);

                            if (strWeightContent.IndexOf("-") >= 0)
                            {
                                strWeightContent = "-" + strWeightContent.Replace("-", "").Trim();
                            }
                            if (strWeightContent.IndexOf("+") >= 0)
                            {
                                strWeightContent = strWeightContent.Replace("+", "");
                            }
                            if (!string.IsNullOrWhiteSpace(strWeightContent) && strWeightContent != strWeightContentTemp)
                            {
                                strWeightContentTemp = strWeightContent;

                                decimal.TryParse(strWeightContentTemp, out Weightg);

                                // Example: a field of "1250" becomes 1.250. The rounding keeps the
                                // same three decimals that lastWeight is compared at.
                                Weightg = Math.Round(Weightg / 1000, 3);
                                if (Weightg == lastWeight && Weightg > decimal.Zero)
                                {
                                    dllWeightData.ProductsWeight = Weightg;
                                    dllWeightData.WeightSuccess = true;
                                }
                                else
                                {
                                    dllWeightData.ProductsWeight = Weightg;
                                    dllWeightData.WeightSuccess = false;
                                    lastWeight = Weightg;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;

                case "爱信诺":

                    strWeightContent = "";
                    Weightg = 0;
                    try
                    {
                        //电子秤取重
                        StringBuilder buf = new StringBuilder(1024);
                        // read_standard fills the builder, which is created with a capacity of
                        // 1024. Its return code is stored in isreaderok but not checked in this
                        // case.
                        isreaderok = read_standard(buf);
                        strWeightContent = buf.ToString();

                        SeviceLayer.Log4NetService.NotesToFile2("爱信诺返回内容：" + strWeightContent);
                        // The whole returned text must parse as a decimal. If it does not,
                        // dllWeightData keeps whatever the previous call left in it.
                        if (decimal.TryParse(strWeightContent, out Weightg))
                        {
                            dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                            dllWeightData.WeightSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                case "志奇SDK":

                    // The space-filled string fixes the size of the byte buffer that ZQGetWeight
                    // writes into.
                    strWeightContent = "                                ";
                    Weightg = 0;
                    try
                    {
                        // Encoding.Default is used both to build the buffer and to decode it, so
                        // the driver's bytes are read back in the same code page.
                        byte[] strBuf = Encoding.Default.GetBytes(strWeightContent);
                        int readResult = ZQGetWeight(true, strBuf);
                        strWeightContent = System.Text.Encoding.Default.GetString(strBuf);
                        SeviceLayer.Log4NetService.NotesToFile2("爱信诺返回内容：" + strWeightContent);
                        // The weight is the text before "kg", and it counts only when the call
                        // returns 0. Example: "1.234kg" followed by padding parses as 1.234.
                        // Negative readings are clamped to 0 below, and a reading without "kg"
                        // leaves the previous result unchanged.
                        if (readResult == 0 && strWeightContent.Contains("kg")
                            && decimal.TryParse(strWeightContent.Substring(0, strWeightContent.IndexOf("kg")), out Weightg))
                        {
                            decimal weightValue = Math.Round(Weightg, 3);
                            if (weightValue < decimal.Zero)
                            {
                                weightValue = 0;
                            }
                            dllWeightData.ProductsWeight = weightValue;
                            dllWeightData.WeightSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                // Same buffer handling as 志奇SDK but through ZhiQiGetWeight, and one more character
                // before "kg" is dropped.
                case "志奇EB":

                    strWeightContent = "                                ";
                    Weightg = 0;
                    try
                    {
                        byte[] strBuf = Encoding.Default.GetBytes(strWeightContent);
                        int readResult = ZhiQiGetWeight(true, strBuf);
                        strWeightContent = System.Text.Encoding.Default.GetString(strBuf);
                        SeviceLayer.Log4NetService.NotesToFile2("爱信诺返回内容：" + strWeightContent);
                        // IndexOf("kg") - 1 cuts off the character just before the unit. Example:
                        // "1.234 kg" yields "1.234". If "kg" starts the text, the length becomes
                        // -1, Substring throws, and the catch reports zero and failure.
                        if (readResult == 0 && strWeightContent.Contains("kg")
                            && decimal.TryParse(strWeightContent.Substring(0, strWeightContent.IndexOf("kg") - 1), out Weightg))
                        {
                            decimal weightValue = Math.Round(Weightg, 3);
                            if (weightValue < decimal.Zero)
                            {
                                weightValue = 0;
                            }
                            dllWeightData.ProductsWeight = weightValue;
                            dllWeightData.WeightSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                // pcbox_GetWeight returns a status and fills five ints by reference. Only outp1,
                // the raw weight, and outp3 are examined.
                case "高拓":

                    strWeightContent = "";
                    ALight = 0;
                    try
                    {
                        outp1 = 0;
                        outp2 = 0;
                        outp3 = 0;
                        outp4 = 0;
                        outp5 = 0;

                        //电子秤取重
                        isreaderok = pcbox_GetWeight(ref outp1, ref outp2, ref outp3, ref outp4, ref outp5);
                        //解析

                        strWeightContent = outp1.ToString();
                        SeviceLayer.Log4NetService.NotesToFile3("爱信诺返回内容：" + strWeightContent + "\r\n" + "是否连接成功：" + isreaderok.ToString(), electronicParam.ElecComLog);
                        // A weight is taken only when the return code is 3 or 1 and outp3 equals
                        // 1. Any other combination leaves the previous result untouched.
                        if (isreaderok == 3 || isreaderok == 1)
                        {
                            if (outp3 == 1)
                            {
                                if (decimal.TryParse(strWeightContent, out Weightg))
                                {
                                    // outp1 is an integer divided by 1000. Example: outp1 = 1250
                                    // gives 1.250.
                                    dllWeightData.ProductsWeight = Math.Round(Weightg / 1000, 3);
                                    dllWeightData.WeightSuccess = true;
                                }
                            }



                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;

                // The text from read_standard starts with one status digit followed by the weight
                // field.
                case "嘉联":


                    try
                    {
                        //电子秤取重
                        StringBuilder buf = new StringBuilder(1024);
                        isreaderok = read_standard(buf);
                        strWeightContent = buf.ToString();
                        SeviceLayer.Log4NetService.NotesToFile2("爱信诺返回内容：" + strWeightContent);
                        Weightg = 0;

                        if (strWeightContent.Length > 0)
                        {
                            // int.Parse throws if the first character is not a digit. The catch
                            // then reports zero and failure.
                            outp = (ulong)int.Parse(strWeightContent.Substring(0, 1));

                            // Three conditions must all hold: a return code of 240, an odd leading
                            // digit, and a '.' somewhere after the first character.
                            if (isreaderok == 240 && outp % 2 == 1 && strWeightContent.IndexOf(".") > 0)
                            {
                                // Takes the seven characters after the status digit. Example:
                                // "3001.250" gives "001.250", which is 1.250. Text shorter than
                                // eight characters throws, and the catch reports zero and failure.
                                strWeightContent = strWeightContent.Substring(1, 7);

                                if (decimal.TryParse(strWeightContent, out Weightg))
                                {
                                    dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                    dllWeightData.WeightSuccess = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                case "电子平台":
                    try
                    {
                        weight = 0.00;
                        ALight = 0;
                        //电子秤取重
                        ReadWeight(ref weight, ref ALight);
                        SeviceLayer.Log4NetService.NotesToFile2("电子秤" + isreaderok.ToString() + "  返回内容：" + weight.ToString() + "   标志:" + ALight.ToString());
                        if (isreaderok == 0 && ALight > 0)
                        {
                            // The double is converted to decimal before rounding so the stored
                            // value matches the decimal type of ProductsWeight.
                            Weightg = (decimal)weight;
                            dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;

                case "电子秤(爱电子)":
                    try
                    {
                        // The prefilled template sizes the byte buffer that ReadACSSWeight writes
                        // into. If the driver leaves the buffer unchanged, its leading digit 2 is
                        // even, so the reading is rejected below.
                        strWeightContent = "2   0000.63";
                        Weightg = 0;
                        byte[] strBuf = Encoding.Default.GetBytes(strWeightContent);
                        isreaderok = ReadACSSWeight(strBuf);
                        strWeightContent = System.Text.Encoding.Default.GetString(strBuf);

                        outp = 0;
                        if (!string.IsNullOrWhiteSpace(strWeightContent))
                        {
                            // Same leading-digit and seven-character rule as the 嘉联 case, applied
                            // to the buffer decoded from ReadACSSWeight.
                            outp = (ulong)int.Parse(strWeightContent.Substring(0, 1));
                            if (isreaderok == 240 && outp % 2 == 1 && strWeightContent.IndexOf(".") > 0)
                            {
                                if (decimal.TryParse(strWeightContent.Substring(1, 7), out Weightg))
                                {
                                    dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                    dllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                // Unlike the 嘉联 case, a rejected reading here explicitly clears
                                // the result rather than keeping the previous one.
                                dllWeightData.ProductsWeight = 0;
                                dllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                case "电子秤(硕精)":
                    try
                    {
                        strWeightContent = "2   0000.63";
                        Weightg = 0;
                        byte[] strBuf = Encoding.Default.GetBytes(strWeightContent);
                        isreaderok = ReadISmartEvoWeight(strBuf);
                        strWeightContent = System.Text.Encoding.Default.GetString(strBuf);
                        SeviceLayer.Log4NetService.NotesToFile3("电子秤" + strWeightContent + "返回状态" + isreaderok.ToString(), electronicParam.ElecComLog);

                        outp = 0;
                        if (!string.IsNullOrWhiteSpace(strWeightContent))
                        {
                            // outp is forced to 1, so the odd-digit test always passes. Only the
                            // return code 240 and the presence of a '.' decide this case, and the
                            // leading character is never parsed.
                            outp = 1;
                            if (isreaderok == 240 && outp % 2 == 1 && strWeightContent.IndexOf(".") > 0)
                            {
                                if (decimal.TryParse(strWeightContent.Substring(1, 7), out Weightg))
                                {
                                    dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                    dllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                dllWeightData.ProductsWeight = 0;
                                dllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                case "电子秤(嘉华-19y)":
                    try
                    {
                        strWeightContent = "2   0000.63";
                        Weightg = 0;
                        byte[] strBuf = Encoding.Default.GetBytes(strWeightContent);
                        // Same template buffer and parsing rule as the 爱电子 case, but the reading
                        // comes from ReadACS373Weight, which also receives the value 18.
                        isreaderok = ReadACS373Weight(strBuf, 18);
                        strWeightContent = System.Text.Encoding.Default.GetString(strBuf);
                        SeviceLayer.Log4NetService.NotesToFile2("电子秤" + strWeightContent);

                        outp = 0;
                        if (!string.IsNullOrWhiteSpace(strWeightContent))
                        {
                            outp = (ulong)int.Parse(strWeightContent.Substring(0, 1));
                            if (isreaderok == 240 && outp % 2 == 1 && strWeightContent.IndexOf(".") > 0)
                            {
                                if (decimal.TryParse(strWeightContent.Substring(1, 7), out Weightg))
                                {
                                    dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                    dllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                dllWeightData.ProductsWeight = 0;
                                dllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                case "电子秤(金数-Q10-A50KG)":

                    strWeightContent = "";
                    Weightg = 0;
                    try
                    {
                        StringBuilder buf = new StringBuilder(1024);
                        // A non-zero status is the only case where the buffer is read. Status 0
                        // leaves the previous result as it was.
                        int Status = OPO_GetResult(buf);
                        if (Status != 0)
                        {
                            strWeightContent = buf.ToString();
                            string[] strConts = strWeightContent.Split(',');

                            // The result is comma-separated and must have at least six fields.
                            // Example: "a,b,c,d,1.250,f" gives 1.250 from the fifth field.
                            if (strConts.Count() > 5)
                            {
                                SeviceLayer.Log4NetService.NotesToFile2("爱信诺返回内容：" + strConts[4]);

                                // If the fifth field does not parse, the previous result is kept,
                                // even though the field count passed.
                                if (decimal.TryParse(strConts[4], out Weightg))
                                {
                                    dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                    dllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                dllWeightData.ProductsWeight = 0;
                                dllWeightData.WeightSuccess = false;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile2("秤获取重量异常：" + ex.Message);
                    }
                    break;
                case "志奇":
                    strWeightContent = "";
                    Weightg = 0;
                    try
                    {
                        strWeightContent = "2   0000.63";
                        Weightg = 0;
                        byte[] strBuf = Encoding.Default.GetBytes(strWeightContent);
                        isreaderok = LFread_standard(strBuf);
                        strWeightContent = System.Text.Encoding.Default.GetString(strBuf);
                        // The flag is the first character, and the weight is the five characters
                        // starting at the third one. Example: "1 1.250    " gives flag "1" and
                        // weight "1.250". A decoded buffer shorter than seven characters throws
                        // and is caught.
                        string strWeight = strWeightContent.Substring(2, 5);
                        string strWeightFlag = strWeightContent.Substring(0, 1);
                        SeviceLayer.Log4NetService.NotesToFile3("爱信诺返回内容：" + strWeightContent, electronicParam.ElecComLog);
                        // Flag "1" is the only value that marks the reading as successful.
                        if (strWeightFlag == "1")
                        {
                            if (decimal.TryParse(strWeight, out Weightg))
                            {
                                dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                dllWeightData.WeightSuccess = true;
                            }
                        }
                        else if (strWeightContent != "2   0000.63")
                        {
                            // With any other flag, a buffer that differs from the template still
                            // reports its weight but marks it unsuccessful. An unchanged template
                            // buffer leaves the previous result as it was.
                            if (decimal.TryParse(strWeight, out Weightg))
                            {
                                dllWeightData.ProductsWeight = Math.Round(Weightg, 3);
                                dllWeightData.WeightSuccess = false;
                            }
                            else
                            {
                                dllWeightData.ProductsWeight = 0;
                                dllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        dllWeightData.ProductsWeight = 0;
                        dllWeightData.WeightSuccess = false;
                        SeviceLayer.Log4NetService.NotesToFile3("秤获取重量异常：" + ex.Message, electronicParam.ElecComLog);
                    }
                    break;
                default:
                    // An unrecognised device name performs no read, so the returned object still
                    // holds the previous call's weight with its scaling already removed.
                    strWeightContent = "";

                    break;
            }
            // Logged before the scaling below, so the log shows the reading as the scale reported
            // it.
            if (dllWeightData.WeightSuccess)
            {
                SeviceLayer.Log4NetService.NotesToFile2("电子秤重量：" + dllWeightData.ProductsWeight.ToString());
            }
            // Device names containing 盈途 accept both the x2 and x10 modes. Every other device
            // accepts only x2, so an x10 setting leaves their weight unscaled. The factor is
            // recorded each time so the next call can undo it.
            if (electronicParam.ElecName.Contains("盈途"))
            {
                if (electronicParam.WeightUnit == "称重百分比(主菜称重x2)")
                {
                    dllWeightData.ProductsWeight = dllWeightData.ProductsWeight * 2;
                    appliedWeightFactor = 2m;
                }
                else if (electronicParam.WeightUnit == "称重百分比(主菜称重x10)")
                {
                    dllWeightData.ProductsWeight = dllWeightData.ProductsWeight * 10;
                    appliedWeightFactor = 10m;
                }
            }
            else
            {
                if (electronicParam.WeightUnit == "称重百分比(主菜称重x2)")
                {
                    dllWeightData.ProductsWeight = dllWeightData.ProductsWeight * 2;
                    appliedWeightFactor = 2m;
                }
            }

            // The same dllWeightData instance is returned on every call, so a caller holding it
            // will see it change on the next read.
            return dllWeightData;
        }

        #endregion


        #region 判断特定重量门店
        /// <summary>
        /// 判断指定门店
        /// </summary>
        /// <returns>有：true 没有：false</returns>
        private bool IsListedDevice(string a)
        {
            // Membership test against a fixed list of one identifier. List.IndexOf uses string
            // equality, so the match is exact and case-sensitive, and a null argument returns
            // false.
            bool isHave = false;
            List<string> StoreLis = new List<string>() { "1024563424576720913" };

            if (StoreLis.IndexOf(a) >= 0)
            {
                isHave = true;
            }
            else
            {
                isHave = false;
            }
            return isHave;
        }
        #endregion


    }
}
