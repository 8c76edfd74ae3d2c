/*
 * Drives a payment device over the shared serial port CommBusiness.LANNEDEXPosserialPort.
 * OpenLANNEDEXPosDev must run first: it creates and opens the port and subscribes the receive
 * handler. Pay and cancel replace CommBusiness.LANNEDEXPayRet with a placeholder, then build a
 * fixed-length binary frame ending in an XOR checksum and write it. They then spin on the calling
 * thread until that shared result changes or a time limit passes. The DataReceived handler,
 * running on the port's event thread, turns each reply into a new BusunessResult chosen by the
 * reply's leading bytes. That shared result is what ends the wait.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ComBusinessLayer.BaseBusiness.DevBusiness
{
    public class JuYunPosBusiness : IYSLPosBusiness
    {
        /// <summary>
        /// elapsedTicks is scratch space for the two time checks. lastTicks is stamped when a pay
        /// or cancel command is sent.
        /// </summary>
        long elapsedTicks;

        long lastTicks;

        string sLANNEDEXPosPort = "NONE";
        string sLANNEDEXPosBaud = "9600";
        /// <summary>
        /// This field holds the hex text of the latest reply.
        /// </summary>
        string sGlobalComRetHexStr = "";
        string sAllGlobalComRetHexStr = "";
        public JuYunPosBusiness()
        {
        }

        public bool OpenLANNEDEXPosDev(string sDevPort, string sDevBaud)
        {
            try
            {
                // The port and baud are stored even when the port already exists, but an existing
                // port keeps the settings it was created with.
                sLANNEDEXPosPort = sDevPort;
                sLANNEDEXPosBaud = sDevBaud;

                // The port is created only once and is held in CommBusiness, so every instance of
                // this class shares it.
                if (CommBusiness.LANNEDEXPosserialPort == null)
                {
                    // ElecSerialPort (009) raises DataReceived under Mono too
                    CommBusiness.LANNEDEXPosserialPort = new ElecGetWeight.BaseGetWeight.ElecSerialPort(sLANNEDEXPosPort,
                            int.Parse(sLANNEDEXPosBaud),
                            System.IO.Ports.Parity.None,
                            8
                            );
                }
                if (!CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.Open();
                }

                if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    Log4NetService.NotesToFile("打开消费机串口:" + sLANNEDEXPosPort
                                                        + "，波特率:" + sLANNEDEXPosBaud
                                                        + " 操作成功");
                    //订阅数据到达事件
                    ElecGetWeight.BaseGetWeight.ElecSerialPort elecPort = CommBusiness.LANNEDEXPosserialPort as ElecGetWeight.BaseGetWeight.ElecSerialPort;
                    if (elecPort != null) { elecPort.DataReceived += this.LANNEDEXPosserialPort_DataReceived; }
                    else { CommBusiness.LANNEDEXPosserialPort.DataReceived += this.LANNEDEXPosserialPort_DataReceived; }
                    // Returning true means the port is open and the handler is attached. A
                    // non-numeric baud or a failed Open is logged and gives false.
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

        public bool CloseLANNEDEXPosDev()
        {
            try
            {
                // The method returns true also when there was no open port to close. Both buffers
                // are discarded before closing.
                if (CommBusiness.LANNEDEXPosserialPort != null && CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    if (CommBusiness.LANNEDEXPosserialPort.IsOpen)
                    {
                        CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                        CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                        CommBusiness.LANNEDEXPosserialPort.Close();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("关闭消费机串口出错：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 扣款
        /// </summary>
        /// <param name="mAmount"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult LANNEDEXPosPay(int mAmount, string billno = "")
        {
            //封装返回解析信息
            bool iRetValue = false;
            string sRetInfo = "";
            List<string> retList = new List<string>();
            // The placeholder replaces any result left from an earlier exchange before the command
            // goes out. If no reply comes in time, this placeholder is what the caller gets back.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sRetInfo, -1, retList);

            CommBusiness.LANNEDEXPayRet = LANNEDEXSendPay(mAmount);
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// The pay wait loop ends when the receive handler sets iRetValue to 1, or once 2000 * 1000
        /// ms have passed since lastTicks, as HaiKangWeiShiPosBusiness's pay wait does.
        /// </summary>
        bool isCheckPayRet()
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            double tMilliseconds = elapsedSpan.TotalMilliseconds;
            if (CommBusiness.LANNEDEXPayRet.iRetValue == 1)
            {
                return true;
            }
            else
            {
                // 2000 * 1000 ms is 2,000,000 ms, about 33 minutes 20 seconds after the send.
                return tMilliseconds < 2000 * 1000;
            }
        }
        /// <summary>
        /// 开始发送扣款指令
        /// </summary>
        /// <param name="mAmount"></param>
        private BusunessResult LANNEDEXSendPay(int mAmount)
        {
            // The timer starts just before the write, so the limit counts from when the command is
            // sent.
            lastTicks = DateTime.Now.Ticks;
            List<string> retList = new List<string>();
            LANNEDEXSendPayCMD(mAmount);

            // The loop has no sleep and blocks the calling thread. The result can only change from
            // the receive handler's thread.
            do
            {
                if (CommBusiness.LANNEDEXPayRet.iRetValue == 1)
                {
                    break;
                }
            }
            while (isCheckPayRet());
            return CommBusiness.LANNEDEXPayRet;
        }

        /// <summary>
        /// 生成发送的扣款指令
        /// </summary>
        /// <param name="mAmount"></param>
        private void LANNEDEXSendPayCMD(int mAmount)
        {
            // The frame is 12 bytes: five fixed header bytes, four amount bytes, two zero bytes
            // and a one-byte XOR checksum.
            byte[] retByte = { 0x02, 0x02, 0x02, 0x01, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x07 };
            byte[] checkByte = { 0x02, 0x02, 0x02, 0x01, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            int i = 0;
            byte sRetByte = 0x00;

            //生成发送的二进制数组
            string sAmount = mAmount.ToString().SubStringByCharLeft(8, "0");
            retByte[0] = 0x02; retByte[1] = 0x02; retByte[2] = 0x02;
            retByte[3] = 0x01; retByte[4] = 0x06;
            // Each pair of decimal digits is read as hex, so the amount goes out as packed decimal
            // digits. If sAmount is "00001234", the bytes are 0x00 0x00 0x12 0x34 and the checksum
            // works out to 0x23.
            retByte[5] = byte.Parse(sAmount.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            retByte[6] = byte.Parse(sAmount.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            retByte[7] = byte.Parse(sAmount.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            retByte[8] = byte.Parse(sAmount.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
            retByte[9] = 0x00; retByte[10] = 0x00;

            // The first 11 bytes are copied, so the checksum covers everything except itself.
            for (i = 0; i < 11; i++)
            {
                checkByte[i] = retByte[i];
            }
            //调用checkByXor方法，生成校验码
            sRetByte = CheckByXor(checkByte);
            //将校验码赋值给发送二进制数组的最后一个字节
            retByte[11] = sRetByte;
            string log = "";
            foreach (var item in retByte)
            {
                log += item.ToString("X2");
            }
            Log4NetService.NotesToFile("向消费机发送扣款指令：" + log);

            // Pay and cancel frames are written to the shared port, so OpenLANNEDEXPosDev must
            // have succeeded before this.
            CommBusiness.LANNEDEXPosserialPort.Write(retByte, 0, 12);
        }

        /// <summary>
        /// 发送取消扣款指令
        /// </summary>
        private void LANNEDEXSendCancelPayCMD()
        {
            // The cancel frame is six bytes, and the XOR of its five leading bytes is 0x00.
            byte[] retByte = { 0x02, 0x02, 0x02, 0x02, 0x00, 0x00 };
            byte[] checkByte = { 0x02, 0x02, 0x02, 0x02, 0x00 };
            int i = 0;
            byte sRetByte = 0x00;

            retByte[0] = 0x02; retByte[1] = 0x02; retByte[2] = 0x02;
            retByte[3] = 0x02; retByte[4] = 0x00;
            for (i = 0; i < 5; i++)
            {
                checkByte[i] = retByte[i];
            }
            //调用checkByXor方法，生成校验码
            sRetByte = CheckByXor(checkByte);
            //将校验码赋值给发送二进制数组的最后一个字节
            retByte[5] = sRetByte;
            CommBusiness.LANNEDEXPosserialPort.Write(retByte, 0, 6);
        }

        /// <summary>
        /// 异或校验处理
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private byte CheckByXor(byte[] tmp)
        {
            // XOR does not depend on order, and an empty array gives 0x00.
            byte sRetByte = 0x00;
            foreach (byte bv in tmp)
            {
                sRetByte = (byte)(sRetByte ^ bv);
            }
            return sRetByte;
        }

        /// <summary>
        /// 取消扣款
        /// </summary>
        /// <returns></returns>
        public BusunessResult CancelLANNEDEXPosPay()
        {
            //封装返回解析信息
            bool iRetValue = false;
            string sRetInfo = "";
            List<string> retList = new List<string>();
            // If no reply arrives within the limit, the caller gets back this placeholder.
            CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sRetInfo, -1, retList);

            CommBusiness.LANNEDEXPayRet = LANNEDEXSendCancelPay();
            return CommBusiness.LANNEDEXPayRet;
        }


        //取消扣款限制发送时间，以免消费机阻塞后一直不对；
        bool isCheckPayRetLimitTime()
        {
            // The elapsed time is measured from lastTicks, which LANNEDEXSendCancelPay sets, so
            // the cancel wait gives up after about 2 seconds.
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);

            double tMilliseconds = elapsedSpan.TotalMilliseconds;
            // 2000 ms is 20,000,000 ticks, since one tick is 100 ns.
            if (tMilliseconds < 2000)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 取消消费机订单
        /// </summary>
        /// <returns></returns>
        private BusunessResult LANNEDEXSendCancelPay()
        {
            lastTicks = DateTime.Now.Ticks;
            List<string> retList = new List<string>();
            LANNEDEXSendCancelPayCMD();
            // Any reply ends this wait, because the handler builds its result the same way for
            // every reply.
            do
            {
                if (CommBusiness.LANNEDEXPayRet.iRetValue == 1)
                {
                    break;
                }
            }
            while (isCheckPayRetLimitTime());
            return CommBusiness.LANNEDEXPayRet;
        }

        void LANNEDEXPosserialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only the bytes buffered at this moment are read. If none are buffered, the
                // method returns without touching the shared result.
                byte[] RevieveData = new byte[CommBusiness.LANNEDEXPosserialPort.BytesToRead];
                string buffer = "";
                CommBusiness.LANNEDEXPosserialPort.Read(RevieveData, 0, RevieveData.Length);
                string strbuffer = System.Text.Encoding.Default.GetString(RevieveData);

                if (RevieveData.Count() < 1)
                {
                    return;
                }

                foreach (var item in RevieveData)
                {
                    buffer += item.ToString("X2");
                }

                Log4NetService.NotesToFile("消费机串口返回十六进制字符串：" + buffer);

                sGlobalComRetHexStr = buffer;
                // The checks run on the hex text, so reply bytes 0x01 0x04 give "0104..." and mean
                // success. Every other reply, including a reply to a cancel, becomes a failure
                // result that still ends the waiting loop.
                if (buffer.StartsWith("0104"))
                {
                    bool iRetValue = true;
                    string sRetInfo = "扣款成功";
                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sRetInfo, 1);
                }
                else if (buffer.StartsWith("0204"))
                {
                    //余额不足
                    bool iRetValue = false;
                    string sRetInfo = "余额不足";
                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sRetInfo, 1);
                }
                else
                {
                    bool iRetValue = false;
                    string sRetInfo = "其它原因扣款失败";
                    CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sRetInfo, 1);
                }
            }
            catch (Exception ex)
            {
                // On a parse or read error, both buffers are cleared and a failure result is
                // posted. This releases the waiting loop instead of leaving it to run to its time
                // limit.
                if (CommBusiness.LANNEDEXPosserialPort != null && CommBusiness.LANNEDEXPosserialPort.IsOpen)
                {
                    CommBusiness.LANNEDEXPosserialPort.DiscardInBuffer();
                    CommBusiness.LANNEDEXPosserialPort.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile("分解消费机串口数据异常:" + ex.Message);
                bool iRetValue = false;
                string sRetInfo = "分解消费机串口数据异常:" + ex.Message;
                List<string> retList = new List<string>();
                CommBusiness.LANNEDEXPayRet = new BusunessResult(iRetValue, sRetInfo, 1);
            }
        }


        /// <summary>
        /// ZZ单片机键盘巨云消费机不支持此方法
        /// </summary>
        public void PayQry()
        {
        }
    }
}
