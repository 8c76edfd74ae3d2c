/*
 * Charges a card through a serial-port consumption machine. Each frame starts with AA, then a
 * command byte, a length byte, the data and an additive checksum. LANNEDEXPosPay resets the shared
 * result in CommBusiness and reaches LANNEDEXSendPayCMD. That method writes one charge frame, then
 * sleeps in one-second steps until SerialPort_DataReceived sets CommBusiness.IsPay or the long
 * timeout passes. The handler joins chunks that begin with AA, reads the command and status of a
 * reply of at least 24 bytes, stores the result and writes an acknowledgement frame.
 * CancelLANNEDEXPosPay writes a short cancel frame and waits at most 2000 ms for a result.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using ComBusinessLayer.IBaseBusiness;
using GalaSoft.MvvmLight.Messaging;
using Models.DBModels;
using SeviceLayer;
using Models;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    //易刷联消费机
    public class PinKePosBusiness : IYSLPosBusiness
    {
        #region Member Variable Declaration
        /// <summary>
        /// Backing field of iSendDataPackNo. It is raised after each charge or cancel write and set
        /// back to 0 once it passes 255, so it stays within 0 to 255.
        /// </summary>
        private int m_iSendDataPackNo;
        private int cancelBillNo;
        /// <summary>
        /// Date text of the last charge frame: 00 followed by fourteen date digits.
        /// </summary>
        private string sDataTimeStr;
        /// <summary>
        /// Amount of the last charge, as passed to LANNEDEXPosPay; used for the frame and the log
        /// line.
        /// </summary>
        private int iDataAmt;

        #region 超时逻辑
        private long elapsedTicks;
        /// <summary>
        /// Set at the start of a charge or a cancel; both timeout checks measure from it.
        /// </summary>
        private long lastTicks = 0;
        private bool IsShakeHand = false;
        /// <summary>
        /// Hex text of the reply being built, two characters per byte. A chunk starting with AA
        /// replaces it, and any other chunk is appended.
        /// </summary>
        private string sGlobalComRetHexStr = "";//全局申明，接收机器r返回的报文

        private int iSendDataBillNo = 1;//发送次数
        private byte[] bCurrBillNo = new byte[8];
        #endregion

        #endregion
        #region Readonly Property Implementation
        //发送序列号
        public int iSendDataPackNo
        {
            get { return m_iSendDataPackNo; }
            set { m_iSendDataPackNo = value; }
        }
        #endregion
        #region Method Implementation
        //打开串口
        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            // The shared CommBusiness port is created once, opened if needed, and given the
            // handler only when it is open. Any exception, such as a baud string that is not a
            // number, gives false.
            try
            {
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, int.Parse(sDevBaud), Parity.None, 8);
                }
                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // ElecSerialPort (009) raises DataReceived under Mono too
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
            catch (Exception err)
            {
                Log4NetService.NotesToFile("初始化消费机串口出错：" + err.Message);
                return false;
            }
        }
        //关闭直流串口
        public bool CloseLANNEDEXPosDev()
        {
            // Returns false only when closing throws; a null or already closed port counts as
            // success.
            try
            {
                if ((CommBusiness.LANNEDEXPosserialPort != null) && (CommBusiness.LANNEDEXPosserialPort.IsOpen))
                {
                    if ((CommBusiness.LANNEDEXPosserialPort != null) && (CommBusiness.LANNEDEXPosserialPort.IsOpen))
                    {
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                        CommBusiness.LANNEDEXPosserialPort.Close();
                    }
                }
            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + err.Message);
                return false;
            }
            return true;
        }
        //检查累加校验值
        private byte CheckByADD(byte[] tmp)
        {
            // Sums the bytes in a byte, so the total wraps. For the cancel frame AA 01 00 the
            // result is AB.
            byte CheckAcc = 0;
            foreach (byte item in tmp)
            {
                CheckAcc += item;
            }
            string str = CheckAcc.ToString("X8");
            var ret = Convert.ToByte(int.Parse(str.Substring(6, 2), NumberStyles.HexNumber));
            return ret;
        }
        //消费机扣款
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // The pending -1 result keeps the wait in LANNEDEXSendPay from ending on an iRetValue
            // 1 left by an earlier payment or cancel.
            BusunessResult posRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.IsYKSPayExcept = false;
            CommBusiness.LANNEDEXPayRet = posRet;
            //开始执行指令
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);
            return CommBusiness.LANNEDEXPayRet;
        }
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {

            List<string> msg = new List<string>();
            lastTicks = System.DateTime.Now.Ticks;
            // Returns only after the charge reply sets IsPay or isCheckPayRet turns false.
            LANNEDEXSendPayCMD(mAmount);
            CommBusiness.IsYKSPayExcept = false;
            // Busy wait with no sleep. It ends when the handler has stored a result with iRetValue
            // 1, or at the timeout, in which case the pending -1 result is returned.
            do
            {
                //等待回传，如果等不到POS机回传数据就取消
            } while (isCheckPayRet()&& CommBusiness.LANNEDEXPayRet.iRetValue!=1);
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 易刷联刷卡指令
        /// </summary>
        /// <param name="mAmount">扣款金额</param>
        private void LANNEDEXSendPayCMD(int mAmount) {
            //声明发送数据buf,串口类中的缓冲区设置定义2048，因此串口发送最大数据量是2048字节
            byte[] sendBuf = new byte[28];//需要发送的数据
            // The body is 27 bytes in Tmp; sendBuf adds the checksum as byte 27, making 28 bytes
            // in all.
            byte[] Tmp = new byte[27];//计算累加校验前数组
            var IDBuf = new byte[2];//两字节IDBuf
            byte AddRet = 0;//CRC处理值
            var iCounter = new byte[2];//发送计数
            var dataontr = new byte[4];

            iDataAmt = mAmount;
            string cHexValue = "";
            if (sendBuf != null)
            {
                //易刷联报文	开始符	数据长度字节数	数据	    校验值
                //扣款指令	    2 	    AA 80 xx xx yy	25
                //协议       红卡开始(#xAA) | 指令代码(#x80)  | 数据体长度(#x18)
                //1.1	帧头	xA 0x	0x AA
                Tmp[0] = 0xaa;
                //1.2	指令代码	1字节
                Tmp[1] = 0x80;
                //1.3	数据长度	1	字节数
                Tmp[2] = 0x18;
                //1.4 datastr=ent_time&money
                sDataTimeStr = "00" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                // The date text is 00 plus fourteen digits, 16 ASCII characters copied into Tmp[3]
                // to Tmp[18], one character per byte. The length byte 0x18 (24) counts Tmp[3] to
                // Tmp[26].
                byte[] _byte = Encoding.ASCII.GetBytes(sDataTimeStr);
                for (int i = 0; i < 16; i++)
                {
                    Tmp[3 + i] = _byte[i];
                }
                //扣款金额
                cHexValue = iDataAmt.ToString("X8");

                // The amount goes into Tmp[19] to Tmp[22], big-endian. For example, 1250 gives
                // 000004E2, so the bytes are 00 00 04 E2.
                Tmp[19] = byte.Parse(cHexValue.Substring(0, 2), NumberStyles.HexNumber);
                Tmp[20] = byte.Parse(cHexValue.Substring(2, 2), NumberStyles.HexNumber);
                Tmp[21] = byte.Parse(cHexValue.Substring(4, 2), NumberStyles.HexNumber);
                Tmp[22] = byte.Parse(cHexValue.Substring(6, 2), NumberStyles.HexNumber);
                // Tmp[23] to Tmp[26] are fixed bytes, written as given.
                Tmp[23] = 0x00;
                Tmp[24] = 0x00;
                Tmp[25] = 0x00;
                Tmp[26] = 0x1E;

                //使用累加生成校验值
                AddRet = CheckByADD(Tmp);
                // The checksum covers all 27 body bytes, including the AA start byte.
                for (int i = 0; i < 27; i++)
                {
                    sendBuf[i] = Tmp[i];
                }

                sendBuf[27] = (byte)AddRet;
                /**********************************************************/
                //串口发送
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // Written once per payment; if no reply comes, the wait below runs until
                    // isCheckPayRet turns false.
                    CommBusiness.LANNEDEXPosserialPort.Write(sendBuf, 0, sendBuf.Length);
                    string strHex = "";
                    foreach (byte item in sendBuf)
                    {
                        strHex += item.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送扣款指令:" + strHex + "；扣款金额" + (decimal.Parse(iDataAmt.ToString()) / 100).ToString() + "元： ");
                    // Raised only after a write; the value after 255 is 0.
                    iSendDataPackNo += 1;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;

                    }
                }
                // Blocks until DataReceived sets IsPay on a charge reply, whether it succeeded or
                // failed, or until isCheckPayRet runs out. PayQry does not reset IsPay in this class.
                do
                {
                    // With a null port nothing is written, but this wait still runs to IsPay or
                    // the timeout.
                    System.Threading.Thread.Sleep(1000);
                } while (!CommBusiness.IsPay && isCheckPayRet());
                return;
            }
        }
        //取消消费机扣款指令
        private void LANNEDEXSendCancelPayCMD()
        {
            //1、声明发送数据buf,串口类中的缓冲区设置定义2048，因此串口发送最大数据量是2048字节
            byte[] sendBuf = new byte[0 + 4];//需要发送的数据
            // The cancel frame is AA 01 00 plus checksum AB. sendBuf gets the three bytes
            // directly, and Tmp is used only to compute the checksum.
            byte[] Tmp = new byte[0 + 3];//计算CRC前数组
                                         /**********************************************************/
            byte AddRet = 0;//CRC处理值
                            //易刷联报文	开始符	数据长度字节数	数据	校验值
                            //响应指令	AA 02 01	03	D1					系统主动查询消费机交易数据
                            //红卡开始AA | 指令代码80 4A 4B C8 CA CB F1 F2 ..|消息长度1..
            sendBuf[0] = 0xaa;
            sendBuf[1] = 0x01;
            sendBuf[2] = 0x00;
            //2.2、对整个发送区域进行CRC计算，算出CRC效验值
            Tmp[0] = 0xaa;
            //1.2	指令代码	1字节	
            Tmp[1] = 0x01;//
                            //1.3	数据长度	1	字节数
            Tmp[2] = 0x00;
            //2.3、添加CRC效验值(添加到发送区域)
            AddRet = CheckByADD(Tmp);
            sendBuf[3] = (byte)AddRet;
            /**********************************************************/
            //串口发送
            if (CommBusiness.LANNEDEXPosserialPort != null)
            {
                // As with the charge, the counter is raised only when the frame is written.
                CommBusiness.LANNEDEXPosserialPort.Write(sendBuf, 0, sendBuf.Length);
                string strHex = "";
                foreach (byte item in sendBuf)
                {
                    strHex += item.ToString("X2");
                }

                Log4NetService.NotesToFile("向消费机发送取消扣款指令:" + strHex);

                iSendDataPackNo += 1;
                if (iSendDataPackNo > 255)
                {
                    iSendDataPackNo = 0;
                }
            }
        }
        /// <summary>
        /// 响应指令
        /// </summary>
        private void LANNEDEXResponCMD()
        {
            //1、声明发送数据buf,串口类中的缓冲区设置定义2048，因此串口发送最大数据量是2048字节
            byte[] sendBuf = new byte[0 + 5];//需要发送的数据
            // Acknowledgement frame AA E0 01 00 plus checksum 8B (0xAA + 0xE0 + 0x01 wraps to
            // 0x8B). The handler writes it after each charge reply, success or failure.
            byte[] Tmp = new byte[0 + 4];//计算CRC前数组
            byte AddRet = 0;//CRC处理值
                            //易刷联报文	开始符	数据长度字节数	数据	校验值
                            //响应指令	AA 02 01	03	D1					系统主动查询消费机交易数据
                            //红卡开始AA | 指令代码80 4A 4B C8 CA CB F1 F2 ..|消息长度1..
            if (sendBuf != null)
            {
                Tmp[0] = 0xaa;
                //1.2	指令代码	1字节
                Tmp[1] = 0xe0;
                //1.3	数据长度	1	字节数
                Tmp[2] = 0x01;
                Tmp[3] = 0x0;
                AddRet = CheckByADD(Tmp);
                for (int i = 0; i < 4; i++)
                {
                    sendBuf[i] = Tmp[i];
                }
                sendBuf[4] = (byte)AddRet;

                /**********************************************************/
                //串口发送
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendBuf, 0, sendBuf.Length);
                    string strHex = "";
                    foreach (byte item in sendBuf)
                    {
                        strHex += item.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送响应指令:" + strHex);
                }
            }
        }

        //CRC效验
        private byte CheckByXor(byte[] tmp)
        {
            // Folds all bytes together with XOR. For example, 0xAA ^ 0x01 ^ 0x00 is 0xAB.
            byte CheckXor = 0;
            foreach (byte item in tmp)
            {
                CheckXor ^= item;
            }
            return CheckXor;
        }

        //查询消费机订单
        public void PayQry()
        {
        }

        /// <summary>
        /// 取消消费机付款
        /// </summary>
        /// <returns></returns>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // Pending -1 result, so the wait in LANNEDEXSendCancelPay does not end on the previous
            // payment's iRetValue 1.
            BusunessResult posRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.LANNEDEXPayRet = posRet;
            //开始执行指令
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendCancelPay();
            // Unless the handler stores a result within 2000 ms, the pending result is returned,
            // with Success false and iRetValue -1.
            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// 发送取消付款指令
        /// </summary>
        private BusunessResult LANNEDEXSendCancelPay()
        {
            // This is the start of the 2000 ms window used by isCheckPayRetLimitTime. A cancel
            // with no reply returns whatever LANNEDEXPayRet holds when the window ends.
            lastTicks = System.DateTime.Now.Ticks;//记录时间，用于判断交易是否超时
            List<string> msg = new List<string>();
            LANNEDEXSendCancelPayCMD();
            // Busy wait with no sleep. The handler sets iRetValue 1 only for replies with command
            // 80, so a cancel reply alone does not end this wait.
            do
            {
                // 等待回传，如果等不到POS机回传数据就取消
            } while (isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// 判断交易是否超时
        /// </summary>
        /// <returns></returns>
        private bool isCheckPayRetLimitTime()
        {
            this.elapsedTicks = System.DateTime.Now.Ticks - this.lastTicks;//与锁定的时间比较当小于2秒时运行查询
            TimeSpan elapsedSpan = new TimeSpan(this.elapsedTicks);
            // The window is 2000 ms; only the cancel wait uses it.
            if (elapsedSpan.TotalMilliseconds < 2000)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private bool isCheckPayRet()
        {
            // True until 2000 * 1000 ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay wait.
            this.elapsedTicks = System.DateTime.Now.Ticks - this.lastTicks;//与锁定的时间比较当小于2秒时运行查询
            TimeSpan elapsedSpan = new TimeSpan(this.elapsedTicks);
            // 2000 * 1000 ms is 2,000,000 ms, about 33 minutes 20 seconds; both charge waits use
            // it.
            return elapsedSpan.TotalMilliseconds < 2000 * 1000;
        }
        //CRC效验
        private byte[] CheckByCRC(byte[] tmp)
        {
            // Takes the 16-bit value CRC16Util.YiKeShiCRC16 computes over the whole array and
            // splits it high byte first. For example, 0x1234 gives 12 34.
            byte[] CRCBuf = new byte[2];
            //对数据进行CRC校验
            ushort CRCRet = 0;
            CRCRet = CRC16Util.YiKeShiCRC16(tmp, tmp.Length);
            string HexCRCStr = CRCRet.ToString("X4");
            CRCBuf[0] = byte.Parse(HexCRCStr.Substring(0, 2), NumberStyles.HexNumber);
            CRCBuf[1] = byte.Parse(HexCRCStr.Substring(2, 2), NumberStyles.HexNumber);
            return CRCBuf;
        }

        //串口发送数据后，消费机返回的数据事件
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Sized to the bytes available at this event only; a reply may arrive over several
                // events.
                byte[] ReDatas = new byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];
                string strHex = "";
                //2.读取端口数据
                CommBusiness.LANNEDEXPosserialPort.Read(ReDatas, 0, ReDatas.Length);
                //3.将byte数组转换为ASCII
                Encoding.Default.GetString(ReDatas);

                // An event with no bytes is ignored.
                if (ReDatas.Count() < 1)
                {
                    return;
                }
                //2、2将字节数组转换成十六进制格式字符串
                foreach (byte item in ReDatas)
                {
                    strHex += item.ToString("X2");
                }
                Log4NetService.NotesToFile("消费机返回十六进制字符串：" + strHex);
                //3、添加到全局变量中
                //AAe0表示开始，ec表示返回的指令，指令含义做如下解释：
                //EA：指令发送，
                //EC：指 令响应，
                //ED：当前帐号信息上传。
                //3.1
                if (strHex.StartsWith("AA"))
                {
                    // A chunk starting with AA begins a new reply and drops any partial text held
                    // so far.
                    sGlobalComRetHexStr = strHex;
                }
                else
                {
                    sGlobalComRetHexStr += strHex;
                }
                //4、分析状态码是否正确
                if (sGlobalComRetHexStr.StartsWith("AA") && sGlobalComRetHexStr.Length >= 48)
                {
                    //...................AA 80 27 .................. ...00(80响应) 
                    string sTestRetHex = sGlobalComRetHexStr;
                    // Needs at least 48 characters (24 bytes). The command code is the second byte
                    // (characters 2 and 3), and the status is the 24th byte (characters 46 and
                    // 47).
                    string ele3Hex = sTestRetHex.Substring(2, 2);
                    string ele23Hex = sTestRetHex.Substring(46, 2);

                    string strRetMsg = "";
                    //4.1如果返回消费指令
                    if (ele3Hex == "80")
                    {
                        // Status 00 stores success; any other status stores a failure. Both set
                        // IsPay and iRetValue 1, so the charge wait and the loop in
                        // LANNEDEXSendPay end.
                        if (ele23Hex == "00")
                        {
                            BusunessResult posRet = new BusunessResult(true, "扣款成功", 1);
                            strRetMsg = "扣款成功";
                            CommBusiness.iXinKaiPuError = 11;
                            // IsPay releases the wait in LANNEDEXSendPayCMD. iRetValue 1 releases the
                            // loop in LANNEDEXSendPay.
                            CommBusiness.IsPay = true;
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile("扣款成功");
                        }
                        else
                        {
                            BusunessResult posRet = new BusunessResult(false, "扣款异常", 1);
                            strRetMsg = "扣款异常";
                            CommBusiness.IsYKSPayExcept = true;
                            CommBusiness.IsPay = true;
                            CommBusiness.LANNEDEXPayRet = posRet;
                        }
                        // Acknowledges every command-80 reply after its result is stored. Replies
                        // with other command codes get neither an acknowledgement nor a result.
                        LANNEDEXResponCMD();
                    }
                }
            }
            catch (Exception Ex)
            {
                //Pos机需要端口通讯数据清零,重新开始一次
                if ((CommBusiness.LANNEDEXPosserialPort != null) && CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    // A read or parse error drops both port buffers. sGlobalComRetHexStr stays
                    // until a chunk starting with AA replaces it.
                    CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                    CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile("分解端口数据异常:" + Ex.Message);
            }
        }
        #endregion
    }
}
