/*
 * Drives a card payment terminal over one serial port held in CommBusiness. Opening the port
 * starts a background sign-in that repeats until a sign-in reply is seen. The charge, cancel and
 * refund calls each build a framed command, write it, then block in a polling loop. The blocking
 * calls and the DataReceived handler never call each other; they communicate only through
 * CommBusiness.LANNEDEXPayRet, CommBusiness.IsPay and IsSign. A charge sends C1 and then a C2
 * query each second, re-sending the sign-in after every 61 queries, until the handler records an
 * outcome or about 33 minutes pass; cancel (C3) and refund (C4) reuse the last charge's saved
 * values and wait at most 2 seconds.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO.Ports;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    /// <summary>
    /// Drives the terminal over one shared serial port. Every request is framed as 0x02, a body, a
    /// two-byte CRC and 0x03. The body is a two-byte packet number, a command byte, a length byte
    /// and the data. Replies are collected by SerialPort_DataReceived, which writes its outcome
    /// into CommBusiness.LANNEDEXPayRet and CommBusiness.IsPay, and the blocking calls here wait on
    /// those.
    /// </summary>
    public class ZYConsumptionMachineBusiness : IYSLPosBusiness
    {
        /// <summary>
        /// 发送数据包次数累加 按照整数形式
        /// </summary>
        private int m_iSendDataPackNo = 0;

        /// <summary>
        /// Packet number written, low byte first, into the first two body bytes of every command
        /// this class builds. Each write adds one, and the count wraps from 65535 to 0, so values
        /// reached by counting always fit the four hex digits they are formatted with.
        /// </summary>
        public int iSendDataPackNo
        {
            get { return m_iSendDataPackNo; }
            set { m_iSendDataPackNo = value; }
        }

        /// <summary>
        /// 发送数据包的单据累加 按照整数形式
        /// </summary>
        private int iSendDataBillNo = 1;

        /// <summary>
        /// Eight-byte reference of the current charge: six BCD time bytes followed by the two-byte
        /// bill number, low byte first. PayQry sends it as the C2 data, and the cancel and refund
        /// builders rewrite it from the same saved values.
        /// </summary>
        private byte[] bCurrBillNo = new byte[8];

        /// <summary>
        /// Bill number of the most recent charge, saved before iSendDataBillNo is incremented so
        /// that cancel and refund send the same reference as the charge they act on.
        /// </summary>
        private int cancelBillNo;

        /// <summary>
        /// Time text of the last charge in yyMMddHHmmss form; it stays null until a charge frame
        /// has been built, and the cancel and refund builders call Substring on it.
        /// </summary>
        private String sDataTimeStr;
        /// <summary>
        /// Amount in fen of the last charge, resent unchanged by cancel and refund.
        /// </summary>
        private int iDataAmt;

        //记录时间
        private long elapsedTicks = 0;

        /// <summary>
        /// Start of the current charge, cancel or refund wait, which isCheckPayRet and
        /// isCheckPayRetLimitTime measure against.
        /// </summary>
        private long lastTicks = 0;

        #region 打开关闭串口

        /// <summary>
        /// 打开参数设备
        /// </summary>
        /// <param name="sDevPort"></param>
        /// <param name="sDevBaud"></param>
        /// <returns></returns>
        public bool OpenLANNEDEXPosDev(String sDevPort, string sDevBaud)
        {
            // A port created by an earlier call is kept and only reopened, so the device and baud
            // passed now take effect only while no port exists yet. A non-numeric baud makes
            // Int32.Parse throw, which the catch below turns into a false return.
            try
            {

                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // Even parity and 8 data bits are fixed here; only the port name and baud come
                    // from the caller.
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, Int32.Parse(sDevBaud), Parity.Even, 8);
                }
                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // The handler is attached only after the port is confirmed open, so replies to
                    // the sign-in below are not missed.
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    if (elecPort != null) { elecPort.DataReceived += SerialPort_DataReceived; }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += SerialPort_DataReceived; }


                    //子线程执行签到
                    Task.Factory.StartNew(() =>
                    {
                        // Runs on a pool thread so the caller gets true as soon as the port is
                        // open, before any reply. IsSign is set only by the receive handler and
                        // never reset, so once signed in, a later open sends a single sign-in;
                        // until then a sign-in goes out every 2 seconds for as long as no sign-in
                        // reply is recognised.
                        do
                        {
                            Sign();
                            Thread.Sleep(2000);
                        }
                        while (IsSign == false);
                        return;
                    });
                    // True means only that the port is open; the sign-in may still be pending.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures to create or open the port, and a bad baud string, end here with a
                // logged message.
                Log4NetService.NotesToFile("初始化消费机串口出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds and writes the 17-byte A0 sign-in frame: packet number, command A0, length 9 and
        /// nine data bytes, the first 0x03 and the other eight zero. Its reply is handled only in
        /// SerialPort_DataReceived, which sets IsSign.
        /// </summary>
        private void Sign()
        {
            byte[] SendCmd = new byte[17]; //发送指令
            //串口数据命令组包
            byte[] cmdDataSendStr = new byte[13];
            //两个字节单据编号
            byte[] iSendDataPackNo_array = new byte[2];
            byte[] crcBytes = new byte[2];

            String iSendDataPackNo_str = "";
            int datalen = 0;
            if (SendCmd != null)
            {
                //单据编号补齐4位数
                iSendDataPackNo_str = iSendDataPackNo.ToString("X4");
                // X4 gives four hex digits, split into two bytes and then reversed so the low byte
                // goes first; packet 300 is 0x012C and is sent as 2C 01.
                iSendDataPackNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataPackNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataPackNo_array);

                cmdDataSendStr[0] = iSendDataPackNo_array[0];
                cmdDataSendStr[1] = iSendDataPackNo_array[1];
                cmdDataSendStr[2] = Byte.Parse("A0", System.Globalization.NumberStyles.HexNumber);//指令符
                cmdDataSendStr[3] = Byte.Parse("09", System.Globalization.NumberStyles.HexNumber);//长度
                // datalen is the length byte as an int; it sizes the copy below and places the CRC
                // and end byte.
                datalen = Byte.Parse("09", System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[4] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber);//消费模式

                for (int i = 0; i < 8; i++)
                {
                    cmdDataSendStr[4 + i + 1] = Byte.Parse("00", System.Globalization.NumberStyles.HexNumber);
                }
                // The CRC covers the whole 13-byte body, packet number included, but not the 0x02
                // start byte.
                crcBytes = CheckByCRC(cmdDataSendStr);

                SendCmd[0] = 0x02;
                // Copies datalen + 4 = 13 body bytes into positions 1 to 13; the CRC then lands at
                // 14 and 15 and the end byte at 16, the last slot of the 17-byte array.
                for (int i = 0; i < (datalen + 4); i++)
                {
                    SendCmd[i + 1] = cmdDataSendStr[i];
                }

                SendCmd[datalen + 5] = crcBytes[0];
                SendCmd[datalen + 6] = crcBytes[1];
                SendCmd[datalen + 7] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber); ;


                // With no port the frame is dropped and the packet number is not advanced, so the
                // next command reuses it.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(SendCmd, 0, SendCmd.Length);


                    string sLog = "";

                    foreach (Byte b in SendCmd)
                    {
                        sLog += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送签到指令：" + sLog);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 65535)
                    {
                        iSendDataPackNo = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 关闭消费机
        /// </summary>
        public bool CloseLANNEDEXPosDev()
        {
            try
            {
                // Both buffers are discarded before closing so pending commands and unread replies
                // do not carry over. The port object stays in CommBusiness and a later open reuses
                // it; with no port, or one already closed, nothing happens and true is still
                // returned.
                if (CommBusiness.LANNEDEXPosserialPort != null && CommBusiness.LANNEDEXPosserialPort.IsOpen == true && CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                    CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                    CommBusiness.LANNEDEXPosserialPort.Close();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + ex.Message);
                return false;
            }
            return true;
        }

        #endregion 打开关闭串口

        #region 消费机消费

        /// <summary>
        /// 消费机消费，传入分币数，返回BusunessResult类，标识成功或者失败
        /// </summary>
        /// <param name="mAmount"></param>
        /// <returns></returns>
        public BusunessResult LANNEDEXPosPay(int mAmount, String billno = "")
        {
            // LANNEDEXPayRet is reset to a failed result with value -1 before the charge. Without
            // this, a value of 1 left over from the previous transaction would end the wait in
            // LANNEDEXSendPay immediately.
            bool BaseIRet = false;
            String BaseSWarn = "";
            List<String> BaseoRetValue = new List<string>();
            // IsPay must also start false: a success or a cancel leaves it true, and the query
            // loop in LANNEDEXSendPayCMD would then stop after its first query.
            CommBusiness.IsPay = false;
            CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, -1, BaseoRetValue);


            // mAmount is in fen; the send log divides it by 100, so 1250 is logged as 12.5 yuan.
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);

            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// Blocks the caller until the charge outcome arrives or isCheckPayRet runs out.
        /// LANNEDEXSendPayCMD itself does not return until CommBusiness.IsPay is set, a result with
        /// value 1 arrives or isCheckPayRet runs out.
        /// </summary>
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            // 初始化返回结果
            bool BaseIRet = false;
            String BaseSWarn = "";
            List<String> BaseoRetValue = new List<string>();

            // lastTicks starts the 2,000,000 ms budget that both the query loop inside
            // LANNEDEXSendPayCMD and the spin below measure against. It is set before the command
            // is built, so the budget includes the one-second sleeps of that loop.
            lastTicks = DateTime.Now.Ticks;
            LANNEDEXSendPayCMD(mAmount);

            // Spins until the receive handler stores a result whose iRetValue is 1, or until
            // 2000 * 1000 ms have passed since lastTicks.
            do
            {
            } while (this.isCheckPayRet() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            // The result may be the reset failure with value -1 when the budget ran out, a refusal
            // or cancel outcome with value 1, or the success result.
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// Builds and writes the 20-byte C1 charge frame, then polls with C2 queries. Body bytes 4
        /// to 9 hold the time as BCD, 10 and 11 the bill number and 12 to 15 the amount, the last
        /// two low byte first.
        /// </summary>
        private void LANNEDEXSendPayCMD(int mAmount)
        {
            byte[] SendCmd = new byte[20]; //发送指令
            //串口数据命令组包
            byte[] cmdDataSendStr = new byte[16];
            //两个字节单据编号
            byte[] iSendDataPackNo_array = new byte[2];
            byte[] crcBytes = new byte[2];

            byte[] iSendDataBillNo_array = new byte[2];
            byte[] iDataAmt_array = new byte[4];

            // Kept in the field so cancel and refund can resend the same amount.
            iDataAmt = mAmount;

            String iSendDataPackNo_str = "";
            int datalen = 0;
            if (SendCmd != null)
            {
                //单据编号补齐4位数
                iSendDataPackNo_str = iSendDataPackNo.ToString("X4");
                iSendDataPackNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataPackNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataPackNo_array);

                cmdDataSendStr[0] = iSendDataPackNo_array[0];
                cmdDataSendStr[1] = iSendDataPackNo_array[1];
                cmdDataSendStr[2] = Byte.Parse("C1", System.Globalization.NumberStyles.HexNumber);//指令符
                cmdDataSendStr[3] = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);//长度
                datalen = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);

                //扣款时间 4开始

                sDataTimeStr = DateTime.Now.ToString("yyMMddHHmmss");

                // Each pair of decimal digits of the yyMMddHHmmss text is parsed as hex, which
                // yields packed BCD: a minute of 45 becomes byte 0x45, not 0x2D.
                cmdDataSendStr[4] = Byte.Parse(sDataTimeStr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[5] = Byte.Parse(sDataTimeStr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[6] = Byte.Parse(sDataTimeStr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[7] = Byte.Parse(sDataTimeStr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[8] = Byte.Parse(sDataTimeStr.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[9] = Byte.Parse(sDataTimeStr.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);

                //--串口通讯交易参考号 两个字节 10开始
                iSendDataPackNo_str = iSendDataBillNo.ToString("X4");
                // cancelBillNo keeps this charge's number before the increment below, so cancel
                // and refund refer to the same charge.
                cancelBillNo = iSendDataBillNo;

                iSendDataBillNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataBillNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                // After the reverse the low byte goes first: bill 1 is sent as 01 00.
                Array.Reverse(iSendDataBillNo_array);
                cmdDataSendStr[10] = iSendDataBillNo_array[0];
                cmdDataSendStr[11] = iSendDataBillNo_array[1];

                // These eight bytes become the charge's reference; PayQry sends them unchanged on
                // every query.
                bCurrBillNo[0] = cmdDataSendStr[4];
                bCurrBillNo[1] = cmdDataSendStr[5];
                bCurrBillNo[2] = cmdDataSendStr[6];
                bCurrBillNo[3] = cmdDataSendStr[7];
                bCurrBillNo[4] = cmdDataSendStr[8];
                bCurrBillNo[5] = cmdDataSendStr[9];
                bCurrBillNo[6] = cmdDataSendStr[10];
                bCurrBillNo[7] = cmdDataSendStr[11];

                //向字符输出缓冲 赋值
                String sDataBillNO = "";
                // The reference is also written as 16 hex digits into Data of the result held at
                // this moment, which is the reset result from LANNEDEXPosPay unless a reply has
                // already replaced it.
                for (int j = 0; j < 8; j++)
                {
                    sDataBillNO += bCurrBillNo[j].ToString("X2");
                }
                CommBusiness.LANNEDEXPayRet.Data = sDataBillNO;


                //末尾发送数据单据号 16进制累加

                iSendDataBillNo++;

                // X8 and the reverse give the amount as four bytes, low byte first: 1250 fen is
                // 0x000004E2 and is sent as E2 04 00 00.
                iSendDataPackNo_str = iDataAmt.ToString("X8");
                iDataAmt_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[2] = Byte.Parse(iSendDataPackNo_str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[3] = Byte.Parse(iSendDataPackNo_str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iDataAmt_array);

                cmdDataSendStr[12] = iDataAmt_array[0];
                cmdDataSendStr[13] = iDataAmt_array[1];
                cmdDataSendStr[14] = iDataAmt_array[2];
                cmdDataSendStr[15] = iDataAmt_array[3];

                //校验码 按照指令中 以指令编码开始以及之后的数据为参考数据计算出 校验码

                crcBytes = CheckByCRC(cmdDataSendStr);


                SendCmd[0] = 0x02;
                // The 16-byte body goes to positions 1 to 16, the CRC to 17 and 18 and the end
                // byte to 19.
                for (int i = 0; i < (datalen + 4); i++)
                {
                    SendCmd[i + 1] = cmdDataSendStr[i];
                }

                SendCmd[datalen + 5] = crcBytes[0];
                SendCmd[datalen + 6] = crcBytes[1];
                SendCmd[datalen + 7] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber); ;


                // With no port nothing is written, yet the query loop below still runs until IsPay
                // is set, a value of 1 arrives or the isCheckPayRet budget runs out.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(SendCmd, 0, SendCmd.Length);


                    string sLog = "";

                    foreach (Byte b in SendCmd)
                    {
                        sLog += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送扣款指令，扣款金额" + (decimal.Parse(iDataAmt.ToString()) / 100).ToString() + "元： " + sLog);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 65535)
                    {
                        iSendDataPackNo = 0;
                    }
                }

            }



            //循环查询是否支付成功
            int iQryCount = 0;
            // Sends a C2 query every second until the receive handler or a cancel or refund sets
            // CommBusiness.IsPay, or a refusal stores a result with value 1, or isCheckPayRet runs
            // out.
            do
            {
                Thread.Sleep(1000);
                // Each query carries bCurrBillNo, so every poll asks about this charge.
                this.PayQry();
                iQryCount++;
                // The count passes 60 on the 61st query; the loop then pauses 500 ms, re-sends the
                // sign-in and restarts the count, so while a charge is pending a sign-in goes out
                // about every 61.5 seconds.
                if (iQryCount > 60)
                {
                    Thread.Sleep(500);
                    //判断如果没有支付成功则签到
                    this.Sign();
                    iQryCount = 0;
                }

            }
            while (!CommBusiness.IsPay && CommBusiness.LANNEDEXPayRet.iRetValue != 1 && this.isCheckPayRet());

        }

        #endregion 消费机消费

        #region 消费机消费查询

        /// <summary>
        /// 查询是否支付成功
        /// </summary>
        public void PayQry()
        {
            // The C2 frame is 16 bytes: the start byte, a 12-byte body of packet number, C2,
            // length 8 and the eight bytes of bCurrBillNo, two CRC bytes and 0x03.
            byte[] SendCmd = new byte[16]; //发送指令
            //串口数据命令组包
            byte[] cmdDataSendStr = new byte[12];
            //两个字节单据编号
            byte[] iSendDataPackNo_array = new byte[2];
            byte[] crcBytes = new byte[2];

            String iSendDataPackNo_str = "";
            int datalen = 0;
            if (SendCmd != null)
            {
                //单据编号补齐4位数
                iSendDataPackNo_str = iSendDataPackNo.ToString("X4");
                iSendDataPackNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataPackNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataPackNo_array);

                cmdDataSendStr[0] = iSendDataPackNo_array[0];
                cmdDataSendStr[1] = iSendDataPackNo_array[1];
                cmdDataSendStr[2] = Byte.Parse("C2", System.Globalization.NumberStyles.HexNumber);//指令符
                cmdDataSendStr[3] = Byte.Parse("08", System.Globalization.NumberStyles.HexNumber);//长度
                datalen = Byte.Parse("08", System.Globalization.NumberStyles.HexNumber);

                //交易单据号
                for (int i = 0; i < 8; i++)
                {
                    cmdDataSendStr[3 + i + 1] = bCurrBillNo[i];
                }


                //校验码 按照指令中 以指令编码开始以及之后的数据为参考数据计算出 校验码

                crcBytes = CheckByCRC(cmdDataSendStr);


                SendCmd[0] = 0x02;
                for (int i = 0; i < (datalen + 4); i++)
                {
                    SendCmd[i + 1] = cmdDataSendStr[i];
                }

                SendCmd[datalen + 5] = crcBytes[0];
                SendCmd[datalen + 6] = crcBytes[1];
                SendCmd[datalen + 7] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber); ;


                // Like the other builders, this writes nothing and keeps the packet number when no
                // port exists.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(SendCmd, 0, SendCmd.Length);

                    string sLog = "";

                    foreach (Byte b in SendCmd)
                    {
                        sLog += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送支付查询指令：" + sLog);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 65535)
                    {
                        iSendDataPackNo = 0;
                    }
                }
            }
        }


        #endregion 消费机消费查询

        #region 消费机取消消费

        /// <summary>
        /// 调用消费机取消消费
        /// </summary>
        /// <returns></returns>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // lastTicks is taken before the 500 ms sleep at the start of LANNEDEXSendCancelPayCMD,
            // so only about 1.5 of the 2 seconds remain for the reply once the frame is written.
            lastTicks = DateTime.Now.Ticks;
            List<String> BaseoRetValue = new List<string>();
            // Reset to value -1 so a value of 1 left from the charge does not end the wait below
            // at once.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, BaseoRetValue);
            // The builder reuses the time text, bill number and amount of the last charge; called
            // before any charge, sDataTimeStr is null, its Substring calls throw, and nothing on
            // this path catches that.
            LANNEDEXSendCancelPayCMD();

            // Waits at most about 2 seconds for an iRetValue of 1. After that it returns whatever
            // LANNEDEXPayRet holds, which is a failed result with value -1 if no reply was recognised.
            do
            {
            } while (this.isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);

            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// Builds and writes the 20-byte C3 cancel frame with the same layout as the C1 charge, but
        /// from the saved time text, cancelBillNo and iDataAmt of the last charge instead of fresh
        /// values.
        /// </summary>
        private void LANNEDEXSendCancelPayCMD()
        {
            Thread.Sleep(500);
            byte[] SendCmd = new byte[20]; //发送指令
            //串口数据命令组包
            byte[] cmdDataSendStr = new byte[16];
            //两个字节单据编号
            byte[] iSendDataPackNo_array = new byte[2];
            byte[] crcBytes = new byte[2];

            byte[] iSendDataBillNo_array = new byte[2];
            byte[] iDataAmt_array = new byte[4];

            String iSendDataPackNo_str = "";
            int datalen = 0;
            if (SendCmd != null)
            {
                //单据编号补齐4位数
                iSendDataPackNo_str = iSendDataPackNo.ToString("X4");
                iSendDataPackNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataPackNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataPackNo_array);

                cmdDataSendStr[0] = iSendDataPackNo_array[0];
                cmdDataSendStr[1] = iSendDataPackNo_array[1];
                cmdDataSendStr[2] = Byte.Parse("C3", System.Globalization.NumberStyles.HexNumber);//指令符
                cmdDataSendStr[3] = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);//长度
                datalen = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);

                //扣款时间 4开始


                cmdDataSendStr[4] = Byte.Parse(sDataTimeStr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[5] = Byte.Parse(sDataTimeStr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[6] = Byte.Parse(sDataTimeStr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[7] = Byte.Parse(sDataTimeStr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[8] = Byte.Parse(sDataTimeStr.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[9] = Byte.Parse(sDataTimeStr.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);

                //--串口通讯交易参考号 两个字节 10开始
                iSendDataPackNo_str = cancelBillNo.ToString("X4");

                iSendDataBillNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataBillNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataBillNo_array);
                cmdDataSendStr[10] = iSendDataBillNo_array[0];
                cmdDataSendStr[11] = iSendDataBillNo_array[1];

                // These bytes equal the ones the charge stored, so bCurrBillNo still names the
                // same charge after a cancel.
                bCurrBillNo[0] = cmdDataSendStr[4];
                bCurrBillNo[1] = cmdDataSendStr[5];
                bCurrBillNo[2] = cmdDataSendStr[6];
                bCurrBillNo[3] = cmdDataSendStr[7];
                bCurrBillNo[4] = cmdDataSendStr[8];
                bCurrBillNo[5] = cmdDataSendStr[9];
                bCurrBillNo[6] = cmdDataSendStr[10];
                bCurrBillNo[7] = cmdDataSendStr[11];

                //扣款金额
                iSendDataPackNo_str = iDataAmt.ToString("X8");
                iDataAmt_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[2] = Byte.Parse(iSendDataPackNo_str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[3] = Byte.Parse(iSendDataPackNo_str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

                Array.Reverse(iDataAmt_array);

                cmdDataSendStr[12] = iDataAmt_array[0];
                cmdDataSendStr[13] = iDataAmt_array[1];
                cmdDataSendStr[14] = iDataAmt_array[2];
                cmdDataSendStr[15] = iDataAmt_array[3];

                //校验码 按照指令中 以指令编码开始以及之后的数据为参考数据计算出 校验码

                crcBytes = CheckByCRC(cmdDataSendStr);


                SendCmd[0] = 0x02;
                for (int i = 0; i < (datalen + 4); i++)
                {
                    SendCmd[i + 1] = cmdDataSendStr[i];
                }

                SendCmd[datalen + 5] = crcBytes[0];
                SendCmd[datalen + 6] = crcBytes[1];
                SendCmd[datalen + 7] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber); ;


                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(SendCmd, 0, SendCmd.Length);

                    string sLog = "";

                    foreach (Byte b in SendCmd)
                    {
                        sLog += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送取消扣款指令：" + sLog);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 65535)
                    {
                        iSendDataPackNo = 0;
                    }
                }

            }
            // Setting IsPay here ends the polling loop in LANNEDEXSendPayCMD, which may be running
            // on another thread. It is set whether or not the terminal accepts the cancel, and
            // even if no port exists.
            CommBusiness.IsPay = true;

        }

        /// <summary>
        /// 调用消费机取消消费
        /// </summary>
        /// <returns></returns>
        private BusunessResult LANNEDEXSendCancelPay()
        {
            // Same 2-second wait as CancelLANNEDEXPosPay, but LANNEDEXPayRet is not reset first,
            // so a result already holding value 1 ends the wait at once and is returned.
            lastTicks = DateTime.Now.Ticks;
            List<String> BaseoRetValue = new List<string>();
            LANNEDEXSendCancelPayCMD();

            do
            {
            } while (this.isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);

            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 调用消费机退款
        /// </summary>
        private void LANNEDEXSendRefundCMD()
        {
            // Pauses 500 ms, then builds a 20-byte C4 frame laid out exactly like the C3 cancel
            // from the same saved time text, cancelBillNo and iDataAmt, so it too needs a prior
            // charge.
            Thread.Sleep(500);
            byte[] SendCmd = new byte[20]; //发送指令
            //串口数据命令组包
            byte[] cmdDataSendStr = new byte[16];
            //两个字节单据编号
            byte[] iSendDataPackNo_array = new byte[2];
            byte[] crcBytes = new byte[2];

            byte[] iSendDataBillNo_array = new byte[2];
            byte[] iDataAmt_array = new byte[4];

            String iSendDataPackNo_str = "";
            int datalen = 0;
            if (SendCmd != null)
            {
                //单据编号补齐4位数
                iSendDataPackNo_str = iSendDataPackNo.ToString("X4");
                iSendDataPackNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataPackNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataPackNo_array);

                cmdDataSendStr[0] = iSendDataPackNo_array[0];
                cmdDataSendStr[1] = iSendDataPackNo_array[1];
                cmdDataSendStr[2] = Byte.Parse("C4", System.Globalization.NumberStyles.HexNumber);//指令符
                cmdDataSendStr[3] = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);//长度
                datalen = Byte.Parse("0C", System.Globalization.NumberStyles.HexNumber);

                //扣款时间 4开始


                cmdDataSendStr[4] = Byte.Parse(sDataTimeStr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[5] = Byte.Parse(sDataTimeStr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[6] = Byte.Parse(sDataTimeStr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[7] = Byte.Parse(sDataTimeStr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[8] = Byte.Parse(sDataTimeStr.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                cmdDataSendStr[9] = Byte.Parse(sDataTimeStr.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);

                //--串口通讯交易参考号 两个字节 10开始
                iSendDataPackNo_str = cancelBillNo.ToString("X4");

                iSendDataBillNo_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iSendDataBillNo_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Array.Reverse(iSendDataBillNo_array);
                cmdDataSendStr[10] = iSendDataBillNo_array[0];
                cmdDataSendStr[11] = iSendDataBillNo_array[1];

                bCurrBillNo[0] = cmdDataSendStr[4];
                bCurrBillNo[1] = cmdDataSendStr[5];
                bCurrBillNo[2] = cmdDataSendStr[6];
                bCurrBillNo[3] = cmdDataSendStr[7];
                bCurrBillNo[4] = cmdDataSendStr[8];
                bCurrBillNo[5] = cmdDataSendStr[9];
                bCurrBillNo[6] = cmdDataSendStr[10];
                bCurrBillNo[7] = cmdDataSendStr[11];

                //扣款金额
                iSendDataPackNo_str = iDataAmt.ToString("X8");
                iDataAmt_array[0] = Byte.Parse(iSendDataPackNo_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[1] = Byte.Parse(iSendDataPackNo_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[2] = Byte.Parse(iSendDataPackNo_str.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                iDataAmt_array[3] = Byte.Parse(iSendDataPackNo_str.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

                Array.Reverse(iDataAmt_array);

                cmdDataSendStr[12] = iDataAmt_array[0];
                cmdDataSendStr[13] = iDataAmt_array[1];
                cmdDataSendStr[14] = iDataAmt_array[2];
                cmdDataSendStr[15] = iDataAmt_array[3];

                //校验码 按照指令中 以指令编码开始以及之后的数据为参考数据计算出 校验码

                crcBytes = CheckByCRC(cmdDataSendStr);


                SendCmd[0] = 0x02;
                for (int i = 0; i < (datalen + 4); i++)
                {
                    SendCmd[i + 1] = cmdDataSendStr[i];
                }

                SendCmd[datalen + 5] = crcBytes[0];
                SendCmd[datalen + 6] = crcBytes[1];
                SendCmd[datalen + 7] = Byte.Parse("03", System.Globalization.NumberStyles.HexNumber); ;


                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(SendCmd, 0, SendCmd.Length);

                    string sLog = "";

                    foreach (Byte b in SendCmd)
                    {
                        sLog += b.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送取消扣款指令：" + sLog);
                    iSendDataPackNo++;
                    if (iSendDataPackNo > 65535)
                    {
                        iSendDataPackNo = 0;
                    }
                }

            }
            // As in the cancel builder, IsPay is set whether or not a frame was written, ending
            // any charge query loop still running on another thread.
            CommBusiness.IsPay = true;

        }

        #endregion 消费机取消消费

        #region 消费机退款
        /// <summary>
        /// 调用消费机退款
        /// </summary>
        /// <returns></returns>
        public BusunessResult RefundLANNEDEXPosPay()
        {
            // Measured from before the 500 ms sleep in LANNEDEXSendRefundCMD, as for a cancel.
            lastTicks = DateTime.Now.Ticks;
            List<String> BaseoRetValue = new List<string>();
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, BaseoRetValue);
            LANNEDEXSendRefundCMD();

            // The receive handler only logs a C4 reply, so unless another branch stores a result
            // with value 1, this wait runs the full 2 seconds and returns the failed -1 result set
            // above.
            do
            {
            } while (this.isCheckPayRetLimitTime() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);

            return CommBusiness.LANNEDEXPayRet;
        }
        #endregion 消费机退款

        /// <summary>
        /// 设置时间限制范围
        /// </summary>
        /// <returns></returns>
        private bool isCheckPayRetLimitTime()
        {
            // Elapsed time since the current wait began. Both time checks use DateTime.Now, so a
            // change of the system clock during a wait shortens or lengthens it.
            elapsedTicks = DateTime.Now.Ticks - lastTicks;

            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            if (elapsedSpan.TotalMilliseconds < 2000)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True until 2000 * 1000 ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay
        /// wait, so the charge wait in LANNEDEXSendPay ends then if no result has arrived.
        /// </summary>
        private bool isCheckPayRet()
        {
            // Same test as isCheckPayRetLimitTime with a limit of 2,000,000 ms, which is 33
            // minutes 20 seconds.
            elapsedTicks = DateTime.Now.Ticks - lastTicks;

            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            return elapsedSpan.TotalMilliseconds < 2000 * 1000;
        }

        /// <summary>
        /// 通过CRC16算法获取TMP字节数组的校验码。
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private byte[] CheckByCRC(byte[] tmp)
        {
            byte[] toreturn = new byte[2];
            ushort toReturn_ = 0;
            // CRC16Util.CRC16_CCITT is given the full array length, so the checksum covers every
            // body byte from the packet number to the last data byte.
            toReturn_ = CRC16Util.CRC16_CCITT(tmp, tmp.Length);
            // The 16-bit value is split through its four hex digits and then reversed, so it goes
            // out low byte first: 0xA1B2 becomes B2 A1.
            String toReturn_str = toReturn_.ToString("X4");
            toreturn[0] = Byte.Parse(toReturn_str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            toreturn[1] = Byte.Parse(toReturn_str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            Array.Reverse(toreturn);
            return toreturn;
        }

        /// <summary>
        /// 获得CRC16
        /// </summary>
        /// <param name="Cmd"></param>
        /// <param name="Poly"></param>
        /// <returns></returns>
        public byte[] GetCRC16ByPoly(byte[] Cmd, ushort Poly)
        {
            // Bitwise CRC-16 that shifts right, least significant bit first, starting from 0xFFFF
            // with no final XOR; Poly must be given in reversed form, and 0xA001 gives the Modbus
            // CRC.
            byte[] bytRet = new byte[2];
            //0xFFFF
            ushort wCrc = 0xffff;
            for (int i = 0; i < Cmd.Length; i++)
            {
                wCrc ^= Cmd[i];
                for (int j = 0; j < 8; j++)
                {
                    // When the bit shifted out is 1, the polynomial is XORed into the shifted
                    // value.
                    if ((wCrc & 0x0001) != 0)
                    {
                        wCrc = (ushort)((wCrc >> 1) ^ Poly);
                    }
                    else
                        wCrc >>= 1;
                }
            }
            // BitConverter uses the machine's byte order, which on little-endian hardware puts the
            // low byte first; an empty Cmd leaves the start value and returns FF FF.
            return (BitConverter.GetBytes(wCrc));//低位地址返回
        }

        #region 数据接收

        #region 声明
        /// <summary>
        /// Reassembly buffers that persist across DataReceived events. sGlobalStr holds the
        /// received bytes one char each and is used only to look for the 0x03 end byte;
        /// sGlobalHexStr holds the same bytes as two hex digits each and is where the frame fields
        /// are read.
        /// </summary>
        string sGlobalStr = "";
        string sGlobalHexStr = "";
        #endregion 声明

        /// <summary>
        /// Set by the receive handler on a sign-in reply and read by the retry loop started in
        /// OpenLANNEDEXPosDev; nothing in this class sets it back to false.
        /// </summary>
        private bool IsSign = false;

        /// <summary>
        /// 串口返回数据 包括签到和消费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads only the bytes waiting now; a frame may arrive split over several events,
                // which the buffers below join back together.
                byte[] bDataBuffer = new byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];
                byte[] toDeCrs_1 = null;
                string sChunkHex = "";
                string sChunkStr = "";
                string sTmp01 = "";
                CommBusiness.LANNEDEXPosserialPort.Read(bDataBuffer, 0, bDataBuffer.Length);

                string str = Encoding.Default.GetString(bDataBuffer);
                // DataReceived can fire when no bytes remain to be read; an empty read ends here.
                if (bDataBuffer.Count() < 1)
                {
                    return;
                }

                // 显示到输入日志
                foreach (byte b in bDataBuffer)
                {
                    sChunkHex += b.ToString("X2");
                    // Casting each byte to char maps it to a char with the same code, so byte 0x03
                    // becomes char 3 and the Contains tests below can find it.
                    sChunkStr += (char)b;
                }
                // More than 220 hex digits (110 bytes) means the buffer has outgrown a frame; both
                // buffers are cleared before this chunk is added, so the chunk then starts a fresh
                // buffer.
                if (sGlobalHexStr.Length > 220)
                {
                    sGlobalHexStr = "";
                    sGlobalStr = "";
                }

                // A chunk starting with 0x02 replaces the buffer only when the buffer already
                // holds a 0x03; otherwise it is appended, so a chunk that merely begins with a
                // 0x02 data byte does not split a frame in progress. The end test matches a 0x03
                // anywhere in the buffer, not only in the last position.
                if (sChunkHex.StartsWith("02"))
                {
                    if (sGlobalStr.Contains((char)0x03))
                    {//存在 标识重新收包
                        // 184 hex digits is a full C2 reply with length 0x54: start byte, 2 packet
                        // bytes, command, length, 84 data bytes, 2 CRC bytes and the end byte, 92
                        // bytes in all. Both branches replace the buffer with the new chunk.
                        if (sGlobalHexStr.Contains("C254") && sGlobalHexStr.Length >= 184)
                        {
                            //正常交易 再收到下一条数据包从头开始收包
                            sGlobalHexStr = sChunkHex;
                            sGlobalStr = sChunkStr;
                        }
                        else
                        {
                            //如果是取消交易指令，但是返回不正常，则重清零
                            sGlobalHexStr = sChunkHex;
                            sGlobalStr = sChunkStr;
                        }
                    }
                    else
                    {
                        //承接之前收到的数据包
                        sGlobalHexStr = sGlobalHexStr + sChunkHex;
                        sGlobalStr = sGlobalStr + sChunkStr;

                    }
                }
                else
                {
                    //承接之前收到的数据包
                    sGlobalHexStr = sGlobalHexStr + sChunkHex;
                    sGlobalStr = sGlobalStr + sChunkStr;
                }

                // 显示到输入日志

                sTmp01 = sGlobalHexStr;

                // Only the new chunk is logged here; the assembled buffer is logged below once it
                // holds an end byte.
                Log4NetService.NotesToFile("消费机返回十六进制字符串：" + sChunkHex);



                #region 处理 核实 分解出来的数据并返回值
                // Parsing starts only once the buffer holds more than six bytes and a 0x03. Fields
                // are read by hex offset: 0-1 start byte, 2-5 packet number, 6-7 command, 8-9
                // length, 10-11 the first data byte, used as the status. The branches are separate
                // ifs, so one buffer can match several of them.
                if (sTmp01.Length > 12 && sGlobalStr.Contains((char)0x03))
                {
                    Log4NetService.NotesToFile("消费机组包字符串：" + sTmp01);
                    // Sign-in reply with status 00; the eight bytes after the status, hex offsets
                    // 12 to 27, are logged as UTF-8 firmware version text.
                    if (sTmp01.Substring(6, 2) == "A0" && sTmp01.Substring(10, 2) == "00" && sTmp01.Length >= 16)
                    {
                        // 签到 第16位开始固件版本号

                        toDeCrs_1 = new byte[8];
                        for (int i = 0; i < 8; i++)
                        {
                            toDeCrs_1[i] = Byte.Parse(sTmp01.Substring(12 + 2 * i, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        // Setting this ends the retry loop started in OpenLANNEDEXPosDev.
                        IsSign = true;
                        Log4NetService.NotesToFile("签到成功，返回固件版本号：" + Encoding.UTF8.GetString(toDeCrs_1));
                    }

                    #region 消费返回

                    // C1 statuses 00 and 01 are only logged; they change neither LANNEDEXPayRet
                    // nor IsPay, so the charge keeps polling.
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "00")
                    {
                        //应答部分响应交易
                        Log4NetService.NotesToFile("已经响应支付请求");
                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "01")
                    {
                        Log4NetService.NotesToFile("正在忙碌中");
                    }
                    // Statuses 02 onward on a C1 reply are refusals. Each one stores a failed
                    // result with value 1, which ends the wait in LANNEDEXSendPay. IsPay is not set;
                    // the query loop in LANNEDEXSendPayCMD ends on the value 1 instead.
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "02")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "卡户无效";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("卡户无效");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "03")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "请重新放卡";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("请重新放卡");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "04")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "读写卡错误";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("读写卡错误");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "05")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "钱包余额不足";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("钱包余额不足");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "06")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "超出消费范围";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("超出消费范围");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "07")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "超出有效期";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("超出有效期");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "08")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "单笔金额超限";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("单笔金额超限");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "09")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "日累金额超限";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("日累金额超限");

                    }
                    // Statuses are compared as hex text, so "10" here is byte 0x10; status bytes
                    // 0x0A to 0x0F match none of these branches and change nothing.
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "10")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "超出消费限次";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("超出消费限次");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "11")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "已在支付,无法撤销";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("已在支付,无法撤销");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "12")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "该笔交易已经退款";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("该笔交易已经退款");

                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "13")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "该笔订单号未找到，无法撤销或退款。";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("该笔订单号未找到，无法撤销或退款。");
                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "14")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "请重新刷卡……";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("请重新刷卡……");
                    }
                    if (sTmp01.Substring(6, 2) == "C1" && sTmp01.Substring(10, 2) == "15")
                    {
                        bool BaseIRet = false;
                        String BaseSWarn = "无效二维码";
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("无效二维码");
                    }

                    //取消指令返回成功
                    if (sTmp01.Length >= 14)
                    {
                        // C30100 at offset 6 is command C3, length 1, status 00. The stored result
                        // has success false and value 1, which ends the cancel wait, and setting
                        // IsPay also ends a charge query loop still running.
                        if (sTmp01.Substring(0, 2) == "02" && sTmp01.Substring(6, 6) == "C30100")
                        {
                            bool BaseIRet = false;
                            String BaseSWarn = "取消付款";
                            List<String> BaseoRetValue = new List<string>();
                            BaseoRetValue.Add("已经发送取消交易指令");
                            BaseoRetValue.Add("取消成功");

                            CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1, BaseoRetValue);
                            CommBusiness.IsPay = true;
                            Log4NetService.NotesToFile("取消付款");
                        }


                    }


                    //取消指令返回状态不成功
                    if (sTmp01.Length >= 14)
                    {
                        // Any other C3 status also stores value 1, so the cancel wait ends, but
                        // IsPay is left as it is and CommBusiness.CancelPaymentStatus is set to
                        // false.
                        if (sTmp01.Substring(0, 2) == "02" && sTmp01.Substring(6, 4) == "C301" && sTmp01.Substring(10, 2) != "00")
                        {
                            bool BaseIRet = false;
                            String BaseSWarn = "取消付款失败";
                            List<String> BaseoRetValue = new List<string>();
                            BaseoRetValue.Add("已经发送取消交易指令");
                            BaseoRetValue.Add("取消付款失败");
                            CommBusiness.CancelPaymentStatus = false;
                            CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1, BaseoRetValue);
                            Log4NetService.NotesToFile("取消付款失败");
                        }


                    }

                    if (sTmp01.Substring(6, 2) == "C2" && sTmp01.Substring(10, 2) == "00")
                    {
                        //应答部分响应交易
                        Log4NetService.NotesToFile("已经响应支付请求");
                    }
                    // Success is recognised by the text C25400 anywhere in the buffer rather than
                    // at a fixed offset: a C2 reply with length 0x54 and status 00. IsPay is set
                    // before the result, so the query loop may end first; the spin in
                    // LANNEDEXSendPay keeps waiting until this result with value 1 is stored a
                    // moment later.
                    if (sTmp01.Contains("C25400"))
                    {
                        bool BaseIRet = true;
                        String BaseSWarn = "扣款成功";

                        CommBusiness.IsPay = true;
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(BaseIRet, BaseSWarn, 1);
                        Log4NetService.NotesToFile("扣款成功");



                    }
                    // C4 and C5 replies with status 00 are only logged and store no result.
                    if (sTmp01.Substring(6, 2) == "C4" && sTmp01.Substring(10, 2) == "00")
                    {
                        //应答部分响应交易
                        Log4NetService.NotesToFile("已经响应退款请求");
                    }
                    if (sTmp01.Substring(6, 2) == "C5" && sTmp01.Substring(10, 2) == "00")
                    {
                        //应答部分响应交易
                        Log4NetService.NotesToFile("已经响应退款查询请求");
                    }


                    #endregion 消费返回
                }
                #endregion 处理 核实 分解出来的数据并返回值



            }
            catch (Exception ex)
            {
                // Reached on any exception, including a Substring past the end of a short buffer;
                // the port's pending bytes are discarded, but the reassembly buffers are kept as
                // they are.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen == true)
                    {
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                    }
                }

                Log4NetService.NotesToFile("分解端口数据异常:" + ex.Message);
            }


        }

        #endregion 数据接收

    }
}
