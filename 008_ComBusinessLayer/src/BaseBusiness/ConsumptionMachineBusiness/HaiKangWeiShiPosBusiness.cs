/*
 * Runs a card charge on a serial terminal that leads the exchange itself: the terminal sends
 * frames starting with 0xAA, and this class answers each one through the port shared in
 * CommBusiness with a frame of the form AA 81, length, sequence, function, data, BB and a checksum
 * byte. LANNEDEXPosPay does not write to the port. It stores the amount in mCurrAmount and waits,
 * and the receive handler sends the charge frame when the next heartbeat (function 0x10) arrives,
 * reusing the heartbeat's sequence number. When the terminal reports event 05 on function 0x21, or
 * sends function 0x06, the handler stores a result with iRetValue 1 in
 * CommBusiness.LANNEDEXPayRet, and that value releases the waiting call. OpenLANNEDEXPosDev has to
 * run first, because it attaches the handler that drives every reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows;
using SeviceLayer;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    //20180510「海康」咨询流程
    public class HaiKangWeiShiPosBusiness : IYSLPosBusiness
    {
        private int iSendDataBillNo = 1;//发送数据
        /// <summary>
        /// Flag is declared but never read or written here; the pay result travels through
        /// CommBusiness.LANNEDEXPayRet instead.
        /// </summary>
        private bool bCurrPayFlag = true;//当前扣款是否成功，用于解异步回调导致系统不知道当前执行那条流程
        private byte[] bCurrBillNo = new byte[8];//当前扣款的订单号
        /// <summary>
        /// Counter advanced after every frame the three builders below write, wrapping from 256
        /// back to 0. The frames themselves carry the sequence the device sent, not this value.
        /// </summary>
        private int m_iSendDataPackNo = 0;
        public int iSendDataPackNo { get { return m_iSendDataPackNo; } set { m_iSendDataPackNo = value; } }
        /// <summary>
        /// Holds received bytes as uppercase hex, two characters per byte, across DataReceived
        /// calls, so a frame split over several reads can be joined before it is parsed.
        /// </summary>
        private string sGlobalComRetHexStr = "";//返回值，成功和失败暂放全局
        private int cancelBillNo = 0;//取消订单号

        /// <summary>
        /// Amount in cents waiting to be sent. It is greater than 0 only between LANNEDEXSendPay
        /// and the heartbeat that sends it, which resets it to 0.
        /// </summary>
        private int mCurrAmount = 0;//当前扣款金额

        private long elapsedTicks;
        /// <summary>
        /// Start of the current wait in DateTime ticks of 100 ns; the time-limit checks measure
        /// elapsed time from here.
        /// </summary>
        private long lastTicks;
        private bool IsShakeHand;

        #region IYSLPosDev 成员

        #region 打开关闭串口

        private string sDataTimeStr;
        private int iDataAmt = 0;

        /// <summary>
        /// The port object is shared through CommBusiness and is created only on first use, with no
        /// parity and 8 data bits. A baud string that int.Parse rejects throws inside the try, is
        /// logged, and makes the method return false.
        /// </summary>
        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            //20180510咨询海康后增加
            try
            {
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    CommBusiness.LANNEDEXPosserialPort =
                     new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, int.Parse(sDevBaud), System.IO.Ports.Parity.None, 8);
                }

                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");//记录LOG
                    //如果操作串口成功，添加串口数据监听事件
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    // Both branches attach the same handler. Each call that gets this far adds one
                    // more subscription, and CloseLANNEDEXPosDev does not remove it, so a second
                    // open on the same port makes every read be handled twice.
                    if (elecPort != null) { elecPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)//录入LOG源信息
            {
                Log4NetService.NotesToFile("初始化消费机串口出错：" + ex.Message);//记录LOG
                return false;
            }
        }

        /// <summary>
        /// Unread and unsent bytes are dropped before closing. The port object stays in
        /// CommBusiness for the next open, and a null or already closed port still returns true.
        /// </summary>
        public bool CloseLANNEDEXPosDev()
        {
            try
            {
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen)//20180510增加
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
            catch (Exception ex)//录入LOG源信息
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + ex.Message);//记录LOG
                return false;
            }
            return true;
        }

        #endregion

        #region 消费机扣款方法

        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // The result is set to iRetValue -1 before the wait, because the wait ends on
            // iRetValue 1 and a result left from an earlier charge would end it at once.
            CommBusiness.IsYKSPayExcept = false;//扣款异常状态
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "",-1, new List<string>());
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);
            return CommBusiness.LANNEDEXPayRet;
        }

        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            List<string> strList = new List<string>();
            // The receive handler reads this on the next heartbeat. The value is in cents, since
            // LANNEDEXSendPayLoop divides it by 100.
            mCurrAmount = mAmount;
            // Sequence 255 makes LANNEDEXSendPayLoop return without writing anything. The charge is
            // really sent later, from the heartbeat handler, using the sequence number the device
            // supplied.
            LANNEDEXSendPayCMD(mAmount,(byte)255);//0xff当前序号不已知，由返回信号触发回复。

            CommBusiness.IsYKSPayExcept = false;//扣款异常状态
            // This loop ends when the receive handler sets iRetValue to 1 or when isCheckPayRet
            // reports that the wait time has run out. It busy-spins a full core until then.
            lastTicks = DateTime.Now.Ticks;
            while (isCheckPayRet() && CommBusiness.LANNEDEXPayRet.iRetValue != 1)
            {
                //轮询3:00  避免超时无响应还发卡也被扣款
            };
            // On timeout this is still the placeholder set by LANNEDEXPosPay, with success false
            // and iRetValue -1, unless the handler stored another result in the meantime.
            return CommBusiness.LANNEDEXPayRet;
        }
        //0x41 转ascii
        private byte[] StringToAscii(string str)         
        {
            // Each char is cast to a byte and keeps its low 8 bits, so digits and the decimal
            // point become their ASCII codes; for example, '1' becomes 0x31.
            byte[] a = str.Select(c => (byte)c).ToArray();
            return a;
        }

        /// <summary>
        /// Builds the 8-byte acknowledgement AA 81 08 00 seq 11 BB plus checksum, echoing the
        /// sequence the device sent. For sequence 0x05 the first seven bytes sum to 516, which is 4
        /// modulo 256, so the checksum is 256 - 4 = 0xFC.
        /// </summary>
        private void ResponseCMD(byte sendpacno)//响应设备请求命令
        {
            byte[] sendData = new byte[8];
            byte[] checkbyte = new byte[7];
            byte tmp_result = 0;

            if(sendData != null)
            {
                checkbyte[0] = 0xaa;//控制码
                checkbyte[1] = 0x81;//设备地址
                // The length byte counts the whole frame including the checksum: 8 here, 0x50 = 80
                // in ResponseSmallKeyboard and 18 in LANNEDEXSendPayLoop. The receive handler
                // reads incoming lengths the same way to find where the next frame starts.
                checkbyte[2] = 0x8;//数据长度

                checkbyte[3] = 0x0;//包序号
                checkbyte[4] = sendpacno;//包序号
                checkbyte[5] = 0x11;//主功能号
                checkbyte[6] = 0xbb;//结束符
                tmp_result = CheckSum(checkbyte);//确认校验结果

                for (int i = 0; i < 7; i++)
                {
                    sendData[i] = checkbyte[i];
                }
                sendData[7] = tmp_result;
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendData, 0, sendData.Length);//发送响应命令给设备
                    string dataBlockStr = "";
                    foreach (byte tmpData in sendData)
                    {
                        dataBlockStr += tmpData.ToString("X2");//转成16进制
                    }
                    Log4NetService.NotesToFile("向消费机发送握手指令:" + dataBlockStr);//记录LOG
                    // The counter advances only when the frame was actually written, that is, when
                    // the shared port is not null.
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Answers a function 0x50 request with an 80-byte frame of the same function. Indexes 6 to
        /// 77 are a fixed settings block, so only the echoed sequence at index 4 and the checksum
        /// at index 79 change from call to call.
        /// </summary>
        private void ResponseSmallKeyboard(byte sendpacno)//响应设备的小键盘设置信息请求
        {
            byte[] sendData = new byte[80];
            byte[] checkbyte = new byte[80 - 1];
            byte tmp_result = 0;

            if (sendData != null)
            {
                checkbyte[0] = 0xaa;//控制码
                checkbyte[1] = 0x81;//设备地址
                checkbyte[2] = 0x50;//数据长度

                checkbyte[3] = 0x0;//包序号
                checkbyte[4] = sendpacno;//包序号
                checkbyte[5] = 0x50;//主功能号

                checkbyte[6] = 0x06;//稳定锁定超时15s
                checkbyte[7] = 0x04;//稳定锁定超时15s
                checkbyte[8] = 0x04;//稳定锁定超时15s
                checkbyte[9] = 0x15;//稳定锁定超时15s
                checkbyte[10] = 0x0a;//透支超时 120秒
                checkbyte[11] = 0x0b;//透支超时 120秒
                checkbyte[12] = 0x1;//对账 开启
                checkbyte[13] = 0x1;//查询刷卡设备启用

                checkbyte[14] = 0x50;//储值功能，原样返回
                checkbyte[15] = 0x0d;//储值功能，原样返回

                checkbyte[16] = 0x1;//语音播报设置，开启
                checkbyte[17] = 0x0;//小键盘设置开始
                checkbyte[18] = 0x0;
                checkbyte[19] = 0x0;
                checkbyte[20] = 0x0;
                checkbyte[21] = 0x0;
                checkbyte[22] = 0x0;
                checkbyte[23] = 0x0;
                checkbyte[24] = 0x0;
                checkbyte[25] = 0x0;
                checkbyte[26] = 0x0;
                checkbyte[27] = 0x0;

                checkbyte[28] = 0x0;
                checkbyte[29] = 0x0;
                checkbyte[30] = 0x0;
                checkbyte[31] = 0x0;
                checkbyte[32] = 0x0;
                checkbyte[33] = 0x0;
                checkbyte[34] = 0x0;
                checkbyte[35] = 0x0;
                checkbyte[36] = 0x0;
                checkbyte[37] = 0x0;
                checkbyte[38] = 0x0;
                checkbyte[39] = 0x0;

                checkbyte[40] = 0x0;
                checkbyte[41] = 0x0;
                checkbyte[42] = 0x0;
                checkbyte[43] = 0x0;
                checkbyte[44] = 0x0;
                checkbyte[45] = 0x0;
                checkbyte[46] = 0x0;
                checkbyte[47] = 0x0;
                checkbyte[48] = 0x0;
                checkbyte[49] = 0x0;
                checkbyte[50] = 0x0;
                checkbyte[51] = 0x0;

                checkbyte[52] = 0x0;
                checkbyte[53] = 0x0;
                checkbyte[54] = 0x0;
                checkbyte[55] = 0x0;
                checkbyte[56] = 0x0;
                checkbyte[57] = 0x0;
                checkbyte[58] = 0x0;
                checkbyte[59] = 0x0;
                checkbyte[60] = 0x0;
                checkbyte[61] = 0x0;
                checkbyte[62] = 0x0;
                checkbyte[63] = 0x0;

                checkbyte[64] = 0x0;
                checkbyte[65] = 0x0;
                checkbyte[66] = 0x0;
                checkbyte[67] = 0x0;
                checkbyte[68] = 0x0;
                checkbyte[69] = 0x0;
                checkbyte[70] = 0x0;//小键盘设置结束

                checkbyte[71] = 0x0b;//电流
                checkbyte[72] = 0x0;//Reserved2
                checkbyte[73] = 0x0;//Reserved3
                checkbyte[74] = 0x0;//Reserved4
                checkbyte[75] = 0x0;//Reserved5
                checkbyte[76] = 0x0;//Reserved6
                checkbyte[77] = 0x0;//Reserved7
                checkbyte[78] = 0xbb;//结束符

                // The checksum covers indexes 0 to 78, end marker included, and goes in the last
                // byte.
                tmp_result = CheckSum(checkbyte);//确认校验结果

                for (int i = 0; i < (80 - 1); i++)
                {
                    sendData[i] = checkbyte[i];
                }
                sendData[79] = tmp_result;
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendData, 0, sendData.Length);//发送响应命令给设备
                    string dataBlockStr = "";
                    foreach (byte tmpData in sendData)
                    {
                        dataBlockStr += tmpData.ToString("X2");//转成16进制
                    }
                    Log4NetService.NotesToFile("向消费机发送小键盘设备信息:" + dataBlockStr);//记录LOG
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the 18-byte charge frame: header, sequence, function 0x14, bytes 0x01 and 0x00,
        /// eight ASCII characters of the amount in yuan, 0xBB and the checksum. Sequence 255 stands
        /// for "no device sequence known yet", so for that value nothing is built or sent.
        /// </summary>
        private void LANNEDEXSendPayLoop(int mAmount, byte sendpacno)//预扣款响应
        {
            if(sendpacno == 255)
            {
                return;
            }
            byte[] sendData = new byte[18];
            byte[] checkbyte = new byte[17];
            byte[] iDataLen = new byte[2];
            byte tmp_result = 0;
            //999.00元限额控制
            string tmpStrMoney = "0";
            byte[] sendDataMoney = new byte[2];
            byte[] money = new byte[8];
            // Converts cents to yuan as text; for example, 1250 gives "12.5". The decimal
            // separator follows the current culture, because decimal.ToString() is called without
            // a format provider.
            tmpStrMoney = Convert.ToDecimal((double)mAmount / 100).ToString();
            tmpStrMoney = StringExtensions.SubStringByCharLeft(tmpStrMoney, 8, "0");//权限控制最大999.00
            string strTmpVal = "";
            if (sendData != null)
            {
                sendData[0] = 0xaa;//1个字节固定值0xaa

                strTmpVal = iSendDataPackNo.ToString("X4");
                iDataLen[0] = byte.Parse(strTmpVal.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iDataLen[1] = byte.Parse(strTmpVal.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                checkbyte[0] = 0xaa;//控制码
                checkbyte[1] = 0x81;//设备地址
                checkbyte[2] = 18;//数据长度

                checkbyte[3] = 0x0;//包序号
                checkbyte[4] = sendpacno;//包序号
                checkbyte[5] = 0x14;//主功能号
                checkbyte[6] = 0x1;//扣款
                checkbyte[7] = 0x0;//标记

                //更换成890权限控制
                money = StringToAscii(tmpStrMoney);
                // Exactly eight bytes are copied, so the string from SubStringByCharLeft must be
                // at least eight characters long. A shorter one throws IndexOutOfRangeException
                // inside the receive handler; its catch logs the error, and mCurrAmount is not
                // reset, so the next heartbeat tries the charge again.
                for (int i = 0; i < 8; i++)
                {
                   checkbyte[8 + i] = money[i];
                }

                checkbyte[16] = 0xbb;//结束符
                tmp_result = CheckSum(checkbyte);//确认校验结果

                for (int i = 0; i < 17; i++)
                {
                    sendData[i] = checkbyte[i];
                }
                sendData[17] = tmp_result;
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendData, 0, sendData.Length);//发送响应命令给设备
                    string dataBlockStr = "";
                    foreach (byte tmpData in sendData)
                    {
                        dataBlockStr += tmpData.ToString("X2");//转成16进制
                    }
                    Log4NetService.NotesToFile("向消费机发送扣款指令:" + dataBlockStr + "；扣款金额"+ tmpStrMoney + "元 ");//记录LOG
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 255)
                    {
                        iSendDataPackNo = 0;
                    }
                }
            }
        }

        //Tag	类型	Len	说明
        //0x0b	long	1	电流，正比于射频场的强度，权限系统厂商可用于监控终端是否正常。
        //0x0…	…	…	保留功能…
        //0xff	HEX	10	对帐码，明细为：IP+交易时间（秒） + PID（进程ID） + 交易码，每次申请对账码的码都不相同

        private void LANNEDEXSendPayCMD(int mAmount, byte sendpacno)
        {
            LANNEDEXSendPayLoop(mAmount,sendpacno);
        }
        #endregion

        #region 获取校验码
        private byte CheckByXor(byte[] tmp)
        {
            byte num = 0;
            foreach (byte t in tmp)
            {
                num ^= t;
            }
            return num;
        }

        /// <summary>
        /// Returns the two's complement of the byte sum, so the frame bytes plus the checksum add
        /// up to 0 modulo 256. The addition wraps within a byte.
        /// </summary>
        private byte CheckSum(byte[] tmp)
        {
            byte sum = 0;
            foreach (byte t in tmp)
            {
                sum += t;
            }
            // A sum of 0 would give 256, which does not fit in a byte and would make
            // Convert.ToByte throw OverflowException. It is replaced by 1, so such a frame gets
            // 0xFF.
            if (sum == 0)
            {
                sum = 1;
            }
            sum = Convert.ToByte(((~sum) & 0xff) + 1);
            return sum;
        }
        #endregion

        #region 查询是否扣款成功方法
        //暂不做业务处理
        public void PayQry()
        {
        }
        #endregion

        #region 扣款界面取消扣款方法
        /// <summary>
        /// Writes nothing to the device and returns the shared result as it stands at the moment of
        /// the call.
        /// </summary>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            return CommBusiness.LANNEDEXPayRet;
        }

        private void LANNEDEXSendCancelPayCMD()
        {
            CommBusiness.IsPay = true;
        }

        private BusunessResult LANNEDEXSendCancelPay()
        {
            lastTicks = DateTime.Now.Ticks;
            List<string> strList = new List<string>();
            LANNEDEXSendCancelPayCMD();
            do
            {
            } while (isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            return CommBusiness.LANNEDEXPayRet;
        }

        private bool isCheckPayRetLimitTime()//用系统毫秒数检查，防止死循环
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);
            if (elapsedSpan.TotalMilliseconds < 2000)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false once the time elapsed since lastTicks reaches the limit, which ends the
        /// pay wait loop.
        /// </summary>
        private bool isCheckPayRet()//用系统毫秒数检查，防止死循环
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);
            // The limit is 2000 * 1000 = 2,000,000 ms, which is 2000 seconds or 33 minutes 20
            // seconds after lastTicks.
            if (elapsedSpan.TotalMilliseconds < 2000 * 1000)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region CRC16校验
        private byte[] CheckByCRC(byte[] tmp)
        {
            byte[] result = new byte[2];
            ushort s = 0;
            s = CRC16Util.YiKeShiCRC16(tmp, tmp.Length);
            string result1 = s.ToString("X4");
            result[0] = byte.Parse(result1.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            result[1] = byte.Parse(result1.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            return result;
        }
        #endregion

        #region 串口返回消息事件
        /// <summary>
        /// DataReceived 为消费机串口添加的监听事件，消费机数据返回响应事件
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                byte ltemp_BillNo = 0;
                #region 串口接收模块

                // BytesToRead is read once, so bytes that arrive after this point stay in the port
                // for a later read. An empty read returns before the hex buffer is touched.
                byte[] readBuffer = new byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];
                string tmp_result = "";
                CommBusiness.LANNEDEXPosserialPort.Read(readBuffer, 0, readBuffer.Length);
                string sRealData = System.Text.Encoding.Default.GetString(readBuffer);
                if (readBuffer.Count() < 1)
                {
                    return;
                }

                foreach (byte tmpData in readBuffer)
                {
                    tmp_result += tmpData.ToString("X2");//转成16进制
                }

                Log4NetService.NotesToFile("消费机返回十六进制字符串：" + tmp_result);//记录LOG

               
                // A read whose first byte is 0xAA replaces the buffer as the start of a new frame,
                // and any partial frame held there is dropped. Any other read is appended so it
                // can complete the frame already buffered.
                if (tmp_result.StartsWith("AA"))
                {
                    //首位为AA，为全新指令
                    sGlobalComRetHexStr = tmp_result;
                }
                else
                {
                    sGlobalComRetHexStr += tmp_result;
                }

                // 16 hex characters means 8 bytes, the shortest frame handled here. Positions are
                // in hex characters: 4–5 hold the frame length in bytes, 8–9 the sequence low byte,
                // 10–11 the function code and 12–13 the event id. One read can hold several
                // frames, so each is handled in turn.
                while (sGlobalComRetHexStr.StartsWith("AA") && sGlobalComRetHexStr.Length >= 16)
                {
                    string sTmpHexStr = sGlobalComRetHexStr;
                    string redcmd = sTmpHexStr.Substring(10, 2);//指令编码
                    string billnum = sTmpHexStr.Substring(8, 2);//包序号
                    string eventId = sTmpHexStr.Substring(12, 2);
                    ltemp_BillNo = byte.Parse(billnum, System.Globalization.NumberStyles.HexNumber);
                    string pTmpResult = "";

                    switch (redcmd)
                    {
                        case "10"://应答帧
                            pTmpResult = "心跳接口";
                            ltemp_BillNo = byte.Parse(billnum, System.Globalization.NumberStyles.HexNumber);
                            Log4NetService.NotesToFile("心跳反馈的序号是：" + billnum);
                            // A charge is pending, so the heartbeat is answered with the charge
                            // frame under the heartbeat's sequence instead of a plain
                            // acknowledgement. mCurrAmount is then cleared, so the charge is sent
                            // only once.
                            if(mCurrAmount > 0)
                            {
                                LANNEDEXSendPayLoop(mCurrAmount, ltemp_BillNo);
                                mCurrAmount = 0;
                            }
                            else
                            {
                                // With no pending charge, the heartbeat gets the plain 8-byte
                                // acknowledgement.
                                ResponseCMD(ltemp_BillNo);
                            }
                            break;
                        case "19":
                            if (eventId == "00")
                            {
                                //响应消费机应答命令19指令
                                ResponseCMD(ltemp_BillNo);
                                Log4NetService.NotesToFile("响应消费机应答0x19指令");
                            }
                            break;
                        case "21":
                            //响应消费机应答命令21指令
                            if (eventId == "00")
                            {
                                ResponseCMD(ltemp_BillNo);
                                Log4NetService.NotesToFile("响应消费机扣款0x21指令");
                            }

                            // Event 05 signals a completed charge. It is acknowledged, and then
                            // iRetValue is set to 1, which releases the waiting loop in
                            // LANNEDEXSendPay.
                            if (eventId == "05")
                            {
                                bool bretRoundStatus = true;
                                pTmpResult = "扣款成功";
                                //响应消费机应答命令21指令
                                ResponseCMD(ltemp_BillNo);
                                // The wait in LANNEDEXSendPay checks only iRetValue; IsPay is set
                                // in addition to it.
                                CommBusiness.IsPay = true;
                                CommBusiness.LANNEDEXPayRet = new BusunessResult(bretRoundStatus, pTmpResult, 1);//扣款成功
                                Log4NetService.NotesToFile("扣款成功");
                            }

                            break;
                        // The device asks for its keyboard settings and is answered with the fixed
                        // 80-byte settings frame.
                        case "50":
                            if(eventId == "00")
                            {
                                ResponseSmallKeyboard(ltemp_BillNo);
                                Log4NetService.NotesToFile("响应小键盘应答指令");
                            }
                            break;
                        // Function 0x06 gets no acknowledgement. Its result has iRetValue 1, so
                        // the pay wait ends and returns success false.
                        case "06"://应答帧异常
                            bool bRetStatus = false;
                            pTmpResult = "交易未决";
                            CommBusiness.iXinKaiPuError = 10;
                            CommBusiness.LANNEDEXPayRet = new BusunessResult(bRetStatus, pTmpResult, 1);
                            Log4NetService.NotesToFile("交易未决");
                            break;
                        default:
                            break;
                    }
                    // What follows this frame's length is the next frame of the same read.
                    int iFrameHexLen = Convert.ToInt32(sTmpHexStr.Substring(4, 2), 16) * 2;
                    // A length byte below 8, or a buffer no longer than this frame, clears the
                    // buffer, and that also ends the loop.
                    sGlobalComRetHexStr = iFrameHexLen >= 16 && sTmpHexStr.Length > iFrameHexLen ? sTmpHexStr.Substring(iFrameHexLen) : "";
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while parsing or writing drops the port's pending bytes in both
                // directions, so the next read starts with fresh data. The hex buffer is left as
                // it is.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen)//20180510增加
                    {
                        //轮询3:00  避免超时,严重的问题  错过扣款的返回信号，出现消费机串口BUF有信息未读取
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                    }
                }
                Log4NetService.NotesToFile("分解端口数据异常:" + ex.Message);//记录LOG
            }
        }
        #endregion

        #endregion
    }
}
