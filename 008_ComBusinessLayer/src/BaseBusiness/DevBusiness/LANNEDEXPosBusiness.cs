/*
 * Drives a card payment terminal over a serial port: it opens and closes a port object kept in
 * CommBusiness, builds 23-byte command frames for a charge, a cancel and a 0x0D-type command,
 * writes them, and reads the terminal's replies. Each public operation resets
 * CommBusiness.LANNEDEXPayRet, sends its frame, then busy-waits until the receive handler stores a
 * new result or a time limit passes, returning whatever LANNEDEXPayRet holds at that moment. The
 * handler accumulates received bytes as uppercase hex text, and once a 27-byte reply is present it
 * checks the additive checksum and decodes result code, amount and sequence count.
 * OpenLANNEDEXPosDev must have succeeded first, since every command writes straight to the shared
 * port.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace ComBusinessLayer.BaseBusiness.DevBusiness
{
    /// <summary>
    /// The port and the result slot are static members of CommBusiness, so every instance shares
    /// one port and one result; only the hex buffers and timing ticks belong to the instance.
    /// </summary>
    public class LANNEDEXPosBusiness : IYSLPosBusiness
    {
        /// <summary>
        /// Port name and baud rate recorded by OpenLANNEDEXPosDev; they are used only when the port
        /// object is first built and in log text.
        /// </summary>
        private string sLANNEDEXPosPort = "NONE";//默认串口号为NONE
        private string sLANNEDEXPosBaud = "9600";
        /// <summary>
        /// sGlobalComRetHexStr collects hex text across DataReceived events; sAllGlobalComRetHexStr
        /// is the copy that gets parsed once "EB" appears in it.
        /// </summary>
        private string sGlobalComRetHexStr = "";
        private string sAllGlobalComRetHexStr = "";
        /// <summary>
        /// lastTicks is stamped just before a command is written, and both time-limit checks
        /// measure from it.
        /// </summary>
        private long elapsedTicks;
        private long lastTicks;
        public LANNEDEXPosBusiness()
        {
            
        }
        /// <summary>
        /// 初始化消费机串口
        /// 打开消费机串口
        /// </summary>
        /// <param name="sDevPort">端口</param>
        /// <param name="sDevBaud">波特率</param>
        /// <returns></returns>
        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            try
            {
                this.sLANNEDEXPosPort = sDevPort;
                this.sLANNEDEXPosBaud = sDevBaud;
                // The port object is built only when CommBusiness holds none, so later calls reuse
                // it and new port or baud values only change the fields and the log text.
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // int.Parse throws on a baud rate that is not a number. The exception is
                    // caught below and the method returns false.
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(this.sLANNEDEXPosPort, int.Parse(this.sLANNEDEXPosBaud), Parity.None, 8);
                    CommBusiness.LANNEDEXPosserialPort.Parity = Parity.None;
                    CommBusiness.LANNEDEXPosserialPort.DataBits = 8;
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen == false)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen==true)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + this.sLANNEDEXPosPort + "，波特率:" + this.sLANNEDEXPosBaud + " " + "操作成功");
                    //注册消费机的数据接收事件
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    // When the shared port is an ElecSerialPort, the handler is added through that
                    // type's DataReceived; otherwise through the port as it is declared.
                    if (elecPort != null) { elecPort.DataReceived += new SerialDataReceivedEventHandler(LANNEDEXPosserialPort_DataReceived); }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += new SerialDataReceivedEventHandler(LANNEDEXPosserialPort_DataReceived); }// 为串口的data received注册事件.
                    return true;
                }
                // Reached when Open returned without error but the port still does not report
                // itself open.
                return false;
            }
            catch (Exception ee)
            {
                Log4NetService.NotesToFile("初始化消费机串口出错：" + ee.Message);
                return false;
            }
        }
        /// <summary>
        /// 关闭消费机串口
        /// </summary>
        /// <returns></returns>
        public bool CloseLANNEDEXPosDev()
        {
            try
            {
                // With no port or a closed port there is nothing to do and the result is still
                // true; the port object stays in CommBusiness, so the next Open reopens it with
                // its first settings.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen==true)
                    {
                        if (CommBusiness.LANNEDEXPosserialPort.IsOpen==true)
                        {
                            // Unread reply bytes and unsent command bytes are dropped before the
                            // port closes.
                            CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                            CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                            CommBusiness.LANNEDEXPosserialPort.Close();
                        }
                    }
                }
                return true;
            }
            catch (Exception ee)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + ee.Message);
                return false;
            }
        }
        /// <summary>
        /// 消费机消费
        /// </summary>
        /// <param name="mAmount"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // The reset must happen before sending, because the wait loop stops as soon as the
            // stored result is no longer the reset one; without it, a result left from an earlier
            // operation could end the wait at once.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.LANNEDEXPayRet = this.LANNEDEXSendPay(mAmount);

            return (CommBusiness.LANNEDEXPayRet);
        }
        private bool isCheckPayRet()
        {
            // The charge and refund waits end when a reply sets iRetValue to 1, or once 2000 * 1000
            // ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay wait does.
            elapsedTicks = DateTime.Now.Ticks - lastTicks;

            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            Double elapsedTim = elapsedSpan.TotalMilliseconds;

            // 2000 * 1000 ms is 2,000,000 ms, roughly 33 minutes.
            return elapsedTim < 2000 * 1000;
        }
        /// <summary>
        /// 发送消费指令
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            //通过消费机串口向消费机发送扣款指令
            //根据消费机返回信息判断扣款是否成功
            //返回扣款是否成功

            List<string> li = new List<string>();
            
            //消费机串口发送扣款指令

            lastTicks = DateTime.Now.Ticks;
            // The command is written on the calling thread, and the empty loop below then spins on
            // this thread while the receive handler replaces CommBusiness.LANNEDEXPayRet.
            this.LANNEDEXSendPayCMD(mAmount);

            //等待检测消费机返回
            do
            {
            }
            while (this.isCheckPayRet() == true && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            // Every result the handler stores is built with 1 as its third argument while the
            // reset uses -1, so any parsed reply or handler error ends the wait; if the limit
            // passes first, the reset result is returned.
            return (CommBusiness.LANNEDEXPayRet);
        }
        private void LANNEDEXSendPayCMD(int mAmount)
        {
			// Frame layout: bytes 0-1 header FA 50, byte 2 opcode, byte 3 type code, bytes 4-16
			// reserved, bytes 17-20 amount low byte first, byte 21 checksum, byte 22 trailer EB.
			byte[] bytes = new byte[23];
			byte[] temp = new byte[18];
			int i = 0;
			byte chkByte = 0;
            // The amount becomes eight hex digits and is stored low byte first, e.g. 100 gives
            // "00000064", so bytes 17-20 are 64 00 00 00; a negative amount gives two's-complement
            // digits, e.g. -1 gives FFFFFFFF.
            string ss = mAmount.ToString("X8");
            {
                //消息头为2byte，固定值:0xfa50
                bytes[0] = 0xfa;
                bytes[1] = 0x50;
                //操作码为1byte，固定值:12
                bytes[2] = 0x12;
                //类型码为1byte，固定值:10
			    bytes[3] = 0x0a;
                //系统预留为13byte，固定为0x00
                for (int k = 0; k < 13; k++)
                {
				    bytes[4 + k] = 0x00;
                }
                //扣款金额为32bit,ssss 为 16 进制
                bytes[17] = byte.Parse(ss.Substring(6, 2), NumberStyles.HexNumber);
                bytes[18] = byte.Parse(ss.Substring(4, 2), NumberStyles.HexNumber);
                bytes[19] = byte.Parse(ss.Substring(2, 2), NumberStyles.HexNumber);
                bytes[20] = byte.Parse(ss.Substring(0, 2), NumberStyles.HexNumber);
                //校验字节为1byte
                for (i = 0; i < 18; i++)
                {
                    // The checksum covers the 18 bytes from the type code (byte 3) through the
                    // last amount byte (byte 20), leaving out header and opcode; for a charge of
                    // 100 it is 0x0A + 0x64 = 0x6E.
                    temp[i] = bytes[i + 3];
                }
                chkByte = CheckByADD(temp);
                bytes[21] = chkByte;
                //消息尾为1byte:0xeb
				bytes[22] = 0xeb;
                //消费机串口发送扣款指令
                CommBusiness.LANNEDEXPosserialPort.Write(bytes, 0, bytes.Length);
            }
        }
        /// <summary>
        /// 发送消费撤销命令
        /// </summary>
        private void LANNEDEXSendCancelPayCMD()
        {
			// The cancel frame carries no amount and bytes 4-20 are all zero, so the additive
			// checksum over bytes 3-20 is just the type code, which is why 0x0C is written
			// directly as byte 21.
			byte[] bytes = new byte[23];
            //消息头为2byte，固定值:0xfa50
            bytes[0] = 0xfa;
            bytes[1] = 0x50;
            //操作码为1byte，固定值:12
            bytes[2] = 0x12;
            //类型码为1byte，固定值:0x0c
			bytes[3] = 0x0c;
            //系统预留为17byte，固定为0x00
            for (int k = 0; k < 17; k++)
            {
				bytes[4 + k] = 0x00;
            }
            //校验字节为1byte
            bytes[21] = 0x0c;
            //消息尾为1byte:0xeb
			bytes[22] = 0xeb;
            //消费机串口发送撤销指令
            CommBusiness.LANNEDEXPosserialPort.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Byte addition wraps modulo 256, and the X8 text round trip takes back the same low byte,
        /// so the result is the sum modulo 256; e.g. 0xFA + 0x10 = 0x10A gives 0x0A, and an empty
        /// array gives 0.
        /// </summary>
        private byte CheckByADD(byte[] tmp)
        {
            byte chk = 0x00;
            foreach (byte tt in tmp)
            {
                chk = (byte)(chk + tt);
            }
            chk = Convert.ToByte(int.Parse(chk.ToString("X8").Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
            return (chk);
        }
        /// <summary>
        /// XOR of all bytes; an empty array gives 0.
        /// </summary>
        private byte CheckByXor(byte[] tmp)
        {
            byte chk = 0x00;
            if (tmp.Length > 0)
            {
                for (int i = 0; i < tmp.Length; i++)
                {
                    chk = (byte)(chk ^ tmp[i]);
                }
            }
            return (chk);
        }

        /// <summary>
        /// 取消消费
        /// </summary>
        /// <returns></returns>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // Reset before sending, for the same reason as in LANNEDEXPosPay.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.LANNEDEXPayRet = this.LANNEDEXSendCancelPay();

            return (CommBusiness.LANNEDEXPayRet);
        }
        /// <summary>
        /// A 2000 ms limit measured from lastTicks; only the cancel wait uses it.
        /// </summary>
        private bool isCheckPayRetLimitTime()
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;

            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            Double elapsedTim = elapsedSpan.TotalMilliseconds;

            if (elapsedTim < 2000)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 发送消费撤销命令
        /// </summary>
        /// <returns></returns>
        private BusunessResult LANNEDEXSendCancelPay()
        {
            // Stamped before the write, so the two-second limit includes the time spent writing.
            lastTicks = DateTime.Now.Ticks;

            List<string> li = new List<string>();
            this.LANNEDEXSendCancelPayCMD();

            //等待检测消费机返回
            do
            {
            }
            while (this.isCheckPayRetLimitTime() == true && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            // Returns within about two seconds, with the reset result if no reply was parsed by
            // then.
            return (CommBusiness.LANNEDEXPayRet);
        }
        /// <summary>
        /// 消费机圈存
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        public BusunessResult RetLANNEDEXPosPay(int mAmount)
        {
            // Same reset, send and wait pattern as LANNEDEXPosPay, with type code 0x0D and the
            // long time limit.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.LANNEDEXPayRet = this.LANNEDEXSendRetPay(mAmount);

            return (CommBusiness.LANNEDEXPayRet);
        }
        /// <summary>
        /// 发送圈存指令
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        private BusunessResult LANNEDEXSendRetPay(int mAmount)
        {
            List<string> li = new List<string>();
            //消费机串口发送圈存指令

            lastTicks = DateTime.Now.Ticks;
            this.LANNEDEXSendRetPayCMD(mAmount);

            //等待检测消费机返回
            do
            {
            }
            while (this.isCheckPayRet() == true && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            return (CommBusiness.LANNEDEXPayRet);
        }
        private void LANNEDEXSendRetPayCMD(int mAmount)
        {
			// Same frame layout as the charge command except the type code 0x0D; for an amount of
			// 100 the checksum is 0x0D + 0x64 = 0x71.
			byte[] bytes = new byte[23];
			byte[] temp = new byte[18];
			int i = 0;
			byte chkByte = 0;
            string ss = mAmount.ToString("X8");
            {
                //消息头为2byte，固定值:0xfa50
                bytes[0] = 0xfa;
                bytes[1] = 0x50;
                //操作码为1byte，固定值:12
                bytes[2] = 0x12;
                //类型码为1byte，固定值:0x0d
			    bytes[3] = 0x0d;
                //系统预留为13byte，固定为0x00
                for (int k = 0; k < 13; k++)
                {
				    bytes[4 + k] = 0x00;
                }
                //金额为32bit,ssss 为 16 进制
                bytes[17] = byte.Parse(ss.Substring(6, 2), NumberStyles.HexNumber);
                bytes[18] = byte.Parse(ss.Substring(4, 2), NumberStyles.HexNumber);
                bytes[19] = byte.Parse(ss.Substring(2, 2), NumberStyles.HexNumber);
                bytes[20] = byte.Parse(ss.Substring(0, 2), NumberStyles.HexNumber);
                //校验字节为1byte
                for (i = 0; i < 18; i++)
                {
                    temp[i] = bytes[i + 3];
                }
                chkByte = CheckByADD(temp);
                bytes[21] = chkByte;
                //消息尾为1byte:0xeb
				bytes[22] = 0xeb;
                //消费机串口发送圈存指令
                CommBusiness.LANNEDEXPosserialPort.Write(bytes, 0, bytes.Length);
            }
        }
        
        #region 消费机数据接收事件
        //数据接收事件
        private void LANNEDEXPosserialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only the bytes available at this moment are read, so one reply can arrive split
                // over several events; that is why the hex text is accumulated in a field.
                Byte[] str = new Byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];

                string str16 = "";

                CommBusiness.LANNEDEXPosserialPort.Read(str, 0, str.Length);

                Encoding ASCII = Encoding.Default;
                string codestr = ASCII.GetString(str);

                // An event that delivered no bytes returns here and leaves the buffer and result
                // untouched.
                if (str.Count() < 1)
                    return;

                foreach (byte f in str)
                {
                    // Each byte becomes two uppercase hex digits, so 0xFA becomes "FA" and every
                    // hex offset used below is twice the byte offset.
                    str16 += f.ToString("X2");
                }

                Log4NetService.NotesToFile("消费机串口返回十六进制字符串：" + str16);

                // When a charge command or a reply header appears, the buffer restarts with
                // this chunk.
                if (str16.Contains("FA50120A") || str16.Contains("FA50160A") || str16.Contains("FA50160C") || str16.Contains("FA50160D"))
                {
                    this.sGlobalComRetHexStr = "";

                }
                {
                    // The chunk is appended to the buffer.
                    this.sGlobalComRetHexStr += str16;

                    // Parsing waits until the text "EB" appears anywhere in the buffer; the buffer
                    // is not cleared after a parse, so later chunks without a header keep
                    // appending to it.
                    if (this.sGlobalComRetHexStr.Contains("EB"))
                    {
                        this.sAllGlobalComRetHexStr = this.sGlobalComRetHexStr;

                        //消费扣款是否成功
                        if (this.sAllGlobalComRetHexStr.Contains("FA50160A"))
                        {
                            // 0x36 hex characters is 54, which is 27 bytes. Anything shorter or
                            // longer is ignored here, and LANNEDEXPayRet is left as it was.
                            if (this.sAllGlobalComRetHexStr.Length == 0x36)
                            {
                                // Offsets below assume the header starts the buffer: hex 0-7
                                // header FA50160A, 8-9 result code, 34-41 amount (bytes 17-20),
                                // 42-49 count (bytes 21-24), 50-51 checksum (byte 25), 52-53
                                // trailer.
                                bool retBool = false;
                                int RetCode = new int();
                                //0表示扣款成功，其他根据具体参照“消费机返回代码一览表”
                                retBool=this.sAllGlobalComRetHexStr.Contains("FA50160A00");

                                // The result code is the byte right after the four header bytes,
                                // at hex offset 8.
                                RetCode = Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(8, 2), NumberStyles.HexNumber));

                                byte[] temp = new byte[22];
                                byte chkByte = 0;

                                // The checksum is recomputed over bytes 3-24 (hex offsets 6-49),
                                // type code through the last count byte, and compared with byte 25
                                // at hex offset 50.
                                for (int i = 0; i < 22; i++)
                                {
                                    temp[i] = Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(6 + 2 * i, 2), NumberStyles.HexNumber));
                                }
                                chkByte = CheckByADD(temp);

                                if (retBool && (chkByte == Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(50, 2), NumberStyles.HexNumber))))
                                {
                                    bool iRetValue = true;
                                    string sMessage = "扣款成功";

                                    var sPrePayProm = "";
                                    var sSeqno = "";
                                    int iPrePayProm = new int();
                                    int iSeqno = new int();
                                    List<string> li = new List<string>();

                                    //交易次数
                                    sSeqno = this.sAllGlobalComRetHexStr.Substring(48, 2) + this.sAllGlobalComRetHexStr.Substring(46, 2) + this.sAllGlobalComRetHexStr.Substring(44, 2) + this.sAllGlobalComRetHexStr.Substring(42, 2);
                                    // The count bytes arrive low byte first and are reversed
                                    // before parsing, e.g. "0B000000" becomes "0000000B", which is
                                    // 11; eight digits with the top bit set parse as a negative
                                    // int.
                                    iSeqno = Convert.ToInt32(int.Parse(sSeqno, NumberStyles.HexNumber));//前后互换
                                    sSeqno = iSeqno.ToString();//"0011"
                                    //扣款金额
                                    sPrePayProm = this.sAllGlobalComRetHexStr.Substring(40, 2) + this.sAllGlobalComRetHexStr.Substring(38, 2) + this.sAllGlobalComRetHexStr.Substring(36, 2) + this.sAllGlobalComRetHexStr.Substring(34, 2);

                                    // The amount is decoded the same way, e.g. "64000000" at hex
                                    // 34-41 becomes "00000064", which is 100.
                                    iPrePayProm = Convert.ToInt32(int.Parse(sPrePayProm, NumberStyles.HexNumber));//前后互换
                                    sPrePayProm = iPrePayProm.ToString();//"0"

                                    // The caller gets the amount first and the count second, both
                                    // as decimal text.
                                    li.Add(sPrePayProm);
                                    li.Add(sSeqno);
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
                                }
                                else
                                {
                                    bool iRetValue = false;
                                    string sMessage = "";
                                    if(chkByte != Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(50, 2), NumberStyles.HexNumber)))
                                    {
                                        sMessage = "校验字节不正确";
                                    }
                                    else
                                    {
                                        // A checksum mismatch takes priority over the result code;
                                        // codes not listed here give the default message, and 0x01
                                        // gives an empty one.
                                        switch (RetCode)
                                        {
                                            case 0x01:
                                                sMessage = "";
                                                break;
                                            case 0x03:
                                                sMessage = "超过消费限额";
                                                break;
                                            case 0x04:
                                                sMessage = "交易未完成";
                                                break;
                                            case 0x05:
                                                sMessage = "卡已禁用";
                                                break;
                                            case 0x0a:
                                                sMessage = "卡已损坏";
                                                break;
                                            case 0x0e:
                                                sMessage = "余额不足";
                                                break;
                                            case 0x69:
                                                sMessage = "设备不可用";
                                                break;
                                            default:
                                                sMessage = "未知错误";
                                                break;
                                        }
                                    }
                                    List<string> li = new List<string>();
                                    // Failure results are also built with 1 as the third argument,
                                    // so they end the wait loop just as a success does.
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
                                    Log4NetService.NotesToFile("扣款失败：" + sMessage);
                                }
                            }
                        }

                        //撤销完成
                        if (this.sAllGlobalComRetHexStr.Contains("FA50160C"))
                        {
                            if (this.sAllGlobalComRetHexStr.Length == 0x36)
                            {
                                // For the cancel reply, only the checksum position is compared
                                // with the text "0C"; no result code is read and no sum is
                                // recomputed.
                                if (this.sAllGlobalComRetHexStr.Substring(50, 2) == "0C")
                                {
                                    bool iRetValue = true;
                                    string sMessage = "取消交易";
                                    List<string> li = new List<string>();
                                    li.Add("已经发送取消交易指令");
                                    li.Add("取消成功");
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
                                }
                                else
                                {
                                    bool iRetValue = false;
                                    string sMessage = "取消交易";
                                    List<string> li = new List<string>();
                                    li.Add("已经发送取消交易指令");
                                    li.Add("取消失败,校验位不正确");
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
                                }
                            }
                        }
                        //圈存完成
                        if (this.sAllGlobalComRetHexStr.Contains("FA50160D"))
                        {
                            // The 0x0D reply is checked with the same layout, zero-result test and
                            // checksum as the charge reply, but no result-code table is used on
                            // failure.
                            if (this.sAllGlobalComRetHexStr.Length == 0x36)
                            {
                                bool retBool = false;
                                //0表示成功
                                retBool = this.sAllGlobalComRetHexStr.Contains("FA50160D00");

                                byte[] temp = new byte[22];
                                byte chkByte = 0;

                                for (int i = 0; i < 22; i++)
                                {
                                    temp[i] = Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(6 + 2 * i, 2), NumberStyles.HexNumber));
                                }
                                chkByte = CheckByADD(temp);

                                if (retBool && (chkByte == Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(50, 2), NumberStyles.HexNumber))))
                                {
                                    bool iRetValue = true;
                                    string sMessage = "退款成功";

                                    var sPrePayProm = "";
                                    var sSeqno = "";
                                    int iPrePayProm = new int();
                                    int iSeqno = new int();
                                    List<string> li = new List<string>();

                                    //交易次数
                                    sSeqno = this.sAllGlobalComRetHexStr.Substring(48, 2) + this.sAllGlobalComRetHexStr.Substring(46, 2) + this.sAllGlobalComRetHexStr.Substring(44, 2) + this.sAllGlobalComRetHexStr.Substring(42, 2);
                                    iSeqno = Convert.ToInt32(int.Parse(sSeqno, NumberStyles.HexNumber));//前后互换
                                    sSeqno = iSeqno.ToString();//"0011"
                                    //金额
                                    sPrePayProm = this.sAllGlobalComRetHexStr.Substring(40, 2) + this.sAllGlobalComRetHexStr.Substring(38, 2) + this.sAllGlobalComRetHexStr.Substring(36, 2) + this.sAllGlobalComRetHexStr.Substring(34, 2);

                                    iPrePayProm = Convert.ToInt32(int.Parse(sPrePayProm, NumberStyles.HexNumber));//前后互换
                                    sPrePayProm = iPrePayProm.ToString();//"0"

                                    li.Add(sPrePayProm);
                                    li.Add(sSeqno);
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
                                }
                                else
                                {
                                    bool iRetValue = false;
                                    string sMessage = "";
                                    if (chkByte != Convert.ToByte(int.Parse(this.sAllGlobalComRetHexStr.Substring(50, 2), NumberStyles.HexNumber)))
                                    {
                                        sMessage = "校验字节不正确";
                                    }
                                    else
                                    {
                                        sMessage = "扣款失败";
                                    }
                                    List<string> li = new List<string>();
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
                                    Log4NetService.NotesToFile("扣款失败：" + sMessage);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //清空串口
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    if(CommBusiness.LANNEDEXPosserialPort.IsOpen==true)
                    {
                        // Pending port bytes are dropped here, but the accumulated hex buffer is
                        // kept.
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                    }
                }
                Log4NetService.NotesToFile("分解消费机串口数据异常:" + ex.Message);
                bool iRetValue = false;
                string sMessage = "分解消费机串口数据异常:" + ex.Message;
                List<string> li = new List<string>();
                // The failure result carries 1 as its third argument, so it also ends any wait in
                // progress.
                CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sMessage, 1, li);
            }
        }
        #endregion



        /// <summary>
        /// Has an empty body; calling it has no effect.
        /// </summary>
        public void PayQry()
        {
        }
    }
}
