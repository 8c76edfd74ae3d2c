/*
 * Drives a payment terminal over a serial port that is held in CommBusiness.ZFBYSLPosserialPort.
 * OpenLANNEDEXPosDev creates and opens that port and subscribes SerialPort_DataReceived, so it
 * must run before a pay or cancel, or no reply is ever parsed. LANNEDEXPosPay resets the shared
 * CommBusiness.LANNEDEXPayRet, writes a frame carrying the amount, and then polls until iRetValue
 * becomes 1. The receive handler runs on the port's event thread and sets that result from the
 * reply. CancelLANNEDEXPosPay writes a fixed frame and returns within a two-second window.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using ComBusinessLayer.IBaseBusiness;
using ElecGetWeight;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness.ConsumptionMachineBusiness
{
    /// <summary>
    /// 与食堂改造自带扣款机连接
    /// </summary>
    public class ZFBHumanFaceConsumptionBusiness : IYSLPosBusiness
    {
        #region local
        private string sGlobalHexStr = "";
        private string sGlobalComRetHexStr = "";
        /// <summary>
        /// Start time in ticks for the cancel wait window. Only CancelLANNEDEXPosPay sets it.
        /// </summary>
        private long lastTicks;
        private long elapsedTicks;
        private bool consumerMachineState = false;
        private int balance;


        public bool CancelDeal { get; set; }
        #endregion

        /// <summary>
        /// 取消YSL扣款机扣款
        /// </summary>
        /// <returns></returns>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            // The window opens before the frame is written. The 2000 ms limit in
            // isCheckPayRetLimitTime is measured from this moment, so the write time counts toward
            // it.
            lastTicks = DateTime.Now.Ticks;
            //发数据给消费机
            List<string> sEndList = new List<string>();
            LANNEDEXSendCancelPayCMD();
            do
            {
                //满足条件时退出循环
                if (!isCheckPayRetLimitTime() || CommBusiness.LANNEDEXPayRet.iRetValue == 1)
                    break;
            } while (true);
            // The result is read from the shared field, so it is the local cancel result unless
            // the receive thread has already replaced it.
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 向消费机发取消扣款指令
        /// </summary>
        private void LANNEDEXSendCancelPayCMD()
        {
            byte[] sndByte = new byte[4];
            String CMD = string.Empty;
            sndByte[0] = 0xAC;
            sndByte[1] = 0xcc;
            sndByte[2] = 0xDB;
            sndByte[3] = 0xFC;
            // The four bytes are written as they stand, with no amount or order number.
            CommBusiness.ZFBYSLPosserialPort.Write(sndByte, 0, sndByte.Length);
            foreach (var item in sndByte)
            {
                CMD += item.ToString("X2");
            }
            Log4NetService.NotesToFile("向消费机发取消扣款指令：" + CMD);
            // iRetValue is already 1 here, so the wait loop in CancelLANNEDEXPosPay stops on its first
            // pass. The terminal's own reply may then replace this result later.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "取消扣款", 1);
            Log4NetService.NotesToFile("取消扣款");

        }

        /// <summary>
        /// 是否仍检查返回结果
        /// </summary>
        /// <returns></returns>
        private bool isCheckPayRetLimitTime()
        {
            // One tick is 100 ns, so 2000 ms is 20,000,000 ticks. A gap of 15,000,000 ticks (1500
            // ms) still returns true.
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan sp = new TimeSpan(elapsedTicks);
            if (sp.TotalMilliseconds < 2000)
            {
                return true;
            }
            return false;
        }

        public bool CloseLANNEDEXPosDev()
        {
            try
            {
                // A port that is null or already closed falls through to return true. False comes
                // only from an exception.
                if (CommBusiness.ZFBYSLPosserialPort != null && CommBusiness.ZFBYSLPosserialPort.IsOpen && CommBusiness.ZFBYSLPosserialPort.IsOpen)
                {
                    // Both buffers are emptied before closing, so leftover bytes are not read
                    // after a reopen.
                    CommBusiness.ZFBYSLPosserialPort.DiscardInBuffer();
                    CommBusiness.ZFBYSLPosserialPort.DiscardOutBuffer();
                    CommBusiness.ZFBYSLPosserialPort.Close();
                }
            }
            catch (Exception ex)
            {

                Log4NetService.NotesToFile("关闭消费机串口出错：" + ex.Message);
                return false;
            }
            return true;
        }

        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            try
            {
                // The port object is created only once and then reused. Later calls ignore a
                // different sDevPort or sDevBaud while it exists.
                if (CommBusiness.ZFBYSLPosserialPort == null)
                {
                    // int.Parse throws on a non-numeric baud rate. The catch below turns that into
                    // false. The port uses no parity and 8 data bits.
                    CommBusiness.ZFBYSLPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sDevPort, int.Parse(sDevBaud), Parity.None, 8);
                }
                if (!CommBusiness.ZFBYSLPosserialPort.IsOpen)
                {
                    CommBusiness.ZFBYSLPosserialPort.Open();
                }
                if (CommBusiness.ZFBYSLPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sDevPort + "，波特率:" + sDevBaud + " 操作成功");
                    // DataReceived is raised on a separate thread. That thread fills LANNEDEXPayRet
                    // while the pay and cancel loops poll it.
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.ZFBYSLPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    if (elecPort != null) { elecPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }//串口
                    else { CommBusiness.ZFBYSLPosserialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived); }
                    return true;
                }
                // Reached when Open did not throw but the port still reports closed.
                return false;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("初始化消费机串口出错：" + ex.Message);
                return false;
            }
        }
        public void PayQry()
        {
            // Only clears CommBusiness.IsPay and sends nothing to the terminal.
            CommBusiness.IsPay = false;
        }

        /// <summary>
        /// 向YSL扣款机发起扣款操作
        /// </summary>
        /// <param name="mAmount">消费金额（单位：分）</param>
        /// <param name="billno">订单号</param>
        /// <returns></returns>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            // This resets iRetValue to -1 so a finished result from an earlier payment cannot end
            // the wait loop in LANNEDEXSendPay at once.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "", -1, new List<string>());
            //发数据给消费机
            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount, billno);
            // The result is stored in the shared field and also returned, so the receive thread
            // and the caller see the same object.
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 向消费机模块发起扣款操作指令
        /// </summary>
        /// <param name="mAmount"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult LANNEDEXSendPay(int mAmount, string billno = "")
        {
            List<string> sEndList = new List<string>();
            // Cleared before sending. The receive handler sets it to true on a failed or cancelled
            // reply.
            CommBusiness.Canceldeal = false;
            LANNEDEXSendPayCMD(mAmount, billno);
            // isCheckPayRet always returns true, so this loop ends only once iRetValue is 1. That
            // value comes from the receive handler or from the send-failure path in
            // LANNEDEXSendPayCMD.
            do
            {
                //检串口应答 满足条件时退出循环
                if (!isCheckPayRet() || CommBusiness.LANNEDEXPayRet.iRetValue == 1)
                    break;
            } while (true);
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 检查是否 继续等待消费机返回
        /// </summary>
        /// <returns></returns>
        private bool isCheckPayRet()
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan sp = new TimeSpan(elapsedTicks);
            var a = sp.TotalMilliseconds;
            //不按超时退出，等待消费机返回为主
            return true;
        }

        /// <summary>
        /// 向消费机发扣款指令
        /// </summary>
        /// <param name="mAmount"></param>
        /// <param name="billno"></param>
        private void LANNEDEXSendPayCMD(int mAmount, string billno = "")
        {
            try
            {
                byte[] sndByte = new byte[7];
                string orderInfo = "";
                // The amount becomes 8 hex digits, high byte first. For example, 1250 gives "4E2",
                // padded to "000004E2", so bytes 1 to 4 are 00 00 04 E2.
                orderInfo = mAmount.ToString("X").ToString().PadLeft(8, '0');
                sndByte[0] = 0xAA;
                //需要附带上金额

                sndByte[1] = byte.Parse(orderInfo.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                sndByte[2] = byte.Parse(orderInfo.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                sndByte[3] = byte.Parse(orderInfo.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                sndByte[4] = byte.Parse(orderInfo.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                sndByte[5] = 0xDB;
                sndByte[6] = 0xFF;
                //向消费机发送数据                                           
                if (CommBusiness.ZFBYSLPosserialPort != null)
                {
                    CommBusiness.ZFBYSLPosserialPort.Write(sndByte, 0, sndByte.Length);
                    var CMD = "";
                    foreach (var item in sndByte)
                    {
                        CMD += item.ToString("X2");
                    }
                    Log4NetService.NotesToFile("向消费机发扣款指令：" + CMD);
                }
            }

            catch (Exception ex)
            {
                Log4NetService.ErrorLog("ConsumptionMachinePosPay 异常:" + ex.Message);
                // iRetValue 1 ends the wait loop in LANNEDEXSendPay with this failure result.
                CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "扣款指令发送失败", 1);

            }
        }

        /// <summary>
        /// 串口数据读取事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // The buffer is sized from BytesToRead when the event fires. Bytes that arrive
                // later are taken by the next event.
                byte[] ReDatas = new byte[CommBusiness.ZFBYSLPosserialPort.BytesToRead];
                string HexResult = "";
                CommBusiness.ZFBYSLPosserialPort.Read(ReDatas, 0, ReDatas.Length);//读取数据
                //获取接收缓冲区中数据字符
                String ss = System.Text.Encoding.Default.GetString(ReDatas);

                // An event with no bytes leaves the accumulated text unchanged.
                if (ReDatas.Count() < 1)
                {
                    return;
                }
                foreach (var item in ReDatas)
                {
                    HexResult += item.ToString("X2");
                }

                Log4NetService.NotesToFile("消费机返回十六进制字符串：" + HexResult);

                //1A EA 1F 扣款成功
                //1A EF 1F 扣款失败
                //1A EC 1F 支付取消
                if (sGlobalComRetHexStr.StartsWith("1A") && sGlobalComRetHexStr.EndsWith("1F"))
                {
                    //已有完整的包则重新开始接收
                    if (sGlobalComRetHexStr.Length == 8)
                    {
                        Log4NetService.NotesToFile("完整的包" + sGlobalComRetHexStr);
                        sGlobalComRetHexStr = HexResult;
                    }
                    else
                    {
                        //如果不完整则继续拿下一个数据
                        sGlobalComRetHexStr = sGlobalComRetHexStr + HexResult;
                    }
                }
                else
                {
                    //这时一帧数据不完整，不具备解析条件
                    sGlobalComRetHexStr = sGlobalComRetHexStr + HexResult;
                    // Text that does not yet start with "1A" and end with "1F" keeps growing, but
                    // only its last 8 characters are kept. It is only parsed when its length is exactly 8.
                    Log4NetService.NotesToFile("拼接后的包" + sGlobalComRetHexStr);
                }
                if (sGlobalComRetHexStr.Length > 8)
                {
                    // Only the last 4 bytes are kept. For example, 10 characters "001AEA331F"
                    // become "1AEA331F".
                    sGlobalComRetHexStr = sGlobalComRetHexStr.Substring(sGlobalComRetHexStr.Length - 8);
                }


                //完整的  buff    -  8位包
                if (sGlobalComRetHexStr.Length == 8)
                {
                    //这里判断命令字节 
                    string cmd = sGlobalComRetHexStr.Substring(2, 2);
                    //扣款成功 EA 
                    if (cmd == "EA")
                    {
                        // Setting iRetValue to 1 here is what releases the polling loop in
                        // LANNEDEXSendPay on the caller's thread.
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(true, "扣款成功", 1);
                        Log4NetService.NotesToFile("扣款成功");


                    }
                    else if (cmd == "EF")
                    {
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "扣款失败", 1);

                        Log4NetService.NotesToFile("扣款失败");
                        CommBusiness.Canceldeal = true;
                    }
                    else if (cmd == "EC")
                    {
                        CommBusiness.LANNEDEXPayRet = new BusunessResult(false, "取消扣款", 1);
                        Log4NetService.NotesToFile("取消扣款");
                        CommBusiness.Canceldeal = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // On a parse or read error both port buffers are discarded. The accumulated hex
                // text is kept for the next event.
                if (CommBusiness.ZFBYSLPosserialPort != null && CommBusiness.ZFBYSLPosserialPort.IsOpen)
                {
                    CommBusiness.ZFBYSLPosserialPort.DiscardInBuffer();
                    CommBusiness.ZFBYSLPosserialPort.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile("分解端口数据异常:" + ex.Message);
            }
        }
    }
}
