/*
 * Turns raw serial text from a scale into a decimal weight, using one of many frame formats chosen
 * by the string in elecCom. GetBalWeight is called once per received chunk. Most formats keep
 * partial text in the receiveBuffer field between calls and append chunks until a marker or
 * terminator and enough characters are present. They then cut a fixed-width field, parse it as a
 * decimal, sometimes scale it, and clear the buffer. Other formats read the current chunk on its
 * own. Code 1 means a reading was produced; several formats report 1 with weight 0 when the field
 * does not parse. Code 2 marks an unstable reading and is used only by the first format; 0 covers
 * the remaining outcomes, and scaleSetting supplies the stability mode, weight unit and log
 * target.
 */
using System;
using System.Linq;
using System.Windows;
using System.IO.Ports;
using ElecGetWeight.IBaseGetWeight;
using SeviceLayer;


namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 通用电子称读数
    /// </summary>
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// Takes the newest chunk from the port and returns a status code. The result comes through
        /// the out parameter weight, which is reset to 0 before any parsing. Cases that return
        /// early hand back their own code. Cases that break fall through to the final return with
        /// whatever resultCode they set.
        /// </summary>
        public int GetBalWeight(string balanceinput, out decimal weight)
        {
            string getString = "";
            decimal resultW;
            bool IsStableW = false;
            weight = 0;
            int resultCode = 0;
            // ASCII control characters used as frame delimiters. For example, SOH followed by STX
            // opens a frame in the first three formats, ETX followed by EOT closes it, and CR and
            // LF end lines in several others.
            char SOH = (char)1;
            char STX = (char)2;
            char LF = (char)10;
            char ETX = (char)3;
            char CR = (char)13;
            char EOT = (char)4;
            char ACK = (char)6;
            char charS = 'S';
            char charW = 'W';
            char space = ' ';
            // Each label picks a frame layout. An unmatched value goes to the default branch,
            // which returns 0 and leaves receiveBuffer unchanged.
            switch (elecCom)
            {
                // This format waits for a frame opened by SOH STX and closed by ETX EOT, then
                // reads a 7-character value three characters after SOH. It judges stability by the
                // status text in the frame.
                case "BaoYingDa": //宝影达
                    // A buffer of 50 or more characters is dropped, along with the current chunk,
                    // before any search. A stream that never completes a frame therefore stays
                    // bounded, and the next frame starts from an empty buffer.
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    // Both markers are searched in the buffer as it stood before this call. The
                    // current chunk is appended only on the paths that keep waiting, so a frame
                    // completed by this chunk is parsed on the next call. The chunk that arrives
                    // with that parse is discarded when the buffer is cleared.
                    int startIndex = receiveBuffer.IndexOf((SOH + STX.ToString()));
                    int endIndex = receiveBuffer.IndexOf((ETX + EOT.ToString()));
                    if ((startIndex >= 0) && (endIndex >= 0))
                    {
                        // At least 7 characters must follow position SOH+3. For example, with SOH
                        // at 0 in a 20-character buffer, 20-0-3=17 is at least 7, so characters 3
                        // to 9 are taken. Under 7, the chunk is buffered and the call waits.
                        if ((receiveBuffer.Length - startIndex - 3) >= 7)
                        {
                            getString = receiveBuffer.Substring(startIndex + 3, 7);
                            // In the NumOne stabilize mode, a frame is stable only if the buffer
                            // holds the longer status text "ST,NT,GS". Any other mode accepts
                            // "ST,NT" alone. The search covers the whole buffer, not just the
                            // located frame.
                            if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                            {
                                if (receiveBuffer.IndexOf("ST,NT,GS") >= 0)
                                {
                                    IsStableW = true;
                                }
                                else
                                {
                                    IsStableW = false;
                                }
                            }
                            else
                            {
                                if (receiveBuffer.IndexOf("ST,NT") >= 0)
                                {
                                    IsStableW = true;
                                }
                                else
                                {
                                    IsStableW = false;
                                }
                            }
                            Log4NetService.NotesToFile3("         称重数值拆解1111111= " + getString, scaleSetting.ElecComLog);


                            // If the 7 characters do not parse, the frame is thrown away: the
                            // buffer is cleared, weight stays 0 and the code is 0.
                            if (decimal.TryParse(getString, out resultW))
                            {
                                if (IsStableW)
                                {
                                    if ((receiveBuffer.IndexOf("GS") >= 0) && (receiveBuffer.IndexOf("ST,NT") < 0))
                                    {
                                        resultW = System.Math.Round((resultW / 1000), 3);
                                    }
                                    // A stable reading is reported with code 1. Clearing the
                                    // buffer makes the next call start looking for a fresh SOH
                                    // STX.
                                    weight = resultW;
                                    resultCode = 1;
                                    receiveBuffer = "";
                                    return resultCode;
                                }
                                else
                                {
                                    // An unstable reading still fills weight but returns 2, so the
                                    // caller can show the value while waiting for a stable one.
                                    // Only this format returns 2.
                                    weight = resultW;
                                    resultCode = 2;
                                    receiveBuffer = "";
                                    return resultCode;
                                }

                            }
                            else
                            {
                                receiveBuffer = "";
                                weight = 0;
                                return resultCode;
                            }
                        }
                        else
                        {
                            // The frame markers are present but the value field is not complete
                            // yet, so the chunk is kept and the call returns 0.
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // No complete SOH…ETX EOT pair yet. The chunk is added and parsing is
                        // retried on the next call.
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                // This format uses the same frame detection and 7-character value as the one
                // above. It differs in how stability is judged and in dropping unstable frames.
                case "BaoYingDaBaoHao": //宝影达(宝皓)
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    startIndex = receiveBuffer.IndexOf((SOH + STX.ToString()));
                    endIndex = receiveBuffer.IndexOf((ETX + EOT.ToString()));
                    if ((startIndex >= 0) && (endIndex >= 0))
                    {
                        if ((receiveBuffer.Length - startIndex - 3) >= 7)
                        {
                            getString = receiveBuffer.Substring(startIndex + 3, 7);
                            // In the NumOne stabilize mode, every located frame counts as stable.
                            // Otherwise the buffer must contain "ST,S".
                            if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                if (receiveBuffer.IndexOf(("ST,S")) >= 0)
                                {
                                    IsStableW = true;
                                }
                                else
                                {
                                    IsStableW = false;
                                }
                            }

                            Log4NetService.NotesToFile3("         称重数值拆解2222= " + getString, scaleSetting.ElecComLog);

                            if (decimal.TryParse(getString, out resultW))
                            {
                                if (IsStableW)
                                {
                                    // A stable value is divided by 1000 and rounded to 3 places
                                    // only when the buffer holds "GS" and lacks "ST,S". This can
                                    // happen in the NumOne mode. For example, 1500 becomes 1.500,
                                    // while a frame carrying "ST,S" keeps 1500.
                                    if ((receiveBuffer.IndexOf("GS") >= 0) && (receiveBuffer.IndexOf("ST,S") < 0))
                                    {
                                        resultW = System.Math.Round((resultW / 1000), 3);
                                    }
                                    weight = resultW;
                                    resultCode = 1;
                                    receiveBuffer = "";
                                    return resultCode;
                                }
                                else
                                {
                                    // Unlike the format above, an unstable frame gives no value:
                                    // the buffer is cleared and 0 is returned with weight left at
                                    // 0.
                                    receiveBuffer = "";
                                    return resultCode;
                                }
                            }
                            else
                            {
                                receiveBuffer = "";
                                weight = 0;
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                // This format matches the previous one in framing and stability rules but never
                // scales the value. A stable frame reports the parsed 7 characters as they are.
                case "BaoYingDaBaoHao2":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    startIndex = receiveBuffer.IndexOf((SOH + STX.ToString()));
                    endIndex = receiveBuffer.IndexOf((ETX + EOT.ToString()));
                    if ((startIndex >= 0) && (endIndex >= 0))
                    {
                        if ((receiveBuffer.Length - startIndex - 3) >= 7)
                        {
                            getString = receiveBuffer.Substring(startIndex + 3, 7);
                            if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                if (receiveBuffer.IndexOf(("ST,S")) >= 0)
                                {
                                    IsStableW = true;
                                }
                                else
                                {
                                    IsStableW = false;
                                }
                            }

                            Log4NetService.NotesToFile3("         称重数值拆解= " + getString, scaleSetting.ElecComLog);

                            if (decimal.TryParse(getString, out resultW))
                            {
                                if (IsStableW)
                                {
                                    weight = resultW;
                                    resultCode = 1;
                                    receiveBuffer = "";
                                    return resultCode;
                                }
                                else
                                {
                                    receiveBuffer = "";
                                    return resultCode;
                                }
                            }
                            else
                            {
                                receiveBuffer = "";
                                weight = 0;
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                // This format waits until the buffer holds CR LF and at least 16 characters. It
                // then reads a signed value from a fixed position in the first 16 characters. The
                // check uses the buffer from earlier calls, so the current chunk is only appended
                // while waiting.
                case "SCOU"://思科优
                    int endIndexScou = receiveBuffer.IndexOf(CR.ToString() + LF.ToString());
                    if ((endIndexScou >= 0) && (receiveBuffer.Length >= 16))
                    {
                        if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                            IsStableW = true;
                        else
                            IsStableW = true;
                        if (IsStableW)
                        {
                            string strOne = "";
                            // The first 16 characters are taken as the frame. The test before this
                            // line guarantees that the buffer is long enough.
                            getString = receiveBuffer.Substring(0, 16);
                            if (!string.IsNullOrWhiteSpace(getString))
                            {
                                // Characters 6 to 13 of the frame hold a sign character followed
                                // by a 7-character value. For example, if those 8 characters are
                                // "+0012.50", strOne is "+" and getString is "0012.50".
                                getString = getString.Substring(6, 8);
                                strOne = getString.Substring(0, 1);
                                getString = getString.Substring(1, 7);
                                // A leading "+" with a value that parses gives code 1 and a
                                // positive weight.
                                if ((getString.Length == 7) && (strOne == "+") && decimal.TryParse(getString, out resultW))
                                {
                                    weight = resultW;
                                    resultCode = 1;
                                }
                                else
                                {
                                    // For any other sign, weight becomes the negated parse result
                                    // (0 if parsing failed). The code stays 0, so a negative
                                    // reading is reported through weight with code 0.
                                    decimal.TryParse(getString, out resultW);
                                    weight = decimal.Zero - resultW;
                                    resultCode = 0;
                                }
                            }
                        }
                        // The buffer is cleared once a CR LF frame of 16 or more characters has
                        // been examined, whether or not it produced a value.
                        receiveBuffer = "";//清空之前的数据
                        return resultCode;
                    }
                    else
                    {
                        // The chunk is buffered, and the whole buffer is logged while waiting for
                        // CR LF.
                        receiveBuffer += balanceinput;
                        Log4NetService.NotesToFile3("         1不稳radix10dd= " + receiveBuffer.ToString(), scaleSetting.ElecComLog);
                    }
                    break;
                // This format waits for the lower-case marker "st,nt," in the buffer and reads 5
                // characters starting one position past where the marker begins. The parsed value
                // is divided by 1000.
                case "SuTuo"://苏拓
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    int endIndexSuTuo = receiveBuffer.IndexOf("st,nt,");
                    if (endIndexSuTuo >= 0)
                    {

                        Log4NetService.NotesToFile3("         称重数值拆解3333= " + receiveBuffer, scaleSetting.ElecComLog);

                        // At least 5 characters must follow the first character of the marker. For
                        // example, with the marker at index 2 in a 10-character buffer, 10-2-1=7
                        // is at least 5, so characters 3 to 7 are taken.
                        if ((receiveBuffer.Length - endIndexSuTuo - 1) >= 5)
                        {
                            getString = receiveBuffer.Substring(endIndexSuTuo + 1, 5);

                            Log4NetService.NotesToFile2("               getString=" + getString);

                            if (decimal.TryParse(getString, out resultW))
                            {
                                // The parsed field is divided by 1000; for example, 12345 becomes
                                // 12.345.
                                weight = resultW / 1000;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // Before buffering, LF is added to the chunk when "u" is not found in it
                        // or is found only at index 0. IndexOf returning 0 is treated the same as
                        // not found here.
                        if (balanceinput.IndexOf("u") <= 0)
                        {
                            balanceinput += (char)10;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format has the same flow as the one above but uses the upper-case marker
                // "ST,NT,". It takes 7 characters and leaves the parsed value unscaled.
                case "DaHongHuiJingSiTuo"://大宏辉-精/思拓 新
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    endIndexSuTuo =

                        receiveBuffer.IndexOf("ST,NT,");
                    if (endIndexSuTuo >= 0)
                    {

                        Log4NetService.NotesToFile3("         称重数值拆解3333= " + receiveBuffer, scaleSetting.ElecComLog);

                        // At least 7 characters must follow the first character of the marker
                        // before the field is taken. Otherwise the chunk is buffered and the call
                        // waits.
                        if ((receiveBuffer.Length - endIndexSuTuo - 1) >= 7)
                        {
                            getString = receiveBuffer.Substring(endIndexSuTuo + 1, 7);

                            Log4NetService.NotesToFile2("               getString=" + getString);

                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // As in the format above, LF is added to a chunk that has no "u" after
                        // index 0 before the chunk is buffered.
                        if (balanceinput.IndexOf("u") <= 0)
                        {
                            balanceinput += (char)10;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format parses each chunk by itself and does not touch receiveBuffer.
                case "SuTuoA1"://苏拓
                    // Inserts a space before the last three characters. For example, "12345678"
                    // becomes "12345 678". A chunk shorter than 3 characters is skipped.
                    if (balanceinput.Length < 3)
                    {
                        break;
                    }
                    getString = balanceinput.Substring(0, balanceinput.Length - 3) + " " + balanceinput.Substring(balanceinput.Length - 3);
                    Log4NetService.NotesToFile2("               getString=" + getString);
                    // An unparsable chunk leaves weight at 0.
                    if (decimal.TryParse(getString, out resultW))
                    {
                        weight = resultW;
                    }
                    else
                    {
                        weight = 0;
                    }
                    // Code 1 is returned whether or not the parse succeeded, so an unparsable
                    // chunk of 3 or more characters reports weight 0 with code 1.
                    resultCode = 1;
                    break;
                // This format collects text until the buffer holds both an 'S' and a space, then
                // reads 5 characters placed 3 after the first 'S'.
                case "SuTuoA1_1":
                    // If the buffer already holds an 'S' from earlier calls, it is replaced by the
                    // new chunk instead of extended. Otherwise the chunk is appended.
                    startIndex = receiveBuffer.IndexOf(charS);
                    if (startIndex >= 0)
                    {
                        receiveBuffer = balanceinput;
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    // Until both an 'S' and a space are present, the buffer is kept and the call
                    // ends with code 0.
                    if (receiveBuffer.IndexOf(charS) < 0 || receiveBuffer.IndexOf(space) < 0)
                    {
                        break;
                    }
                    endIndex = receiveBuffer.IndexOf(charS);
                    if (receiveBuffer.Length >= 12 && receiveBuffer.Length - endIndex >= 8)
                    {
                        // The value is 5 characters starting 3 after the first 'S'. Besides the
                        // 12-character minimum, 8 characters must be buffered from 'S' onwards.
                        getString = receiveBuffer.Substring(endIndex + 3, 5);
                        // Only a parsable field gives code 1. A failed parse leaves weight at 0.
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW;
                            resultCode = 1;
                        }
                    }
                    // Once both characters are present, the buffer is cleared even when it was too
                    // short to read. A partial frame that already holds 'S' and a space is
                    // therefore dropped.
                    receiveBuffer = "";
                    break;
                // This format has the same collect-and-replace scheme as the one above, but waits
                // for both 'W' and 'S'. It reads 7 characters right after the first 'S' and
                // divides the value by 1000.
                case "SuTuo3"://苏拓
                    startIndex = receiveBuffer.IndexOf(charS);
                    if (startIndex >= 0)
                    {
                        receiveBuffer = balanceinput;
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    if (receiveBuffer.IndexOf(charW) < 0 || receiveBuffer.IndexOf(charS) < 0)
                    {
                        break;
                    }
                    endIndex = receiveBuffer.IndexOf(charS);
                    // The buffer needs at least 10 characters, and 8 of them from the first 'S'
                    // onwards: the 'S' plus the 7 value characters.
                    if (receiveBuffer.Length >= 10 && receiveBuffer.Length - endIndex >= 8)
                    {
                        getString = receiveBuffer.Substring(endIndex + 1, 7);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            // The field is divided by 1000; for example, "0012345" parses to 12345
                            // and becomes 12.345.
                            weight = resultW / 1000;
                            resultCode = 1;
                        }
                    }
                    // The buffer is cleared after every attempt that saw both letters, whether or
                    // not a value came out.
                    receiveBuffer = "";
                    break;
                // This format reads each chunk by itself. It takes the 7 characters after STX,
                // trimmed of surrounding spaces, and reports them unscaled.
                case "SuTuo2": //苏拓和联赢通用
                    Log4NetService.NotesToFile3("         称重数值拆解= " + balanceinput, scaleSetting.ElecComLog);
                    endIndexSuTuo =
                        balanceinput.IndexOf(STX.ToString());
                    if (endIndexSuTuo < 0)
                    {
                        break;
                    }
                    // Substring throws when fewer than 7 characters follow STX. The catch then
                    // substitutes "0000.000", which parses to 0, so a short chunk reports weight 0
                    // with code 1.
                    try
                    {
                        getString =
                            balanceinput.Substring((endIndexSuTuo + 1), 7).Trim();
                    }
                    catch
                    {
                        getString = "0000.000";
                    }
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW;
                    resultCode = 1;
                    receiveBuffer = "";
                    break;
                // This format waits for "ST,NT," in the buffer, reads 5 characters starting one
                // past the marker's first character, and divides the value by 1000.
                case "zkgd"://众柯光电
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    int endIndexzkgd = receiveBuffer.IndexOf("ST,NT,");
                    if (endIndexzkgd >= 0)
                    {
                        Log4NetService.NotesToFile3("         称重数值拆解3333= " + receiveBuffer, scaleSetting.ElecComLog);
                        if ((receiveBuffer.Length - endIndexzkgd - 1) >= 5)
                        {
                            getString = receiveBuffer.Substring(endIndexzkgd + 1, 5);

                            Log4NetService.NotesToFile2("               getString=" + getString);

                            // On a failed parse the frame is dropped with code 0. On success, for
                            // example, 12345 becomes 12.345 with code 1.
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 1000;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // Before buffering, LF is added to the chunk when "GS" is missing from it
                        // or sits at index 0.
                        if (balanceinput.IndexOf("GS") <= 0)
                        {
                            balanceinput += (char)10;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format waits for "US,GS," in the buffer and takes 9 characters beginning at
                // the marker itself. The parsed value is divided by 100.
                case "SuTuo100":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    int endIndexSuTuo100 = receiveBuffer.IndexOf("US,GS,");
                    if (endIndexSuTuo100 >= 0)
                    {
                        // The test needs the buffer to extend at least 9 characters from the
                        // marker start, which matches the 9-character Substring that follows.
                        if ((receiveBuffer.Length - endIndexSuTuo100 - 1) >= 8)
                        {
                            getString = receiveBuffer.Substring(endIndexSuTuo100, 9);

                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);

                            // A parsed value is divided by 100; for example, 2500 becomes 25.00. A
                            // failed parse still reports code 1, with weight 0.
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 100;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                weight = 0;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // ETX is added to the chunk before buffering when 'g' is missing from it
                        // or found only at index 0.
                        if (balanceinput.IndexOf("g") <= 0)
                        {
                            balanceinput += (char)3;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format looks for the marker "1ST,NT," and reads 6 characters starting one
                // past the marker start. The value is divided by 1000, and a failed parse reports
                // 0 with code 1.
                case "SuTuo1s"://苏拓
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    int endIndexSuTuo1s = receiveBuffer.IndexOf("1ST,NT,");
                    if (endIndexSuTuo1s >= 0)
                    {
                        // At least 6 characters must follow the first character of the marker. For
                        // example, marker at 0 in a 10-character buffer gives 10-0-1=9, so
                        // characters 1 to 6 are taken.
                        if ((receiveBuffer.Length - endIndexSuTuo1s - 1) >= 6)
                        {
                            getString = receiveBuffer.Substring(endIndexSuTuo1s + 1, 6);
                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 1000;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                weight = 0;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // When the marker is missing, ETX is added to a chunk lacking 'g' after
                        // index 0, and the chunk is buffered.
                        if (balanceinput.IndexOf("g") <= 0)
                        {
                            balanceinput += (char)3;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format looks for "1US,GS," and reads 6 characters one past the marker
                // start. The value is divided by 100, so 2500 becomes 25.00. A failed parse
                // reports 0 with code 1.
                case "SuTuo500":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    int endIndexSuTuo500 = receiveBuffer.IndexOf("1US,GS,");
                    if (endIndexSuTuo500 >= 0)
                    {
                        if ((receiveBuffer.Length - endIndexSuTuo500 - 1) >= 6)
                        {
                            getString = receiveBuffer.Substring(endIndexSuTuo500 + 1, 6);
                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);

                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 100;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                weight = 0;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // The appended ETX depends on 's' being missing from the chunk or sitting
                        // at index 0.
                        if (balanceinput.IndexOf("s") <= 0)
                        {
                            balanceinput += (char)3;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format waits for ACK CR LF in the buffer. It then parses everything from
                // index 2 onward and divides the result by 100.
                case "DaHongHui6":
                    // Unlike most formats, an overlong buffer is cleared and processing goes on
                    // with the current chunk instead of returning.
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                    }
                    // An empty or white-space buffer takes the chunk as it stands. The freshBuffer
                    // flag then stops the same chunk being appended a second time further down.
                    bool freshBuffer = string.IsNullOrWhiteSpace(receiveBuffer);
                    if (freshBuffer)
                    {
                        receiveBuffer = balanceinput;
                    }
                    if (receiveBuffer.IndexOf((ACK + CR + LF.ToString())) >= 0)
                    {
                        // The tail from index 2 to the end of the buffer is parsed.
                        // decimal.TryParse's default style accepts trailing white space, such as a
                        // final CR LF. On success the value is divided by 100, so 1250 becomes
                        // 12.50. A failed parse gives 0 with code 1.
                        getString = receiveBuffer.Substring(2);
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW / 100;
                            resultCode = 1;
                            receiveBuffer = "";
                            return resultCode;
                        }
                        else
                        {
                            weight = 0;
                            resultCode = 1;
                            receiveBuffer = "";
                            return resultCode;
                        }
                    }
                    else
                    {
                        // CR LF is added to the chunk when it is missing or found only at index 0.
                        // The chunk is appended only when the buffer already held data, so a fresh
                        // first chunk goes in without that CR LF.
                        if (balanceinput.IndexOf((CR + LF.ToString())) <= 0)
                        {
                            balanceinput += (CR + LF.ToString());
                        }
                        if (!freshBuffer)
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                // This format waits for CR LF in the buffer and reads 5 characters starting at the
                // LF, so the LF is the first character of the field. The value is divided by 1000.
                case "DaHongHui3":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    startIndex = receiveBuffer.IndexOf((CR + LF.ToString()));
                    if (startIndex >= 0)
                    {
                        if ((receiveBuffer.Length - startIndex - 1) >= 5)
                        {
                            // decimal.TryParse's default style allows leading white space, which
                            // covers the LF. For example, CR LF "01234" in the buffer gives LF
                            // "0123", which parses as 123 and becomes 0.123.
                            getString = receiveBuffer.Substring(startIndex + 1, 5);
                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 1000;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                weight = 0;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        // CR LF is added to a chunk that lacks it (or has it only at index 0)
                        // before buffering, so a later call can find the terminator.
                        if (balanceinput.IndexOf((CR + LF.ToString())) <= 0)
                        {
                            balanceinput += (CR + LF.ToString());
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format follows the same steps as the one above, but the field is 6
                // characters from the LF. For example, LF "12345" parses as 12345 and becomes
                // 12.345.
                case "DaHongHui4":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    startIndex = receiveBuffer.IndexOf((CR + LF.ToString()));
                    if (startIndex >= 0)
                    {
                        if ((receiveBuffer.Length - startIndex - 1) >= 6)
                        {
                            // The length test checks for the 6 characters that are taken.
                            getString = receiveBuffer.Substring(startIndex + 1, 6);
                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 1000;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                weight = 0;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        if (balanceinput.IndexOf((CR + LF.ToString())) <= 0)
                        {
                            balanceinput += (CR + LF.ToString());
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format also waits for CR LF, but takes 7 characters starting at the CR
                // itself. The CR and LF count as leading white space for the parse, which leaves 5
                // value characters. For example, CR LF "12345" becomes 12.345.
                case "DaHongHui5":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    startIndex = receiveBuffer.IndexOf((CR + LF.ToString()));
                    if (startIndex >= 0)
                    {
                        if ((receiveBuffer.Length - startIndex - 1) >= 7)
                        {
                            getString = receiveBuffer.Substring(startIndex, 7);
                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW / 1000;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                weight = 0;
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        if (balanceinput.IndexOf(CR + LF.ToString()) <= 0)
                        {
                            balanceinput += (CR + LF.ToString());
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format replaces the buffer with the current chunk on every call. It then
                // parses the text in front of "ST,NT," and divides it by 1000.
                case "SuTuo1"://苏拓
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                    }
                    // From here on only the current chunk is examined, so a frame is read only
                    // when it arrives whole in one chunk.
                    receiveBuffer = balanceinput;
                    int endIndexSuTuo1;
                    if (receiveBuffer.IndexOf("ST,NT,") >= 0)
                    {
                        endIndexSuTuo1 = receiveBuffer.IndexOf("ST,NT,");
                        if (endIndexSuTuo1 < 0)
                        {
                            break;
                        }
                        // First attempt: everything before the marker. For example, "12345ST,NT,"
                        // gives "12345", which becomes 12.345 with code 1.
                        getString = receiveBuffer.Substring(0, endIndexSuTuo1);
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW / 1000;
                            resultCode =
                                1;
                            receiveBuffer = "";
                            break;
                        }
                        // Second attempt: the first 7 characters of the chunk. A chunk shorter
                        // than 7 ends the call with code 0. If those 7 characters do not parse,
                        // the result is weight 0 with code 1.
                        if (receiveBuffer.Length < 7)
                        {
                            break;
                        }
                        getString = receiveBuffer.Substring(0, 7);
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW / 1000;
                            resultCode =
                                1;
                            receiveBuffer = "";
                            break;
                        }
                        else
                        {
                            weight = 0;
                            resultCode = 1;
                            receiveBuffer = "";
                            break;
                        }
                    }
                    else
                    {
                        if (balanceinput.IndexOf("ST,NT,") <= 0)
                        {
                            balanceinput += (char)10;
                        }
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format reads each chunk by itself. It joins the text before the first LF
                // and the 3 characters after it, with a space in between. The chunk must hold at
                // least 3 characters after the LF for that Substring to succeed.
                case "DaHongHui8":
                    startIndex = balanceinput.IndexOf(LF.ToString());
                    if (startIndex < 0)
                    {
                        break;
                    }
                    // For example, "00123" LF "456" becomes "00123 456".
                    balanceinput = balanceinput.Substring(0, startIndex) + ((char)0x20) + balanceinput.Substring(startIndex + 1, 3);
                    Log4NetService.NotesToFile2("               getString=" + balanceinput);
                    // Leading zeros are stripped one at a time, but a zero directly before the
                    // space is kept. For example, "00123 456" becomes "123 456", and "00 456"
                    // becomes "0 456".
                    for (; balanceinput.Substring(0, 1) == "0"; balanceinput = balanceinput.Substring(1))
                    {
                        if (balanceinput.Substring(1, 1) == " ")
                        {
                            break;
                        }
                    }
                    getString = balanceinput;
                    Log4NetService.NotesToFile2("               getString=" + getString);
                    // The joined text is parsed as it stands. Only a successful parse gives a
                    // weight and code 1; otherwise the call ends with 0.
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW;
                    resultCode = 1;
                    break;
                // This format reads each chunk by itself. It needs CR LF somewhere in the chunk
                // and at least 8 characters.
                case "DaHongHui9":
                    startIndex = balanceinput.IndexOf((CR + LF.ToString()));
                    if (startIndex < 0 || balanceinput.Length < 8)
                    {
                        break;
                    }
                    // Characters 1 to 7 are read in reverse order, and character 7 is also placed
                    // in front. For example, with characters 1 to 7 "1234567", getString becomes
                    // "77654321". A chunk shorter than 8 characters is skipped.
                    char[] chars = balanceinput.Substring(1, 7).Trim().ToCharArray();
                    Array.Reverse(chars);
                    getString = new string(chars);
                    getString = balanceinput.Substring(7, 1) + getString;
                    Log4NetService.NotesToFile2("               getString=" + getString);
                    // The reordered text is parsed without scaling. A failed parse leaves code 0.
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW;
                    resultCode = 1;
                    break;
                // This format reads each chunk by itself. It takes the 8 characters after the
                // first CR, reverses them, and reads a sign from the first character of the
                // reversed text.
                case "ManyMe":
                    startIndex = balanceinput.IndexOf((CR + LF.ToString()));
                    decimal flagnum;
                    if (startIndex >= 0 && balanceinput.Length - startIndex - 1 >= 8)
                    {
                        // For example, if the 8 characters after CR are "05.1200-", reversing
                        // gives "-0021.50". The sign becomes -1, the rest "0021.50" parses to
                        // 21.50, and weight is -21.50.
                        getString = balanceinput.Substring(startIndex + 1, 8);
                        char[] chars2 = getString.ToCharArray();
                        Array.Reverse(chars2);
                        getString = new string(chars2);
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        flagnum = decimal.One;
                        if (getString.Substring(0, 1) == "-")
                        {
                            flagnum = decimal.MinusOne;
                        }
                        // The first reversed character is removed whether or not it was a minus
                        // sign. A positive frame must therefore carry a placeholder in that
                        // position.
                        getString = getString.Substring(1);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW * flagnum;
                            resultCode = 1;
                        }
                    }
                    // The chunk is stored in receiveBuffer, but this format reads only
                    // balanceinput on each call.
                    receiveBuffer = balanceinput;
                    break;
                // This format waits for the pair LF CR in the buffer. It uses the last occurrence
                // of that pair and reads the 6 characters after it.
                case "CHaoSheng":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    int endIndexChaoSheng = receiveBuffer.LastIndexOf(LF.ToString() + CR.ToString());
                    if (endIndexChaoSheng >= 0)
                    {
                        // At least 8 characters must follow the LF: the LF CR pair plus 6 value
                        // characters. For example, LF CR "012345" gives "012345", which becomes
                        // 12.345 after dividing by 1000 and rounding to 3 places.
                        if (receiveBuffer.Length - endIndexChaoSheng >= 8)
                        {
                            getString = receiveBuffer.Substring(endIndexChaoSheng + 2, 6);
                            Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = System.Math.Round(resultW / 1000, 3);
                                resultCode = 1;
                                receiveBuffer = "";
                                return resultCode;
                            }
                            else
                            {
                                // An unparsable field is dropped and written to a separate log
                                // with NotesToFile, then the call returns 0.
                                receiveBuffer = "";
                                Log4NetService.NotesToFile("               getString=" + getString);
                                return resultCode;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                            return resultCode;
                        }
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                case "KaiCheng":
                    if (receiveBuffer.Length >= 50)
                    {
                        receiveBuffer = "";
                        return resultCode;
                    }
                    // The terminator is looked for in the buffer and the new chunk. The chunk is
                    // appended first so that the value can span earlier buffered data.
                    if ((receiveBuffer + balanceinput).IndexOf(LF.ToString() + CR.ToString()) >= 0)
                    {
                        receiveBuffer += balanceinput;
                        startIndex = receiveBuffer.IndexOf(LF.ToString() + CR.ToString());
                        // 8 characters are needed after the first LF CR in the buffer; until
                        // then the call waits for more data.
                        if (receiveBuffer.Length - startIndex - 2 < 8)
                        {
                            return resultCode;
                        }
                        getString = receiveBuffer.Substring(startIndex + 2, 8);
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        // When the field does not parse, the buffer is kept as it is and the call
                        // returns 0. The buffer then grows with each chunk until the 50-character
                        // check clears it.
                        if (!decimal.TryParse(getString, out resultW))
                        {
                            return resultCode;
                        }
                        // The value is divided by 1000 and rounded to 3 places only when
                        // WeightUnit equals NumTwo; for example, 12345 becomes 12.345. Other unit
                        // settings report the raw number.
                        if (scaleSetting.WeightUnit == UiProId.NumTwo || scaleSetting.WeightUnit == UiProId.NumTwo)
                        {
                            resultW = System.Math.Round(resultW / 1000, 3);
                        }
                        weight = resultW;
                        resultCode = 1;
                        receiveBuffer = "";
                        return resultCode;
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                // This format looks for LF CR in the current chunk only. When the terminator
                // arrives, the chunk is appended and the first 4 characters of the whole buffer
                // are parsed.
                case "PhoenixAtoB1":
                    if (balanceinput.IndexOf(LF.ToString() + CR.ToString()) >= 0)
                    {
                        receiveBuffer += balanceinput;
                        // The first 4 characters of the buffer are taken as the value, so the
                        // buffer must start at a frame boundary. The buffer is cleared once the
                        // value is read, whether or not it parses.
                        getString = receiveBuffer.Substring(0, 4);
                        receiveBuffer = "";
                        Log4NetService.NotesToFile2("               getString=" + getString);
                        if (!decimal.TryParse(getString, out resultW))
                        {
                            return resultCode;
                        }
                        // The WeightUnit NumTwo setting divides by 1000 and rounds to 3 places;
                        // for example, 1234 becomes 1.234.
                        if (scaleSetting.WeightUnit == UiProId.NumTwo || scaleSetting.WeightUnit == UiProId.NumTwo)
                        {
                            resultW = System.Math.Round(resultW / 1000, 3);
                        }
                        weight = resultW;
                        resultCode = 1;
                        receiveBuffer = "";
                        return resultCode;
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                // This format is the same as the one above but takes 5 characters from the start
                // of the buffer. Substring needs the buffer to hold at least 5 characters at that
                // point.
                case "PhoenixAtoB":
                    if (balanceinput.IndexOf(LF.ToString() + CR.ToString()) >= 0)
                    {
                        receiveBuffer += balanceinput;
                        getString = receiveBuffer.Substring(0, 5);
                        receiveBuffer = "";
                        Log4NetService.NotesToFile2("               getString=" + getString);
                        if (!decimal.TryParse(getString, out resultW))
                        {
                            return resultCode;
                        }
                        if (scaleSetting.WeightUnit == UiProId.NumTwo || scaleSetting.WeightUnit == UiProId.NumTwo)
                        {
                            resultW = System.Math.Round(resultW / 1000, 3);
                        }
                        weight = resultW;
                        resultCode = 1;
                        receiveBuffer = "";
                        return resultCode;
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                        return resultCode;
                    }
                // This format reads each chunk by itself. The CR must be found after index 0. The
                // value is the text between index 1 and the CR, followed by the 3 characters after
                // the CR.
                case "herdon":
                    startIndex = balanceinput.IndexOf(CR.ToString());
                    if (startIndex <= 0)
                    {
                        break;
                    }
                    // For example, "A1234" CR "567" gives "1234" + "567" = "1234567". The chunk
                    // must hold 3 characters after the CR for the second Substring.
                    getString = balanceinput.Substring(1, startIndex - 1);
                    getString += balanceinput.Substring(startIndex + 1, 3);
                    Log4NetService.NotesToFile2("               getString=" + getString);
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW;
                    resultCode = 1;
                    break;
                // This format reads each chunk by itself, starting from the first CR.
                case "Kuncheng":
                    startIndex = balanceinput.IndexOf(CR.ToString());
                    // Only when the chunk has no CR and the WeightAuto setting contains "heTest"
                    // is the "ST,GS," marker used as the starting point instead.
                    if (startIndex < 0 && scaleSetting.WeightAuto.Contains("heTest"))
                    {
                        startIndex = balanceinput.IndexOf("ST,GS,");
                    }
                    if (startIndex < 0)
                    {
                        break;
                    }
                    // For example, from "ST,GS,+0012.50kg" the 8 characters at offset 6 are
                    // "+0012.50", which parse to 12.50 with code 1.
                    getString = balanceinput.Substring(startIndex);
                    if (string.IsNullOrWhiteSpace(getString) || getString.Length < 14)
                    {
                        break;
                    }
                    // The value is the 8 characters at offset 6 from the CR or marker. A chunk
                    // with fewer than 14 characters from that point is skipped.
                    getString = getString.Substring(6, 8);
                    Log4NetService.NotesToFile2("               getString=" + getString);
                    if (getString.Length != 8 || !decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW;
                    resultCode = 1;
                    break;
                // This format checks the buffer from earlier calls for "ST,GS," and at least 11
                // characters. Only after that does it judge stability and read the value from the
                // start of the buffer.
                case "Kuncheng11":
                    if (receiveBuffer.IndexOf("ST,GS,") >= 0 && receiveBuffer.Length >= 11)
                    {
                        // In the NumOne stabilize mode, a reading counts only when the buffer also
                        // holds "US,GS," or, failing that, "QT,GS,". Other modes accept "ST,GS,",
                        // which the entry test has already found.
                        if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("US,GS,");
                            if (endIndexSuTuo1 < 0)
                            {
                                endIndexSuTuo1 = receiveBuffer.IndexOf("QT,GS,");
                            }
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        else
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("ST,GS,");
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        if (IsStableW)
                        {
                            // The first 11 characters are taken, and characters 4 to 9 of them
                            // form the 6-character field, parsed without scaling.
                            getString = receiveBuffer.Substring(0, 11);
                            if (!string.IsNullOrWhiteSpace(getString))
                            {
                                getString = getString.Substring(4, 6);
                                if (getString.Length == 6 && decimal.TryParse(getString, out resultW))
                                {
                                    weight = resultW;
                                    resultCode = 1;
                                    Log4NetService.NotesToFile3("         随时传输重量= " + weight.ToString(), scaleSetting.ElecComLog);
                                }
                            }
                        }
                        // Once the entry test passes, the buffer is cleared whether or not a value
                        // was read. The chunk received in this call is not kept.
                        receiveBuffer = "";
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format uses the same stability rules as the one above, but needs 19
                // buffered characters. It reads characters 6 to 13 of the first 17.
                case "Kuncheng19":
                    if (receiveBuffer.IndexOf("ST,GS,") >= 0 && receiveBuffer.Length >= 19)
                    {
                        if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("US,GS,");
                            if (endIndexSuTuo1 < 0)
                            {
                                endIndexSuTuo1 = receiveBuffer.IndexOf("QT,GS,");
                            }
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        else
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("ST,GS,");
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        if (IsStableW)
                        {
                            // For example, a buffer starting "ST,GS,+0012.50" gives "+0012.50",
                            // which parses to 12.50 with code 1.
                            getString = receiveBuffer.Substring(0, 17);
                            if (!string.IsNullOrWhiteSpace(getString))
                            {
                                getString = getString.Substring(6, 8);
                                if (getString.Length >= 6 && decimal.TryParse(getString, out resultW))
                                {
                                    weight = resultW;
                                    resultCode = 1;
                                    Log4NetService.NotesToFile3("         随时传输重量= " + weight.ToString(), scaleSetting.ElecComLog);
                                }
                            }
                        }
                        receiveBuffer = "";
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format waits for CR and 16 buffered characters, logs the buffer, and reads
                // the 7 characters at offset 6.
                case "Kuncheng16":
                    if (receiveBuffer.IndexOf(CR.ToString()) >= 0 && receiveBuffer.Length >= 16)
                    {
                        Log4NetService.NotesToFile3("         称重数值拆解3333= " + receiveBuffer, scaleSetting.ElecComLog);
                        // In the NumOne stabilize mode, the buffer must hold "QT,NT," or "US,NT,".
                        // Otherwise it must hold "ST,NT,". Without a match the buffer is cleared
                        // and no value is given.
                        if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("QT,NT,");
                            if (endIndexSuTuo1 < 0)
                            {
                                endIndexSuTuo1 = receiveBuffer.IndexOf("US,NT,");
                            }
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        else
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("ST,NT,");
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        if (IsStableW)
                        {
                            getString = receiveBuffer.Substring(0, 16);
                            if (!string.IsNullOrWhiteSpace(getString))
                            {
                                // For example, a buffer starting "ST,NT,+012.50" gives "+012.50",
                                // which parses to 12.50.
                                getString = getString.Substring(6, 7);
                                if (getString.Length == 7 && decimal.TryParse(getString, out resultW))
                                {
                                    weight = resultW;
                                    resultCode = 1;
                                }
                            }
                        }
                        receiveBuffer = "";
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format waits for CR LF and 18 buffered characters. In the NumOne mode it
                // needs "QT,GS," or "US,GS,"; otherwise "ST,GS,". It then reads characters 6 to
                // 13.
                case "Kuncheng18":
                    if (receiveBuffer.IndexOf(CR + LF.ToString()) >= 0 && receiveBuffer.Length >= 18)
                    {
                        if (scaleSetting.GetWeightStabilizeMode == UiProId.NumOne)
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("QT,GS,");
                            if (endIndexSuTuo1 < 0)
                            {
                                endIndexSuTuo1 = receiveBuffer.IndexOf("US,GS,");
                            }
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        else
                        {
                            endIndexSuTuo1 = receiveBuffer.IndexOf("ST,GS,");
                            if (endIndexSuTuo1 >= 0)
                            {
                                IsStableW = true;
                            }
                            else
                            {
                                IsStableW = false;
                            }
                        }
                        if (IsStableW)
                        {
                            getString = receiveBuffer.Substring(0, 16);
                            if (!string.IsNullOrWhiteSpace(getString))
                            {
                                getString = getString.Substring(6, 8);
                                if (getString.Length == 8 && decimal.TryParse(getString, out resultW))
                                {
                                    weight = resultW;
                                    resultCode = 1;
                                }
                            }
                        }
                        receiveBuffer = "";
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format reads each chunk by itself. The chunk must contain both STX and ETX;
                // the text after STX is split on commas and the first field is parsed.
                case "GuanQian":
                    startIndex = balanceinput.IndexOf(STX.ToString());
                    if (startIndex < 0 || balanceinput.IndexOf(ETX.ToString()) < 0)
                    {
                        break;
                    }
                    getString = balanceinput.Substring(startIndex + 1);
                    string[] split = getString.Split(new char[] { ',' });
                    if (split.Length == 0)
                    {
                        break;
                    }
                    // For example, STX "12.34,kg" ETX gives "12.34", which is reported as 12.34
                    // with code 1.
                    getString = split[0];
                    Log4NetService.NotesToFile2("               getString=" + getString);
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW;
                    resultCode = 1;
                    receiveBuffer = "";
                    break;
                // This format takes the 7 characters after STX in the chunk, trims them, and
                // divides the parsed value by 1000; for example, "  12345" becomes 12.345.
                case "FineMark":
                    Log4NetService.NotesToFile3("         称重数值拆解= " + balanceinput, scaleSetting.ElecComLog);
                    endIndexSuTuo =
                        balanceinput.IndexOf(STX.ToString());
                    if (endIndexSuTuo < 0)
                    {
                        break;
                    }
                    // When fewer than 7 characters follow STX, Substring throws and the fallback
                    // "nnn" is used. That text does not parse, so the call ends with code 0.
                    try
                    {
                        getString =
                            balanceinput.Substring((endIndexSuTuo + 1), 7).Trim();
                    }
                    catch
                    {
                        getString = "nnn";
                    }
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW / 1000;
                    resultCode = 1;
                    receiveBuffer = "";
                    break;
                #region 下面三个代码重复，主要是为了防止以后需求变更做修改
                // This format collects text until a chunk contains ETX, then parses characters 6
                // to 10 of the collected buffer and divides the value by 1000.
                case "KeHuHuan55001":
                    startIndex = balanceinput.IndexOf(ETX.ToString());
                    if (startIndex >= 0)
                    {
                        receiveBuffer += balanceinput;
                        // Buffers shorter than 11 characters give an empty string, which does not
                        // parse, so no value is reported. For example, a buffer with "12345" at
                        // index 6 becomes 12.345.
                        getString = receiveBuffer.Length >= 11 ? receiveBuffer.Substring(6, 5) : "";
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW / 1000;
                            resultCode = 1;
                        }
                        // Whatever followed ETX in this chunk becomes the new buffer. A frame that
                        // starts in the same chunk keeps its first characters for the next call.
                        receiveBuffer = balanceinput.Substring(startIndex + 1);
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format follows the same steps as the one above: characters 6 to 10 of the
                // buffer, divided by 1000, with the text after ETX carried over.
                case "KeHuHuan5500210":
                    startIndex = balanceinput.IndexOf(ETX.ToString());
                    if (startIndex >= 0)
                    {
                        receiveBuffer += balanceinput;
                        getString = receiveBuffer.Length >= 11 ? receiveBuffer.Substring(6, 5) : "";
                        Log4NetService.NotesToFile3("               getString=" + getString, scaleSetting.ElecComLog);
                        if (decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW / 1000;
                            resultCode = 1;
                        }
                        receiveBuffer = balanceinput.Substring(startIndex + 1);
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                // This format uses the same ETX-based collection as the two above. It reads the
                // value only when the chunk holding ETX has at least 5 characters and a "0" at
                // index 4, and the value is not scaled.
                case "DaHongHui7":
                    startIndex = balanceinput.IndexOf(ETX.ToString());
                    if (startIndex >= 0)
                    {
                        receiveBuffer += balanceinput;
                        if (balanceinput.Length >= 5 && receiveBuffer.Length >= 11 && balanceinput.Substring(4, 1) == "0")
                        {
                            getString = receiveBuffer.Substring(6, 5);
                            Log4NetService.NotesToFile2("               getString=" + getString);
                            if (decimal.TryParse(getString, out resultW))
                            {
                                weight = resultW;
                                resultCode = 1;
                            }
                        }
                        // The text after ETX is kept for the next frame even when the chunk did
                        // not meet the "0" test.
                        receiveBuffer = balanceinput.Substring(startIndex + 1);
                    }
                    else
                    {
                        receiveBuffer += balanceinput;
                    }
                    break;
                #endregion
                // This format reads each chunk by itself. The buffer is set to the chunk and
                // cleared at the end, so nothing carries over between calls.
                case "WanChengA":
                    receiveBuffer = balanceinput;
                    endIndexSuTuo1 = receiveBuffer.IndexOf("ST,GS,");
                    // The chunk must contain "ST,GS," anywhere and hold at least 10 characters.
                    // Characters 2 to 9 are then parsed unscaled.
                    if (endIndexSuTuo1 >= 0 && receiveBuffer.Length >= 10)
                    {
                        getString = receiveBuffer.Substring(2, 8);
                        if (!string.IsNullOrWhiteSpace(getString)
                            && getString.Length == 8 && decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW;
                            resultCode = 1;
                            Log4NetService.NotesToFile3("         随时传输重量= " + weight.ToString(), scaleSetting.ElecComLog);
                        }
                    }
                    receiveBuffer = "";
                    break;
                // This format takes the 7 characters after STX, trimmed. On a short chunk,
                // Substring throws and a fixed fallback string goes to the parse. A parsed value
                // is divided by 1000.
                case "KeHuHuan25001":
                    Log4NetService.NotesToFile3("               getString=" + balanceinput, scaleSetting.ElecComLog);
                    endIndexSuTuo =
                        balanceinput.IndexOf(STX.ToString());
                    if (endIndexSuTuo < 0)
                    {
                        break;
                    }
                    try
                    {
                        getString =
                            balanceinput.Substring((endIndexSuTuo + 1), 7).Trim();
                    }
                    catch
                    {
                        getString = "eaa2";
                    }
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW / 1000;
                    resultCode = 1;
                    receiveBuffer = "";
                    break;
                // This format follows the same steps as the one above, but divides by 100; for
                // example, "   2500" becomes 25.00.
                case "KeHuHuan2500210":
                    Log4NetService.NotesToFile3("               getString=" + balanceinput, scaleSetting.ElecComLog);
                    endIndexSuTuo =
                        balanceinput.IndexOf(STX.ToString());
                    if (endIndexSuTuo < 0)
                    {
                        break;
                    }
                    try
                    {
                        getString =
                            balanceinput.Substring((endIndexSuTuo + 1), 7).Trim();
                    }
                    catch
                    {
                        getString = "nnnn";
                    }
                    if (!decimal.TryParse(getString, out resultW))
                    {
                        break;
                    }
                    weight = resultW / 100;
                    resultCode = 1;
                    receiveBuffer = "";
                    break;
                // This format is the counterpart of the one two cases up: it needs "ST,NT," and at
                // least 10 characters, and parses the 7 characters at index 2.
                case "WanChengAuto":
                    receiveBuffer = balanceinput;
                    endIndexSuTuo1 = receiveBuffer.IndexOf("ST,NT,");
                    if (endIndexSuTuo1 >= 0 && receiveBuffer.Length >= 10)
                    {
                        getString = receiveBuffer.Substring(2, 7);
                        if (!string.IsNullOrWhiteSpace(getString)
                            && getString.Length == 7 && decimal.TryParse(getString, out resultW))
                        {
                            weight = resultW;
                            resultCode = 1;
                            Log4NetService.NotesToFile3("         随时传输重量= " + weight.ToString(), scaleSetting.ElecComLog);
                        }
                    }
                    receiveBuffer = "";
                    break;
                // An unknown format name returns 0 with weight 0, and the buffer is not touched.
                default: resultCode = 0; break;
            }
            // Cases that exit with break arrive here and return the code they set.
            return resultCode;
        }
    }
}
