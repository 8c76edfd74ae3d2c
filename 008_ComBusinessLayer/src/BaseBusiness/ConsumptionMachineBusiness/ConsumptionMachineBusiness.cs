/*
 * Speaks a framed binary serial protocol to consumption terminals. Each outgoing frame is AA 5A, a
 * two-byte length counting everything after it, a two-byte command code, BCD-packed digits and an
 * XOR check byte, and replies are read back the same way. A charge resets
 * CommBusiness.LANNEDEXPayRet, writes its frame, then spins until the receive handler or the
 * send's own catch stores a result whose iRetValue is 1; cancel and the status query only write
 * and leave their answers to that handler. Replies are rebuilt from serial chunks in a hex-string
 * buffer that restarts at each AA5A header, and the command code at bytes 4–5 picks the rule that
 * reads them. OpenLANNEDEXPosDev has to succeed first, since every send writes to
 * CommBusiness.LANNEDEXPosserialPort and only that call attaches the handler.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    /// <summary>
    /// Drives both terminal types over the one shared serial port. The type is picked by comparing
    /// CommBusiness.sysCashBoxScreenParam.LANNEDEXPosType with fixed names. Replies arrive on the
    /// DataReceived thread and are passed back through CommBusiness.LANNEDEXPayRet.
    /// </summary>
    public class ConsumptionMachineBusiness : IYSLPosBusiness
    {
        /// <summary>
        /// Hex text, two uppercase digits per byte, of the reply frame being assembled; written
        /// only by the receive handler and kept after a frame is handled, so a later chunk without
        /// a header is appended to it.
        /// </summary>
        string sGlobalComRetHexStr;
        private long elapsedTicks;
        /// <summary>
        /// Tick count taken just before a charge frame is written; isCheckPayRet measures the wait
        /// from it and leaves the difference in elapsedTicks.
        /// </summary>
        private long lastTicks;
        /// <summary>
        /// Writes a cancel frame and returns as soon as the write finishes, so success here only
        /// means the bytes went out. A matching reply is stored in CommBusiness.LANNEDEXPayRet by
        /// SerialPort_DataReceived with iRetValue 1, which also ends a charge wait running on
        /// another thread.
        /// </summary>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // Only the exact T12 name takes this branch; every other LANNEDEXPosType value gets
            // the shorter frame in the else branch.
            if(CommBusiness.sysCashBoxScreenParam.LANNEDEXPosType.Equals("海普天人脸消费机T12"))
            {
                #region 取消--海普天人脸消费机T12
                try
                {
                    // 11-byte T12 cancel frame: header, length, command code 0003, four BCD bytes
                    // of packet number and the check byte; tmp takes the nine bytes from the
                    // length onward for the XOR.
                    byte[] cmd = new byte[11];
                    byte[] tmp = new byte[9];
                    byte checkByte = 0x00;



                    int tmpRes = 0;
                    // Cancel refers to the packet number of the charge already sent. LANNEDEXSendPayCMD
                    // stores that number plus one, so one is taken off here again, never going
                    // below 0.
                    CommBusiness.iHaiPuTianPackNo = CommBusiness.GetConsumeOrderNo();
                    tmpRes = CommBusiness.GetConsumeOrderNo();
                    if (tmpRes >= 1)
                    {
                        tmpRes = tmpRes - 1;
                    }
                    // Left-pads to eight decimal digits so the four Substring calls below each get
                    // two; e.g. 42 becomes 00000042.
                    string lenStr = tmpRes.ToString();
                    int len = lenStr.Length;
                    if (len < 8)
                    {
                        for (int i = 0; i < 8 - len; i++)
                        {
                            lenStr = "0" + lenStr;
                        }
                    }

                    // Length 0x0007 counts the bytes after it: two command bytes, four packet
                    // bytes and the check byte.
                    cmd[0] = 0xAA;
                    cmd[1] = 0x5A;
                    cmd[2] = 0x00;
                    cmd[3] = 0x07;
                    cmd[4] = 0x00;
                    cmd[5] = 0x03;
                    // Each digit pair is parsed as hex, so its two decimal digits become the
                    // byte's two nibbles (packed BCD): 00000042 yields 00 00 00 42, and 0x42 is 66
                    // in decimal, not 42.
                    cmd[6] = Convert.ToByte(int.Parse(lenStr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[7] = Convert.ToByte(int.Parse(lenStr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[8] = Convert.ToByte(int.Parse(lenStr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[9] = Convert.ToByte(int.Parse(lenStr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));




                    //在数据包中取B2至B9 进行异或  B10
                    int j = 0;
                    // Copies cmd[2] through cmd[10]; cmd[10] is still zero here and XOR with zero
                    // changes nothing, so the check covers the length through the last packet
                    // byte. It must be stored only after this loop for that to hold.
                    for (int i = 2; i < cmd.Length; i++)
                    {
                        tmp[j] = cmd[i];
                        j++;
                    }
                    checkByte = CheckByXor(tmp);
                    cmd[10] = checkByte;

                    // Writes on the calling thread; a null port throws into the catch below, which
                    // logs and returns failure without touching LANNEDEXPayRet.
                    CommBusiness.LANNEDEXPosserialPort.Write(cmd, 0, 11);


                    return new BusunessResult(true, "请求成功");
                }
                catch (Exception ex)
                {
                    Log4NetService.ErrorLog("CancelConsumptionMachinePosPay 异常" + ex.Message);
                    return new BusunessResult(false, "请求出异常");
                }
                #endregion

            }
            else
            {
                #region 取消--来悦消费机版本
                try
                {
                    // The Laiyue cancel frame has no payload: length 0x0003 covers command code
                    // 0002 and the check byte, and the XOR runs over cmd[2] to cmd[6] while cmd[6]
                    // is still zero.
                    byte[] cmd = new byte[7];
                    byte[] tmp = new byte[5];
                    byte checkByte = 0x00;
                    cmd[0] = 0xAA;
                    cmd[1] = 0x5A;
                    cmd[2] = 0x00;
                    cmd[3] = 0x03;
                    cmd[4] = 0x00;
                    cmd[5] = 0x02;
                    int j = 0;
                    for (int i = 2; i < cmd.Length; i++)
                    {
                        tmp[j] = cmd[i];
                        j++;
                    }
                    checkByte = CheckByXor(tmp);
                    cmd[6] = checkByte;
                    // The handler accepts the answer to this frame only as exactly eight bytes
                    // with code 0002.
                    CommBusiness.LANNEDEXPosserialPort.Write(cmd, 0, 7);

                    return new BusunessResult(true, "请求成功");
                }
                catch (Exception ex)
                {
                    Log4NetService.ErrorLog("CancelConsumptionMachinePosPay 异常" + ex.Message);
                    return new BusunessResult(false, "请求出异常");
                }
                #endregion
            }
        }
        /// <summary>
        /// Runs a whole charge on the calling thread and blocks until a result arrives or the wait
        /// in LANNEDEXSendPay runs out; the returned object is the same one left in
        /// CommBusiness.LANNEDEXPayRet.
        /// </summary>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            bool bRet = false;
            string strRetMsg = string.Empty;
            List<string> listDetail = new List<string>();
            // Resetting to iRetValue -1 before sending matters: a result left at 1 by an earlier
            // charge or cancel would otherwise end the coming wait at once. If nothing answers in
            // time, this placeholder with success false is what the caller gets back.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(bRet, strRetMsg, -1, listDetail);
            
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);

            

            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// Blocks the calling thread until the receive handler stores a result with iRetValue 1, or
        /// until 2000 * 1000 ms have passed since the charge was sent, as HaiKangWeiShiPosBusiness's
        /// pay wait does.
        /// </summary>
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            List<string> sResultPay = new List<string>();
            // Taken before the write, so the time spent writing counts toward the timeout.
            lastTicks = DateTime.Now.Ticks;
            LANNEDEXSendPayCMD(mAmount);
            // Busy loop with no sleep: it keeps a core busy while reading a field the receive
            // thread replaces, and stops on the first iRetValue of 1, whether that result is a
            // payment success, a failure or a cancel reply.
            while (isCheckPayRet())
            {
                if (CommBusiness.LANNEDEXPayRet.iRetValue == 1)
                    break;
                continue;
            }
            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// Builds and writes the charge command. Errors are only logged, and the caller then waits
        /// on LANNEDEXPayRet as usual.
        /// </summary>
        private void LANNEDEXSendPayCMD(int mAmount)
        {
            // The T12 frame carries packet number, amount and a fixed four-byte field; any other
            // type name gets the Laiyue frame with amount and local time.
            if (CommBusiness.sysCashBoxScreenParam.LANNEDEXPosType.Equals("海普天人脸消费机T12"))
            {
                try
                {
                    byte[] cmd = new byte[19];
                    byte[] tmp = new byte[17];
                    byte checkByte = 0x00;
                    // Amount goes out as eight decimal digits in four BCD bytes. A negative value
                    // puts '-' into a digit pair, e.g. -1250 pads to 000-1250, which int.Parse
                    // with HexNumber rejects, so the catch reports failure and the wait ends.
                    string mtmp = mAmount.ToString();
                    int str = mtmp.Length;
                    if (str < 8)
                    {
                        for (int i = 0; i < 8 - str; i++)
                        {
                            mtmp = "0" + mtmp;
                        }
                    }
                    
                    /// 序号不足8位时 补足8位
                    CommBusiness.iHaiPuTianPackNo = CommBusiness.GetConsumeOrderNo();


                    // The packet number read just above goes into bytes 6–9 in the same BCD form.
                    string lenStr = CommBusiness.iHaiPuTianPackNo.ToString();
                    int len = lenStr.Length;
                    if (len < 8)
                    {
                        for (int i = 0; i <8 - len; i++)
                        {
                            lenStr = "0" + lenStr;
                        }
                    }
                    
                    // Sent as the fixed bytes 00 00 75 30 in cmd[14..17] through the same
                    // pair-as-hex conversion.
                    String time = "00007530";


                    DateTime dtime = System.DateTime.Now;
                    String subtime = dtime.ToString("yyyyMMddhhmmss");



                    cmd[0] = 0xAA;
                    cmd[1] = 0x5A;
                    cmd[2] = 0x00;
                    // Length 0x0F is 15: command code 0002, four packet bytes, four amount bytes,
                    // four fixed bytes and the check byte.
                    cmd[3] = 0x0F;
                    cmd[4] = 0x00;
                    cmd[5] = 0x02;
                    cmd[6] = Convert.ToByte(int.Parse(lenStr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[7] = Convert.ToByte(int.Parse(lenStr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[8] = Convert.ToByte(int.Parse(lenStr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[9] = Convert.ToByte(int.Parse(lenStr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
                    // For mAmount 1250 the padded text 00001250 gives bytes 00 00 12 50.
                    cmd[10] = Convert.ToByte(int.Parse(mtmp.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[11] = Convert.ToByte(int.Parse(mtmp.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[12] = Convert.ToByte(int.Parse(mtmp.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[13] = Convert.ToByte(int.Parse(mtmp.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[14] = Convert.ToByte(int.Parse(time.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[15] = Convert.ToByte(int.Parse(time.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[16] = Convert.ToByte(int.Parse(time.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[17] = Convert.ToByte(int.Parse(time.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));




                    //在数据包中取B2至B17进行异或  B18
                    int j = 0;
                    // cmd[18] is still zero while copied, so the check is the XOR of cmd[2]
                    // through cmd[17].
                    for (int i = 2; i < cmd.Length; i++)
                    {
                        tmp[j] = cmd[i];
                        j++;
                    }
                    checkByte = CheckByXor(tmp);
                    cmd[18] = checkByte;


                    String FYCMDHEX = "";
                    foreach (byte tt in cmd)
                    {
                        FYCMDHEX += tt.ToString("X2");
                    }

                    // The log divides by 100 to show 元, so mAmount is in hundredths: 1250 logs as
                    // 12.5.
                    Log4NetService.NotesToFile("向海普天人脸消费机T12发送扣款指令:" + FYCMDHEX + "；扣款金额" + (decimal.Parse(mAmount.ToString()) / 100).ToString() + "元： ");

                    // The number is bumped and saved before the write, so a failed write still
                    // advances it, while a failed UpdateParameter skips the write and goes to the
                    // catch.
                    CommBusiness.iHaiPuTianPackNo = CommBusiness.iHaiPuTianPackNo + 1;
                    t_bi_parameter_Model _Parameter = new t_bi_parameter_Model
                    (
                        CommBusiness.GetSID()
                        , CommBusiness.GetSPID()
                        , Constants.ConsumeOrderNo
                        , CommBusiness.iHaiPuTianPackNo.ToString()
                        , Constants.SYS_PARAMETER
                    );
                    ParamBusiness _ParamBusiness = new ParamBusiness();

                    _ParamBusiness.UpdateParameter(_Parameter);
                    CommBusiness.LANNEDEXPosserialPort.Write(cmd, 0, 19);
                }
                catch (Exception ex)
                {
                    Log4NetService.ErrorLog("ConsumptionMachinePosPay 异常:" + ex.Message);
                    // iRetValue 1 here lets LANNEDEXSendPay stop spinning at once instead of
                    // waiting out the timeout.
                    CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "请求出异常", 1);
                }

            }
            else
            {
                #region 消费机版本
                try
                {
                    byte[] cmd = new byte[17];
                    byte[] tmp = new byte[15];
                    byte checkByte = 0x00;
                    string mtmp = mAmount.ToString();
                    int str = mtmp.Length;
                    // This frame carries only six digits in three BCD bytes; e.g. 1250 becomes
                    // 001250 and bytes 00 12 50.
                    if (str < 6)
                    {
                        for (int i = 0; i < 6 - str; i++)
                        {
                            mtmp = "0" + mtmp;
                        }
                    }
                    //YYYYMMDDHHMMSS 14个字符代表 年 月 日 时 分 秒
                    DateTime dtime = System.DateTime.Now;
                    // HH gives a 24-hour clock; the 14 digits become seven BCD bytes in
                    // cmd[9..15], century first.
                    string subtime = dtime.ToString("yyyyMMddHHmmss");
                    cmd[0] = 0xAA;
                    cmd[1] = 0x5A;
                    cmd[2] = 0x00;
                    // Length 0x0D is 13: command code 0001, three amount bytes, seven time bytes
                    // and the check byte.
                    cmd[3] = 0x0D;
                    cmd[4] = 0x00;
                    cmd[5] = 0x01;
                    cmd[6] = Convert.ToByte(int.Parse(mtmp.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[7] = Convert.ToByte(int.Parse(mtmp.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[8] = Convert.ToByte(int.Parse(mtmp.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[9] = Convert.ToByte(int.Parse(subtime.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[10] = Convert.ToByte(int.Parse(subtime.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[11] = Convert.ToByte(int.Parse(subtime.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[12] = Convert.ToByte(int.Parse(subtime.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[13] = Convert.ToByte(int.Parse(subtime.Substring(8, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[14] = Convert.ToByte(int.Parse(subtime.Substring(10, 2), System.Globalization.NumberStyles.HexNumber));
                    cmd[15] = Convert.ToByte(int.Parse(subtime.Substring(12, 2), System.Globalization.NumberStyles.HexNumber));
                    //在数据包中取B2至B15进行异或  B16
                    int j = 0;
                    // Same XOR over cmd[2] to cmd[15], with cmd[16] still zero during the copy.
                    for (int i = 2; i < cmd.Length; i++)
                    {
                        tmp[j] = cmd[i];
                        j++;
                    }
                    checkByte = CheckByXor(tmp);
                    cmd[16] = checkByte;

                    String FYCMDHEX = "";
                    foreach (byte tt in cmd)
                    {
                        FYCMDHEX += tt.ToString("X2");
                    }

                    Log4NetService.NotesToFile("向消费机发送扣款指令:"+FYCMDHEX+ "；扣款金额"+(decimal.Parse(mAmount.ToString())/100).ToString() + "元： ");

                    // The handler reads the answer only as exactly 15 bytes with code 0001.
                    CommBusiness.LANNEDEXPosserialPort.Write(cmd, 0, 17);
                }
                catch (Exception ex)
                {
                    Log4NetService.ErrorLog("ConsumptionMachinePosPay 异常:" + ex.Message);
                    CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "请求出异常", 1);
                }
                #endregion
            }
        }
        private bool isCheckPayRet()
        {
            // True while less than 2000 * 1000 ms have passed since lastTicks, as
            // HaiKangWeiShiPosBusiness's pay wait; the loop in LANNEDEXSendPay also ends through iRetValue.
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan span = new TimeSpan(elapsedTicks);
            double ss = span.TotalMilliseconds;
            // 2000 * 1000 ms is 2,000,000 ms, about 33 minutes; TotalMilliseconds is derived from
            // 100 ns ticks.
            return ss < 2000 * 1000;
        }
        /// <summary>
        /// Creates the shared port on first use, opens it and attaches the receive handler; returns
        /// false after logging on any exception, or without logging if the port is still closed
        /// after Open.
        /// </summary>
        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            try
            {
                // Only a null port is built from the arguments; once it exists, later calls reuse
                // it and ignore the sDevPort and sDevBaud given then. A baud string int.Parse
                // rejects throws here and the method returns false.
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, int.Parse(sDevBaud), Parity.None, 8);

                }
                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // Subscribing through the ElecSerialPort-typed reference reaches that class's
                    // own DataReceived if it declares one; the else adds the same handler through
                    // the field's declared type.
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    if (elecPort != null) { elecPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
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
        /// Discards both buffers and closes the port but keeps the instance in CommBusiness, so
        /// OpenLANNEDEXPosDev can reopen it; returns true also when there is no port at all.
        /// </summary>
        public bool CloseLANNEDEXPosDev()
        {
            try
            {
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                    {
                        if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                        {
                            CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                            CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                            CommBusiness.LANNEDEXPosserialPort.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs on the serial port's event thread; each call handles one chunk, which may be part
        /// of a frame, a whole frame or more than one.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            // Reads only what BytesToRead reported at entry; bytes that arrive after that are left
            // for a later call.
            byte[] bRecData = new byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];
            string sTmpData = string.Empty;
            string sCheck = string.Empty;
            string sCTRL = string.Empty;

       
            CommBusiness.LANNEDEXPosserialPort.Read(bRecData, 0, bRecData.Length);
            string str = Encoding.Default.GetString(bRecData);

            // An empty read returns before the assembly buffer is touched.
            if (bRecData.Count() < 1)
            {
                return;
            }

            // Each byte becomes two uppercase hex digits, so byte k of a frame sits at characters
            // 2k and 2k+1; every offset below follows that rule.
            foreach (byte tt in bRecData)
            {
                sTmpData += tt.ToString("X2");
            }

            // Both branches assemble the same way; the type name only picks the log text, and a
            // name matching neither string is logged with the Haipu label yet parsed below by the
            // Laiyue rules.
            if (CommBusiness.sysCashBoxScreenParam.LANNEDEXPosType.Equals("来悦消费机"))
            {
                Log4NetService.NotesToFile("收到来悦消费机返回的十六进制字符串：" + sTmpData);
                // Like the T12 branch below, this type resets only on the full "AA5A" header.
                if (sTmpData.Contains("AA5A"))
                {
                    // A chunk holding AA5A anywhere starts a new frame and drops the old text; hex
                    // digits before the header in that same chunk stay in front of it.
                    sGlobalComRetHexStr = sTmpData;
                }
                else
                {
                    // Without a header the chunk is appended; on the first call the field is null,
                    // and C# concatenation treats null as empty, so the result is just the chunk.
                    sGlobalComRetHexStr = sGlobalComRetHexStr + sTmpData;
                }
            }
            else
            {
                Log4NetService.NotesToFile("收到海普天消费机返回的十六进制字符串：" + sTmpData);
                if (sTmpData.Contains("AA5A"))
                {
                    sGlobalComRetHexStr = sTmpData;
                }
                else
                {
                    sGlobalComRetHexStr = sGlobalComRetHexStr + sTmpData;
                }
            }


            
            // Characters 8–11 are bytes 4–5, the command code; until more than six bytes have
            // arrived sCTRL stays empty and none of the rules below match.
            if (sGlobalComRetHexStr.Length > 12)
            {
                sCTRL = sGlobalComRetHexStr.Substring(8, 4);

            }

            if (CommBusiness.sysCashBoxScreenParam.LANNEDEXPosType.Equals("海普天人脸消费机T12"))
            {
                #region 消费机版本
                // Status reply to PayQry: needs at least 20 bytes, and byte 6 of 01 sets
                // CommBusiness.IsPay, which nothing in this handler sets back to false. The T12
                // rules compare with >= and read no check byte.
                if (sGlobalComRetHexStr.Length >= 40 && sCTRL.Equals("0001"))//收到查询数据状态
                {
                    if (sGlobalComRetHexStr.Substring(12, 2) == "01")
                    {
                        CommBusiness.IsPay = true;
                        bool success = true;
                        string message = "状态正常";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                    else
                    {
                        bool success = false;
                        string message = "状态异常";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }

                }
                // Charge reply, code 0002, at least 18 bytes; 01 in byte 6 is the only success
                // value.
                if (sGlobalComRetHexStr.Length >= 36 && sCTRL.Equals("0002"))//直接告诉扣款状态
                {
                    if (sGlobalComRetHexStr.Substring(12, 2) == "01")
                    {
                        bool success = true;
                        string message = "扣款成功";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                    else
                    {
                        bool success = false;
                        string message = "扣款失败,其他原因消费失败";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                }
                // Cancel reply, code 0003, at least 11 bytes; both outcomes carry success false,
                // so a cancelled charge never reads as paid, and only the message tells them
                // apart.
                if (sGlobalComRetHexStr.Length >= 22 && sCTRL.Equals("0003"))//取消消费机消费响应
                {
                    if (sGlobalComRetHexStr.Substring(12, 2) == "01")
                    {
                        bool success = false;
                        string message = "取消交易成功";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                    else
                    {
                        bool success = false;
                        string message = "取消交易失败";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);

                    }
                }

                #endregion
            }
            else
            {
                #region 消费机版本
                // The Laiyue charge reply must be exactly 15 bytes (30 characters) with code 0001;
                // a longer or shorter buffer sets no result and the wait goes on.
                if (sGlobalComRetHexStr.Length == 30 && sCTRL.Equals("0001"))//收到查询数据状态
                {
                    byte[] tmp = new byte[12];
                    int j = 0;
                    // With length 30 the bound is 30 / 2 - 1 = 14, so bytes 2–13 fill the
                    // twelve-slot tmp: everything from the length field to just before the check
                    // byte.
                    for (int i = 2; i < (sGlobalComRetHexStr.Length / 2) - 1; i++)
                    {
                        tmp[j] = Convert.ToByte(int.Parse(sGlobalComRetHexStr.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber));
                        j++;
                    }
                    byte chk = CheckByXor(tmp);
                    // Byte 13 holds the result code and byte 14 the check byte; each branch below
                    // needs both a known code and a matching XOR.
                    string resultCode = sGlobalComRetHexStr.Substring(26, 2);
                    if (resultCode == "01" && Convert.ToByte(int.Parse(sGlobalComRetHexStr.Substring(28, 2), System.Globalization.NumberStyles.HexNumber)) == chk)
                    {
                        bool success = true;
                        string message = "扣款成功";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                    else if (resultCode == "02" && Convert.ToByte(int.Parse(sGlobalComRetHexStr.Substring(28, 2), System.Globalization.NumberStyles.HexNumber)) == chk)
                    {
                        bool success = false;
                        string message = "扣款失败,余额不足";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                    else if (resultCode == "03" && Convert.ToByte(int.Parse(sGlobalComRetHexStr.Substring(28, 2), System.Globalization.NumberStyles.HexNumber)) == chk)
                    {
                        bool success = false;
                        string message = "扣款失败,其他原因消费失败";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                    else
                    {
                        // Reached for an unknown code, or for any check mismatch even on codes
                        // 01–03.
                        bool success = false;
                        string message = "其他原因消费失败";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1);
                    }
                }
                // The Laiyue cancel reply must be exactly 8 bytes with code 0002.
                if (sGlobalComRetHexStr.Length == 16 && sCTRL.Equals("0002"))//取消交易响应
                {
                    byte[] tmp = new byte[5];
                    int j = 0;
                    // The bound is 16 / 2 - 1 = 7, so bytes 2–6 fill the five-slot tmp and byte 7
                    // is the check byte.
                    for (int i = 2; i < (sGlobalComRetHexStr.Length / 2) - 1; i++)
                    {
                        tmp[j] = Convert.ToByte(int.Parse(sGlobalComRetHexStr.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber));
                        j++;
                    }
                    byte chk = CheckByXor(tmp);
                    // Besides the check byte, the text must contain AA5A0004000255, that is length
                    // 0x0004, code 0x0002 and byte 6 equal to 0x55; both outcomes keep success
                    // false and differ only in the second detail line.
                    if (sGlobalComRetHexStr.Contains("AA5A0004000255") && Convert.ToByte(int.Parse(sGlobalComRetHexStr.Substring(14, 2), System.Globalization.NumberStyles.HexNumber)) == chk)
                    {
                        bool success = false;
                        string message = "取消交易";
                        List<string> listdetail = new List<string>();
                        listdetail.Add("已经发送取消交易指令");
                        listdetail.Add("取消成功");
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1,listdetail);
                    }
                    else
                    {
                        bool success = false;
                        string message = "取消交易";
                        List<string> listdetail = new List<string>();
                        listdetail.Add("已经发送取消交易指令");
                        listdetail.Add("取消失败,校验位不正确");
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(success, message, 1, listdetail);
                    }
                }

                #endregion
            }
        }
        /// <summary>
        /// Sums the bytes with wraparound modulo 256, e.g. F0 + 20 gives 10.
        /// </summary>
        private byte CheckByADD(byte[] tmp)
        {

            byte strADD = 0;
            foreach (byte tt in tmp)
            {
                strADD = (byte)(strADD + tt);
            }
            // Formatting to X8 and parsing the last two digits gives back the same byte: 0x10
            // prints as 00000010, and 10 parses back to 0x10.
            strADD = Convert.ToByte(int.Parse(strADD.ToString("X8").Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
            return strADD;
        }
        /// <summary>
        /// XOR of all bytes; an empty array gives 0, and the byte order does not change the result.
        /// </summary>
        private byte CheckByXor(byte[] tmp)
        {
            byte strXor = 0;

            foreach (byte tt in tmp)
            {
                strXor = (byte)(strXor ^ tt);
            }
            return strXor;
        }

        /// <summary>
        /// Sends the T12 status query, command code 0004, with the packet number of the charge last
        /// sent: LANNEDEXSendPayCMD leaves that number plus one in memory, so one is taken off, as
        /// the cancel does. Its reply comes back through the receive handler under code 0001.
        /// </summary>
        public void PayQry()
        {
            try
            {
                #region 海普天查询指令
                byte[] cmd = new byte[11];
                byte[] tmp = new byte[9];
                byte checkByte = 0x00;
                // Unlike the cancel, nothing keeps this at zero or above: with iHaiPuTianPackNo at
                // 0 the text is -1, padded to 000000-1, and the hex parse throws into the catch,
                // so no query is sent.
                string mtmp = (CommBusiness.iHaiPuTianPackNo - 1).ToString();
                int str = mtmp.Length;
                if (str < 8)
                {
                    for (int i = 0; i < 8 - str; i++)
                    {
                        mtmp = "0" + mtmp;
                    }
                }
                cmd[0] = 0xAA;
                cmd[1] = 0x5A;
                cmd[2] = 0x00;
                cmd[3] = 0x07;
                cmd[4] = 0x00;
                // Code 0004 frame built like the T12 cancel; this method checks no
                // LANNEDEXPosType, so it sends the T12 form for every type.
                cmd[5] = 0x04;
                cmd[6] = Convert.ToByte(int.Parse(mtmp.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                cmd[7] = Convert.ToByte(int.Parse(mtmp.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                cmd[8] = Convert.ToByte(int.Parse(mtmp.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                cmd[9] = Convert.ToByte(int.Parse(mtmp.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
                int j = 0;
                for (int i = 2; i < cmd.Length; i++)
                {
                    tmp[j] = cmd[i];
                    j++;
                }
                checkByte = CheckByXor(tmp);
                cmd[10] = checkByte;


                String FYCMDHEX = "";
                foreach (byte tt in cmd)
                {
                    FYCMDHEX += tt.ToString("X2");
                }
                Log4NetService.NotesToFile("向海普天人脸消费机T12发送查询指令:" + FYCMDHEX);

                // Neither resets LANNEDEXPayRet nor waits; the reply replaces that result whenever
                // it arrives.
                CommBusiness.LANNEDEXPosserialPort.Write(cmd, 0, 11);

                #endregion




            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller gets no sign that the query was not sent.
                Log4NetService.ErrorLog("ConsumptionMachinePayQry 异常:" + ex.Message);
            }
        }
    }
}
