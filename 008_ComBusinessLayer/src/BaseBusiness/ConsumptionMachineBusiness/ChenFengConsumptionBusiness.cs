/*
 * Sends payment, cancel and balance frames to a card terminal over the serial port held in
 * CommBusiness, and turns its replies into the shared CommBusiness.LANNEDEXPayRet result.
 * OpenLANNEDEXPosDev must run first, since it creates and opens the port and attaches
 * SerialPort_DataReceived. A payment clears the shared state, then rewrites one 42-byte frame
 * every second on the caller's thread. Meanwhile the receive handler, on the port's event thread,
 * rebuilds replies as a hex string and sets LANNEDEXPayRet and Canceldeal, which end the resend
 * and wait loops. Frames built here use STX 0x02, a length byte, data, an XOR check byte and ETX
 * 0x03.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using GalaSoft.MvvmLight.Messaging;

namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    /// <summary>
    /// Drives the terminal over the shared port in CommBusiness. Replies arrive on the SerialPort
    /// event thread and are handed back to the waiting caller only through CommBusiness.LANNEDEXPayRet
    /// and CommBusiness.Canceldeal.
    /// </summary>
    public class ChenFengConsumptionBusiness : IYSLPosBusiness
    {
        /// <summary>
        /// Start time for every wait window, in DateTime ticks. CancelLANNEDEXPosPay and
        /// LANNEDEXSendPay both overwrite it, so on one instance a cancel sent while a payment is
        /// waiting also restarts the payment's time limit.
        /// </summary>
        private long lastTicks = 0L;
        private long elapsedTicks = 0L;

        private bool consumerMachineState = false;
        /// <summary>
        /// Last balance parsed by the receive handler, kept as the raw integer; the handler divides
        /// it by 100 only for the log and message text.
        /// </summary>
        private int balance = 0;
        public Boolean CancelDeal { get; set; }

        /// <summary>
        /// 取消扣款
        /// </summary>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // Must be set before the frame is written, so that isCheckPayRetLimitTime measures its
            // two seconds from this send.
            this.lastTicks = DateTime.Now.Ticks;

            List<string> resultList = new List<string>();

            // LANNEDEXPayRet is not reset before this write. If it already carries iRetValue 1
            // from an earlier reply, the wait below ends on its first check and returns that
            // earlier result.
            LANNEDEXSendCancelPayCMD();

            // Busy-waits until the receive handler stores a result with iRetValue 1 or two seconds
            // pass. On timeout the caller gets whatever LANNEDEXPayRet held before.
            do
            {
            } while ((isCheckPayRetLimitTime()) && (CommBusiness.LANNEDEXPayRet.iRetValue != 1));

            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// 向消费机发取消扣款指令
        /// </summary>
        private void LANNEDEXSendCancelPayCMD()
        {
            // Same layout as the built frames: STX 0x02, LEN 0x02 counting the two data bytes 0xB1
            // 0x00, then their XOR (0xB1 ^ 0x00 = 0xB1) as the check byte, then ETX 0x03.
            byte[] tmp = new byte[6];
            string sHexStr = string.Empty;
            tmp[0] = 0x02;
            tmp[1] = 0x02;
            tmp[2] = 0xB1;
            tmp[3] = 0x00;
            tmp[4] = 0xB1;
            tmp[5] = 0x03;

            // Nothing here checks the port for null or open state, and nothing catches the
            // exception, so the failure leaves CancelLANNEDEXPosPay to its caller.
            CommBusiness.LANNEDEXPosserialPort.Write(tmp, 0, tmp.Length);

            foreach (var t in tmp)
            {
                // Each byte becomes two uppercase hex digits, for example 0xB1 gives "B1". The
                // string is used only for the log.
                sHexStr += t.ToString("X2");
            }

            Log4NetService.NotesToFile("向消费机发取消扣款指令：" + sHexStr);
        }
        private bool isCheckPayRetLimitTime()
        {
            // Ticks are 100-nanosecond units. For example, 15,000,000 elapsed ticks is 1500 ms, so
            // the method returns true.
            this.elapsedTicks = DateTime.Now.Ticks - this.lastTicks;
            TimeSpan ts = new TimeSpan(elapsedTicks);

            if (ts.TotalMilliseconds < 2000)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 关闭消费机
        /// </summary>
        public bool CloseLANNEDEXPosDev()
        {
            // Stays true when the port is null or already closed; only an exception makes it
            // false. The handler stays attached and the port object stays in CommBusiness for a
            // later open.
            bool value = true;
            try
            {
                if ((CommBusiness.LANNEDEXPosserialPort != null) && (CommBusiness.LANNEDEXPosserialPort.IsOpen) && (CommBusiness.LANNEDEXPosserialPort.IsOpen == true))
                {
                    // Pending input and untransmitted output are dropped, so no queued frame or
                    // unread reply outlives the close.
                    CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                    CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                    CommBusiness.LANNEDEXPosserialPort.Close();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + ex.Message);
                value = false;
            }

            return value;
        }
        private String sGlobalHexStr = "";
        /// <summary>
        /// Accumulates reply bytes as uppercase hex, two characters per byte, across DataReceived
        /// events, because one reply can arrive in several chunks.
        /// </summary>
        private String sGlobalComRetHexStr = "";
        /// <summary>
        /// 打开消费机
        /// </summary>
        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            try
            {
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // The port is created only on the first call and reused after that. A
                    // non-numeric baud makes Int32.Parse throw, and the catch turns that into
                    // false.
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, Int32.Parse(sDevBaud), Parity.None, 8);
                }

                if (CommBusiness.LANNEDEXPosserialPort.IsOpen == false)
                {
                    // If the port is missing or in use, Open throws; the catch logs it and returns
                    // false.
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }

                if (CommBusiness.LANNEDEXPosserialPort.IsOpen == true)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // The handler is attached only once the port reports open, so replies are
                    // parsed only from this point on.
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    if (elecPort != null) { elecPort.DataReceived += SerialPort_DataReceived; }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += SerialPort_DataReceived; }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("初始化消费机串口出错：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 支付查询
        /// </summary>
        public void PayQry()
        {
            // Only clears the shared CommBusiness.IsPay flag; nothing is sent to the terminal.
            CommBusiness.IsPay = false;
        }
        /// <summary>
        /// 消费机扣款
        /// </summary>
        /// <param name="mAmount">金额</param>
        /// <param name="billno">终端交易编号</param>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // Resetting the result first matters because the resend loop stops on
            // LANNEDEXPayRet.Success. A successful result left over from the last payment would
            // otherwise stop the new frame from ever being written.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, new List<string>());

            // LANNEDEXSendPay returns the shared field itself. The caller gets whatever the
            // handler or the catch stored last, or the reset value with iRetValue -1 if nothing
            // arrived before the time limit.
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount, billno);

            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// 向消费机发送要扣款的信息
        /// </summary>
        BusunessResult LANNEDEXSendPay(int mAmount, string billno = "")
        {
            var resultList = new List<String>();

            // Must be cleared before sending, because the resend loop stops on Canceldeal; a true
            // value left by an earlier declined card would stop the new frame from being written.
            CommBusiness.Canceldeal = false;
            // Both the resend loop and the wait below read isCheckPayRet, which measures from this
            // moment.
            this.lastTicks = DateTime.Now.Ticks;
            // Blocks until the resend loop ends. In this class, Success and Canceldeal are set
            // only together with iRetValue 1, and the catch also sets 1. So the wait below passes
            // at once unless the port was null.
            LANNEDEXSendPayCMD(mAmount, billno);

            do
            {
            } while ((isCheckPayRet()) && (CommBusiness.LANNEDEXPayRet.iRetValue != 1));

            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// 向消费机发生扣款指令
        /// </summary>
        /// <param name="mAmount">金额</param>
        /// <param name="billno">终端交易编号</param>
        private void LANNEDEXSendPayCMD(int mAmount, string billno = "")
        {
            try
            {
                byte[] tmp = new byte[42];
                byte[] tmpBuffer = new byte[39];

                String sDate = "";
                // Math.Abs(int.MinValue) throws OverflowException, which the catch turns into a
                // failed result.
                int i = Math.Abs(mAmount);

                // Decimal digits, padded to 12 and read two at a time as hex, become BCD bytes.
                // For example, 1234 gives "000000001234", which gives 00 00 00 00 12 34. An int
                // has at most ten digits, so the first pair is "00".
                sDate = i.ToString().PadLeft(12, '0');
                if (mAmount < 0)
                {
                    // For a negative amount, the fixed 0x80 takes the place of the first digit
                    // pair. For example, -500 gives A4 80 00 00 00 05 00.
                    tmpBuffer[0] = byte.Parse("A4", System.Globalization.NumberStyles.HexNumber);
                    tmpBuffer[1] = byte.Parse("80", System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    tmpBuffer[0] = byte.Parse("A2", System.Globalization.NumberStyles.HexNumber);
                    tmpBuffer[1] = byte.Parse(sDate.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                }

                tmpBuffer[2] = byte.Parse(sDate.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[3] = byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[4] = byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[5] = byte.Parse(sDate.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[6] = byte.Parse(sDate.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);

                // The bill number is padded on the right to 20 characters and packed two
                // characters per byte into 10 bytes. Only the first 20 characters are used.
                // Characters outside 0-9 and A-F make byte.Parse throw; no frame is sent, and the
                // catch stores a failed result so the wait in LANNEDEXSendPay ends.
                sDate = billno.PadRight(20, '0');
                tmpBuffer[7] = byte.Parse(sDate.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[8] = byte.Parse(sDate.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[9] = byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[10] = byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[11] = byte.Parse(sDate.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[12] = byte.Parse(sDate.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[13] = byte.Parse(sDate.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[14] = byte.Parse(sDate.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[15] = byte.Parse(sDate.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[16] = byte.Parse(sDate.Substring(18, 2), System.Globalization.NumberStyles.HexNumber);

                // MachNo is written as decimal text padded to ten characters. If it has more than
                // ten characters, only the first ten reach the frame.
                String sMachNo = CommBusiness.MachNo.ToString().PadLeft(10, '0');

                sDate = "";

                foreach (var t in sMachNo)
                {
                    // Each character code becomes two hex digits and is parsed back below, so
                    // bytes 17-26 hold the character codes. For example, MachNo 12 gives 0x30
                    // eight times, then 0x31 and 0x32.
                    sDate += ((int)t).ToString("X2");
                }

                tmpBuffer[17] = byte.Parse(sDate.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[18] = byte.Parse(sDate.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[19] = byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[20] = byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[21] = byte.Parse(sDate.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[22] = byte.Parse(sDate.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[23] = byte.Parse(sDate.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[24] = byte.Parse(sDate.Substring(14, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[25] = byte.Parse(sDate.Substring(16, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[26] = byte.Parse(sDate.Substring(18, 2), System.Globalization.NumberStyles.HexNumber);

                // Bytes 27-30 are the fixed values 00 00 00 62.
                sDate = "00000062";
                tmpBuffer[27] = byte.Parse(sDate.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[28] = byte.Parse(sDate.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[29] = byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[30] = byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

                // The 14-digit local time is packed as seven BCD bytes into 31-37; the digit pair
                // "45" becomes 0x45. The frame is built once, so every resend carries the same
                // stamp.
                sDate = DateTime.Now.ToString("yyyyMMddHHmmss");

                tmpBuffer[31] = byte.Parse(sDate.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[32] = byte.Parse(sDate.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[33] = byte.Parse(sDate.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[34] = byte.Parse(sDate.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[35] = byte.Parse(sDate.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[36] = byte.Parse(sDate.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[37] = byte.Parse(sDate.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);

                // Byte 38 is still 0 when the XOR runs, so the check byte covers data bytes 0-37
                // only.
                byte bccCode = CheckByXor(tmpBuffer);

                tmpBuffer[38] = bccCode;

                //STX
                tmp[0] = byte.Parse("02", System.Globalization.NumberStyles.HexNumber);

                //LEN
                tmp[1] = byte.Parse("26", System.Globalization.NumberStyles.HexNumber);

                //DATA
                for (int j = 0; j < tmpBuffer.Length; j++)
                {
                    // LEN 0x26 (38) counts the data bytes before the check byte. Adding STX, LEN,
                    // BCC and ETX gives 38 + 4 = 42 bytes, so data fills tmp[2..40] and ETX goes
                    // in tmp[41].
                    tmp[j + 2] = tmpBuffer[j];
                }

                //ETX
                tmp[41] = byte.Parse("03", System.Globalization.NumberStyles.HexNumber);

                int cnt = 0;

                // With no port, nothing is written and no failure is stored, so the wait in
                // LANNEDEXSendPay spins until a reply arrives or isCheckPayRet runs out.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // Rewrites the same frame once a second. The receive handler ends this loop by
                    // setting LANNEDEXPayRet.Success or Canceldeal; otherwise the calling thread
                    // stays here until a reply is parsed or isCheckPayRet runs out.
                    while (true)
                    {
                        // Only Success and Canceldeal are tested, not iRetValue. A code 01 reply
                        // sets iRetValue 1 but neither flag, so the frame keeps being resent. With
                        // a limit of 2,000,000 ms and a one-second sleep, that is about 2000
                        // writes.
                        if (CommBusiness.LANNEDEXPayRet.Success || CommBusiness.Canceldeal == true || !isCheckPayRet())
                        {
                            break;
                        }

                        // An exception from Write goes to the catch, which replaces whatever
                        // result the handler stored.
                        CommBusiness.LANNEDEXPosserialPort.Write(tmp, 0, tmp.Length);

                        String sHexStr = "";

                        foreach (var t in tmp)
                        {
                            sHexStr += (t).ToString("X2");
                        }

                        Log4NetService.NotesToFile("向消费机发扣款指令：" + sHexStr);
                        // A reply that arrives during the sleep is seen only at the next check, so
                        // the loop can run up to a second after the flag is set.
                        System.Threading.Thread.Sleep(1000);
                        cnt++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("ConsumptionMachinePosPay 异常:" + ex.Message);
                // The third argument sets iRetValue 1, which ends the wait in LANNEDEXSendPay with
                // Success false.
                CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "扣款指令发送失败", 1);
            }
        }
        /// <summary>
        /// 当串口有数据返回时进入到这个方法 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only the bytes already buffered when the event fires are read, so one reply may
                // come through several calls.
                Byte[] receivedData = new Byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];
                String sHexStr = "";

                CommBusiness.LANNEDEXPosserialPort.Read(receivedData, 0, receivedData.Length);

                //数据转成字符串
                string cRecived = Encoding.Default.GetString(receivedData);

                // An empty read returns before anything is appended or matched.
                if (receivedData.Count() < 1)
                {
                    return;
                }

                //数据转成16进制字符串
                foreach (var t in receivedData)
                {
                    sHexStr += (t).ToString("X2");
                }
                Log4NetService.NotesToFile("消费机返回十六进制字符串：" + sHexStr);
                // Completeness test: STX, LEN, BCC and ETX take 8 hex characters, and the data
                // takes LEN*2. For example, a 10-character reply with LEN 01 passes because 1*2 =
                // 10-8.
                if (sGlobalComRetHexStr.StartsWith("02") && sGlobalComRetHexStr.EndsWith("03"))
                {
                    if (Convert.ToInt32(sGlobalComRetHexStr.Substring(2, 2), 16) * 2 == sGlobalComRetHexStr.Length - 8)
                    {
                        Log4NetService.NotesToFile("完整的包" + sGlobalComRetHexStr);
                        // A frame that was already complete is dropped and the new chunk starts
                        // the buffer. A complete frame therefore stays until the next chunk, and
                        // is matched below in the event that completed it.
                        sGlobalComRetHexStr = sHexStr;
                    }
                    else
                    {
                        sGlobalComRetHexStr += sHexStr;
                    }
                }
                else
                {
                    // This branch only appends, so the buffer is cleared only through the branch
                    // above, after it holds a frame whose LEN matches.
                    sGlobalComRetHexStr += sHexStr;
                    Log4NetService.NotesToFile("拼接后的包" + sGlobalComRetHexStr);
                }
                //余额查询返回包长度为42位
                if (sGlobalComRetHexStr.Length == 42 && sGlobalComRetHexStr.StartsWith("021100"))
                {
                    String sCode = sGlobalComRetHexStr.Substring(4, 2);
                    if (sCode == "00")
                    {
                        // Characters 26-37 are reply bytes 13-18, read as one hex number. A value
                        // above int.MaxValue throws OverflowException into the catch. For example,
                        // "0000000003E8" gives 1000, which is shown as 10.
                        string balanceStr = sGlobalComRetHexStr.Substring(26, 12);
                        balance = Convert.ToInt32(balanceStr, 16);
                        decimal testbalance = Convert.ToDecimal(balance) / 100;
                        Log4NetService.NotesToFile("查询余额成功,当前余额为：" + testbalance.ToString());
                        // MvvmLight delivers this string to recipients registered for string
                        // messages with the token "QueryOrderState".
                        Messenger.Default.Send("当前余额：" + testbalance.ToString(), "QueryOrderState");
                    }
                    else
                    {
                        Log4NetService.NotesToFile("查询余额失败状态码为：" + sCode);
                    }
                }
                //扣款成功返回108位的16进制字符串
                if (sGlobalComRetHexStr.Length == 108)
                {
                    // 108 characters is 54 bytes, so the completeness test needs LEN 0x32 (50).
                    // The status is in characters 4-5; a reply of this length with any other
                    // status changes nothing.
                    if (sGlobalComRetHexStr.Substring(4, 2) == "00")
                    {
                        Boolean retvalue = true;
                        String sRetStr = "扣款成功";
                        // Characters 6-25 are the ten reply bytes after the status, kept as hex
                        // text in the result.
                        String sRetVal = sGlobalComRetHexStr.Substring(6, 20);

                        // iRetValue 1 releases the wait loops, and Success ends the resend loop in
                        // LANNEDEXSendPayCMD.
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sRetStr, 1, sRetVal);

                        Log4NetService.NotesToFile("扣款成功");
                    }
                }
                else if (sGlobalComRetHexStr.Length == 10 && sGlobalComRetHexStr.StartsWith("0201") && sGlobalComRetHexStr.EndsWith("03"))   //取消扣款命令返回码
                {
                    // A 10-character reply is five bytes: STX, LEN 01, code, BCC, ETX. Each code
                    // from 00 to 06 sets iRetValue 1 with Success false. All except 01 also set
                    // Canceldeal, which stops resending; other codes change nothing.
                    String sReMsg = String.Empty;

                    String sCode = sGlobalComRetHexStr.Substring(4, 2);
                    if (sCode == "00")
                    {
                        Boolean retvalue = false;

                        sReMsg = "取消扣款成功";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile("取消扣款成功");

                        CommBusiness.Canceldeal = true;
                    }
                    else if (sCode == "01")
                    {
                        Boolean retvalue = false;

                        sReMsg = "无卡";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile(sReMsg);
                    }
                    else if (sCode == "02")
                    {
                        Boolean retvalue = false;
                        sReMsg = "余额不足取消交易";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile(sReMsg);

                        CommBusiness.Canceldeal = true;
                    }
                    else if (sCode == "03")
                    {
                        Boolean retvalue = false;
                        sReMsg = "黑名单卡";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile(sReMsg);

                        CommBusiness.Canceldeal = true;
                    }
                    else if (sCode == "04")
                    {
                        Boolean retvalue = false;

                        sReMsg = "无效卡";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile(sReMsg);

                        CommBusiness.Canceldeal = true;
                    }
                    else if (sCode == "05")
                    {
                        Boolean retvalue = false;

                        sReMsg = "扣款失败";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile(sReMsg);

                        CommBusiness.Canceldeal = true;
                    }
                    else if (sCode == "06")
                    {
                        Boolean retvalue = false;

                        sReMsg = "其他错误__";

                        CommBusiness.LANNEDEXPayRet = new BusunessResult(retvalue, sReMsg, 1);

                        Log4NetService.NotesToFile(sReMsg);

                        CommBusiness.Canceldeal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Drops unread port bytes so a bad reply is not read again. sGlobalComRetHexStr
                // keeps its contents.
                if ((CommBusiness.LANNEDEXPosserialPort != null) && (CommBusiness.LANNEDEXPosserialPort.IsOpen == true))
                {
                    CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                    CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile("分解端口数据异常:" + ex.Message);
            }
        }
        /// <summary>
        /// 向消费机发查询余额指令
        /// </summary>
        private void QueryCardBalance()
        {
            // Builds 02 03 A3 00 00 A3 03, where LEN 03 counts the three data bytes and the check
            // byte is 0xA3 ^ 0x00 ^ 0x00 = 0xA3.
            byte[] tmp = new byte[7];
            byte[] tmpBuffer = new byte[3];
            if (tmp != null)
            {
                tmpBuffer[0] = byte.Parse("a3", System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[1] = byte.Parse("00", System.Globalization.NumberStyles.HexNumber);
                tmpBuffer[2] = byte.Parse("00", System.Globalization.NumberStyles.HexNumber);

                for (int i = 0; i < tmpBuffer.Length; i++)
                {
                    tmp[i + 2] = tmpBuffer[i];
                }

                //CheckCode
                byte bccCode = CheckByXor(tmpBuffer);

                //STX
                tmp[0] = byte.Parse("02", System.Globalization.NumberStyles.HexNumber);

                //LEN
                tmp[1] = byte.Parse("03", System.Globalization.NumberStyles.HexNumber);

                //BCC
                tmp[5] = bccCode;

                //ETX
                tmp[6] = byte.Parse("03", System.Globalization.NumberStyles.HexNumber);

                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // Sent once, with no resend and no wait. The handler updates balance only when
                    // a 42-character reply starting "021100" arrives.
                    CommBusiness.LANNEDEXPosserialPort.Write(tmp, 0, tmp.Length);

                    String sHexStr = "";

                    foreach (var t in tmp)
                    {
                        sHexStr += t.ToString("X2");
                    }

                    Log4NetService.NotesToFile("向消费机发查询余额指令：" + sHexStr);
                }
            }
        }
        /// <summary>
        /// Together the two branches return true whenever less than 2,000,000 ms (2000 s, about 33
        /// minutes) have passed since lastTicks. This is the limit for both the resend loop and the
        /// payment wait.
        /// </summary>
        private bool isCheckPayRet()
        {
            this.elapsedTicks = DateTime.Now.Ticks - this.lastTicks;
            TimeSpan ts = new TimeSpan(elapsedTicks);

            if (ts.TotalMilliseconds < 2000)
            {
                return true;
            }
            else
            {
                return ts.TotalMilliseconds < 2000 * 1000;
            }
        }
        /// <summary>
        /// 异或校验
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private byte CheckByXor(byte[] tmp)
        {
            // XORs every byte in the array, giving 0 for an empty one. For example, A3 00 00 gives
            // A3.
            byte i = 0;
            foreach (Byte t in tmp)
            {
                i ^= t;
            }

            return i;
        }
    }
}
