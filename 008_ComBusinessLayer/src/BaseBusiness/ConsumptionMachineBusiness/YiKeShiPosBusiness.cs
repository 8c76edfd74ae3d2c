/*
 * Drives a card payment terminal over a serial port by sending framed binary commands and parsing
 * the replies in the port's receive event. OpenLANNEDEXPosDev creates and opens the shared port in
 * CommBusiness, attaches SerialPort_DataReceived and sends a handshake. LANNEDEXPosPay sends a
 * charge and then polls the terminal once a second until the handler records an outcome, and
 * CancelLANNEDEXPosPay sends a cancel for the last charged bill number. Each outgoing frame has
 * header 0xBB, a length byte, the rolling packet number, a command byte, a two-byte body length,
 * any body bytes and a two-byte CRC from CheckByCRC. The calling thread and the receive handler
 * share state through CommBusiness.IsPay, IsYKSPayExcept and LANNEDEXPayRet, with deadlines
 * measured from lastTicks.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;


namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    /// <summary>
    /// The packet and bill counters and the reply buffer live on this instance, while the port, the
    /// flags and the payment result are reached through CommBusiness.
    /// </summary>
    public class YiKeShiPosBusiness : IYSLPosBusiness
    {
        //消费机上载的包序号  这需要从1随机增加到255
        private int m_iSendDataPackNo = 0;

        /// <summary>
        /// Packet number written into byte 2 of every frame. Each send method increments it after
        /// writing and wraps from 255 back to 0, so ToString("X2") always gives exactly two digits.
        /// It starts at 0, so the first handshake carries 0x00.
        /// </summary>
        public int iSendDataPackNo { get { return m_iSendDataPackNo; } set { m_iSendDataPackNo = value; } }

        //消费流水起始序号
        private int iSendDataBillNo = 1;

        //保存交易流水号
        private byte[] bCurrBillNo = new byte[8];

        /// <summary>
        /// Bill number of the latest charge, copied when the charge frame is built. iSendDataBillNo
        /// may already have moved on by the time a cancel is sent, so LANNEDEXSendCancelPayCMD uses
        /// this copy.
        /// </summary>
        private int cancelBillNo = 0;

        /// <summary>
        /// 发送日期
        /// </summary>
        private string sDataTimeStr;

        /// <summary>
        /// 消费机主机传输的当前包的数据项数量
        /// </summary>
        private int iDataAmt;

        /// <summary>
        /// 消费机传输回来的数据转换成字符串存起来
        /// </summary>
        private string sGlobalComRetHexStr = "";

        /// <summary>
        /// Scratch value for the two timeout checks. It holds meaning only right after one of them
        /// has run.
        /// </summary>
        private long elapsedTicks = 0;
         
        /// <summary>
        /// Start time in DateTime ticks, shared by both timeout checks. The pay and cancel entry
        /// points reset it, so starting a cancel also restarts the window that a running payment
        /// wait measures.
        /// </summary>
        private long lastTicks = 0;

        #region 一卡士消费机接口


        /// <summary>
        /// 打开消费机串口
        /// </summary>
        /// <param name="sDevPort"></param>
        /// <param name="sDevBaud"></param>
        /// <returns></returns>

        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            // Any exception is logged and returned as false. Examples are a non-numeric sDevBaud
            // rejected by Int32.Parse and a port that cannot be opened.
            try
            {
                // The port object is created only once and then reused. A later call with a
                // different port name or baud rate opens the existing port with its first
                // settings.
                if (CommBusiness.LANNEDEXPosserialPort == null)
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, Int32.Parse(sDevBaud), Parity.None, 8);
                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                    CommBusiness.LANNEDEXPosserialPort.Open();
                // Checked again after Open, so the handshake is written only when the port really
                // is open.
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // The handler must be attached before the handshake is written, or the
                    // terminal's reply to it would be missed.
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    // The as-cast subscribes to the ElecSerialPort event when the shared port is
                    // that type. Otherwise the handler goes on the port's own DataReceived.
                    if (elecPort != null) { elecPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
                    // The handshake reply is not awaited. It arrives later in
                    // SerialPort_DataReceived, so true means only that the port is open and the
                    // handshake was written.
                    ShakeHand();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception oex)
            {
                Log4NetService.NotesToFile("初始化消费机串口出错：" + oex.Message);
                return false;
            }
        }

        /// <summary>
        /// Set to true by the receive handler when a handshake reply carries status 9000.
        /// </summary>
        private bool IsShakeHand;
        /// <summary>
        /// 握手
        /// </summary>
        private void ShakeHand()
        {
            // The handshake frame is the six header bytes followed by the two CRC bytes computed
            // over them.
            byte[] TransBytes = new byte[8];
            byte[] TrimBytes = new byte[6];
            byte[] SendPackNo = new byte[1];
            byte[] ErroCheck = new byte[2];
            string SendPackNoHex = "";
            if (TransBytes != null)
            {
                // The packet number is formatted as two hex digits and parsed back into a byte,
                // e.g. 26 → "1A" → 0x1A.
                SendPackNoHex = iSendDataPackNo.ToString("X2");
                SendPackNo[0] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                TrimBytes[0] = Byte.Parse("BB", System.Globalization.NumberStyles.HexNumber);//包头
                TrimBytes[1] = Byte.Parse("04", System.Globalization.NumberStyles.HexNumber);//帧长度:应数据帧长度+1，从命令至校验
                TrimBytes[2] = SendPackNo[0];//包序号
                TrimBytes[3] = Byte.Parse("01", System.Globalization.NumberStyles.HexNumber);//命令：01-握手
                TrimBytes[4] = Byte.Parse("00", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                TrimBytes[5] = Byte.Parse("01", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                Byte endStrCheck = Byte.Parse("04", System.Globalization.NumberStyles.HexNumber);//命令
                // The CRC covers header bytes 0-5 only.
                ErroCheck = CheckByCRC(TrimBytes);
                for (int i = 0; i < 6; i++)
                {
                    TransBytes[i] = TrimBytes[i];
                }
                TransBytes[6] = ErroCheck[0];//校验码==低字节在前，高字节在后
                TransBytes[7] = ErroCheck[1];//校验码

                // With no port object the frame is not sent and the packet number stays as it is.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(TransBytes, 0, TransBytes.Length);
                    string sHandSend = "";
                    foreach (var b in TransBytes)
                    {
                        sHandSend += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送握手指令：" + sHandSend);
                    // Advancing after the write means the next frame of any kind carries the
                    // following number, e.g. 255 is followed by 0.
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }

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
                // Returns true when there is nothing to close. Only an exception from discarding
                // or closing gives false.
                if (CommBusiness.LANNEDEXPosserialPort != null && CommBusiness.LANNEDEXPosserialPort.IsOpen)//初始化消费机
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                    {
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                        CommBusiness.LANNEDEXPosserialPort.Close();
                    }
                }
            }
            catch (Exception oex)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + oex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 调用消费机扣款接口，并监听上传到服务端的数据，扣款返回内容
        /// </summary>
        /// <param name="mAmount">交易金额</param>
        /// <param name="billno">交易号</param>
        /// <returns></returns>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // The empty list and false flag form the placeholder result that LANNEDEXPayRet holds
            // while the terminal has not answered.
            bool bScuccess = false;
            string msg = "";
            List<string> ltRetdata = new List<string>();
            // The result is reset to iRetValue -1 before sending, so a 1 left over from an earlier
            // payment cannot end the wait loop in LANNEDEXSendPay at once.
            CommBusiness.IsYKSPayExcept = false;
            CommBusiness.IsPay = false;
            CommBusiness.LANNEDEXPayRet = new BusunessResult(bScuccess, msg, -1, ltRetdata);
            // This is reached only after LANNEDEXSendPayCMD has returned, when the receive handler has
            // already stored the final result or the wait has run out. The reassignment returns that same object.
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 调用消费机扣款接口，并监听上传到服务端的数据，扣款返回内容
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            List<string> ltRetdata = new List<string>();

            // Starts the long window checked by isCheckPayRet before anything is sent. The query
            // loop inside LANNEDEXSendPayCMD and the wait below therefore share one deadline.
            lastTicks = System.DateTime.Now.Ticks;
            // Blocks until the handler sets IsPay or the window runs out, sending a status query
            // every second in between.
            LANNEDEXSendPayCMD(mAmount);
            CommBusiness.IsYKSPayExcept = false;
            // The empty loop re-reads the result that the receive handler writes. It ends when
            // iRetValue becomes 1 or the window expires, in which case the -1 placeholder from
            // LANNEDEXPosPay is returned.
            while (isCheckPayRet() && CommBusiness.LANNEDEXPayRet.iRetValue != 1)
            {

            }
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 下发支付指令
        /// </summary>
        /// <param name="mAmount"></param>
        private void LANNEDEXSendPayCMD(int mAmount)
        {
            // Frame layout: bytes 0-5 are the header, 6-7 the bill number, 8-11 the amount, 12-13
            // two fixed bytes, and 14-15 the CRC over bytes 0-13.
            byte[] TransBytes = new byte[16];
            byte[] TrimBytes = new byte[14];
            byte[] SendPackNo = new byte[1];
            byte[] ErroCheck = new byte[2];
            byte[] tmpBillNo = new byte[2];
            byte[] AmtBytes = new byte[4];
            // The amount is a whole number of minor units. The log line below divides it by 100,
            // so 1234 is logged as 12.34.
            iDataAmt = mAmount;
            string SendPackNoHex = "";
            if (TransBytes != null)
            {
                SendPackNoHex = iSendDataPackNo.ToString("X2");
                SendPackNo[0] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                TrimBytes[0] = Byte.Parse("BB", System.Globalization.NumberStyles.HexNumber);//包头
                TrimBytes[1] = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);//帧长度:应数据帧长度+1，从命令至校验
                TrimBytes[2] = SendPackNo[0];//包序号
                TrimBytes[3] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber);//命令：03-开始交易
                TrimBytes[4] = Byte.Parse("00", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                TrimBytes[5] = Byte.Parse("01", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                // The bill number becomes four hex digits split high byte first, e.g. 1 → "0001" →
                // 0x00, 0x01, and 300 → "012C" → 0x01, 0x2C.
                SendPackNoHex = iSendDataBillNo.ToString("X4");
                // Saved here so a cancel can name this charge after iSendDataBillNo has been
                // incremented.
                cancelBillNo = iSendDataBillNo;
                tmpBillNo[0] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                tmpBillNo[1] = Byte.Parse(SendPackNoHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                TrimBytes[6] = tmpBillNo[0];//消费记录流水号
                TrimBytes[7] = tmpBillNo[1];//消费记录流水号

                // The amount becomes eight hex digits placed high byte first, e.g. 1234 →
                // "000004D2" → 00 00 04 D2.
                SendPackNoHex = iDataAmt.ToString("X8");
                TrimBytes[8] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//交易金额
                TrimBytes[9] = Byte.Parse(SendPackNoHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//交易金额
                TrimBytes[10] = Byte.Parse(SendPackNoHex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);//交易金额
                TrimBytes[11] = Byte.Parse(SendPackNoHex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);//交易金额
                TrimBytes[12] = Byte.Parse("00", System.Globalization.NumberStyles.HexNumber);
                TrimBytes[13] = Byte.Parse("B4", System.Globalization.NumberStyles.HexNumber);
                // The CRC covers all fourteen bytes before it.
                ErroCheck = CheckByCRC(TrimBytes);


                for (int i = 0; i < 14; i++)
                {
                    TransBytes[i] = TrimBytes[i];
                }
                TransBytes[14] = ErroCheck[0];//校验码==低字节在前，高字节在后
                TransBytes[15] = ErroCheck[1]; ;//校验码


                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(TransBytes, 0, TransBytes.Length);
                    string sHandSend = "";
                    foreach (var b in TransBytes)
                    {
                        sHandSend += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送扣款指令:" + sHandSend + "；扣款金额" + (decimal.Parse(iDataAmt.ToString()) / 100).ToString() + "元： ");
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }
                //等待消费机的动作结果返回上来
                do
                {
                    // Queries go out one second apart, and the first one is sent a second after
                    // the charge.
                    Thread.Sleep(1000);//等待1秒
                    // Once the handler has seen a failure status, no more queries are sent. The
                    // loop still ends through IsPay, which the same handler sets.
                    if (!CommBusiness.IsYKSPayExcept)
                    {
                        PayQry();
                    }
                } while (!CommBusiness.IsPay && isCheckPayRet());


                // The bill number moves on only after the terminal has answered, the payment was
                // cancelled or the wait ran out, so the polls in PayQry carry the same number as the charge.
                iSendDataBillNo++;

            }
        }

        /// <summary>
        /// 发起支付查询申请
        /// 发送指令后，不需要有系统响应，消费机会自动返回申请参数
        /// </summary>
        public void PayQry()
        {

            // The query frame is the header, the bill number in bytes 6-7 and the CRC. It uses
            // iSendDataBillNo, which still equals the number of the charge being waited on.
            byte[] TransBytes = new byte[10];
            byte[] TrimBytes = new byte[8];
            byte[] SendPackNo = new byte[1];
            byte[] ErroCheck = new byte[2];
            string SendPackNoHex = "";
            if (TransBytes != null)
            {
                SendPackNoHex = iSendDataPackNo.ToString("X2");
                SendPackNo[0] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                TrimBytes[0] = Byte.Parse("BB", System.Globalization.NumberStyles.HexNumber);//包头
                TrimBytes[1] = Byte.Parse("06", System.Globalization.NumberStyles.HexNumber);//帧长度:应数据帧长度+1，从命令至校验
                TrimBytes[2] = SendPackNo[0];//包序号
                TrimBytes[3] = Byte.Parse("06", System.Globalization.NumberStyles.HexNumber);//命令：06-查询交易状态
                TrimBytes[4] = Byte.Parse("00", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                TrimBytes[5] = Byte.Parse("01", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                // Same four-digit big-endian split as in the charge frame, e.g. 1 → 0x00, 0x01.
                SendPackNoHex = iSendDataBillNo.ToString("X4");
                TrimBytes[6] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//消费记录流水号
                TrimBytes[7] = Byte.Parse(SendPackNoHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//消费记录流水号

                ErroCheck = CheckByCRC(TrimBytes);
                for (int i = 0; i < 8; i++)
                {
                    TransBytes[i] = TrimBytes[i];
                }
                TransBytes[8] = ErroCheck[0];//校验码==低字节在前，高字节在后
                TransBytes[9] = ErroCheck[1];//校验码

                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // The reply is not read here. It reaches SerialPort_DataReceived, where a 06
                    // echo with status 9000 marks the charge as paid.
                    CommBusiness.LANNEDEXPosserialPort.Write(TransBytes, 0, TransBytes.Length);
                    string sHandSend = "";
                    foreach (var b in TransBytes)
                    {
                        sHandSend += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送支付查询指令：" + sHandSend);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }

            }



        }

        /// <summary>
        /// 取消支付
        /// </summary>
        /// <returns></returns>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // Gives the cancel its own two-second window in isCheckPayRetLimitTime. The pay waits
            // read the same field, so their window restarts as well.
            lastTicks = System.DateTime.Now.Ticks;
            List<string> ltRetdata = new List<string>();

            LANNEDEXSendCancelPayCMD();

            // Returns the handler's cancel result (success false, message 交易取消, iRetValue 1) when
            // the terminal confirms within two seconds. Otherwise it returns whatever
            // LANNEDEXPayRet holds at that moment, which may be the -1 placeholder or a result
            // already stored.
            while (isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1)
            {
            }
            return CommBusiness.LANNEDEXPayRet;
        }

        private void LANNEDEXSendCancelPayCMD()
        {
            // The half-second pause runs before the frame is built, and it delays both cancel
            // entry points equally.
            Thread.Sleep(500);

            byte[] TransBytes = new byte[10];
            byte[] TrimBytes = new byte[8];
            byte[] SendPackNo = new byte[1];
            byte[] ErroCheck = new byte[2];
            string SendPackNoHex = "";
            if (TransBytes != null)
            {
                SendPackNoHex = iSendDataPackNo.ToString("X2");
                SendPackNo[0] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                TrimBytes[0] = Byte.Parse("BB", System.Globalization.NumberStyles.HexNumber);//包头
                TrimBytes[1] = Byte.Parse("06", System.Globalization.NumberStyles.HexNumber);//帧长度:应数据帧长度+1，从命令至校验
                TrimBytes[2] = SendPackNo[0];//包序号
                TrimBytes[3] = Byte.Parse("05", System.Globalization.NumberStyles.HexNumber);//命令：05-取消交易
                TrimBytes[4] = Byte.Parse("00", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                TrimBytes[5] = Byte.Parse("01", System.Globalization.NumberStyles.HexNumber);//数据正文长度：高位在前，低位在后
                // Uses the bill number of the last charge, not the current counter, which may
                // already be one higher.
                SendPackNoHex = cancelBillNo.ToString("X4");

                TrimBytes[6] = Byte.Parse(SendPackNoHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);//消费记录流水号
                TrimBytes[7] = Byte.Parse(SendPackNoHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);//消费记录流水号
                ErroCheck = CheckByCRC(TrimBytes);


                for (int i = 0; i < 8; i++)
                {
                    TransBytes[i] = TrimBytes[i];
                }
                TransBytes[8] = ErroCheck[0];//校验码==低字节在前，高字节在后
                TransBytes[9] = ErroCheck[1]; ;//校验码


                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(TransBytes, 0, TransBytes.Length);
                    string sHandSend = "";
                    foreach (var b in TransBytes)
                    {
                        sHandSend += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送取消交易指令:" + sHandSend);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }

            }
            // Setting IsPay here releases the wait loop in LANNEDEXSendPayCMD even if the terminal
            // never confirms the cancel.
            CommBusiness.IsPay = true;
        }

        /// <summary>
        /// Follows the same steps as CancelLANNEDEXPosPay: reset lastTicks, send the cancel, then
        /// wait up to two seconds for iRetValue 1.
        /// </summary>
        private BusunessResult LANNEDEXSendCancelPay()
        {
            lastTicks = System.DateTime.Now.Ticks;

            List<string> ltRetdata = new List<string>();
            LANNEDEXSendCancelPayCMD();
            while (isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1)
            {
            }
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// Returns true while fewer than 2000 ms have passed since lastTicks. For example, 1.5 s
        /// after the cancel started it is true, and from 2 s onward it is false.
        /// </summary>
        private bool isCheckPayRetLimitTime()
        {
            elapsedTicks = System.DateTime.Now.Ticks - lastTicks;
            TimeSpan t1 = new TimeSpan(elapsedTicks);
            if (t1.TotalMilliseconds < 2000)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 2000 * 1000 ms is 2,000,000 ms, which is roughly 33 minutes.
        /// </summary>
        private bool isCheckPayRet()
        {
            // True until 2000 * 1000 ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay wait.
            elapsedTicks = System.DateTime.Now.Ticks - lastTicks;
            TimeSpan t1 = new TimeSpan(elapsedTicks);
            return t1.TotalMilliseconds < 2000 * 1000;

        }
        /// <summary>
        /// 一卡士按CRC16的方式进行CRC 16校验
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private byte[] CheckByCRC(byte[] tmp)
        {
            // Splits the 16-bit CRC through its four-digit hex form. result[0] gets the high byte
            // and result[1] the low byte, e.g. 0x1A2B → 0x1A, 0x2B.
            byte[] result = new byte[2];
            ushort crc = 0;
            // Computed over the whole array passed in, which each caller sets to every frame byte
            // before the checksum.
            crc = CRC16Util.YiKeShiCRC16(tmp, tmp.Length);
            string sCrc = crc.ToString("X4");
            result[0] = Byte.Parse(sCrc.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            result[1] = Byte.Parse(sCrc.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            return result;

        }
        #endregion


        /// <summary>
        /// Runs on the serial port's event thread, not the caller's thread. The flags and the
        /// result it sets in CommBusiness are what the waiting loops in LANNEDEXSendPayCMD, LANNEDEXSendPay
        /// and CancelLANNEDEXPosPay poll to finish.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads only the bytes buffered at this moment, so one reply can arrive across
                // several events.
                Byte[] getData = new Byte[(int)CommBusiness.LANNEDEXPosserialPort.BytesToRead];
                string strbyteValue = "";
                CommBusiness.LANNEDEXPosserialPort.Read(getData, 0, getData.Length);
                string strReceived = System.Text.Encoding.Default.GetString(getData);
                // An event with nothing to read returns without touching the reply buffer.
                if (getData.Count() < 1)
                {
                    return;
                }
                else
                {
                    foreach (var b in getData)
                    {
                        strbyteValue += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("消费机返回十六进制字符串：" + strbyteValue);

                    // A chunk whose hex text starts with EE begins a new reply and replaces any
                    // earlier partial text. Any other chunk is appended to the reply in progress.
                    if (strbyteValue.StartsWith("EE"))
                    {
                        sGlobalComRetHexStr = strbyteValue;
                    }
                    else
                    {
                        sGlobalComRetHexStr += strbyteValue;
                    }
                    // A reply is parsed once it reaches at least 10 bytes (20 hex characters).
                    // Shorter text waits for the next event.
                    if (sGlobalComRetHexStr.StartsWith("EE") && sGlobalComRetHexStr.Length >= 20)
                    {
                        string ss = sGlobalComRetHexStr;
                        // The buffer is cleared before parsing, so any bytes after the first reply
                        // in this text are dropped along with it.
                        sGlobalComRetHexStr = "";
                        // Hex characters 12-15 are bytes 6-7, the status. Characters 6-7 are byte
                        // 3, the command being answered.
                        string sCode = ss.Substring(12, 4);
                        string sCmd = ss.Substring(6, 2);
                        // Status 9000 is read as success, and the echoed command decides what that
                        // success means.
                        if (sCode == "9000")
                        {
                            switch (sCmd)
                            {
                                case "01":
                                    IsShakeHand = true;
                                    Log4NetService.NotesToFile("消费机握手成功：" + ss);
                                    break;
                                // An accepted charge is only logged. The outcome arrives later in
                                // a query reply.
                                case "03":
                                    Log4NetService.NotesToFile("收到交易申请反馈：" + ss);
                                    break;
                                // A confirmed cancel ends the payment as not successful, and
                                // iRetValue 1 releases the pay and cancel waits.
                                case "05":
                                    Log4NetService.NotesToFile("收到发起交易取消反馈：" + ss);
                                    var bSuccess = false;
                                    var msg = "交易取消";
                                    CommBusiness.IsPay = true;
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(bSuccess, msg, 1);
                                    break;
                                // A successful query reply is the only path that records a paid
                                // charge.
                                case "06":
                                    var bPaySuccess = true;
                                    var payMsg = "扣款成功";
                                    CommBusiness.IsPay = true;
                                    CommBusiness.LANNEDEXPayRet = new BusunessResult(bPaySuccess, payMsg, 1);
                                    Log4NetService.NotesToFile("扣款成功");
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Checked separately from the 9000 switch, so any listed status ends the
                        // payment as failed whichever command it answers. Other statuses leave the
                        // flags alone, and the pay loops keep polling.
                        switch (sCode)
                        {
                            case "9200"://该消费记录流水号的交易不成功或未查到该交易消费记录
                            case "9201"://卡校验失败
                            case "9202"://卡状态不正常，账户被冻结或失效
                            case "9203"://钱包号不正确
                            case "9204"://卡余额不足
                            case "9205"://扣款金额与扣款指令的不一致
                            case "9206"://消费机非系统授权的设备
                            case "9207"://请求支付查询申请失败
                            case "9209"://卡内存储的消费次数已达上限
                            case "9250"://脱机交易后续处理失败
                            case "9253"://联机交易后续处理失败
                                var bSuccess = false;
                                var msg = "交易异常";
                                // IsYKSPayExcept stops LANNEDEXSendPayCMD from sending further PayQry
                                // polls. IsPay releases its wait loop, and iRetValue 1 releases
                                // LANNEDEXSendPay.
                                CommBusiness.IsYKSPayExcept = true;
                                CommBusiness.IsPay = true;
                                CommBusiness.LANNEDEXPayRet = new BusunessResult(bSuccess, msg, 1);
                                break;

                            default:
                                break;
                        }

                    }
                }

            }
            catch (Exception oe)
            {
                //关闭串口
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // On a read or parse error, pending bytes in both directions are discarded and
                    // the error is logged. The port is left open.
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                    {
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                    }
                }
                Log4NetService.NotesToFile("分解端口数据异常:" + oe.Message);
            }
        }
    }
}
