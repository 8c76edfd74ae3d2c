/*
 * Runs a card charge on a serial terminal where the host starts the exchange. LANNEDEXSendPayCMD
 * writes one frame beginning E1 1E that carries the amount in cents as ASCII digits, saves a
 * running order number through ParamBusiness, and then blocks, checking CommBusiness.IsPay once a
 * second. The receive handler, attached in OpenLANNEDEXPosDev, looks for a frame starting 0x5A
 * with command 0152. From its answer code it sets CommBusiness.LANNEDEXPayRet, and IsPay too for
 * every code except 06. LANNEDEXSendPay then returns that shared result. CancelLANNEDEXPosPay
 * sends a fixed cancel frame and sets IsPay, which also ends the blocking wait.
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
using System.Threading;

namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    public class HongLianPosBusiness : IYSLPosBusiness
    {
        private int iSendDataBillNo = 1;//发送数据
        private byte[] bCurrBillNo = new byte[8];//当前扣款的订单号
        /// <summary>
        /// Running order number. It is loaded from CommBusiness.GetConsumeOrderNo on each open,
        /// increased by one per charge, wrapped from 0xFFFFFF back to 0 and written back through
        /// ParamBusiness. It does not appear in any frame.
        /// </summary>
        private int m_iSendDataPackNo = 0;
        public int iSendDataPackNo { get { return m_iSendDataPackNo; } set { m_iSendDataPackNo = value; } }
        /// <summary>
        /// Holds received bytes as uppercase hex, two characters per byte, across DataReceived
        /// calls, so a reply split over several reads can be joined.
        /// </summary>
        private string sGlobalComRetHexStr = "";//返回值，成功和失败暂放全局
        private int cancelBillNo = 0;//取消订单号

        private long elapsedTicks;
        /// <summary>
        /// Start of the pay wait in DateTime ticks. It is set once in LANNEDEXSendPay, so the IsPay
        /// wait and the result wait share one deadline.
        /// </summary>
        private long lastTicks;
        private bool IsShakeHand;

        #region IYSLPosDev 成员

        #region 打开关闭串口

        private string sDataTimeStr;
        private int iDataAmt = 0;

        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            //20180510咨询海康后增加
            try
            {
                // The order number is loaded before the port is touched, so it is in place even
                // when opening fails; if loading throws, the method logs the error and returns
                // false.
                iSendDataPackNo = CommBusiness.GetConsumeOrderNo();
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // Created only on first use and shared through CommBusiness, with no parity
                    // and 8 data bits.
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
                    // Each call that gets this far adds one more subscription, and
                    // CloseLANNEDEXPosDev does not remove it.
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
        /// Drops unread and unsent bytes, then closes. A null or already closed port still returns
        /// true, and the port object stays in CommBusiness.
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

        /// <summary>
        /// Sets iRetValue to -1 first; LANNEDEXSendPay waits for the receive handler to set it to 1.
        /// </summary>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            CommBusiness.IsYKSPayExcept = false;//扣款异常状态
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, new List<string>());
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);
            return CommBusiness.LANNEDEXPayRet;
        }

        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            List<string> strList = new List<string>();
            // Blocks inside LANNEDEXSendPayCMD until CommBusiness.IsPay becomes true or isCheckPayRet
            // runs out, so the polling loop below normally sees a result that has already been set.
            lastTicks = DateTime.Now.Ticks;
            LANNEDEXSendPayCMD(mAmount);
            CommBusiness.IsYKSPayExcept = false;//扣款异常状态
            // Ends when iRetValue is 1, or once 2000 * 1000 ms have passed since lastTicks.
            while (isCheckPayRet() && CommBusiness.LANNEDEXPayRet.iRetValue != 1)
            {
                //轮询3:00  避免超时无响应还发卡也被扣款
            };
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// Frame layout: E1 1E, a two-byte big-endian total length, 80 01, the amount in cents as
        /// ASCII digits, then 00 EF. For 1250 cents, "1250" has 4 characters, datalen is 12 =
        /// 0x000C, and the bytes are E1 1E 00 0C 80 01 31 32 35 30 00 EF.
        /// </summary>
        private void LANNEDEXSendPayCMD(int mAmount)
        {
            string amount = mAmount.ToString();
            int datalen = 8 + amount.Length;
            int pwdlen = amount.Length;
            byte[] sendData = new byte[datalen];
            byte[] iDataLen = new byte[10];
            byte[] pwd = System.Text.Encoding.ASCII.GetBytes(amount);
            iDataAmt = mAmount;
            string strTmpVal = "";
            if (sendData != null)
            {
                sendData[0] = 0xe1;//1个字节固定值0xe1
                sendData[1] = 0x1e;

                //2个字节长度
                strTmpVal = datalen.ToString("X4");
                // The X4 hex text of the total length is split into its high and low bytes.
                sendData[2] = byte.Parse(strTmpVal.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                sendData[3] = byte.Parse(strTmpVal.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);

                sendData[4] = 0x80;
                sendData[5] = 0x1;

                //报文体pwd(01010101)
                for (int i = 0; i < pwdlen; i++)
                {
                    sendData[i + 6] = pwd[i];
                }

                //固定值 标识结束
                sendData[6 + pwdlen] = 0x0;//1个字节长度
                sendData[7 + pwdlen] = 0xef;//1个字节长度
                // The order number is advanced and saved only when the frame was written. With a
                // null port nothing is sent or stored, but the wait below still runs until its
                // time limit.
                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendData, 0, sendData.Length);//发送读卡号指令给设备
                    string dataBlockStr = "";
                    foreach (byte tmpData in sendData)
                    {
                        dataBlockStr += tmpData.ToString("X2");//转成16进制
                    }
                    Log4NetService.NotesToFile("向消费机发送扣款指令:" + dataBlockStr + "；扣款金额" + (Decimal.Parse(iDataAmt.ToString()) / 100).ToString() + "元： ");//记录LOG
                    //存储
                    iSendDataPackNo = iSendDataPackNo + 1;
                    // The number stays within three bytes, so the value after 16777215 is 0.
                    if (iSendDataPackNo > 16777215)//0xffffff
                    {
                        iSendDataPackNo = 0;
                    }
                    int sID = CommBusiness.GetSID();//97
                    int sPID = CommBusiness.GetSPID();//2
                    string sSTName = Constants.ConsumeOrderNo;
                    int sPword = iSendDataPackNo;

                    // The new number is saved as a system parameter under Constants.ConsumeOrderNo
                    // before the wait starts.
                    t_bi_parameter_Model tmpConsumeParamEntity = new t_bi_parameter_Model(sID, sPID, sSTName, sPword.ToString(), Constants.SYS_PARAMETER);
                    ParamBusiness paramBus = new ParamBusiness();
                    paramBus.UpdateParameter(tmpConsumeParamEntity);
                }
                // Polls once per second until isCheckPayRet runs out. Only the receive handler or a
                // cancel sets IsPay to true; this method never resets it to false, so a leftover true
                // ends the wait immediately.
                do//如果没有扣款成功前不往下走
                {
                    Thread.Sleep(1000);
                } while (CommBusiness.IsPay == false && isCheckPayRet());
                return;
            }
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
        #endregion

        #region 查询是否扣款成功方法
        //暂不做业务处理
        public void PayQry()
        {
        }
        #endregion

        #region 扣款界面取消扣款方法
        /// <summary>
        /// Returns right after sending, with the result that LANNEDEXSendCancelPayCMD has just set
        /// or kept.
        /// </summary>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            LANNEDEXSendCancelPayCMD();
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// Sends the fixed 8-byte frame E1 1E 00 08 00 02 00 EF and stores the current order number
        /// without advancing it, so a cancel does not use up a number.
        /// </summary>
        private void LANNEDEXSendCancelPayCMD()
        {
            byte[] sendData = new byte[8];

            if (sendData != null)
            {
                sendData[0] = 0xe1;//1个字节固定值0xe1
                sendData[1] = 0x1e;

                //2个字节长度
                sendData[2] = 0x0;
                sendData[3] = 0x8;

                sendData[4] = 0x00;
                sendData[5] = 0x2;

                //固定值 标识结束
                sendData[6] = 0x0;//1个字节长度
                sendData[7] = 0xef;//1个字节长度

                if (CommBusiness.LANNEDEXPosserialPort != null)
                {
                    CommBusiness.LANNEDEXPosserialPort.Write(sendData, 0, sendData.Length);//发送撤销指令到设备
                    string dataBlockStr = "";
                    foreach (byte tmpData in sendData)
                    {
                        dataBlockStr += tmpData.ToString("X2");//转成16进制
                    }
                    Log4NetService.NotesToFile("向消费机发送取消扣款指令:" + dataBlockStr);//记录LOG
                    //存储
                    int sID = CommBusiness.GetSID();//97
                    int sPID = CommBusiness.GetSPID();//2
                    string sSTName = Constants.ConsumeOrderNo;
                    int sPword = iSendDataPackNo;//不可多

                    t_bi_parameter_Model tmpConsumeParamEntity = new t_bi_parameter_Model(sID, sPID, sSTName, sPword.ToString(), Constants.SYS_PARAMETER);
                    ParamBusiness paramBus = new ParamBusiness();
                    paramBus.UpdateParameter(tmpConsumeParamEntity);
                }
            }
            // A result that already has iRetValue 1 is final and is kept, so a charge already
            // reported as done is not overwritten. Otherwise a failed result with iRetValue 1 ends
            // the LANNEDEXSendPay polling.
            if (CommBusiness.LANNEDEXPayRet == null || CommBusiness.LANNEDEXPayRet.iRetValue != 1)
            {
                CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "取消扣款", 1);
            }
            // Ends the one-second IsPay loop in LANNEDEXSendPayCMD. It is set even when the port
            // is null.
            CommBusiness.IsPay = true;
        }

        private BusunessResult LANNEDEXSendCancelPay()
        {
            lastTicks = DateTime.Now.Ticks;
            List<string> strList = new List<string>();
            LANNEDEXSendCancelPayCMD();
            do
            {
                //推开取消 UI中退出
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
        /// True until 2000 * 1000 ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay
        /// wait.
        /// </summary>
        private bool isCheckPayRet()//用系统毫秒数检查，防止死循环
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);
            if (elapsedSpan.TotalMilliseconds < 2000)
            {
                return true;
            }
            else
            {
                return elapsedSpan.TotalMilliseconds < 2000 * 1000;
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
                #region 串口接收模块

                // BytesToRead is read once; an empty read returns before the hex buffer changes.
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

                // A read starting with 0x5A replaces the buffer; any other read is appended to it.
                if (tmp_result.StartsWith("5A"))
                {
                    sGlobalComRetHexStr = tmp_result;
                }
                else
                {
                    sGlobalComRetHexStr += tmp_result;
                }

                // 20 hex characters is 10 bytes, enough to reach the answer code. Characters 6 to
                // 9 are bytes 3 and 4, the command, and characters 14 to 15 are byte 7, the
                // answer. Only the frame at the start of the buffer is examined, and the buffer
                // stays until a read starting with 0x5A replaces it.
                if (sGlobalComRetHexStr.StartsWith("5A") && sGlobalComRetHexStr.Length >= 20)
                {
                    string sTmpHexStr = sGlobalComRetHexStr;
                    string redcmd = sTmpHexStr.Substring(6, 4);//指令编码
                    string answer = sTmpHexStr.Substring(14, 2);//表示应答码00表示接受成功
                    string pTmpResult = "";
                    if (redcmd == "0152")
                    {
                        switch (answer)
                        {
                            // Success: IsPay ends the wait in LANNEDEXSendPayCMD, and iRetValue 1
                            // ends the one in LANNEDEXSendPay.
                            case "00"://扣款成功
                                bool bretRoundStatus = true;
                                pTmpResult = "扣款成功";
                                CommBusiness.iXinKaiPuError = 11;
                                CommBusiness.IsPay = true;
                                CommBusiness.LANNEDEXPayRet = new BusunessResult(bretRoundStatus, pTmpResult, 1);//扣款成功
                                Log4NetService.NotesToFile("扣款成功");
                                break;
                            // Pending transaction: the UI is notified through the "XFJBackDataMsg"
                            // channel. IsPay is not set here, so the LANNEDEXSendPayCMD wait continues.
                            case "06":
                                bool bRetRoundStatus = false;
                                pTmpResult = "交易未决";
                                CommBusiness.iXinKaiPuError = 10;
                                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("10", "XFJBackDataMsg");
                                // With iRetValue 1, this result ends the LANNEDEXSendPay loop once
                                // the IsPay wait is over, unless a later answer replaces it first.
                                CommBusiness.LANNEDEXPayRet = new BusunessResult(bRetRoundStatus, pTmpResult, 1);
                                Log4NetService.NotesToFile("交易未决");
                                break;
                            // Any other answer code is a failed charge: IsYKSPayExcept is raised
                            // and both waits end.
                            default:
                                bool bretRoundStatus2 = false;
                                pTmpResult = "扣款异常";
                                CommBusiness.IsYKSPayExcept = true;
                                CommBusiness.IsPay = true;
                                CommBusiness.LANNEDEXPayRet = new BusunessResult(bretRoundStatus2, pTmpResult, 1);
                                break;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure while parsing drops the port's pending bytes in both directions; the
                // hex buffer keeps its contents.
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
