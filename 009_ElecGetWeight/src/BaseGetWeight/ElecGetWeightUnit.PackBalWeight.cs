/*
 * Decodes weight readings from electronic scales whose bytes arrive as hexadecimal text, choosing
 * one of several frame layouts by the value of CurrentElecComType. Each call either restarts or
 * appends to the ReceiveHexBuffer kept between calls and waits until enough characters have
 * gathered. It then finds a marker, turns fixed pairs of hex characters into bytes, and reads
 * those bytes either as decimal text or as a binary integer. The weight comes back through the out
 * parameter. The int result tells the caller whether a reading is ready: 0 for not yet, 1 for a
 * finished reading, and 2 in two branches for a reading not flagged as stable. Because the buffer
 * persists, chunks must be fed in arrival order, and exceptions are logged and turned into
 * whatever status had been reached.
 */
using System;
using ElecGetWeight.IBaseGetWeight;
using SeviceLayer;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {

        /// <summary>
        /// Parsing is driven by balancehexstr. It must hold two hex characters per byte with no
        /// separators, because every offset below counts characters and every marker is an
        /// uppercase literal that a lowercase chunk would not match. When CurrentElecComType
        /// matches none of the names tested below, every branch is skipped and the method returns 0
        /// with weight 0.
        /// </summary>
        public int GetPackBalWeight(string balancehexstr, byte[] balancebyte, out decimal weight)
        {
            // Starting at zero means every early "need more data" return hands back a zero weight
            // unless the branch has already assigned one.
            weight = 0;
            // Status code returned to the caller: 0 means keep feeding chunks, 1 means weight
            // holds a reading (possibly zero after a parse failure), and 2 means a reading that
            // the frame did not mark as stable.
            int IsReceiveSuccess = 0;
            string str = "";
            // Stability flag for the branches that read it. In most of them,
            // ScaleConfig.GetWeightStabilizeMode equal to "1" forces it true.
            bool iswend = false;
            // Holds the five weight bytes for the 酷驼电子计价 layout before they are decoded as text.
            byte[] packbtchbyte = new byte[5];
            string withpackbtchdata = "";
            // Character index of the located frame marker. Divide by two to get the byte position,
            // since each byte takes two characters.
            int n = 0;
            // Character positions of markers, used by the branches that search for two different
            // markers in the same buffer.
            int packdataindex = 0;
            int packbtchindex = 0;
            string hexstr = balancehexstr;
            string withpackdata = "";
            // Two-character byte values read after a weight field. They pick between scaling or
            // keeping the raw value, or between a positive and a negated weight.
            string balancecmdcode = "";
            string balancecmdnumcode = "";
            byte[] dzjf;//电子计价
            // Any byte.Parse on a non-hex pair or any Substring past the end throws, and control
            // drops to the catch at the bottom instead of returning a partial status.
            try
            {
                #region 酷驼电子计价

                if (CurrentElecComType == "酷驼电子计价")
                {
                    // A chunk containing "02" starts a fresh frame and discards older text. The
                    // test is a plain text search, so a pair ending in '0' followed by a pair
                    // starting with '2', as in "2022", also matches.
                    if (hexstr.Contains("02"))
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    else
                    {
                        ReceiveHexBuffer += hexstr;
                    }
                    // Waits for at least 50 characters, that is 25 bytes, before decoding anything
                    // from this layout.
                    if (ReceiveHexBuffer.Length < 50)
                    {
                        return IsReceiveSuccess;
                    }
                    n = ReceiveHexBuffer.IndexOf("02");
                    // Skips 12 characters (six bytes counted from the marker's first byte) and
                    // takes the next 10 characters as five bytes. With the marker at character 0,
                    // this reads characters 12 to 21.
                    str = ReceiveHexBuffer.Substring(n + 12, 10);
                    packbtchbyte[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    packbtchbyte[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    packbtchbyte[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    packbtchbyte[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    packbtchbyte[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    // The five bytes are read as character codes. For example, hex "3030353030"
                    // yields the text "00500", which parses as 500.
                    string weightStr11 = System.Text.Encoding.Default.GetString(packbtchbyte);
                    if (decimal.TryParse(weightStr11, out weight))
                    {
                        // The parsed number is taken as thousandths and rounded to three places,
                        // so 500 becomes 0.500. When TryParse fails, weight is left at 0 and the
                        // status stays 0.
                        weight = Math.Round(weight / 1000m, 3);
                        IsReceiveSuccess = 1;
                    }
                    // The buffer is emptied after every decode attempt, so the next chunk must
                    // begin a new frame.
                    ReceiveHexBuffer = "";
                    return IsReceiveSuccess;
                }
                #endregion

                #region 顶尖电子计价
                if (CurrentElecComType == "顶尖电子计价")
                {
                    // Caps the buffer at 200 characters by discarding it before the append, so
                    // text that never contains a marker cannot grow without bound.
                    if (ReceiveHexBuffer.Length >= 200)
                    {
                        ReceiveHexBuffer = "";
                    }
                    ReceiveHexBuffer += hexstr;
                    // At least 16 characters (eight bytes) must be present before a frame can be
                    // examined.
                    if (ReceiveHexBuffer.Length < 16)
                    {
                        return IsReceiveSuccess;
                    }
                    // Once the minimum length is reached, the whole buffer is logged on every
                    // call, which records unmatched text as well as frames.
                    Log4NetService.NotesToFile3("#顶尖电子计价#data=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    // The marker is the three-byte sequence "02000F". The search starts at
                    // character 0 of the buffer.
                    n = ReceiveHexBuffer.IndexOf("02000F", 0);
                    // Without a marker, the call still reports a finished reading of zero but
                    // keeps the buffer, so later chunks append to it until the 200-character cap
                    // clears it.
                    if (n < 0)
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                        return IsReceiveSuccess;
                    }
                    // A full frame spans 16 characters from the marker: the three marker bytes
                    // plus five weight bytes.
                    if (ReceiveHexBuffer.Length < n + 16)
                    {
                        return IsReceiveSuccess;
                    }
                    // Takes 7 bytes starting one byte after the 02. They are the 00 byte, the 0F
                    // byte and the next 5 bytes; only those 5 are decoded as text.
                    str = ReceiveHexBuffer.Substring(n + 2, 14);

                    dzjf = new byte[7];
                    dzjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                    // Only bytes 2 to 6 of the seven-byte array become the weight text, so the 00
                    // and 0F bytes taken with the field are left out.
                    string weightStr13 = System.Text.Encoding.Default.GetString(dzjf, 2, 5);
                    // Unlike the 酷驼电子计价 layout, the parsed value is not divided by 1000. A text
                    // that fails to parse still returns status 1 with weight 0.
                    if (decimal.TryParse(weightStr13, out weight))
                    {
                        weight = weight * 1;
                        IsReceiveSuccess = 1;
                    }
                    else
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    // Drops everything up to the end of this frame and keeps any following text
                    // for the next call. With the marker at character 4, the buffer restarts at
                    // character 20.
                    ReceiveHexBuffer = ReceiveHexBuffer.Substring(n + 16);
                    return IsReceiveSuccess;
                }
                #endregion

                #region 精创TM03

                if (CurrentElecComType == "精创TM03")
                {
                    // When the buffer has reached 200 characters, it is emptied and status 1 with
                    // weight 0 is prepared. The code then goes on to append and test the new
                    // chunk, so a frame inside that chunk can still replace this result.
                    if (ReceiveHexBuffer.Length >= 200)
                    {
                        ReceiveHexBuffer = "";
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    ReceiveHexBuffer += hexstr;
                    // Requires 18 characters (nine bytes) before the marker search.
                    if (ReceiveHexBuffer.Length < 18)
                    {
                        return IsReceiveSuccess;
                    }
                    // Frames of this layout are located by the two-byte marker "025B". Without it,
                    // the call reports a zero reading and keeps the buffer.
                    n = ReceiveHexBuffer.IndexOf("025B");
                    if (n < 0)
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                        return IsReceiveSuccess;
                    }

                    if (ScaleConfig.GetWeightStabilizeMode == "1")
                    {
                        iswend = true;
                    }
                    else
                    {
                        iswend = true;
                    }

                    // The frame must extend 18 characters past the start of the marker.
                    if (ReceiveHexBuffer.Length < n + 18)
                    {
                        return IsReceiveSuccess;
                    }
                    // Reads 12 characters starting two characters after the marker start, so the
                    // six bytes begin with the marker's second byte.
                    str = ReceiveHexBuffer.Substring(n + 2, 12);

                    byte[] jctm03zjf = new byte[6];
                    jctm03zjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    jctm03zjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    jctm03zjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    jctm03zjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    jctm03zjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    jctm03zjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                    // Lowercase 'c' and 'k' characters are stripped before parsing so those
                    // letters do not stop decimal.TryParse. Uppercase forms are not removed.
                    string weightStr15 = System.Text.Encoding.Default.GetString(jctm03zjf).Replace("c", "").Replace("k", "");
                    decimal weight1;
                    // A stable reading is divided by 1000 and rounded to three places, so a field
                    // of 1250 becomes 1.250.
                    if (decimal.TryParse(weightStr15, out weight1))
                    {
                        if (iswend)
                        {
                            weight1 = Math.Round(weight1 / 1000m, 3);
                            weight = weight1;
                            IsReceiveSuccess = 1;
                        }
                        else
                        {
                            weight = weight1;
                        }
                    }
                    else
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    // The buffer is cleared after any decode attempt, which also drops text that
                    // arrived after the frame.
                    ReceiveHexBuffer = "";
                    return IsReceiveSuccess;
                }
                #endregion

                #region 精创V-PND07
                if (CurrentElecComType == "精创V-PND07")
                {
                    // Same 200-character cap as the layouts above, applied before appending the
                    // new chunk.
                    if (ReceiveHexBuffer.Length >= 200)
                    {
                        ReceiveHexBuffer = "";
                    }
                    ReceiveHexBuffer += hexstr;
                    // Needs 32 characters (16 bytes) before looking for the "550C" marker.
                    if (ReceiveHexBuffer.Length < 32)
                    {
                        return IsReceiveSuccess;
                    }
                    n = ReceiveHexBuffer.IndexOf("550C");
                    if (n < 0)
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                        return IsReceiveSuccess;
                    }

                    // With ScaleConfig.GetWeightStabilizeMode equal to "1", every frame of this
                    // layout is treated as stable.
                    if (ScaleConfig.GetWeightStabilizeMode == "1")
                    {
                        iswend = true;
                    }
                    else if (ReceiveHexBuffer.Substring(n + 2, 2) == "10")
                    {
                        iswend = true;
                    }
                    else
                    {
                        iswend = false;
                    }

                    // A complete frame covers 30 characters, that is 15 bytes, from the start of
                    // the marker.
                    if (ReceiveHexBuffer.Length < n + 30)
                    {
                        return IsReceiveSuccess;
                    }

                    // The weight field is seven bytes starting at byte offset 2 from the marker
                    // start, which is characters n+4 to n+17.
                    str = ReceiveHexBuffer.Substring(n + 4, 14);
                    byte[] v_pnd07zjf = new byte[7];
                    v_pnd07zjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                    string weightStr16 = System.Text.Encoding.Default.GetString(v_pnd07zjf);
                    // The two bytes right after the weight field, at byte offsets 9 and 10 from
                    // the marker, select the scaling below.
                    balancecmdcode = ReceiveHexBuffer.Substring(n + 18, 2);
                    balancecmdnumcode = ReceiveHexBuffer.Substring(n + 20, 2);
                    if (decimal.TryParse(weightStr16.Replace("c", "").Replace("k", ""), out weight))
                    {
                        if (iswend)
                        {
                            // When the code pair is C4, CA, C6 or CC followed by 00, the parsed
                            // value is kept as is. Any other pair divides it by 1000 and rounds to
                            // three places. For example, a field of 1500 with "C0" and "00" gives
                            // 1.500, while "C4" and "00" gives 1500.
                            if (!(balancecmdcode == "C4" && balancecmdnumcode == "00"))
                            {
                                if (!(balancecmdcode == "CA" && balancecmdnumcode == "00"))
                                {
                                    if (!(balancecmdcode == "C6" && balancecmdnumcode == "00"))
                                    {
                                        if (!(balancecmdcode == "CC" && balancecmdnumcode == "00"))
                                        {
                                            weight = Math.Round(weight / 1000m, 3);
                                        }
                                    }
                                }
                            }
                            weight = weight;
                            // Stable frames return 1.
                            IsReceiveSuccess = 1;
                        }
                        else
                        {
                            if (!(balancecmdcode == "C4" && balancecmdnumcode == "00"))
                            {
                                if (!(balancecmdcode == "CA" && balancecmdnumcode == "00"))
                                {
                                    if (!(balancecmdcode == "C6" && balancecmdnumcode == "00"))
                                    {
                                        if (!(balancecmdcode == "CC" && balancecmdnumcode == "00"))
                                        {
                                            weight = Math.Round(weight / 1000m, 3);
                                        }
                                    }
                                }
                            }
                            weight = weight;
                            // Unstable frames go through the same scaling but return 2, which lets
                            // the caller show the value without treating it as final.
                            IsReceiveSuccess = 2;
                        }

                    }
                    else
                    {
                        // An unparsable weight field yields status 1 with a zero weight, and the
                        // frame is still consumed below.
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    // Removes the 15-byte frame and everything before it, and keeps the remainder
                    // for the next call.
                    ReceiveHexBuffer = ReceiveHexBuffer.Substring(n + 30);
                    return IsReceiveSuccess;
                }
                #endregion

                #region 上虹
                if (CurrentElecComType == "上虹")
                {
                    ReceiveHexBuffer += hexstr;
                    if (n >= 0)
                    {
                        // At this point n still holds its initial 0, so the buffer becomes the
                        // current chunk alone. For a chunk longer than 6 characters, its first
                        // four and last two characters are dropped, so a 40-character chunk leaves
                        // characters 4 to 37.
                        if ((hexstr.Length - n - 6) > 0)
                        {
                            ReceiveHexBuffer = hexstr.Substring(n + 4, hexstr.Length - n - 6);
                        }
                        else
                        {
                            ReceiveHexBuffer = hexstr;
                        }
                    }
                    else
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    // The "3B4D54" marker must start at character 32 or later. A missing marker
                    // gives -1, so it also takes this early return.
                    n = ReceiveHexBuffer.IndexOf("3B4D54");
                    if (n < 32)
                    {
                        return IsReceiveSuccess;
                    }
                    // Since the marker starts at 32 or later and is six characters long, the
                    // buffer holds at least 38 characters, so taking the first 36 as the frame
                    // cannot run past the end.
                    withpackdata = ReceiveHexBuffer.Substring(0, 36);
                    if (ReceiveHexBuffer.Length > 36)
                    {
                        ReceiveHexBuffer = ReceiveHexBuffer.Substring(36);
                    }
                    else
                    {
                        ReceiveHexBuffer = "";
                    }
                    // With mode "1" every frame counts as stable. Otherwise byte 15 of the frame
                    // (characters 30 and 31) must be "5C".
                    if (ScaleConfig.GetWeightStabilizeMode == "1")
                    {
                        iswend = true;
                    }
                    else if (withpackdata.Substring(30, 2) == "5C")
                    {
                        iswend = true;
                    }
                    else
                    {
                        iswend = false;
                    }
                    if (withpackdata.Length < 36)
                    {
                        return IsReceiveSuccess;
                    }
                    // The first eight bytes of the frame are decoded as text, with lowercase 'c'
                    // and 'k' removed, and used without scaling.
                    str = withpackdata;
                    byte[] zjf = new byte[8];
                    zjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                    zjf[7] = byte.Parse(str.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                    string weightStr = System.Text.Encoding.Default.GetString(zjf).Replace("c", "").Replace("k", "");
                    if (decimal.TryParse(weightStr, out weight))
                    {
                        // Returns 1 for a stable frame and 2 for an unstable one. Both carry the
                        // parsed value unchanged.
                        if (iswend)
                        {
                            weight = weight;
                            IsReceiveSuccess = 1;
                            return IsReceiveSuccess;
                        }
                        else
                        {
                            weight = weight;
                            IsReceiveSuccess = 2;
                            return IsReceiveSuccess;
                        }
                    }
                    else
                    {
                        // A failed parse still returns status 1 with a zero weight.
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    return IsReceiveSuccess;
                }
                #endregion

                #region 耀华
                if (CurrentElecComType == "耀华")
                {
                    // A chunk containing "700A5002" restarts the buffer. Other chunks are
                    // appended.
                    if (hexstr.Contains("700A5002"))
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    else
                    {
                        ReceiveHexBuffer += hexstr;
                    }
                    // Waits for 32 characters before searching for the four-byte marker.
                    if (ReceiveHexBuffer.Length < 32)
                    {
                        return IsReceiveSuccess;
                    }
                    n = ReceiveHexBuffer.IndexOf("700A5002");
                    if (n < 0)
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                        return IsReceiveSuccess;
                    }

                    // ScaleConfig.GetWeightStabilizeMode equal to "1" makes every frame of this
                    // layout stable.
                    if (ScaleConfig.GetWeightStabilizeMode == "1")
                    {
                        iswend = true;
                    }
                    else if (ReceiveHexBuffer.Substring(n + 2, 2) == "18")
                    {
                        iswend = true;
                    }
                    else
                    {
                        iswend = false;
                    }

                    // The frame must have 30 characters from the marker start before the fields
                    // are read.
                    if (ReceiveHexBuffer.Length < n + 30)
                    {
                        return IsReceiveSuccess;
                    }

                    // Seven bytes are taken from byte offset 2 of the marker, so the first two of
                    // them are the marker's own "50" and "02" bytes.
                    str = ReceiveHexBuffer.Substring(n + 4, 14);
                    byte[] v_pnd07zjff = new byte[7];
                    v_pnd07zjff[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjff[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjff[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjff[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjff[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjff[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                    v_pnd07zjff[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                    string weightStr16 = System.Text.Encoding.Default.GetString(v_pnd07zjff);
                    // Code bytes at byte offsets 9 and 10 from the marker decide whether the value
                    // is scaled.
                    balancecmdcode = ReceiveHexBuffer.Substring(n + 18, 2);
                    balancecmdnumcode = ReceiveHexBuffer.Substring(n + 20, 2);
                    if (decimal.TryParse(weightStr16.Replace("c", "").Replace("k", ""), out weight))
                    {
                        if (iswend)
                        {
                            // The pairs 32/00, 18/00, 01/30 and 1A/00 keep the raw value, and any
                            // other pair divides by 1000 with rounding to three places. Only a
                            // stable frame returns 1. An unstable one leaves weight set but
                            // returns 0, so callers that check the status ignore it.
                            if (!(balancecmdcode == "32" && balancecmdnumcode == "00"))
                            {
                                if (!(balancecmdcode == "18" && balancecmdnumcode == "00"))
                                {
                                    if (!(balancecmdcode == "01" && balancecmdnumcode == "30"))
                                    {
                                        if (!(balancecmdcode == "1A" && balancecmdnumcode == "00"))
                                        {
                                            weight = Math.Round(weight / 1000m, 3);
                                        }
                                    }
                                }
                            }
                            IsReceiveSuccess = 1;
                        }
                        else
                        {
                            weight = weight;
                        }

                    }
                    else
                    {
                        // A field that does not parse gives status 1 and weight 0.
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    // Consumes the 15-byte frame, keeping any later characters in the buffer.
                    ReceiveHexBuffer = ReceiveHexBuffer.Substring(n + 30);
                    return IsReceiveSuccess;
                }
                #endregion

                #region 双星I型协议

                if (CurrentElecComType == "双星I型协议")
                {
                    // This layout caps its buffer at 100 characters instead of 200, again clearing
                    // before the append.
                    if (ReceiveHexBuffer.Length >= 100)
                    {
                        ReceiveHexBuffer = "";
                    }
                    ReceiveHexBuffer += hexstr;
                    // Nothing is decoded until 62 characters (31 bytes) have gathered.
                    if (ReceiveHexBuffer.Length < 62)
                    {
                        return IsReceiveSuccess;
                    }
                    // Frames start with the five-byte marker "5500020000". When it is missing, a
                    // zero reading is reported and the buffer is kept.
                    n = ReceiveHexBuffer.IndexOf("5500020000");
                    if (n < 0)
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                        return IsReceiveSuccess;
                    }
                    if (ReceiveHexBuffer.Length < n + 20)
                    {
                        return IsReceiveSuccess;
                    }
                    // The weight field is seven bytes starting at byte offset 2 from the marker
                    // start.
                    str = ReceiveHexBuffer.Substring(n + 4, 14);

                    dzjf = new byte[7];
                    dzjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                    dzjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);

                    // The decoded text is used without scaling. A failed parse yields status 1
                    // with zero.
                    if (decimal.TryParse(System.Text.Encoding.Default.GetString(dzjf), out weight))
                    {
                        weight = weight;
                        IsReceiveSuccess = 1;
                    }
                    else
                    {
                        weight = 0;
                        IsReceiveSuccess = 1;
                    }
                    // Removes 58 characters past the marker start, that is 29 bytes measured from
                    // the marker.
                    ReceiveHexBuffer = ReceiveHexBuffer.Substring(n + 58);
                    return IsReceiveSuccess;
                }

                #endregion

                #region 双星I型
                if (CurrentElecComType == "双星I型")
                {
                    // A chunk containing "550006" starts a fresh buffer. Other chunks are
                    // appended.
                    if (hexstr.Contains("550006"))
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    else
                    {
                        ReceiveHexBuffer += hexstr;
                    }
                    Log4NetService.NotesToFile3("SX1接收=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    ReceiveHexBuffer += hexstr;
                    // Decoding is attempted only once the buffer holds 62 characters.
                    if (ReceiveHexBuffer.Length >= 62)
                    {
                        // This layout looks for two markers. The weight is read after "550006",
                        // while the presence of "5500020000" decides stability.
                        packbtchindex = ReceiveHexBuffer.IndexOf("550006");
                        packdataindex = ReceiveHexBuffer.IndexOf("5500020000");
                        // Mode "1" forces a stable reading. Otherwise the second marker must be
                        // found past index 0, since a match at index 0 fails the > 0 test and
                        // counts as unstable.
                        if (ScaleConfig.GetWeightStabilizeMode == "1")
                        {
                            iswend = true;
                        }
                        else if (packdataindex > 0)
                        {
                            iswend = true;
                        }
                        else
                        {
                            iswend = false;
                        }
                        // Reading starts only when "550006" was found and at least 36 characters
                        // follow its start.
                        if (ReceiveHexBuffer.Length >= packbtchindex + 36 && packbtchindex >= 0)
                        {
                            try
                            {
                                // The weight field is seven bytes at byte offset 11 from the
                                // marker start, that is characters 22 to 35.
                                str = ReceiveHexBuffer.Substring(packbtchindex + 22, 14);
                                byte[] dzjf_fp = new byte[7];
                                dzjf_fp[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf_fp[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf_fp[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf_fp[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf_fp[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf_fp[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf_fp[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                                string weightStr17 = System.Text.Encoding.Default.GetString(dzjf_fp);
                                // The byte at offset 10 from the marker sets the sign. The value
                                // "00" maps to "01" and keeps the weight positive, and anything
                                // else maps to "30" and negates it.
                                if (ReceiveHexBuffer.Substring(packbtchindex + 20, 2) == "00")
                                {
                                    balancecmdcode = "01";
                                }
                                else
                                {
                                    balancecmdcode = "30";
                                }
                                if (decimal.TryParse(weightStr17, out weight))
                                {
                                    // Stable readings return 1, negated when the sign byte was not
                                    // 00. Unstable readings keep the parsed value but return 0.
                                    if (iswend)
                                    {
                                        if (balancecmdcode == "01")
                                        {
                                            weight = weight;
                                            IsReceiveSuccess = 1;
                                        }
                                        else
                                        {
                                            weight = Decimal.Zero - weight;
                                            IsReceiveSuccess = 1;
                                        }

                                    }
                                    else
                                    {
                                        weight = weight;
                                    }
                                }
                                else
                                {
                                    weight = 0;
                                    IsReceiveSuccess = 1;
                                }
                                ReceiveHexBuffer = "";
                            }
                            catch
                            {
                                weight = 0;
                                IsReceiveSuccess = 1;
                            }
                        }

                    }
                    // Any chunk containing "5500" empties the buffer before returning. So a frame
                    // whose first chunk contains that text has to be decoded within the same call.
                    if (hexstr.Contains("5500"))
                    {
                        ReceiveHexBuffer = "";
                    }
                    return IsReceiveSuccess;
                }
                #endregion

                #region 精创协议2
                if (CurrentElecComType == "精创协议2")
                {
                    // The buffer is capped at 50 characters by clearing it before the new chunk is
                    // added.
                    if (ReceiveHexBuffer.Length >= 50)
                    {
                        ReceiveHexBuffer = "";
                    }
                    ReceiveHexBuffer += hexstr;
                    Log4NetService.NotesToFile3("精创协议2接收=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    ReceiveHexBuffer += hexstr;
                    // At least 42 characters are needed before decoding.
                    if (ReceiveHexBuffer.Length >= 42)
                    {
                        // The long marker is used only to set iswend. A match at index 0 counts as
                        // not found because of the > 0 test.
                        packdataindex = ReceiveHexBuffer.IndexOf("55AA010D5F0B640000");
                        if (ScaleConfig.GetWeightStabilizeMode == "1")
                        {
                            iswend = true;
                        }
                        else if (packdataindex > 0)
                        {
                            iswend = true;
                        }
                        else
                        {
                            iswend = false;
                        }
                        if (ReceiveHexBuffer.Length >= 42)
                        {
                            try
                            {
                                // The weight field is read from the buffer start, not relative to
                                // the marker: seven bytes from byte offset 1, which is characters
                                // 2 to 15.
                                str = ReceiveHexBuffer.Substring(2, 14);

                                dzjf = new byte[7];
                                dzjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                                string weightStr17 = System.Text.Encoding.Default.GetString(dzjf);
                                // The first byte of the buffer sets the sign. "01" keeps the
                                // weight positive, and any other value negates it. Both cases
                                // return 1.
                                if (ReceiveHexBuffer.Substring(0, 2) == "01")
                                {
                                    balancecmdcode = "40";
                                }
                                else
                                {
                                    balancecmdcode = "01";
                                }
                                if (decimal.TryParse(weightStr17, out weight))
                                {
                                    if (balancecmdcode == "40")
                                    {
                                        weight = weight;
                                        IsReceiveSuccess = 1;
                                    }
                                    else
                                    {
                                        weight = Decimal.Zero - weight;
                                        IsReceiveSuccess = 1;
                                    }
                                }
                                else
                                {
                                    // A field that does not parse gives status 1 and weight 0.
                                    weight = 0;
                                    IsReceiveSuccess = 1;
                                }
                                ReceiveHexBuffer = "";
                            }
                            catch
                            {
                                weight = 0;
                                IsReceiveSuccess = 1;
                            }
                        }

                    }
                    // A chunk containing the long marker empties the buffer at the end of the
                    // call, whether or not a frame was decoded.
                    if (hexstr.Contains("55AA010D5F0B640000"))
                    {
                        ReceiveHexBuffer = "";
                    }
                    return IsReceiveSuccess;
                }

                #endregion

                #region 上向
                if (CurrentElecComType == "上向")
                {
                    // A chunk containing "55AA46" restarts the buffer. Other chunks are appended.
                    if (hexstr.Contains("55AA46"))
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    else
                    {
                        ReceiveHexBuffer += hexstr;
                    }
                    Log4NetService.NotesToFile3("上向接收=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    // Decoding waits for 36 characters. When the marker is absent at that point, a
                    // zero reading with status 1 is returned.
                    if (ReceiveHexBuffer.Length >= 36)
                    {
                        packdataindex = ReceiveHexBuffer.IndexOf("55AA46");
                        if (packdataindex < 0)
                        {
                            weight = 0;
                            IsReceiveSuccess = 1;
                        }
                        else if (ReceiveHexBuffer.Length >= packdataindex + 28)
                        {
                            try
                            {
                                // The weight field is seven bytes at byte offset 7 from the marker
                                // start.
                                str = ReceiveHexBuffer.Substring(packdataindex + 14, 14);

                                dzjf = new byte[7];
                                dzjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                                string weightStr17 = System.Text.Encoding.Default.GetString(dzjf);
                                // The byte at offset 6 from the marker sets the sign. "01" keeps
                                // the value positive, and anything else negates it.
                                if (ReceiveHexBuffer.Substring(packdataindex + 12, 2) == "01")
                                {
                                    balancecmdcode = "40";
                                }
                                else
                                {
                                    balancecmdcode = "01";
                                }
                                if (decimal.TryParse(weightStr17, out weight))
                                {
                                    if (balancecmdcode == "40")
                                    {
                                        weight = weight;
                                        IsReceiveSuccess = 1;
                                    }
                                    else
                                    {
                                        weight = Decimal.Zero - weight;
                                        IsReceiveSuccess = 1;
                                    }

                                }
                                else
                                {
                                    weight = 0;
                                    IsReceiveSuccess = 1;
                                }
                                ReceiveHexBuffer = "";
                            }
                            catch
                            {
                                weight = 0;
                                IsReceiveSuccess = 1;
                            }
                        }
                    }
                    // A chunk containing the marker empties the buffer on the way out, so a frame
                    // must complete within the call that delivered its marker.
                    if (hexstr.Contains("55AA46"))
                    {
                        ReceiveHexBuffer = "";
                    }
                    return IsReceiveSuccess;
                }

                #endregion

                #region 厉衡
                if (CurrentElecComType == "厉衡")
                {
                    // Only a chunk that begins with "01" restarts the buffer. A "01" elsewhere in
                    // a chunk does not.
                    if (hexstr.StartsWith("01"))
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    else
                    {
                        ReceiveHexBuffer += hexstr;
                    }
                    Log4NetService.NotesToFile3("厉衡接收=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    // At least 20 characters (ten bytes) must be present before the length byte is
                    // read.
                    if (ReceiveHexBuffer.Length < 20)
                    {
                        return IsReceiveSuccess;
                    }
                    // Byte 2 of the buffer is a byte count, and the frame needs that many bytes
                    // plus three leading bytes. A count of 0x07 requires 20 characters, and 0x0F
                    // requires 36.
                    int lihengWeightPatern = int.Parse(ReceiveHexBuffer.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    if (ReceiveHexBuffer.Length < (2 * lihengWeightPatern) + 6)
                    {
                        return IsReceiveSuccess;
                    }
                    // Frame type "82" at byte 3 has seven checked bytes, from the count byte
                    // through byte 8, followed by the check byte at byte 9.
                    if (ReceiveHexBuffer.Substring(6, 2) == "82")
                    {
                        dzjf = new byte[7];
                        dzjf[0] = ParseHexByte(ReceiveHexBuffer.Substring(4, 2));
                        dzjf[1] = ParseHexByte(ReceiveHexBuffer.Substring(6, 2));//0X82
                        dzjf[2] = ParseHexByte(ReceiveHexBuffer.Substring(8, 2));
                        dzjf[3] = ParseHexByte(ReceiveHexBuffer.Substring(10, 2));
                        dzjf[4] = ParseHexByte(ReceiveHexBuffer.Substring(12, 2));
                        dzjf[5] = ParseHexByte(ReceiveHexBuffer.Substring(14, 2));
                        dzjf[6] = ParseHexByte(ReceiveHexBuffer.Substring(16, 2));
                        byte bcc1 = ParseHexByte(ReceiveHexBuffer.Substring(18, 2));
                        // The checked bytes must match the check byte according to ComputeBcc. On
                        // a mismatch, the status stays 0 and the buffer is kept.
                        if (ComputeBcc(dzjf) == bcc1)
                        {
                            // The weight is the three-byte unsigned big-endian value at bytes 6 to
                            // 8, divided by 1000, and byte 5 equal to "01" negates it. For
                            // example, "0004D2" is 1234, which gives 1.234.
                            withpackbtchdata = ReceiveHexBuffer.Substring(12, 6);
                            if (ReceiveHexBuffer.Substring(10, 2) == "01")
                            {
                                weight = Decimal.Zero - ((decimal)int.Parse(withpackbtchdata, System.Globalization.NumberStyles.HexNumber) / 1000m);
                            }
                            else
                            {
                                weight = ((decimal)int.Parse(withpackbtchdata, System.Globalization.NumberStyles.HexNumber) / 1000m);
                            }
                            IsReceiveSuccess = 1;
                        }
                    }

                    // Frame type "8E" covers fifteen checked bytes, from byte 2 to byte 16, with
                    // the check byte at byte 17. The weight sits at the same place as in the "82"
                    // frame.
                    if (ReceiveHexBuffer.Substring(6, 2) == "8E")
                    {
                        if (ReceiveHexBuffer.Length < (2 * lihengWeightPatern) + 6)
                        {
                            return IsReceiveSuccess;
                        }
                        dzjf = new byte[15];
                        dzjf[0] = ParseHexByte(ReceiveHexBuffer.Substring(4, 2));
                        dzjf[1] = ParseHexByte(ReceiveHexBuffer.Substring(6, 2));
                        dzjf[2] = ParseHexByte(ReceiveHexBuffer.Substring(8, 2));
                        dzjf[3] = ParseHexByte(ReceiveHexBuffer.Substring(10, 2));
                        dzjf[4] = ParseHexByte(ReceiveHexBuffer.Substring(12, 2));
                        dzjf[5] = ParseHexByte(ReceiveHexBuffer.Substring(14, 2));
                        dzjf[6] = ParseHexByte(ReceiveHexBuffer.Substring(16, 2));
                        dzjf[7] = ParseHexByte(ReceiveHexBuffer.Substring(18, 2));
                        dzjf[8] = ParseHexByte(ReceiveHexBuffer.Substring(20, 2));
                        dzjf[9] = ParseHexByte(ReceiveHexBuffer.Substring(22, 2));
                        dzjf[10] = ParseHexByte(ReceiveHexBuffer.Substring(24, 2));
                        dzjf[11] = ParseHexByte(ReceiveHexBuffer.Substring(26, 2));
                        dzjf[12] = ParseHexByte(ReceiveHexBuffer.Substring(28, 2));
                        dzjf[13] = ParseHexByte(ReceiveHexBuffer.Substring(30, 2));
                        dzjf[14] = ParseHexByte(ReceiveHexBuffer.Substring(32, 2));
                        byte bcc1 = ParseHexByte(ReceiveHexBuffer.Substring(34, 2));
                        // A failed check returns status 0 without clearing the buffer.
                        if (ComputeBcc(dzjf) != bcc1)
                        {
                            return IsReceiveSuccess;
                        }
                        withpackbtchdata = ReceiveHexBuffer.Substring(12, 6);

                        if (ReceiveHexBuffer.Substring(10, 2) == "01")
                        {
                            weight = Decimal.Zero - ((decimal)int.Parse(withpackbtchdata, System.Globalization.NumberStyles.HexNumber) / 1000m);
                        }
                        else
                        {
                            weight = ((decimal)int.Parse(withpackbtchdata, System.Globalization.NumberStyles.HexNumber) / 1000m);
                        }
                        IsReceiveSuccess = 1;
                    }
                    // This layout never clears the buffer itself. It is replaced only when a later
                    // chunk begins with "01".
                    return IsReceiveSuccess;
                }
                #endregion

                #region 凯贝宣

                if (CurrentElecComType == "凯贝宣")
                {
                    // A chunk containing "2E202020" restarts the buffer. Other chunks are
                    // appended.
                    if (hexstr.Contains("2E202020"))
                    {
                        ReceiveHexBuffer = hexstr;
                    }
                    else
                    {
                        ReceiveHexBuffer += hexstr;
                    }
                    Log4NetService.NotesToFile3("凯贝宣接收=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    // At 36 characters the buffer is searched. Without the marker, the result is a
                    // zero reading with status 1.
                    if (ReceiveHexBuffer.Length >= 36)
                    {
                        packdataindex = ReceiveHexBuffer.IndexOf("2E202020");
                        if (packdataindex < 0)
                        {
                            weight = 0;
                            IsReceiveSuccess = 1;
                        }
                        else if (ReceiveHexBuffer.Length >= packdataindex + 20)
                        {
                            try
                            {
                                // The weight field starts at byte offset 3 from the marker start,
                                // so it begins with the marker's last byte.
                                str = ReceiveHexBuffer.Substring(packdataindex + 6, 14);
                                byte[] jbyzjf = new byte[7];
                                jbyzjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                jbyzjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                jbyzjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                jbyzjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                jbyzjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                                jbyzjf[5] = byte.Parse(str.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                                jbyzjf[6] = byte.Parse(str.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                                string weightStr22 = System.Text.Encoding.Default.GetString(jbyzjf);
                                // The parsed text is used without scaling. A failure gives weight
                                // 0 with status 1.
                                if (decimal.TryParse(weightStr22, out weight))
                                {
                                    IsReceiveSuccess = 1;
                                }
                                else
                                {
                                    weight = 0;
                                    IsReceiveSuccess = 1;
                                }
                                ReceiveHexBuffer = "";
                            }
                            catch
                            {
                                weight = 0;
                                IsReceiveSuccess = 1;
                            }
                        }
                    }
                    // A chunk containing "0300" empties the buffer after the decode attempt.
                    if (hexstr.Contains("0300"))
                    {
                        ReceiveHexBuffer = "";
                    }
                    return IsReceiveSuccess;
                }
                #endregion

                #region YS01协议

                if (CurrentElecComType == "YS01协议")
                {
                    // This layout always appends and relies on the "0D0A" marker to end a record.
                    ReceiveHexBuffer += hexstr;
                    Log4NetService.NotesToFile3("YS01协议接收=" + ReceiveHexBuffer, ScaleConfig.ElecComLog);
                    // Needs 42 characters before decoding. A buffer without the marker reports a
                    // zero reading with status 1.
                    if (ReceiveHexBuffer.Length >= 42)
                    {
                        packdataindex = ReceiveHexBuffer.IndexOf("0D0A");
                        if (packdataindex < 0)
                        {
                            weight = 0;
                            IsReceiveSuccess = 1;
                        }
                        else if (ReceiveHexBuffer.Length >= 42)
                        {
                            try
                            {
                                // The field is five bytes that start 40 characters (20 bytes)
                                // before the marker. For example, a marker at 44 gives characters
                                // 4 to 13. When the marker sits earlier than 40, the first five
                                // bytes of the buffer are used.
                                if (packdataindex >= 40)
                                {
                                    str = ReceiveHexBuffer.Substring(packdataindex - 40, 10);
                                }
                                else
                                {
                                    str = ReceiveHexBuffer.Substring(0, 10);
                                }
                                dzjf = new byte[5];
                                dzjf[0] = byte.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[1] = byte.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[2] = byte.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[3] = byte.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                                dzjf[4] = byte.Parse(str.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);

                                if (decimal.TryParse(System.Text.Encoding.Default.GetString(dzjf), out weight))
                                {
                                    // The value is divided by 1000 without rounding, so 12345
                                    // becomes 12.345.
                                    weight = weight / 1000m;
                                    IsReceiveSuccess = 1;
                                }
                                else
                                {
                                    weight = 0;
                                    IsReceiveSuccess = 1;
                                }
                                ReceiveHexBuffer = "";
                            }
                            catch
                            {
                                weight = 0;
                                IsReceiveSuccess = 1;
                            }
                        }
                    }
                    // A chunk containing "0D0A" empties the buffer after any decode attempt.
                    if (hexstr.Contains("0D0A"))
                    {
                        ReceiveHexBuffer = "";
                    }
                    return IsReceiveSuccess;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The method then returns the status reached
                // before the throw, which is 1 if a branch had already set it and otherwise 0.
                Log4NetService.NotesToFile("获取串口重量异常：" + ex.Message);
            }
            // Reached after the catch or when no branch matched CurrentElecComType. In the latter
            // case, it returns 0 with weight 0.
            return IsReceiveSuccess;
        }
    }
}
