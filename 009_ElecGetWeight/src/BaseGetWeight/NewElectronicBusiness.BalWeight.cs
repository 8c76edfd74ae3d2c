/*
 * Turns raw serial text from an electronic balance into a weight, one received chunk per call. The
 * switch on cachedElecName picks one parsing routine per model. Most routines collect chunks in
 * the shared receiveBuffer field until a start or end marker and enough characters are present,
 * then slice a fixed-width field, parse it as decimal, scale it and clear the buffer. Because of
 * this, a frame split across chunks is finished only by later calls on the same instance. The rest
 * parse each chunk alone. Several routines also read electronicParam settings to decide stability
 * or scaling, and log the sliced text through Log4NetService.
 */
using System;
using System.Linq;
using System.Windows;
using ElecGetWeight;
using ElecGetWeight.IBaseGetWeight;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Management;
using SeviceLayer;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class NewElectronicBusiness : INewElectronicBusiness
    {
        /// <summary>
        /// Returns 1 when weight holds a value taken from the data and 0 otherwise. Weight stays 0
        /// on most paths that return 0. In one branch weight is set to a negated value while the
        /// result stays 0, so callers should check the return value before using weight. A result
        /// of 1 is not always a parsed number: some branches return 1 with weight 0 when the sliced
        /// text fails to parse.
        /// </summary>
        public int GetBalWeight(string balanceinput, out decimal weight)
        {
            // Holds the sliced candidate text before it is parsed. Some branches overwrite it in
            // steps as they narrow the field.
            string weighttype = "";
            decimal tempweight;
            // Stability flag. The branches that set it parse a frame only when it is true, and
            // they clear the buffer either way.
            bool laststabl = false;
            int result = 0;
            // Single control characters used to build the two-character frame markers below.
            char soh = '\u0001';
            char stx = '\u0002';
            char etx = '\u0003';
            char eot = '\u0004';
            char lf = '\n';
            char cr = '\r';
            // An out parameter must be assigned on every path. Starting at 0 means every branch
            // that finds nothing returns weight 0.
            weight = 0;
            // Case labels are stacked, so a short label and its longer label run the same routine.
            // A label that matches no case reaches default and leaves receiveBuffer unchanged.
            switch (cachedElecName)
            {
                case "新宇通1":
                case "新宇通1（18602000一口诀）":
                    {
                        // A buffer of 50 or more characters is thrown away. The break also drops
                        // the current chunk, so parsing starts again with the next call.
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // Adding "" makes this string concatenation. Without it, char + char would
                        // add the two code points as an int. The start marker is SOH STX and the
                        // end marker is ETX EOT.
                        int startindex1 = receiveBuffer.IndexOf(soh + "" + stx);
                        int endindex1 = receiveBuffer.IndexOf(etx + "" + eot);
                        if (startindex1 >= 0 && endindex1 >= 0)
                        {
                            // Requires at least 7 characters from startindex1 + 3, so the
                            // Substring below stays in range. Example: with the start marker at 0,
                            // buffer positions 3 to 9 are read, and position 2, just after the
                            // marker, is skipped.
                            if (receiveBuffer.Length - startindex1 - 3 >= 7)
                            {
                                weighttype = receiveBuffer.Substring(startindex1 + 3, 7);
                                // When the configured stabilize mode equals KeyboardHelper.SOH,
                                // every frame counts as stable. Otherwise a frame counts as stable
                                // only if the KeyboardHelper.ESC value appears anywhere in the
                                // buffer.
                                if (electronicParam.GetWeightStabilizeMode == KeyboardHelper.SOH)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    if (receiveBuffer.IndexOf(KeyboardHelper.ESC) >= 0)
                                    {
                                        laststabl = true;
                                    }
                                    else
                                    {
                                        laststabl = false;
                                    }
                                }
                                Log4NetService.NotesToFile3("变位重量：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    if (laststabl)
                                    {
                                        // The value is treated as thousandths only when the BEL
                                        // value is present and the ACK value is absent. Example:
                                        // "0012345" parses to 12345, and dividing by 1000 and
                                        // rounding to 3 places gives 12.345. Otherwise 12345 is
                                        // returned unchanged.
                                        if (receiveBuffer.IndexOf(KeyboardHelper.BEL) >= 0 && receiveBuffer.IndexOf(KeyboardHelper.ACK) < 0)
                                        {
                                            tempweight = Math.Round(tempweight / 1000, 3);
                                        }
                                        weight = tempweight;
                                        result = 1;
                                        // The buffer is cleared on every outcome once a full
                                        // 7-character field was read, parsed or not, so the next
                                        // frame starts clean.
                                        receiveBuffer = "";
                                    }
                                    else
                                    {
                                        receiveBuffer = "";
                                    }
                                }
                                else
                                {
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                // Both markers were seen but the field is incomplete. The chunk is
                                // appended and the check runs again on the next call.
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            // Markers are checked before the chunk is appended. A frame completed
                            // by this chunk is therefore parsed only on the following call.
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "新宇通2":
                case "新宇通2（18602001S长穗锡）":
                    {
                        // The frame is complete once CR LF appears anywhere and the buffer holds
                        // at least 16 characters, which Substring(0, 16) needs. As in the other
                        // buffered cases, this test runs before the current chunk is appended.
                        if (receiveBuffer.IndexOf(cr + "" + lf) >= 0 && receiveBuffer.Length >= 16)
                        {
                            // Both branches set laststabl to true, so every complete frame here
                            // goes on to parsing whatever the stabilize mode is.
                            if (electronicParam.GetWeightStabilizeMode == KeyboardHelper.SOH)
                            {
                                laststabl = true;
                            }
                            else
                            {
                                laststabl = true;
                            }
                            if (laststabl)
                            {
                                string CCh;
                                weighttype = receiveBuffer.Substring(0, 16);
                                if (!string.IsNullOrWhiteSpace(weighttype))
                                {
                                    // Keeps buffer positions 6 to 13. The first of these eight is
                                    // a sign character, and the other seven are the number.
                                    weighttype = weighttype.Substring(6, 8);
                                    CCh = weighttype.Substring(0, 1);
                                    weighttype = weighttype.Substring(1, 7);
                                    // Example: positions 6 to 13 holding "+0012.50" give weight
                                    // 12.50 and result 1. Any other sign character with a parsable
                                    // number sets weight to -12.50 and returns 0.
                                    if (weighttype.Length == 7 && CCh == "+" && decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = tempweight;
                                        result = 1;
                                    }
                                    else if (decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = 0 - tempweight;
                                        result = 0;
                                    }
                                }
                            }
                            // Reached for every complete frame, so text that fails to parse is
                            // dropped rather than retried.
                            receiveBuffer = "";
                        }
                        else
                        {
                            // The whole growing buffer is logged on each incomplete chunk, so the
                            // log shows how the frame is built up.
                            receiveBuffer += balanceinput;
                            Log4NetService.NotesToFile3("新宇通2重量：" + receiveBuffer.ToString(), electronicParam.ElecComLog);
                        }
                    }
                    break;
                case "新宇通3":
                case "新宇通3（18602002T药品级壁挂）0位不兼容":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // The frame is found from the KeyboardHelper.EQT value anywhere in the
                        // buffer. The 5 characters after it are the reading in thousandths.
                        int startindex1 = receiveBuffer.IndexOf(KeyboardHelper.EQT);
                        if (startindex1 >= 0)
                        {
                            Log4NetService.NotesToFile3("新宇通3重量：" + receiveBuffer, electronicParam.ElecComLog);
                            // Needs 5 characters after the marker for the Substring below.
                            // Example: marker at 0 and buffer length 6 is enough, and positions 1
                            // to 5 are read.
                            if (receiveBuffer.Length - startindex1 - 1 >= 5)
                            {
                                weighttype = receiveBuffer.Substring(startindex1 + 1, 5);
                                Log4NetService.NotesToFile2("新宇通3重量1：" + weighttype);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    // Example: "12345" becomes 12.345. No rounding is applied, but
                                    // 5 digits divided by 1000 never need more than 3 places.
                                    weight = tempweight / 1000;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    // A marker with a non-numeric field clears the buffer, so the
                                    // stale marker cannot match again.
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else if (balanceinput.IndexOf(KeyboardHelper.ACK) <= 0)
                        {
                            balanceinput += "";
                            receiveBuffer += balanceinput;
                        }
                        else
                        {
                            // Without the marker, every path here appends the chunk, so buffered
                            // text keeps growing until a marker arrives or the 50-character limit
                            // clears it.
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "新宇通4":
                case "新宇通4（18602003一口诀带隔离模块）0位不兼容":
                    {
                        // This model has no buffering. Each chunk is used alone, and a decimal
                        // point is put before its last 3 characters. For example, "12345" becomes
                        // "12.345". A chunk shorter than 3 characters is skipped.
                        if (balanceinput.Length < 3)
                        {
                            break;
                        }
                        weighttype = balanceinput.Substring(0, balanceinput.Length - 3) + "." + balanceinput.Substring(balanceinput.Length - 3);
                        Log4NetService.NotesToFile2("新宇通4重量：" + weighttype);
                        // receiveBuffer is neither read nor changed in this case, so any buffered
                        // text from another model stays as it is.
                        if (decimal.TryParse(weighttype, out tempweight))
                        {
                            weight = tempweight;
                            result = 1;
                        }
                    }
                    break;
                case "宇恒5":
                case "宇恒5（18602004Y一口诀）0位不兼容":
                    {
                        // Same limit as the other buffered cases. The current chunk is dropped
                        // along with the buffer.
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // The marker is the KeyboardHelper.ETX value, turned into a string by
                        // adding "". The 5 characters after the first such marker in the buffer
                        // are the reading.
                        int startindex2 = receiveBuffer.IndexOf(KeyboardHelper.ETX + "");
                        if (startindex2 >= 0)
                        {
                            Log4NetService.NotesToFile3("宇恒5重量：" + receiveBuffer, electronicParam.ElecComLog);
                            if (receiveBuffer.Length - startindex2 - 1 >= 5)
                            {
                                weighttype = receiveBuffer.Substring(startindex2 + 1, 5);
                                Log4NetService.NotesToFile2("宇恒5重量：" + weighttype);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    // Example: "00500" after the marker parses to 500, which
                                    // becomes 0.5.
                                    weight = tempweight / 1000;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    // A non-numeric field clears the buffer, so a bad frame is not
                                    // read a second time.
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            if (balanceinput.IndexOf(KeyboardHelper.CR) <= 0)
                            {
                                balanceinput += "";
                            }
                            // The chunk is always appended when no marker is buffered yet.
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "其他5":
                case "其他5（18602009助听器/欧科林5S/医药锡）0位不兼容":
                    {
                        // Unlike most cases, the oversized buffer is cleared without a break. The
                        // current chunk then starts a new buffer through the freshBuffer step
                        // below.
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                        }
                        // When the buffer is empty or whitespace, the chunk becomes the buffer
                        // directly. The later append is then skipped so the chunk is not added
                        // twice.
                        bool freshBuffer = string.IsNullOrWhiteSpace(receiveBuffer);
                        if (freshBuffer)
                        {
                            receiveBuffer = balanceinput;
                        }
                        if (receiveBuffer.IndexOf("ozt=") >= 0)
                        {
                            // The slice starts at index 2 of the whole buffer, not at the "ozt="
                            // marker. The rest of the buffer is parsed and divided by 100.
                            weighttype = receiveBuffer.Substring(2);
                            Log4NetService.NotesToFile3("切换至g:" + weighttype, electronicParam.ElecComLog);
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight / 100;
                                result = 1;
                                receiveBuffer = "";
                            }
                            else
                            {
                                // Text that fails to parse still returns result 1, with weight 0,
                                // and clears the buffer.
                                weight = 0;
                                result = 1;
                                receiveBuffer = "";
                            }
                        }
                        else
                        {
                            if (balanceinput.IndexOf("ST") <= 0)
                            {
                                balanceinput += "";
                            }
                            // A chunk that already became the buffer above is not appended again.
                            if (!freshBuffer)
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                    }
                    break;
                case "宇环1（18602005XHC常熟伍华产）0位不兼容":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // The search is for " g" (space g). The 7 characters after that
                        // marker form the candidate, and the value is divided by 100.
                        int startindex2 = receiveBuffer.IndexOf(" g");
                        if (startindex2 >= 0)
                        {
                            // This length check ensures the 7-character Substring after the marker
                            // on the next line stays inside the buffer.
                            if (receiveBuffer.Length - startindex2 - 1 >= 8)
                            {
                                weighttype = receiveBuffer.Substring(startindex2 + 2, 7);
                                Log4NetService.NotesToFile3("宇环1重量：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    // Example: the 7 characters "0012345" after the marker parse
                                    // to 12345, and dividing by 100 gives 123.45.
                                    weight = tempweight / 100;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    // Parse failure is still reported as success, with weight 0.
                                    // Callers cannot tell this from a real zero reading by the
                                    // return value.
                                    weight = 0;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            // When "=" is absent or at index 0, a "g" is appended to the chunk
                            // before buffering. Example: a chunk ending in a space, such as "+
                            // 0012.3 ", becomes "+ 0012.3 g" and so contains the " g" marker the
                            // search looks for.
                            if (balanceinput.IndexOf("=") <= 0)
                            {
                                balanceinput += "g";
                            }
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "宇环2（18602006XHC（多慧-咖啡仪器））0位不兼容":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // The marker is the first space anywhere in the buffer. A leading space
                        // therefore starts the field at position 1.
                        int startindex2 = receiveBuffer.IndexOf(" ");
                        if (startindex2 >= 0)
                        {
                            // Needs 6 characters after the space. Example: space at 0 needs a
                            // buffer of at least 7 characters.
                            if (receiveBuffer.Length - startindex2 - 1 >= 6)
                            {
                                weighttype = receiveBuffer.Substring(startindex2 + 1, 6);
                                Log4NetService.NotesToFile3("宇环2重量：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    // Example: "012345" becomes 12.345. A non-numeric slice gives
                                    // weight 0 with result 1 on the next branch.
                                    weight = tempweight / 1000;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    weight = 0;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            if (balanceinput.IndexOf("ST") <= 0)
                            {
                                balanceinput += "";
                            }
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "宇环4（18602006XHC ACCULAB）0位不兼容":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // The 5 characters after the first "=" in the buffer are the reading in
                        // thousandths.
                        int startindex2 = receiveBuffer.IndexOf("=");
                        if (startindex2 >= 0)
                        {
                            if (receiveBuffer.Length - startindex2 - 1 >= 5)
                            {
                                weighttype = receiveBuffer.Substring(startindex2 + 1, 5);
                                Log4NetService.NotesToFile3("宇环4重量：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    // Example: "=01250" slices "01250", which becomes 1.25. Parse
                                    // failure below still returns 1 with weight 0.
                                    weight = tempweight / 1000;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    weight = 0;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            if (balanceinput.IndexOf("+") <= 0)
                            {
                                balanceinput += "";
                            }
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "宇环5（18602006XHC 马衡）0位不兼容":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // Same scheme as the previous case, but with a 6-character field after
                        // "=".
                        int startindex2 = receiveBuffer.IndexOf("=");
                        if (startindex2 >= 0)
                        {
                            if (receiveBuffer.Length - startindex2 - 1 >= 6)
                            {
                                weighttype = receiveBuffer.Substring(startindex2 + 1, 6);
                                Log4NetService.NotesToFile3("宇环5重量：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    // Example: "=012345" slices "012345", which becomes 12.345.
                                    weight = tempweight / 1000;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    weight = 0;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            if (balanceinput.IndexOf("ST") <= 0)
                            {
                                balanceinput += "";
                            }
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "宇浩01（18602007H银川临沂）0位不兼容":
                    {
                        // A frame needs "LB" somewhere and at least 11 characters. The length
                        // check keeps Substring(0, 11) in range.
                        if (receiveBuffer.IndexOf("LB") >= 0 && receiveBuffer.Length >= 11)
                        {
                            // In the SOH stabilize mode, a frame is stable if it contains "ST" or,
                            // failing that, the KeyboardHelper.ETX value. In the other mode, "US"
                            // must be present.
                            if (electronicParam.GetWeightStabilizeMode == KeyboardHelper.SOH)
                            {
                                int st1 = receiveBuffer.IndexOf("ST");
                                if (st1 < 0)
                                {
                                    st1 = receiveBuffer.IndexOf(KeyboardHelper.ETX + "");
                                }
                                if (st1 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            else
                            {
                                int st2 = receiveBuffer.IndexOf("US");
                                if (st2 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            if (laststabl)
                            {
                                weighttype = receiveBuffer.Substring(0, 11);
                                if (!string.IsNullOrWhiteSpace(weighttype))
                                {
                                    // Positions 4 to 9 of the first 11 characters are parsed
                                    // without scaling. Example: "012.34" there gives 12.34.
                                    weighttype = weighttype.Substring(4, 6);
                                    if (weighttype.Length == 6 && decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = tempweight;
                                        result = 1;
                                        Log4NetService.NotesToFile3("宇浩01重量：" + weight.ToString(), electronicParam.ElecComLog);
                                    }
                                }
                            }
                            // Every frame that passed the "LB" and length test is dropped after
                            // this, stable or not.
                            receiveBuffer = "";
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "宇浩02（18602008H熙太）0位不兼容":
                    {
                        // The buffer is replaced by the chunk on every call, so this model does
                        // not carry text between chunks.
                        receiveBuffer = balanceinput;
                        if (receiveBuffer.IndexOf("LB") >= 0)
                        {
                            // Everything before the first "ST" is the value in thousandths.
                            // Example: "12345ST...LB" slices "12345", which becomes 12.345. If
                            // "ST" is at index 0, the slice is empty and fails, so the 7-character
                            // fallback runs.
                            int endindex2 = receiveBuffer.IndexOf("ST");
                            if (endindex2 >= 0)
                            {
                                weighttype = receiveBuffer.Substring(0, endindex2);
                                Log4NetService.NotesToFile3("宇浩02重量：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    weight = tempweight / 1000;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else if (receiveBuffer.Length >= 7)
                                {
                                    // Fallback: the first 7 characters are tried. If they fail
                                    // too, weight 0 is returned with result 1.
                                    weighttype = receiveBuffer.Substring(0, 7);
                                    Log4NetService.NotesToFile3("宇浩02重量：" + weighttype, electronicParam.ElecComLog);
                                    if (decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = tempweight / 1000;
                                        result = 1;
                                        receiveBuffer = "";
                                    }
                                    else
                                    {
                                        weight = 0;
                                        result = 1;
                                        receiveBuffer = "";
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (balanceinput.IndexOf("ST") <= 0)
                            {
                                balanceinput += "";
                            }
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "宇路1":
                case "宇路1（18602010一口诀金色）0位不兼容":
                    {
                        // Only a chunk that contains a decimal point is used. Exactly 3 characters
                        // after the point are kept, and a chunk with fewer than 3 is skipped.
                        int pointindex = balanceinput.IndexOf(".");
                        if (pointindex >= 0 && balanceinput.Length - pointindex - 1 >= 3)
                        {
                            // Example: "  12.3456g" has its point at index 4 and becomes "
                            // 12.345". decimal.TryParse accepts the leading spaces by default, so
                            // this yields 12.345.
                            balanceinput = balanceinput.Substring(0, pointindex) + "." + balanceinput.Substring(pointindex + 1, 3);
                            Log4NetService.NotesToFile2("宇路1原始：" + balanceinput);
                            while (balanceinput.Substring(0, 1) == "" && balanceinput.Substring(1, 1) != ".")
                            {
                                balanceinput = balanceinput.Substring(1);
                            }
                            weighttype = balanceinput;
                            Log4NetService.NotesToFile2("宇路1重量：" + weighttype);
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight;
                                result = 1;
                            }
                        }
                    }
                    break;
                case "宇路2":
                case "宇路2（18602011一口诀金色）0位不兼容":
                    {
                        int index4 = balanceinput.IndexOf("");
                        if (index4 >= 0)
                        {
                            // Characters 1 to 7 are trimmed and reversed. Character 7 is then put
                            // in front, so the balance sends its digits in reverse order. Input
                            // shorter than 8 characters is skipped.
                            if (balanceinput.Length < 8)
                            {
                                break;
                            }
                            char[] reversechars = balanceinput.Substring(1, 7).Trim().ToCharArray();
                            Array.Reverse(reversechars);
                            weighttype = new string(reversechars);
                            // Example: chunk "@54.3210" gives "54.3210" reversed to "0123.45".
                            // Character 7 ('0') is put in front, giving "00123.45", which parses
                            // to 123.45.
                            weighttype = balanceinput.Substring(7, 1) + weighttype;
                            Log4NetService.NotesToFile2("宇路2重量：" + weighttype);
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight;
                                result = 1;
                            }
                        }
                    }
                    break;
                case "苏杰2":
                case "苏杰2（18602013安静进口ACCURIS0位RS432）0位不兼容":
                    {
                        // Only the current chunk is searched for the KeyboardHelper.STX value, and
                        // the 8 characters after it are read.
                        int p23 = balanceinput.IndexOf(KeyboardHelper.STX + "");
                        if (p23 >= 0 && balanceinput.Length - p23 - 1 >= 8)
                        {
                            weighttype = balanceinput.Substring(p23 + 1, 8);
                            char[] reversechars = weighttype.ToCharArray();
                            Array.Reverse(reversechars);
                            // After reversing, the first character is set aside as a sign position
                            // and removed below. Example: "05.2100X" reverses to "X0012.50", and
                            // dropping the first character leaves "0012.50", which is 12.50.
                            weighttype = new string(reversechars);
                            Log4NetService.NotesToFile2("苏杰2合格单号weighttype：" + weighttype);
                            decimal sign = 1;
                            if (weighttype.Substring(0, 1) == "")
                            {
                                sign = -1;
                            }
                            weighttype = weighttype.Substring(1);
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                // sign starts at 1 and is changed only by the check on the first
                                // reversed character.
                                weight = tempweight * sign;
                                result = 1;
                            }
                        }
                        // The buffer is replaced by this chunk on every call, whatever happened
                        // above.
                        receiveBuffer = balanceinput;
                    }
                    break;
                case "苏杰1":
                case "苏杰1（18602012苏杰）0位不兼容":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // Uses the last LF CR pair in the buffer, in that order, so the newest
                        // frame wins when several are buffered.
                        int p13 = receiveBuffer.LastIndexOf(lf + "" + cr);
                        if (p13 >= 0)
                        {
                            // Length - p13 >= 8 guarantees the 6 characters at p13 + 2 exist.
                            // Example: "\n\r012345" gives "012345", which becomes 12.345 after
                            // dividing by 1000 and rounding to 3 places.
                            if (receiveBuffer.Length - p13 >= 8)
                            {
                                weighttype = receiveBuffer.Substring(p13 + 2, 6);
                                Log4NetService.NotesToFile3("苏杰1合格单号weighttype：" + weighttype, electronicParam.ElecComLog);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    weight = Math.Round(tempweight / 1000, 3);
                                    result = 1;
                                    receiveBuffer = "";
                                }
                                else
                                {
                                    // Failed parses clear the buffer and also go to the general
                                    // log, unlike most cases, which only clear it.
                                    receiveBuffer = "";
                                    Log4NetService.NotesToFile("苏杰1重量解析失败：" + weighttype);
                                }
                            }
                            else
                            {
                                receiveBuffer += balanceinput;
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "苏杰3":
                case "苏杰3（18602014SA0位）":
                    {
                        if (receiveBuffer.Length >= 50)
                        {
                            receiveBuffer = "";
                            break;
                        }
                        // Once LF CR is in the buffer or this chunk, the chunk is appended first,
                        // and the frame is parsed when 8 characters follow the marker. The 8
                        // characters after the first LF CR in the buffer are the weight.
                        if ((receiveBuffer + balanceinput).IndexOf(lf + "" + cr) >= 0)
                        {
                            receiveBuffer += balanceinput;
                            int p3 = receiveBuffer.IndexOf(lf + "" + cr);
                            if (receiveBuffer.Length - p3 - 2 < 8)
                            {
                                // The appended chunk stays in the buffer, so the next call finds
                                // the marker again and re-checks the length.
                                break;
                            }
                            weighttype = receiveBuffer.Substring(p3 + 2, 8);
                            Log4NetService.NotesToFile3("苏杰3合格单号weighttype：" + weighttype, electronicParam.ElecComLog);
                            // When the 8 characters don't parse, the buffer is kept. It is then
                            // dropped only by the 50-character check on a later call.
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                if (electronicParam.WeightUnit == "" || electronicParam.WeightUnit == "")
                                {
                                    tempweight = Math.Round(tempweight / 1000, 3);
                                }
                                weight = tempweight;
                                // Example: 8 characters "0012.500" after the first LF CR parse to
                                // 12.5. That value may be divided by 1000 depending on the unit
                                // check above.
                                result = 1;
                                receiveBuffer = "";
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "苏杰4":
                case "苏杰4（18602015新版卓)0位不兼容":
                    {
                        // The first 4 characters of the buffer are parsed, so the frame must begin
                        // at the start of the buffer. The buffer is cleared once the field is
                        // read, whether or not it parses.
                        int p4 = balanceinput.IndexOf(lf + "" + cr);
                        if (p4 >= 0)
                        {
                            receiveBuffer += balanceinput;
                            string weighttype3 = receiveBuffer.Substring(0, 4);
                            Log4NetService.NotesToFile2("苏杰3合格单号weighttype：" + weighttype3);
                            receiveBuffer = "";
                            if (decimal.TryParse(weighttype3, out tempweight))
                            {
                                if (electronicParam.WeightUnit == "" || electronicParam.WeightUnit == "")
                                {
                                    tempweight = Math.Round(tempweight / 1000, 3);
                                }
                                weight = tempweight;
                                result = 1;
                                receiveBuffer = "";
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "苏杰5":
                case "苏杰5（18602016NSA0位）0位不兼容":
                    {
                        // The LF CR pair must be in this chunk. The chunk is then added to the
                        // buffer, and the first 5 buffered characters are parsed. Example:
                        // "12345..." yields 12345 before any unit scaling.
                        int p5 = balanceinput.IndexOf(lf + "" + cr);
                        if (p5 >= 0)
                        {
                            receiveBuffer += balanceinput;
                            string weighttype4 = receiveBuffer.Substring(0, 5);
                            Log4NetService.NotesToFile2("苏杰5合格单号weighttype：" + weighttype4);
                            // Cleared before parsing, so a bad field is dropped, not retried.
                            receiveBuffer = "";
                            if (decimal.TryParse(weighttype4, out tempweight))
                            {
                                if (electronicParam.WeightUnit == "" || electronicParam.WeightUnit == "")
                                {
                                    tempweight = Math.Round(tempweight / 1000, 3);
                                }
                                weight = tempweight;
                                result = 1;
                                receiveBuffer = "";
                            }
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "玉莲1":
                case "玉莲1（18602017玉莲）0位不兼容":
                    {
                        // The KeyboardHelper.STX value must be past index 0, since p14 > 0 is
                        // required. The digits before it, from index 1, are joined with the 3
                        // characters after it.
                        int p14 = balanceinput.IndexOf(KeyboardHelper.STX + "");
                        if (p14 > 0)
                        {
                            string weighttype5 = balanceinput.Substring(1, p14 - 1);
                            // Example: "+12" then STX then "345" gives p14 = 3. "12" and "345"
                            // join into "12345", which parses to 12345 with no point inserted.
                            weighttype5 += balanceinput.Substring(p14 + 1, 3);
                            Log4NetService.NotesToFile2("玉莲1合格单号weighttype：" + weighttype5);
                            if (decimal.TryParse(weighttype5, out tempweight))
                            {
                                weight = tempweight;
                                result = 1;
                            }
                        }
                    }
                    break;
                case "万钧1":
                case "万钧1（18602019万钧友特）0位不兼容":
                    {
                        int p19 = balanceinput.IndexOf("ST");
                        // WeightAuto is dereferenced only when "ST" is missing, and then it must
                        // not be null, or Contains throws.
                        if (p19 < 0 && electronicParam.WeightAuto.Contains("US"))
                            p19 = balanceinput.IndexOf("US");
                        if (p19 >= 0)
                        {
                            string weighttype9 = balanceinput.Substring(p19);
                            if (!string.IsNullOrWhiteSpace(weighttype9) && weighttype9.Length >= 14)
                            {
                                // The value comes from characters 6 to 13 counted from the ST or
                                // US marker. A chunk shorter than 14 characters from the marker
                                // is skipped.
                                weighttype9 = weighttype9.Substring(6, 8);
                                Log4NetService.NotesToFile2("万钧1合格单号weighttype：" + weighttype9);
                                // Example: "ST,GS,+0012.34g" has length 15. Characters 6 to 13
                                // from the marker are "+0012.34", which parses to 12.34.
                                if (weighttype9.Length == 8 && decimal.TryParse(weighttype9, out tempweight))
                                {
                                    weight = tempweight;
                                    result = 1;
                                }
                            }
                        }
                    }
                    break;
                case "金利2":
                case "金利2（18602021金利）":
                case "金利2（18602021金利浙后友特）0位不兼容":
                    {
                        // A frame needs "US" somewhere and at least 19 characters, which also
                        // keeps Substring(0, 17) in range. The test runs before the chunk is
                        // appended.
                        if (receiveBuffer.IndexOf("US") >= 0 && receiveBuffer.Length >= 19)
                        {
                            int p16;
                            // In the SOH mode, a frame is stable if it contains " g" or "kg".
                            // Otherwise it must contain "ST,NT,+".
                            if (electronicParam.GetWeightStabilizeMode == KeyboardHelper.SOH)
                            {
                                p16 = receiveBuffer.IndexOf(" g");
                                if (p16 < 0)
                                    p16 = receiveBuffer.IndexOf("kg");
                                if (p16 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            else
                            {
                                p16 = receiveBuffer.IndexOf("ST,NT,+");
                                if (p16 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }

                            if (laststabl)
                            {
                                weighttype = receiveBuffer.Substring(0, 17);
                                if (!string.IsNullOrWhiteSpace(weighttype))
                                {
                                    // Positions 6 to 13 of the first 17 characters are parsed
                                    // without scaling. Example: "+0012.34" gives 12.34.
                                    weighttype = weighttype.Substring(6, 8);
                                    if (weighttype.Length >= 6 && decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = tempweight;
                                        result = 1;
                                        Log4NetService.NotesToFile3("金利2合格单号weighttype：" + weight.ToString(), electronicParam.ElecComLog);
                                    }
                                }
                            }
                            // Every frame that met the "US" and length test is discarded after
                            // this, whether or not it was stable.
                            receiveBuffer = "";
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "健民":
                case "健民（18602022健民华汉荣药）0位不兼容":
                    {
                        // Complete once CR LF is buffered and there are at least 17 characters.
                        // The whole frame is logged before the stability check.
                        if (receiveBuffer.IndexOf(cr + "" + lf) >= 0 && receiveBuffer.Length >= 17)
                        {
                            Log4NetService.NotesToFile3("健民重量：" + receiveBuffer, electronicParam.ElecComLog);
                            // The SOH mode accepts "ST,GS,+" or "US,GS,+". The other mode accepts
                            // only "ST,GS,+".
                            if (electronicParam.GetWeightStabilizeMode == KeyboardHelper.SOH)
                            {
                                int p17 = receiveBuffer.IndexOf("ST,GS,+");
                                if (p17 < 0)
                                    p17 = receiveBuffer.IndexOf("US,GS,+");
                                if (p17 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            else
                            {
                                int p17 = receiveBuffer.IndexOf("ST,GS,+");
                                if (p17 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            if (laststabl)
                            {
                                weighttype = receiveBuffer.Substring(0, 16);
                                if (!string.IsNullOrWhiteSpace(weighttype))
                                {
                                    // Seven characters from position 6 are used. Example:
                                    // "ST,GS,+012.345g" gives "+012.34", which is 12.34.
                                    weighttype = weighttype.Substring(6, 7);
                                    if (weighttype.Length == 7 && decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = tempweight;
                                        result = 1;
                                    }
                                }
                            }
                            receiveBuffer = "";
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "达达":
                case "达达（18602023达达0位）0位不兼容":
                    {
                        // Same scheme as the previous case, but it needs 18 characters and reads
                        // an 8-character field.
                        if (receiveBuffer.IndexOf(cr + "" + lf) >= 0 && receiveBuffer.Length >= 18)
                        {
                            if (electronicParam.GetWeightStabilizeMode == KeyboardHelper.SOH)
                            {
                                int p17 = receiveBuffer.IndexOf("ST,GS,+");
                                if (p17 < 0)
                                    p17 = receiveBuffer.IndexOf("US,GS,+");
                                if (p17 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            else
                            {
                                int p17 = receiveBuffer.IndexOf("ST,GS,+");
                                if (p17 >= 0)
                                {
                                    laststabl = true;
                                }
                                else
                                {
                                    laststabl = false;
                                }
                            }
                            if (laststabl)
                            {
                                weighttype = receiveBuffer.Substring(0, 16);
                                if (!string.IsNullOrWhiteSpace(weighttype))
                                {
                                    // Example: "ST,GS,+012.345g" gives "+012.345", which is
                                    // 12.345.
                                    weighttype = weighttype.Substring(6, 8);
                                    if (weighttype.Length == 8 && decimal.TryParse(weighttype, out tempweight))
                                    {
                                        weight = tempweight;
                                        result = 1;
                                    }
                                }
                            }
                            receiveBuffer = "";
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "吉利友特":
                case "吉利友特（18602024吉利友特）0位不兼容":
                    {
                        // Works on this chunk alone, which must contain both the STX and ETX
                        // characters.
                        int p6 = balanceinput.IndexOf(stx + "");
                        if (p6 >= 0 && balanceinput.IndexOf(etx + "") >= 0)
                        {
                            weighttype = balanceinput.Substring(p6 + 1);
                            string[] pos = weighttype.Split(new Char[] { ',' });
                            if (pos.Length > 0)
                            {
                                // The text after STX is split on commas and only the first field
                                // is parsed. Example: STX + "12.34,g" + ETX gives "12.34", which
                                // is 12.34.
                                weighttype = pos[0];
                                Log4NetService.NotesToFile2("吉利友特合格单号weighttype：" + weighttype);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    weight = tempweight;
                                    result = 1;
                                    receiveBuffer = "";
                                }
                            }

                        }
                    }
                    break;
                case "极限星":
                case "极限星（18602025吉利友特的定制版）0位不兼容":
                    {
                        int p8 = balanceinput.IndexOf(stx + "");
                        if (p8 >= 0)
                        {
                            try
                            {
                                // Seven characters after STX are trimmed and parsed. A shorter
                                // tail makes Substring throw ArgumentOutOfRangeException.
                                weighttype = balanceinput.Substring(p8 + 1, 7).Trim();
                            }
                            catch
                            {
                                // The fallback "0.00g" does not parse because of its trailing
                                // letter, so a short chunk returns 0.
                                weighttype = "0.00g";
                            }
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight;
                                result = 1;
                                receiveBuffer = "";
                            }
                        }
                    }
                    break;
                case "艾冉谱1":
                case "艾冉谱1（18602026艾冉谱RS-232）0位不兼容":
                    {
                        // The ETX character in this chunk closes the frame. Until then chunks are
                        // only collected.
                        int p10 = balanceinput.IndexOf(etx + "");
                        if (p10 >= 0)
                        {
                            receiveBuffer += balanceinput;
                            // Positions 6 to 10 of the whole buffer are the reading in
                            // thousandths. A buffer under 11 characters yields an empty string,
                            // which fails to parse. Example: "ABCDEF12345" gives "12345", which is
                            // 12.345.
                            weighttype = receiveBuffer.Length >= 11 ? receiveBuffer.Substring(6, 5) : "";
                            Log4NetService.NotesToFile3("艾冉谱1-" + weighttype, electronicParam.ElecComLog);
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight / 1000;
                                result = 1;
                            }
                            // Text after ETX in this chunk becomes the new buffer, so the start of
                            // the next frame is kept.
                            receiveBuffer = balanceinput.Substring(p10 + 1);
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "艾冉谱2":
                case "艾冉谱2（18602027艾冉谱USB-232）0位不兼容":
                    {
                        int p11 = balanceinput.IndexOf(etx + "");
                        if (p11 >= 0)
                        {
                            receiveBuffer += balanceinput;
                            // Same slicing as the previous case. Example: a buffer whose positions
                            // 6 to 10 are "00750" gives 0.75.
                            weighttype = receiveBuffer.Length >= 11 ? receiveBuffer.Substring(6, 5) : "";
                            Log4NetService.NotesToFile3("艾冉谱2-" + weighttype, electronicParam.ElecComLog);
                            if (decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight / 1000;
                                result = 1;
                            }
                            // Keeps whatever followed ETX so the next frame starts from it.
                            receiveBuffer = balanceinput.Substring(p11 + 1);
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "新宇通2 别克AE":
                    {
                        int px = balanceinput.IndexOf(etx + "");
                        if (px >= 0)
                        {
                            receiveBuffer += balanceinput;
                            // Parsing also needs this chunk's character 4 to equal
                            // KeyboardHelper.SOH, with the chunk at least 5 and the buffer at
                            // least 11 characters long.
                            if (balanceinput.Length >= 5 && receiveBuffer.Length >= 11 && balanceinput.Substring(4, 1) == KeyboardHelper.SOH)
                            {
                                // Positions 6 to 10 of the buffer are used without scaling, unlike
                                // the two cases above, which divide by 1000.
                                weighttype = receiveBuffer.Substring(6, 5);
                                Log4NetService.NotesToFile2("新宇通2-" + weighttype);
                                if (decimal.TryParse(weighttype, out tempweight))
                                {
                                    weight = tempweight;
                                    result = 1;
                                }
                            }
                            // As above, only the text after ETX carries over to the next call.
                            receiveBuffer = balanceinput.Substring(px + 1);
                        }
                        else
                        {
                            receiveBuffer += balanceinput;
                        }
                    }
                    break;
                case "其他8":
                case "其他8（18602042 BX特殊）0位不兼容":
                    {
                        receiveBuffer = balanceinput;
                        // The chunk replaces the buffer, and it must contain "N" somewhere and
                        // have at least 10 characters.
                        int p18 = receiveBuffer.IndexOf("N");
                        if (p18 >= 0 && receiveBuffer.Length >= 10)
                        {
                            // Characters 2 to 9 are read, so position 1 is skipped. Example:
                            // "N+0012.345" gives "0012.345", which is 12.345.
                            weighttype = receiveBuffer.Substring(2, 8);
                            if (!string.IsNullOrWhiteSpace(weighttype) && weighttype.Length == 8 && decimal.TryParse(weighttype, out tempweight))
                            {
                                weight = tempweight;
                                result = 1;
                                Log4NetService.NotesToFile3("其他8重量：" + weight.ToString(), electronicParam.ElecComLog);
                            }
                        }
                        // The buffer is always cleared, so nothing from this model carries into
                        // the next call.
                        receiveBuffer = "";
                    }
                    break;
                default:
                    // Unknown labels return 0 with weight 0 and leave receiveBuffer as it was.
                    result = 0;
                    break;
            }

            // result is 1 only on the paths that set it. Every other path returns the initial 0.
            return result;
        }
    }
}
