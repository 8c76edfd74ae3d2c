/*
 * Charges a card through a serial-port consumption machine. Each frame has a fixed layout and ends
 * in an additive checksum byte. LANNEDEXPosPay resets the shared result in CommBusiness.
 * LANNEDEXSendPayCMD then builds the charge frame and loops: it polls the machine state, then the
 * card balance, and writes the charge only once both replies are in. SerialPort_DataReceived
 * parses the replies, telling the three kinds apart by length, and writes consumerMachineState,
 * balance or CommBusiness.LANNEDEXPayRet, which are the fields the loop reads. OpenLANNEDEXPosDev
 * must run first, since it attaches that handler. CancelLANNEDEXPosPay stops the loop through
 * CommBusiness.Canceldeal.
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
namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    //捷顺通消费机
    public class JLKConsumptionMachineBusiness: IYSLPosBusiness
    {
        #region Member Variable Declaration
        /// <summary>
        /// Hex text of the reply being assembled, two upper-case characters per byte. The handler
        /// starts it afresh on a chunk containing E3E6E9 and appends any other chunk, so a reply
        /// split over several reads is joined before its length is checked.
        /// </summary>
        private string sGlobalComRetHexStr;//全局申明，接收机器r返回的报文
        /// <summary>
        /// Ticks taken when LANNEDEXSendPay starts; isCheckPayRet measures the pay timeout from
        /// this value.
        /// </summary>
        private long lastTicks = 0;
        private long elapsedTicks = 0;
        /// <summary>
        /// Set true by the handler when a state reply carries status 00; the send loop queries
        /// neither balance nor charge until then.
        /// </summary>
        private bool consumerMachineState = false;
        /// <summary>
        /// Card balance from the last balance reply, as the raw integer that the log shows divided
        /// by 100. LANNEDEXSendPayCMD sets it to 0 before a charge, so 0 means no balance reply has
        /// been parsed for this payment.
        /// </summary>
        int balance = 0;
        #endregion
        /// <summary>
        /// 取消交易
        /// </summary>
        public bool CancelDeal { get; set; }
        #region Method Implementation
        //打开串口
        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            // Returns true only when the port ends up open. A baud string that is not a number
            // makes int.Parse throw, and the catch logs that and returns false.
            try
            {
                // The port lives in CommBusiness and is shared, so it is created only once; later
                // calls reuse it even if they pass another port name or baud.
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // No parity and 8 data bits; port name and baud rate come from the arguments.
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, int.Parse(sDevBaud), Parity.None, 8);
                }
                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }
                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // Replies are handled only through this event. Without the handler the pay
                    // loop never sees a state, balance or charge result.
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
            // Returns false only when discarding or closing throws; a null or already closed port
            // counts as success.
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

        /// <summary>
        /// 消费机卡扣款
        /// </summary>
        /// <param name="mAmount">扣款金额</param>
        /// <returns>扣款结果</returns>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // iRetValue -1 marks a pending result. The wait loop in LANNEDEXSendPay ends once a
            // handler or a cancel sets iRetValue to 1, or once isCheckPayRet runs out.
            BusunessResult posRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.LANNEDEXPayRet = posRet;
            //开始执行指令
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);
            // Returns the shared result as it stands after the wait: a charge reply, a cancel, low
            // balance, an error, or the pending -1 result if the timeout ran out first.
            return CommBusiness.LANNEDEXPayRet;
        }
        /// <summary>
        /// 查询订单状态
        /// </summary>
        public void PayQry()
        {
            // Only clears CommBusiness.IsPay; no frame is sent to the machine.
            CommBusiness.IsPay = false;
        }
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            List<string> msg = new List<string>();
            // Clears a cancel left from an earlier payment; otherwise the send loop would exit
            // before its first pass.
            CommBusiness.Canceldeal = false;
            // Starts the timeout window shared by the send loop and the wait below.
            lastTicks = System.DateTime.Now.Ticks;
            // Blocks until the send loop ends, so the wait below usually finds iRetValue already
            // at 1. If the port is null the send loop is skipped, and the wait runs until a cancel
            // or the timeout.
            LANNEDEXSendPayCMD(mAmount);
            // Busy wait with no sleep. It ends when a result with iRetValue 1 is stored or
            // isCheckPayRet turns false.
            do
            {
                //等待回传，如果等不到POS机回传数据就取消
            } while (isCheckPayRet() && CommBusiness.LANNEDEXPayRet.iRetValue != 1);
            return CommBusiness.LANNEDEXPayRet;
        }
        private void LANNEDEXSendPayCMD(int mAmount)
        {
            try
            {
                // Zeroed so the balance check below waits for a fresh reply for this payment
                // rather than using the last card's value.
                this.balance = 0;
                int iAmount = mAmount;
                // The charge frame is 21 bytes: 20 body bytes built in Tmp, then the checksum at
                // tmp[20].
                byte[] tmp = new byte[21];
                byte[] Tmp = new byte[20];//计算CRC前数组

                string strHex = "";
                //1、计算报文体(除了两个字节的CRC效验值外的其它内容)的CRC效验值
                Tmp[0] = byte.Parse("1A", System.Globalization.NumberStyles.HexNumber);  //1A
                Tmp[1] = byte.Parse("E3", System.Globalization.NumberStyles.HexNumber);  //E3
                Tmp[2] = byte.Parse("E6", System.Globalization.NumberStyles.HexNumber);  //E6
                Tmp[3] = byte.Parse("E9", System.Globalization.NumberStyles.HexNumber);  //E9
                Tmp[4] = byte.Parse("0F", System.Globalization.NumberStyles.HexNumber);  //0F
                ////流水号 6字节
                int iBillNoCounter = DBBusiness.MasterDBBusiness.GetMaxMasterBillNoCounter(CommBusiness.SID);
                strHex = iBillNoCounter.ToString("X6");
                Tmp[5] = byte.Parse(strHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[6] = byte.Parse(strHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[7] = byte.Parse(strHex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                //扣款金额
                strHex = iAmount.ToString("X8");
                Tmp[8] = byte.Parse(strHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[9] = byte.Parse(strHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[10] = byte.Parse(strHex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[11] = byte.Parse(strHex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                //本地交易时间
                string sDataTimeStr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                Tmp[12] = byte.Parse(sDataTimeStr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[13] = byte.Parse(sDataTimeStr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[14] = byte.Parse(sDataTimeStr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[15] = byte.Parse(sDataTimeStr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[16] = byte.Parse(sDataTimeStr.Substring(8, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[17] = byte.Parse(sDataTimeStr.Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[18] = byte.Parse(sDataTimeStr.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                Tmp[19] = byte.Parse("00", System.Globalization.NumberStyles.HexNumber);//卡操作指令
                // The checksum covers only the 20 body bytes and is appended as the last byte of
                // the frame.
                byte crcRet = CheckByADD(Tmp);
                int iCounter;
                for (int i = 0; i < 20; i++)
                {
                    tmp[i] = Tmp[i];
                }
                tmp[20] = (byte)crcRet;

                iCounter = 0;
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // Loops until the charge reply sets Success, until CancelLANNEDEXPosPay sets
                    // Canceldeal, or until isCheckPayRet runs out. Each pass polls the state, then the
                    // balance, then sends the charge.
                    while ((!CommBusiness.LANNEDEXPayRet.Success)&&(!CommBusiness.Canceldeal)&&isCheckPayRet())
                    {
                        // The state query is sent on every pass, even after a good state reply.
                        // The 100 ms sleep gives the handler time to parse the reply before the
                        // flag is read.
                        this.CheckConsumerMachineState();
                        Thread.Sleep(100);
                        // No ready state yet: wait another 500 ms and start the pass again.
                        if (!this.consumerMachineState)
                        {
                            Log4NetService.NotesToFile("正在查询消费机状态");
                            Thread.Sleep(500);
                            iCounter += 1;
                            continue;
                        }
                        // Queried only once the machine is ready. A balance of 0 looks the same as
                        // no reply, so a card holding nothing keeps the loop polling until a
                        // cancel or the timeout.
                        this.QueryCardBalance();
                        Thread.Sleep(100);
                        if (this.balance == 0)
                        {
                            Thread.Sleep(500);
                            iCounter += 1;
                            continue;
                        }
                        // Compared in the same units as mAmount. For example, balance 800 with
                        // mAmount 1000 ends the payment with iRetValue 1, and no charge is
                        // written.
                        if (this.balance < mAmount)
                        {
                            Log4NetService.NotesToFile($"当前余额：{this.balance}");
                            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "余额不足取消交易", 1, new List<string> { "余额不足取消交易" });
                            Log4NetService.NotesToFile("取消付款");
                            break;
                        }
                        // The charge is written again on each pass until a reply sets Success, a
                        // cancel arrives or isCheckPayRet runs out, with one second between sends.
                        CommBusiness.LANNEDEXPosserialPort.Write(tmp, 0, tmp.Length);
                        string strHexTemp = "";
                        foreach (byte item in tmp)
                        {
                            strHexTemp += item.ToString("X2");
                        }
                        Log4NetService.NotesToFile("向消费机发扣款指令：" + strHexTemp);
                        // A failed charge reply sets iRetValue 1 but leaves Success false. This
                        // loop therefore goes on polling and resending, and LANNEDEXSendPay's wait
                        // ends only after this loop stops.
                        Thread.Sleep(1000);
                        iCounter += 1;
                    }

                }
            }
            catch (Exception Ex)
            {
                // Any exception ends the payment as a failure with iRetValue 1, so the wait in
                // LANNEDEXSendPay returns at once instead of running to the timeout.
                Log4NetService.ErrorLog("ConsumptionMachinePosPay 异常:" + Ex.Message);
                CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "扣款异常", 1, new List<string> { "扣款异常" });
            }
        }
        //取消贴售机扣款：无此扣款功能
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // iRetValue 1 lets the wait loop in LANNEDEXSendPay finish. Canceldeal stops the send loop
            // in LANNEDEXSendPayCMD.
            BusunessResult posRet = new BusunessResult(false, "手动取消付款", 1, new List<string> { "已经发送取消交易指令", "取消成功" });
            CommBusiness.LANNEDEXPayRet = posRet;
            Log4NetService.NotesToFile("手动取消付款");
            // Set after the result is stored. A charge reply that arrives after this can still
            // overwrite LANNEDEXPayRet.
            CommBusiness.Canceldeal = true;
            return CommBusiness.LANNEDEXPayRet;
        }


        //检查消费机状态指令
        private void CheckConsumerMachineState()
        {
            //1、声明发送数据buf,串口类中的缓冲区设置定义2048，因此串口发送最大数据量是2048字节
            byte[] sendBuf = new byte[0 + 6];//需要发送的数据
            byte[] Tmp = new byte[0 + 5];//计算CRC前数组
                                         /**********************************************************/
            if (sendBuf != null)
            {
                Tmp[0] = byte.Parse("18", NumberStyles.HexNumber);  //18
                Tmp[1] = byte.Parse("E3", NumberStyles.HexNumber);  //E3
                Tmp[2] = byte.Parse("E6", NumberStyles.HexNumber);  //E6
                Tmp[3] = byte.Parse("E9", NumberStyles.HexNumber);  //E9
                Tmp[4] = byte.Parse("00", NumberStyles.HexNumber);  //预留00
                for (int i = 0; i < 5; i++)
                {
                    sendBuf[i] = Tmp[i];
                }
                //2.3、添加CRC效验值(添加到发送区域)
                byte crcRet = CheckByADD(Tmp);
                sendBuf[5] = (byte)crcRet;
                /**********************************************************/
                //串口发送
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    // Nothing is written when the shared port is null, and the caller's loop keeps
                    // waiting.
                    CommBusiness.LANNEDEXPosserialPort.Write(sendBuf, 0, sendBuf.Length);
                    string strHex = "";
                    foreach (byte item in sendBuf)
                    {
                        strHex += item.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发送查询指令" + strHex);
                }
            }
        }

        //查询卡余额
        private void QueryCardBalance()
        {
            //1、声明发送数据buf,串口类中的缓冲区设置定义2048，因此串口发送最大数据量是2048字节
            byte[] sendBuf = new byte[0 + 6];//需要发送的数据
            // Same six-byte shape as the state query, with a different first byte. The handler
            // fills balance from the 44-character reply.
            byte[] Tmp = new byte[0 + 5];//计算CRC前数组
                                         /**********************************************************/
            if (sendBuf != null)
            {
                Tmp[0] = byte.Parse("19", NumberStyles.HexNumber);  //19
                Tmp[1] = byte.Parse("E3", NumberStyles.HexNumber);  //E3
                Tmp[2] = byte.Parse("E6", NumberStyles.HexNumber);  //E6
                Tmp[3] = byte.Parse("E9", NumberStyles.HexNumber);  //E9
                Tmp[4] = byte.Parse("00", NumberStyles.HexNumber);  //预留00
                for (int i = 0; i < 5; i++)
                {
                    sendBuf[i] = Tmp[i];
                }
                //2.3、添加CRC效验值(添加到发送区域)
                byte crcRet = CheckByADD(Tmp);
                sendBuf[5] = (byte)crcRet;
                /**********************************************************/
                //串口发送
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendBuf, 0, sendBuf.Length);
                    string strHexTemp = "";
                    foreach (byte item in sendBuf)
                    {
                        strHexTemp += item.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发查询余额指令：" + strHexTemp);
                }
            }
        }

        //串口发送数据后，消费机返回的数据事件
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs when the port raises DataReceived and writes the fields the send loop polls:
            // consumerMachineState, balance and CommBusiness.LANNEDEXPayRet.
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

                // An event with no bytes changes nothing.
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


                //E3E6E908 00CC
                //3、添加到全局变量中
                if (strHex.Contains("E3E6E9"))
                {
                    // A chunk containing the marker starts a new reply and drops whatever partial
                    // text was held.
                    sGlobalComRetHexStr = strHex;
                }
                else
                {
                    sGlobalComRetHexStr += strHex;
                    Log4NetService.NotesToFile("消费机返回拼接十六进制字符串：" + sGlobalComRetHexStr);
                }
                //4、分析状态码是否正确
                if (sGlobalComRetHexStr.Length < 12)
                {
                    return;
                }
                // The status is the sixth byte of the reply.
                string strStateNo = sGlobalComRetHexStr.Substring(10, 2);
                // The reply kind is chosen by exact length in hex characters: 22 (11 bytes) for
                // state, 44 (22 bytes) for balance, 58 (29 bytes) for a charge result. Any other
                // length is left for the next chunk to extend.
                if (sGlobalComRetHexStr.Length == 22)
                {
                    if (strStateNo == "00")
                    {
                        // Only ever set true here; a non-00 status just logs and leaves the flag
                        // as it was.
                        this.consumerMachineState = true;
                        Log4NetService.NotesToFile("POS处于交易状态可刷卡交易");
                    }
                    else
                    {
                        Log4NetService.NotesToFile("POS处于不可以刷卡交易状态,请检查消费机");
                    }
                }
                else if (sGlobalComRetHexStr.Length == 44)
                {
                    if (strStateNo == "00")
                    {
                        // The balance is characters 32 to 39 (bytes 16 to 19), read big-endian.
                        // For example, 00000320 gives 800, which is logged and sent as 8.
                        string BalanceStr = sGlobalComRetHexStr.Substring(32, 8);
                        this.balance = Convert.ToInt32(BalanceStr, 16);
                        decimal decBalance = (decimal)this.balance / 100;
                        Log4NetService.NotesToFile("查询余额成功,当前余额为：" + decBalance.ToString());
                        // The QueryOrderState token carries the balance text to whoever is
                        // registered for that token.
                        Messenger.Default.Send<string>("当前余额：" + decBalance.ToString(),"QueryOrderState");
                    }
                    else
                    {
                        Log4NetService.NotesToFile("查询余额失败状态码为：" + strStateNo);
                    }
                }
                else if (sGlobalComRetHexStr.Length == 58)
                {
                    if (strStateNo == "00")
                    {
                        // Success with iRetValue 1 ends both the send loop and the wait in
                        // LANNEDEXSendPay.
                        BusunessResult posRet = new BusunessResult(true, "扣款成功", 1);
                        CommBusiness.LANNEDEXPayRet = posRet;
                        Log4NetService.NotesToFile("扣款成功");
                    }
                    else
                    {
                        string strRetMsg = string.Empty;
                        // Each listed failure code stores a result with iRetValue 1 and its own
                        // text. Any other code leaves LANNEDEXPayRet unchanged and sends an empty
                        // message below.
                        if (strStateNo == "40")
                        {
                            BusunessResult posRet = new BusunessResult(false, "扣款失败,天线有效区域无卡或寻卡超时", 1);
                            strRetMsg = "扣款失败,天线有效区域无卡或寻卡超时";
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile(strRetMsg);
                        }
                        else if (strStateNo == "4A")
                        {
                            BusunessResult posRet = new BusunessResult(false, "余额不足取消交易", 1);
                            strRetMsg = "余额不足取消交易";
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile(strRetMsg);
                        }
                        else if (strStateNo == "4C")
                        {
                            BusunessResult posRet = new BusunessResult(false, "扣款失败,扣款交易金额非法", 1);
                            strRetMsg = "扣款失败,扣款交易金额非法";
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile(strRetMsg);
                        }
                        else if (strStateNo == "50")
                        {
                            BusunessResult posRet = new BusunessResult(false, "扣款失败,读卡数据出错", 1);
                            strRetMsg = "扣款失败,读卡数据出错";
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile(strRetMsg);
                        }
                        else if (strStateNo == "53")
                        {
                            BusunessResult posRet = new BusunessResult(false, "扣款失败,卡余额超限", 1);
                            strRetMsg = "扣款失败,卡余额超限";
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile(strRetMsg);
                        }
                        else if (strStateNo == "55")
                        {
                            BusunessResult posRet = new BusunessResult(false, "扣款失败,密码限额", 1);
                            strRetMsg = "扣款失败,密码限额";
                            CommBusiness.LANNEDEXPayRet = posRet;
                            Log4NetService.NotesToFile(strRetMsg);
                        }
                        Messenger.Default.Send<string>(strRetMsg, "QueryOrderState");
                    }
                }
            }
            catch (Exception Ex)
            {
                //Pos机需要端口通讯数据清零,重新开始一次
                if ((CommBusiness.LANNEDEXPosserialPort != null) && CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                    CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile("分解端口数据异常:" + Ex.Message);
            }
        }

        //CRC效验
        private byte CheckByADD(byte[] tmp)
        {

            // Sums all bytes in a byte, so the total wraps past 255. For example, 0xF0 + 0x20 =
            // 0x110 becomes 0x10.
            byte CheckAcc = 0;
            foreach (byte item in tmp)
            {
                CheckAcc += item;
            }
            // The hex round trip returns the same byte: X8 gives 000000XX, and characters 6 and 7
            // are XX.
            string str = CheckAcc.ToString("X8");
            var ret = Convert.ToByte(int.Parse(str.Substring(6, 2), NumberStyles.HexNumber));
            return ret;
        }
        //判断交易是否超时
        private bool isCheckPayRet()
        {
            // True until 2000 * 1000 ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay
            // wait; the wait loop in LANNEDEXSendPay also ends through iRetValue.
            this.elapsedTicks = System.DateTime.Now.Ticks - this.lastTicks;//与锁定的时间比较当小于2秒时运行查询
            TimeSpan elapsedSpan = new TimeSpan(this.elapsedTicks);
            // 2000 * 1000 ms is 2,000,000 ms, about 33 minutes 20 seconds.
            return elapsedSpan.TotalMilliseconds < 2000 * 1000;
        }
        #endregion
    }
}
