/*
 * Drives a dispensing device over one shared static serial port. InitPackageDev opens the port and
 * attaches a receive handler. SetOutPackMode, SendOutPackCMD and SendPackCMD each pick a fixed
 * nine-byte command frame from an integer code and write it. UnInitPackageDev discards the buffers
 * and closes the port. All members are static, so every caller shares the same port object,
 * settings and flags, and InitPackageDev has to succeed before any Set or Send call because those
 * write through sp without a null check.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 领药机控制类
    /// </summary>
    public class OutPutPackageService
    {
        /// <summary>
        /// Built once by InitPackageDev and kept afterwards, even after UnInitPackageDev closes it.
        /// </summary>
        private static SerialPort sp = null;
        private static bool IsOutPackReceived = false;
        /// <summary>
        /// Set to true once InitPackageDev has seen the port open.
        /// </summary>
        private static bool IsStartReceived = false;
        /// <summary>
        /// Result of the last UnInitPackageDev call, which that method also returns.
        /// </summary>
        private static bool IsClosed = false;
        /// <summary>
        /// Defaults that InitPackageDev overwrites with its arguments before the port is built; the
        /// baud rate is held as text and parsed with int.Parse.
        /// </summary>
        private static string _strPort = "COM5";
        private static string _strBaud = "9600";

        #region  驱动程序的操作
        /// <summary>
        /// 初始化 领药机
        /// </summary>
        /// <returns></returns>
        public static bool InitPackageDev(string sTmpOutPackPort, string sTmpOutPackBaud)
        {
            try
            {
                // Channel 1 state is reset to 0 on every call before the port is touched, so it is
                // reset even when opening then fails.
                PackageStateUtil.ChannelState1 = 0;
                _strPort = sTmpOutPackPort; _strBaud = sTmpOutPackBaud;
                // The port object is built only on the first call; later calls with other port or
                // baud values reuse the existing object and its original settings.
                if (sp == null)
                {
                    Log4NetService.NotesToFile("InitOutpackDev " + _strPort + " == " + _strBaud);
                    // A baud string that is not an integer makes int.Parse throw, which the catch
                    // turns into false; the port uses 8 data bits, and its stop bits keep the
                    // SerialPort default.
                    sp = new SerialPort(_strPort, int.Parse(_strBaud), Parity.None, 8);
                }
                // Opening is skipped when the port is already open, so a repeated call still
                // reaches the success branch.
                if (!sp.IsOpen)
                {
                    sp.Open();     //开启串口
                }
                if (sp.IsOpen)     //状态是否打开
                {
                    Log4NetService.NotesToFile("领药机打开成功");
                    IsStartReceived = true;
                    // SerialPort raises DataReceived on a secondary thread, not on the caller's
                    // thread.
                    sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived); //接受数据事件
                    return true;
                }
                else return false;
            }
            catch
            {
                // Any failure, such as an unknown port name, a port already in use or bad baud
                // text, returns false without logging.
                return false;
            }
        }

        public static bool UnInitPackageDev()
        {
            try
            {
                // Returns false when the port was never created or is already closed.
                if (sp != null && sp.IsOpen)
                {
                    if (sp.IsOpen)
                    {
                        // Pending input and output bytes are dropped before closing instead of
                        // being sent or read.
                        sp.DiscardInBuffer();
                        sp.DiscardOutBuffer();
                        // sp stays assigned after closing, so a later InitPackageDev reopens this
                        // same object.
                        sp.Close();
                        IsClosed = true;
                    }
                    else
                        IsClosed = false;

                }
                else
                    IsClosed = false;
            }
            catch
            {
                // A failure while discarding or closing also reports false.
                IsClosed = false;
            }
            return IsClosed;
        }

        /// <summary>
        /// 设置领药机为出药模式
        /// </summary>
        /// <param name="CMDType">1:PC控制模式  2：手动出药机出药模式</param>
        public static void SetOutPackMode(int CMDType)
        {
            // An empty string means no command, and the write below checks for it.
            string strCMD = "";
            switch (CMDType)
            {
                case 1:
                    // Each Convert.ToChar gives a char whose code equals the byte value, so the
                    // frame is nine chars long.
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                                 Convert.ToChar(0x09) + Convert.ToChar(0x0B) +
                       Convert.ToChar(0x55) + Convert.ToChar(0x00) +
                        Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                        Convert.ToChar(0xFF);
                    break;
                case 2:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x0B) +
                             Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;
            }
            // Codes other than 1 and 2 leave strCMD empty, so nothing is sent and no error is
            // raised.
            if (!string.IsNullOrWhiteSpace(strCMD))
            {
                // Each char is cast back to its byte so values up to 0xFF go out unchanged,
                // whereas SerialPort.Write(string) would encode with the port's default ASCII
                // encoding and turn values above 0x7F into '?'. strCMD.Length is 9 and matches the
                // byte count.
                sp.Write(strCMD.Select(c => (byte)c).ToArray(), 0, strCMD.Length);
            }
        }

        /// <summary>
        /// 发出领药机出药命令
        /// </summary> 
        public static void SendOutPackCMD(int OutSite)
        {
            string strCMD = "";
            // The two frames differ only in their fifth byte, which takes the OutSite value.
            switch (OutSite)
            {
                case 1:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                                 Convert.ToChar(0x09) + Convert.ToChar(0x05) +
                         Convert.ToChar(0x01) + Convert.ToChar(0x01) +
                        Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                        Convert.ToChar(0xFF);
                    break;
                case 2:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x05) +
                             Convert.ToChar(0x02) + Convert.ToChar(0x01) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;
            }
            // Any OutSite other than 1 or 2 sends nothing.
            if (!string.IsNullOrWhiteSpace(strCMD))
            {
                sp.Write(strCMD.Select(c => (byte)c).ToArray(), 0, strCMD.Length);
            }
        }

        /// <summary>
        /// 申请发送报文
        /// </summary>
        /// <param name="SendCMDType">
        ///  1:发送左流程  
        /// </param>
        public static void SendPackCMD(int SendCMDType)
        {
            string strCMD = "";
            // Only codes 1, 5, 7, 9, 11 and 17 produce a frame, and those six frames hold the same
            // nine bytes; 6, 8, 10 and any unlisted code send nothing.
            switch (SendCMDType)
            {
                case 1:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                                 Convert.ToChar(0x09) + Convert.ToChar(0x01) +
                         Convert.ToChar(0x01) + Convert.ToChar(0x00) +
                        Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                        Convert.ToChar(0xFF);
                    break;
                case 5:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x01) +
                             Convert.ToChar(0x01) + Convert.ToChar(0x00) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;
                case 7:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x01) +
                             Convert.ToChar(0x01) + Convert.ToChar(0x00) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;
                case 9:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x01) +
                             Convert.ToChar(0x01) + Convert.ToChar(0x00) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;
                case 11:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x01) +
                             Convert.ToChar(0x01) + Convert.ToChar(0x00) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;

                case 17:
                    strCMD = "" + Convert.ToChar(0xAA) + Convert.ToChar(0xBB) +
                             Convert.ToChar(0x09) + Convert.ToChar(0x01) +
                             Convert.ToChar(0x01) + Convert.ToChar(0x00) +
                              Convert.ToChar(0x00) + Convert.ToChar(0x00) +
                              Convert.ToChar(0xFF);
                    break;

                case 6:
                    break;
                case 8:
                    break;
                case 10:
                    break;

            }
            if (!string.IsNullOrWhiteSpace(strCMD))
            {
                sp.Write(strCMD.Select(c => (byte)c).ToArray(), 0, strCMD.Length);
            }
        }

        private static void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // The buffer is sized to the bytes queued at this moment, and bytes that arrive
                // later raise another event.
                byte[] readBuffer = new byte[sp.BytesToRead];

                var vResult = "";

                sp.Read(readBuffer, 0, readBuffer.Length); //读取串口中的值，该方法需要形参类型为([] byte,int offset,int count)
                //获取并返回该串口读到的数据(以byte[]类型的数组返回)
                string sss = Encoding.Default.GetString(readBuffer);//解码
                int Count1 = readBuffer.Count();
                // An event with nothing queued returns before any formatting.
                if (Count1 < 1)
                    return;
                foreach (var tt in readBuffer)
                {
                    // X2 writes two uppercase hex digits per byte, so the bytes 0xAA and 0x0B give
                    // "AA0B".
                    vResult += tt.ToString("X2");
                }
            }
            catch (Exception ex)
            {
                // Queued data is dropped in both directions so the next event starts with empty
                // buffers.
                if (sp != null && sp.IsOpen)
                {
                    sp.DiscardInBuffer();
                    sp.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile("回调函数异常 " + ex.Message);
            }

        }
        #endregion



    }
}
