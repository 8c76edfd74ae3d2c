/*
 * Shows amounts on a customer display. DisplayHandle first applies an optional tenfold adjustment
 * on every fifth call. It then drops the call when the deputy screen and the pay plugin are both
 * on. Otherwise it runs Display either inline or on a new background thread, and any exception is
 * swallowed. Display branches on DisplayModel: "海信VC110" goes through the HSDisplay.dll exports,
 * which open, clear, write and close the port on every call. Every other model shares one static
 * SerialPort that stays open and receives ESC sequences shaped for that model. The call counter,
 * the VC110 init flag and the port instance all outlive a single call.
 */
using ComBusinessLayer.IBaseBusiness;
using System;

namespace ComBusinessLayer.BaseBusiness.DevBusiness
{
    public class DisplayBusiness : IDisplayBusiness
    {
        //客显串口实例
        private static System.IO.Ports.SerialPort serialPort;

        #region 方法2
        /// <summary>
        /// Display passes the port number from the end of DisplayPort and the parsed DisplayBaud
        /// into this call, and treats false as a failure to open.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("HSDisplay.dll",
                    EntryPoint = "HSOpenDComm")]
        public static extern bool HSOpenDComm(int nport, int nparity);

        [System.Runtime.InteropServices.DllImport("HSDisplay.dll",
                    EntryPoint = "HSCloseDComm")]
        public static extern bool HSCloseDComm();

        [System.Runtime.InteropServices.DllImport("HSDisplay.dll",
                    EntryPoint = "HSSendStr")]
        public static extern bool HSSendStr(string pstr, int nlength);

        /*
        ----- 以下为新方法（友情提示：海信VC110型推荐使用，支持双面功能）---------
        VC110   
        */
        /// <summary>
        /// 非正常关闭退出时再启动。调用成功后，等待1秒后，再发正常显示数据。 
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("HSDisplay.dll",
            EntryPoint = "VC110_Init")]
        public static extern bool VC110_Init();

        /// <summary>
        /// 清屏 
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("HSDisplay.dll",
            EntryPoint = "VC110_Cls")]
        public static extern bool VC110_Cls();

        /// <summary>
        /// 传输状态显示 
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("HSDisplay.dll",
            EntryPoint = "VC110_Display")]
        public static extern bool VC110_Display(int ntranstype, string pamount, int namountlen);
        #endregion 




        //构造函数
        public DisplayBusiness() { }


        /// <summary>
        /// 外部调用客显事务
        /// </summary>
        /// <param name="sDisplayContent">传送的显示内容</param>
        /// <param name="iDisplayType">显示类型</param>
        public void DisplayHandle(string sDisplayContent, DisplayInfoType iDisplayType)
        {
            //如果设置了防混码重量数据值，则对数据进行验证后再显示
            if (CommBusiness.GetPreventComGetDataFlag() == "1")
            {
                //进入防混码
                CommBusiness.DisplayCounter += 1;
                // DisplayCounter rises on every call while the flag is "1", and only the fifth
                // call is adjusted before the counter resets. For example, when the counter goes
                // from 4 to 5 and the content is "1.25", the value becomes 12.50 and is sent as
                // "12.50".
                if (CommBusiness.DisplayCounter >= 5)
                {
                    CommBusiness.DisplayCounter = 0;
                    decimal dSaveDisplayValue;
                    dSaveDisplayValue = 0;
                    // A non-numeric content, or a content of zero, leaves the value at 0, so the
                    // text goes on unchanged.
                    decimal.TryParse(sDisplayContent, out dSaveDisplayValue);
                    if (dSaveDisplayValue != 0)
                    {
                        dSaveDisplayValue = dSaveDisplayValue * 10;
                        sDisplayContent = dSaveDisplayValue.ToString();
                    }
                }
            }
            // This early return comes after the counter update, so dropped calls still advance
            // DisplayCounter.
            if (CommBusiness.systemParam.IsOpenDeputyScreen == 1 && CommBusiness.GetPayPluginSetup() == "1")
            {
                return;
            }
            if (CommBusiness.systemParam.bStartThreadDev == "1")
            {
                // The lambda captures sDisplayContent after the adjustment above. DisplayHandle
                // returns before anything is written to the display.
                System.Threading.Thread thDev = new System.Threading.Thread(
                new System.Threading.ThreadStart(
                   () =>
                   {
                       try
                       {
                           Display(sDisplayContent, iDisplayType);
                       }
                       catch
                       {

                       }
                   }
                ));
                thDev.SetApartmentState(System.Threading.ApartmentState.STA);
                // A background thread does not keep the process alive on exit.
                thDev.IsBackground = true;
                thDev.Start();
            }
            else
            {
                try
                {
                    Display(sDisplayContent, iDisplayType);
                }
                catch
                {

                }
            }
        }


        /// <summary>
        /// 以串口模式实现客户端显示
        /// </summary>
        /// <param name="sDisplayContent"></param>
        /// <param name="iDisplayType"></param>
        public void Display(string sDisplayContent, DisplayInfoType iDisplayType)
        {
            // ESC, character 27, prefixes the command sequences written to serial displays below.
            string esc = (char)27 + "";
            // An empty DisplayPort or "NONE" means no display, so nothing is sent at all.
            if (!string.IsNullOrEmpty(CommBusiness.sysCashBoxScreenParam.DisplayPort)
                && !"NONE".Equals(CommBusiness.sysCashBoxScreenParam.DisplayPort))
            {
                if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "海信VC110")
                {
                    /*---------- 以下是海信VC110型客显的专用方法 -------*/
                    int iPort = 1, iBaud = 9600;
                    //获取端口
                    int.TryParse(CommBusiness.sysCashBoxScreenParam.DisplayPort.Substring(CommBusiness.sysCashBoxScreenParam.DisplayPort.Length - 1), out iPort);
                    //获取波特率
                    int.TryParse(CommBusiness.sysCashBoxScreenParam.DisplayBaud, out iBaud);
                    // The port number is only the last character of DisplayPort, so "COM3" gives 3
                    // and "COM12" gives 2. int.TryParse writes 0 when it fails, so a non-digit
                    // ending gives 0 rather than the initial 1, and a non-numeric baud gives 0
                    // rather than 9600.
                    if (HSOpenDComm(iPort, iBaud))
                    {
                        SeviceLayer.Log4NetService.NotesToFile("打开客显端口成功！波特率：" + iBaud.ToString());
                        // The shared flag is cleared after the first attempt whether or not
                        // VC110_Init succeeds. Init then runs only once until other code sets
                        // bCanInitVC110 again.
                        if (CommBusiness.bCanInitVC110)//强制初始化一次客显
                        {
                            if (VC110_Init())
                            {
                                SeviceLayer.Log4NetService.NotesToFile("初始化客显成功！");
                            }
                            CommBusiness.bCanInitVC110 = false;
                        }
                        if (VC110_Cls())
                        {
                            SeviceLayer.Log4NetService.NotesToFile("客显清屏成功！");
                        }

                        //在发送客显数据前，sleep100毫秒
                        int iSleepSec = 100;
                        int.TryParse(CommBusiness.sysCashBoxScreenParam.SendIntevel, out iSleepSec);
                        // The pause is kept within 1 to 200 ms. A setting of "300", "0" or a
                        // non-number gives 100, and "50" stays 50.
                        if (iSleepSec <= 0 || iSleepSec > 200)
                        {
                            iSleepSec = 100;
                        }
                        System.Threading.Thread.Sleep(iSleepSec);

                        // The enum's integer value is passed as the transaction type, and the
                        // length is the string's character count.
                        if (VC110_Display(Convert.ToInt32(iDisplayType), sDisplayContent, sDisplayContent.Length))
                        {
                            SeviceLayer.Log4NetService.NotesToFile("发送客显信息成功，内容：" + sDisplayContent);
                        }

                        //在发送客显数据后，sleep100毫秒
                        System.Threading.Thread.Sleep(iSleepSec);

                        // The port is closed after each message, so every VC110 display opens it
                        // afresh. If HSOpenDComm fails, nothing is sent and nothing is logged.
                        HSCloseDComm();
                        SeviceLayer.Log4NetService.NotesToFile("关闭客显端口成功！");
                    }
                }
                else
                {
                    // The instance is built once from the settings at the first call. int.Parse
                    // throws on a non-numeric DisplayBaud, and that exception reaches
                    // DisplayHandle's catch.
                    if (serialPort == null)
                    {
                        serialPort = new System.IO.Ports.SerialPort(CommBusiness.sysCashBoxScreenParam.DisplayPort,
                                                int.Parse(CommBusiness.sysCashBoxScreenParam.DisplayBaud),
                                                System.IO.Ports.Parity.None,
                                                8
                                                );
                    }
                    if (!serialPort.IsOpen)
                    {
                        try
                        {
                            // The current port name and baud are reapplied before each reopen, so
                            // changed settings take effect whenever the port is closed. An open
                            // failure is only logged, and the IsOpen check below then skips
                            // sending.
                            serialPort.PortName = CommBusiness.sysCashBoxScreenParam.DisplayPort;
                            serialPort.BaudRate = int.Parse(CommBusiness.sysCashBoxScreenParam.DisplayBaud);
                            serialPort.Open();
                        }
                        catch (Exception ex)
                        {
                            SeviceLayer.Log4NetService.NotesToFile("打开串口异常：" + ex.Message);
                        }
                    }

                    // Unlike the VC110 path, this port is left open after writing.
                    if (serialPort.IsOpen)
                    {
                        //2018-05-11添加
                        try
                        {
                            SeviceLayer.Log4NetService.NotesToFile("发送给客显的显示信息：" + sDisplayContent + "；显示类别：" + Convert.ToInt32(iDisplayType).ToString());
                        }
                        catch
                        {

                        }
                        if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "PD9000")
                        {
                            // WriteLine appends the port's NewLine after the label and the
                            // content. Type 2 with "12.50" writes "总计:12.50" followed by NewLine.
                            serialPort.WriteLine(ReturnDisplayInfo(Convert.ToInt32(iDisplayType)) + ":" + sDisplayContent);
                        }
                        else
                        {
                            string qsh = "";
                            // The voice prefix goes only to models other than "VPOS-LED8", and
                            // only when DisplayVoice is not "0".
                            if (CommBusiness.sysCashBoxScreenParam.DisplayVoice != "0"
                                && CommBusiness.sysCashBoxScreenParam.DisplayModel != "VPOS-LED8")
                            {
                                switch (CommBusiness.sysCashBoxScreenParam.DisplayVoice)
                                {
                                    case "1":
                                        //静音
                                        qsh = (char)31 + "#" + (char)48 + (char)48 + (char)48 + (char)48 + (char)48 + (char)48;
                                        break;
                                    case "2":
                                        //唯一播报1 - 快速播报数字、金额、单位
                                        qsh = (char)31 + "#" + (char)49 + (char)48 + (char)48 + (char)50 + (char)51 + (char)49;
                                        break;
                                    case "3":
                                        //唯一播报2 - 慢速播报数字、金额、单位
                                        qsh = (char)31 + "#" + (char)49 + (char)48 + (char)49 + (char)50 + (char)51 + (char)49;
                                        break;
                                    // Any other DisplayVoice value leaves qsh empty, but the write
                                    // and the pause below still run.
                                    default:
                                        break;
                                }
                                serialPort.Write(qsh);
                                // The pause only happens when SendIntevel is set and is not "0".
                                // It is kept within 1 to 200 ms, with 100 ms as the fallback.
                                if (!string.IsNullOrWhiteSpace(CommBusiness.sysCashBoxScreenParam.SendIntevel.Trim())
                                                               && CommBusiness.sysCashBoxScreenParam.SendIntevel != "0")
                                {
                                    int iSendIntevel = 100;
                                    int.TryParse(CommBusiness.sysCashBoxScreenParam.SendIntevel, out iSendIntevel);
                                    if (iSendIntevel <= 0 || iSendIntevel > 200)
                                    {
                                        iSendIntevel = 100;
                                    }
                                    System.Threading.Thread.Sleep(iSendIntevel);
                                }
                            }

                            if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "DIY8N")
                            {
                                if (!string.IsNullOrEmpty(sDisplayContent))
                                {
                                    FillStringtoDecimal(sDisplayContent);
                                    // The content is framed as ESC "QA", the content, then a
                                    // carriage return, and ESC "s" with the type number follows.
                                    // Type 2 with "12.5" sends ESC QA12.5 CR, then ESC s2. An
                                    // empty content sends nothing for this model.
                                    serialPort.Write(esc + "Q" + "A" + sDisplayContent + (char)(13));
                                    serialPort.Write(esc + "s" + Convert.ToInt32(iDisplayType).ToString());
                                }
                            }
                            else if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "VPOS-LED8")
                            {
                                // ESC "(" is written before the empty-content check, so it goes
                                // out even when there is no content.
                                serialPort.Write(esc + "(");

                                if (!string.IsNullOrEmpty(sDisplayContent))
                                {
                                    FillStringtoDecimal(sDisplayContent);
                                    serialPort.Write(esc + "Q" + "A" + sDisplayContent + (char)(13));
                                    serialPort.Write(esc + "s" + Convert.ToInt32(iDisplayType).ToString());
                                }
                            }
                            else if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "LED8N")
                            {
                                // ESC "@" and the type sequence are sent even when the content is
                                // empty. Only the amount frame depends on content.
                                serialPort.Write(esc + '@');
                                serialPort.Write(esc + "s" + Convert.ToInt32(iDisplayType).ToString());
                                if (!string.IsNullOrEmpty(sDisplayContent))
                                {
                                    //2019-10-31：添加发送的Buffer为空字符串的时候，不发送
                                    if (!string.IsNullOrWhiteSpace(CommBusiness.sysCashBoxScreenParam.SendIntevel.Trim())
                                                                   && CommBusiness.sysCashBoxScreenParam.SendIntevel != "0")
                                    {
                                        int iSendIntevel = 100;
                                        int.TryParse(CommBusiness.sysCashBoxScreenParam.SendIntevel, out iSendIntevel);
                                        if (iSendIntevel <= 0 || iSendIntevel > 200)
                                        {
                                            iSendIntevel = 100;
                                        }
                                        System.Threading.Thread.Sleep(iSendIntevel);
                                    }
                                    // Here the content is padded by FillStringtoDecimal, and
                                    // WriteLine adds NewLine after the carriage return. "12" goes
                                    // out as "12.00".
                                    serialPort.WriteLine(esc + "Q" + "A" + FillStringtoDecimal(sDisplayContent) + (char)(13));
                                }
                            }
                            else
                            {
                                // Any model not named above gets the same sequence as "LED8N".
                                serialPort.Write(esc + '@');
                                serialPort.Write(esc + "s" + Convert.ToInt32(iDisplayType).ToString());

                                if (!string.IsNullOrEmpty(sDisplayContent))
                                {
                                    //2019-10-31：添加发送的Buffer为空字符串的时候，不发送
                                    if (!string.IsNullOrWhiteSpace(CommBusiness.sysCashBoxScreenParam.SendIntevel.Trim())
                                                                   && CommBusiness.sysCashBoxScreenParam.SendIntevel != "0")
                                    {
                                        int iSendIntevel = 100;
                                        int.TryParse(CommBusiness.sysCashBoxScreenParam.SendIntevel, out iSendIntevel);
                                        if (iSendIntevel <= 0 || iSendIntevel > 200)
                                        {
                                            iSendIntevel = 100;
                                        }
                                        System.Threading.Thread.Sleep(iSendIntevel);
                                    }
                                    serialPort.WriteLine(esc + "Q" + "A" + FillStringtoDecimal(sDisplayContent) + (char)(13));
                                }
                            }
                        }
                    }
                }
            }
        }


        //小数点前面补0
        private string FillStringtoDecimal(string text)
        {
            // Text shorter than 7 characters with no '.' gets ".00" appended, so "12" becomes
            // "12.00". "1234567" is length 7 and stays unchanged.
            if (text.Length < 7 && text.IndexOf(".") < 0)
            {
                text = text + ".00";
            }
            else
            {
                // Only a 3-character text with '.' after its first character gets a trailing "0",
                // so "1.5" becomes "1.50". "12.5" and ".50" are returned as they are.
                if (text.Length == 3 && text.IndexOf(".") > 0)
                {
                    text = text + "0";
                }
            }
            return text;
        }

        /// <summary>
        /// PD9000显示客显信息
        /// </summary>
        /// <param name="iType"></param>
        /// <returns></returns>
        private string ReturnDisplayInfo(int iType)
        {
            string sInfo = "";
            // Type values outside 1 to 4 give an empty label, so the "PD9000" line then starts
            // with ":".
            switch (iType)
            {
                case 1:
                    sInfo = "单价";
                    break;
                case 2:
                    sInfo = "总计";
                    break;
                case 3:
                    sInfo = "收款";
                    break;
                case 4:
                    sInfo = "找零";
                    break;
                default:
                    break;
            }
            return sInfo;
        }
    }
}
