/*
 * Opens the link to the configured electronic scale, choosing how to connect from
 * electronicParam.ElecName, ElecPort, ElecBaud, PortType and ElecInitDLL. Both methods share the
 * isConnected flag. Each driver branch tries to open only while the flag is false, so a call made
 * after a successful connection does not reopen anything, and the flag is what the method returns.
 * DllAutoInitElecDev only connects through the driver open routines; AutoInitElecDev does the same
 * and also, when ElecInitDLL is not Yes, builds and opens a SerialPort itself, sends a start
 * command and subscribes MySerialPort_DataReceived. Any exception is logged and turned into a
 * false result.
 */
using ElecGetWeight.BaseGetWeight.BaseQueue;
using ElecGetWeight.IBaseGetWeight;
using Models.CommonModels;
using Models.DeviceModels;
using SeviceLayer;
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    ///     电子的设备业务类
    /// </summary>
    public partial class NewElectronicBusiness : INewElectronicBusiness
    {
        #region 初始化机器参数

        /// <summary>
        /// 针对全自动电子设备初始化/即启动监听端口，打开端口，设置波特率，建立控制对象：
        /// 建立与电子称指定端口的通讯连接，初始化电子称的规格与参数：量程、精度、计量单位等
        /// </summary>
        /// <returns>启动监听端口成功返回true，否则false</returns>
        public bool DllAutoInitElecDev()
        {
            // An ElecPort of "0" or an ElecName of "无" means no scale is configured, so the method
            // returns false at once without touching isConnected or any port.
            cachedElecName = electronicParam.ElecName;
            if ("0".Equals(electronicParam.ElecPort.ToLower()) || "无".Equals(cachedElecName.ToLower()))
                return false;
            try
            {
                // Only PortType IsNot leads to a connection attempt; IsSnaps and every other type
                // force isConnected to false.
                if (electronicParam.PortType == BaseConst.IsNot)
                {
                    // When ElecInitDLL is not Yes, this method opens nothing and returns
                    // isConnected unchanged.
                    if (electronicParam.ElecInitDLL == BaseConst.Yes)
                    {
                        int intPort;
                        // The connection routine is picked by a hash of the device name; a name
                        // whose hash matches no case goes to default, where nothing is opened and
                        // isConnected keeps its value.
                        var opt = HashUtil.ComputeStringHash(electronicParam.ElecName);
                        switch (opt)
                        {
                            case 1298633495:
                            case 3092031067:
                                {
                                    if (electronicParam.ElecName == "李福克3CP-15") { 
                                        // createPS1Comm runs before openPS1Port on each attempt;
                                        // the baud rate is fixed at 9600 here and ElecBaud is not
                                        // used.
                                        if (!isConnected)
                                        {
                                            createPS1Comm();
                                            isConnected = openPS1Port(electronicParam.ElecPort, 9600);
                                        }
                                    }
                                    else
                                    {
                                        if (!isConnected)
                                        {
                                            createPS1Comm();
                                            isConnected = openPS1Port(electronicParam.ElecPort, 9600);
                                        }
                                    }
                                    break;
                                }
                            case 2896201263:
                                {
                                    if (!isConnected)
                                    {
                                        // The driver takes a port number, read from the trailing
                                        // digits of ElecPort. For example, "COM3" gives 3 and
                                        // "COM12" gives 12. If there are no trailing digits,
                                        // TryParse leaves intPort at 0.
                                        int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                        // Only a return value of 1 counts as connected. ElecBaud
                                        // goes through int.Parse, so a non-numeric baud throws and
                                        // ends in the catch block with a false result.
                                        isConnected = pcbox_OpenComm(intPort, int.Parse(electronicParam.ElecBaud)) == 1;
                                    }
                                    break;
                                }
                            case 2021804681:
                                {
                                    if (!isConnected)
                                    {
                                        // Same trailing-digit port number as above, with the baud
                                        // fixed at 9600; a port name with no digits at its end, or
                                        // with too many digits to fit an int, gives port 0.
                                        int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                        isConnected = OpenADCom(intPort, 9600);
                                    }
                                    break;
                                }
                            case 833352024:
                                {
                                    if (!isConnected)
                                    {
                                        int.TryParse(electronicParam.ElecPort.Substring(electronicParam.ElecPort.Length - 1), out intPort);
                                        // This routine takes the whole ElecPort string, for
                                        // example "COM3", rather than a port number.
                                        isConnected = Connect_pc(electronicParam.ElecPort, 9600);
                                    }
                                    break;
                                }
                            case 200945817:
                                {
                                    if (!isConnected)
                                    {
                                        int.TryParse(electronicParam.ElecPort.Substring(electronicParam.ElecPort.Length - 1), out intPort);
                                        // Besides the ElecComLog summary written after the switch,
                                        // this device's outcome is also written to the general
                                        // log.
                                        isConnected = ZhiQiConnect_pc(electronicParam.ElecPort, 9600);
                                        if (isConnected)
                                        {
                                            Log4NetService.NotesToFile("中启电子连接成功");
                                        }
                                        else {
                                            Log4NetService.NotesToFile("中启电子连接失败");
                                        }
                                    }
                                    break;
                                }
                            case 3173558598:
                                {
                                    if (!isConnected)
                                    {
                                        int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                        isConnected = OpenADCom(intPort, 9600);
                                    }
                                    break;
                                }
                            case 1946807821:
                                {
                                    if (!isConnected)
                                    {
                                        int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                        // InitImplement runs only after OpenDevice succeeds; on
                                        // failure the inner break leaves the case with isConnected
                                        // still false.
                                        isConnected = OpenDevice(intPort, 9600);
                                        if (!isConnected)
                                        {
                                            break;
                                        }
                                        InitImplement();
                                    }
                                    break;
                                }
                            case 142038885:
                                {
                                    if (!isConnected)
                                    {
                                        int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                        // The port number is cast to uint; TryParse only yields
                                        // the matched digits or 0, so the value is never negative.
                                        isConnected = OpenACSSCom((uint)intPort, 9600);
                                    }
                                    break;
                                }
                            case 4268939953:
                                {
                                    if (!isConnected)
                                    {
                                        const string strOpenPortStr = "";
                                        Encoding.Default.GetBytes(strOpenPortStr);
                                        // This case marks the connection as made without calling
                                        // any open routine.
                                        isConnected = true;
                                    }
                                    break;
                                }
                            case 1859309342:
                                {
                                    if (!isConnected)
                                    {
                                        int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                        isConnected = OpenACS373Com((uint)intPort, 9600);
                                    }
                                    break;
                                }
                            case 1509450432:
                                {
                                    if (!isConnected)
                                    {
                                        // The driver gets port and baud joined by a colon, for
                                        // example "COM3" and "9600" give "COM3:9600"; any non-zero
                                        // return counts as connected.
                                        isConnected = OPO_Open(electronicParam.ElecPort + ":" + electronicParam.ElecBaud) != 0;
                                    }
                                    break;
                                }
                            default:
                                intPort = -1;
                                break;
                        }
                        // The summary goes to ElecComLog on every call through this path,
                        // including when the device was already connected and nothing was
                        // reopened, in which case success is logged again.
                        if (!isConnected)
                        {
                            Log4NetService.NotesToFile3(electronicParam.ElecName + "串口通讯创建失败", electronicParam.ElecComLog);
                        }
                        else
                        {
                            Log4NetService.NotesToFile3(electronicParam.ElecName + "串口通讯创建成功", electronicParam.ElecComLog);
                        }
                    }
                }
                else if (electronicParam.PortType == BaseConst.IsSnaps)
                {
                    // Setting the flag to false here drops a connection state left by an earlier
                    // call, so the method returns false for this port type.
                    isConnected = false;
                }
                //透传等其他接备
                else
                {
                    isConnected = false;
                }
            }
            catch (Exception ex)
            {
                // Failures such as a bad baud string or an error from a driver routine end here.
                // The message goes to the general log and the method returns false, while
                // isConnected keeps whatever value it had before the failing step.
                Log4NetService.NotesToFile("设备监听端口建立失败:" + ex.Message);
                return false;
            }
            // This is true only if a branch above connected on this call or an earlier one.
            return isConnected;
        }

        /// <summary>
        /// 自动初始化电子称
        /// </summary>
        /// <returns></returns>
        public bool AutoInitElecDev()
        {
            // Same no-device guard as in DllAutoInitElecDev, written in inverted form; a device
            // that fails it falls through to the final return false.
            cachedElecName = electronicParam.ElecName;
            if (!("0".Equals(electronicParam.ElecPort.ToLower())) && !("无".Equals(cachedElecName.ToLower())))
            {
                try
                {
                    if (electronicParam.PortType == BaseConst.IsNot)
                    {
                        if (electronicParam.ElecInitDLL == BaseConst.Yes)
                        {
                            int intPort;
                            // This dispatch matches DllAutoInitElecDev case by case, with the same
                            // routines, fixed 9600 baud where used, and the same success tests.
                            switch (HashUtil.ComputeStringHash(electronicParam.ElecName))
                            {
                                case 1298633495:
                                case 3092031067:
                                    {
                                        if (!isConnected)
                                        {
                                            createPS1Comm();
                                            isConnected = openPS1Port(electronicParam.ElecPort, 9600);
                                        }
                                        break;
                                    }
                                case 2896201263:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                            // A return of 1 means success; a non-numeric ElecBaud
                                            // throws and is caught below.
                                            isConnected = pcbox_OpenComm(intPort, int.Parse(electronicParam.ElecBaud)) == 1;
                                        }
                                        break;
                                    }
                                case 2021804681:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                            isConnected = OpenADCom(intPort, 9600);
                                        }
                                        break;
                                    }
                                case 833352024:
                                    {
                                        if (!isConnected)
                                        {
                                            // Connect_pc receives the full ElecPort string, for
                                            // example "COM3".
                                            int.TryParse(electronicParam.ElecPort.Substring(electronicParam.ElecPort.Length - 1), out intPort);
                                            isConnected = Connect_pc(electronicParam.ElecPort, 9600);
                                        }
                                        break;
                                    }
                                case 200945817:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(electronicParam.ElecPort.Substring(electronicParam.ElecPort.Length - 1), out intPort);
                                            // Connection success and failure for this device are
                                            // also written to the general log.
                                            isConnected = ZhiQiConnect_pc(electronicParam.ElecPort, 9600);
                                            if (isConnected)
                                            {
                                                Log4NetService.NotesToFile("中启电子连接成功");
                                            }
                                            else
                                            {
                                                Log4NetService.NotesToFile("中启电子连接失败");
                                            }

                                        }
                                        break;
                                    }
                                case 3173558598:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                            isConnected = OpenADCom(intPort, 9600);
                                        }
                                        break;
                                    }
                                case 1946807821:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                            // InitImplement is reached only after a successful
                                            // OpenDevice; a failure breaks out with isConnected
                                            // still false.
                                            isConnected = OpenDevice(intPort, 9600);
                                            if (!isConnected)
                                            {
                                                break;
                                            }
                                            InitImplement();
                                        }
                                        break;
                                    }
                                case 142038885:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                            // The digits at the end of ElecPort give the port
                                            // number, for example "COM7" gives 7, cast to uint for
                                            // the driver.
                                            isConnected = OpenACSSCom((uint)intPort, 9600);
                                        }
                                        break;
                                    }
                                case 4268939953:
                                    {
                                        if (!isConnected)
                                        {
                                            const string strOpenPortStr = "";
                                            Encoding.Default.GetBytes(strOpenPortStr);
                                            // This case sets the flag without calling an open
                                            // routine.
                                            isConnected = true;
                                        }

                                        break;
                                    }
                                case 1859309342:
                                    {
                                        if (!isConnected)
                                        {
                                            int.TryParse(Regex.Match(electronicParam.ElecPort, @"\d+$").Value, out intPort);
                                            isConnected = OpenACS373Com((uint)intPort, 9600);
                                        }
                                        break;
                                    }
                                case 1509450432:
                                    {
                                        if (!isConnected)
                                        {
                                            // "COM3" with baud "9600" becomes "COM3:9600"; a
                                            // non-zero return is treated as connected.
                                            isConnected = OPO_Open(electronicParam.ElecPort + ":" + electronicParam.ElecBaud) != 0;
                                        }
                                        break;
                                    }
                                default:
                                    intPort = -1;
                                    break;
                            }
                            // The outcome for the driver path is logged to ElecComLog with the
                            // device name, whether or not this call opened anything.
                            if (!isConnected)
                            {
                                Log4NetService.NotesToFile3(electronicParam.ElecName + "串口通讯创建失败", electronicParam.ElecComLog);
                            }
                            else
                            {
                                Log4NetService.NotesToFile3(electronicParam.ElecName + "串口通讯创建成功", electronicParam.ElecComLog);
                            }
                        }
                        else
                        {
                            // Without a driver routine, the class keeps one SerialPort and reuses
                            // it across calls. Its settings are applied only when it is first
                            // created, so a later change to electronicParam does not affect a port
                            // that already exists.
                            if (serialPort == null)
                            {
                                Log4NetService.NotesToFile2("设备监听端口建立开始初始化:" + electronicParam.ElecName + "_" + electronicParam.ElecPort + "_" + electronicParam.ElecBaud);
                                // A name containing "梅特勒XS" gets odd parity and 7 data bits, and
                                // DataReceived is raised only once 26 bytes are buffered.
                                if (electronicParam.ElecName.Contains("梅特勒XS"))
                                {
                                    serialPort = new SerialPort(electronicParam.ElecPort, int.Parse(electronicParam.ElecBaud), Parity.Odd, 7);
                                    serialPort.ReceivedBytesThreshold = 26;
                                }
                                else
                                {
                                    // Every other name gets no parity and 8 data bits; a name
                                    // containing "示康望衡" raises DataReceived after 5 buffered
                                    // bytes, and all others keep the SerialPort default threshold.
                                    serialPort = new SerialPort(electronicParam.ElecPort, int.Parse(electronicParam.ElecBaud), Parity.None, 8);
                                    if (electronicParam.ElecName.Contains("示康望衡"))
                                    {
                                        serialPort.ReceivedBytesThreshold = 5;
                                    }
                                }
                            }
                            // Open runs only when the port is closed, so a repeated call does not
                            // reopen it. Open throws if the port is missing or in use, which ends
                            // in the catch block with a false result.
                            if (!serialPort.IsOpen)
                            {
                                serialPort.Open();
                            }
                            if (serialPort.IsOpen)
                            {
                                Log4NetService.NotesToFile("PC120-H端口建立成功-初始化!!!");
                                string baltCmd = "";
                                // GetBalCMD is given an empty string and returns the start command
                                // to send. Nothing is written when the result is blank, but the
                                // log line below is still written, with the command text appended.
                                baltCmd = GetBalCMD(baltCmd);
                                if (!string.IsNullOrWhiteSpace(baltCmd))
                                {
                                    serialPort.Write(baltCmd);
                                }
                                Log4NetService.NotesToFile3("PC120-H端口建立成功-发送测量数据指令" + baltCmd, electronicParam.ElecComLog);
                                // The connection counts as made as soon as the port is open,
                                // whether or not a command was sent.
                                isConnected = true;
                                // The handler is detached and attached again on each call that
                                // reaches this point, so only one subscription is kept.
                                serialPort.DataReceived -= MySerialPort_DataReceived;
                                serialPort.DataReceived += MySerialPort_DataReceived;
                            }
                        }
                    }
                    else if (electronicParam.PortType == BaseConst.IsSnaps)
                    {
                        isConnected = false;
                    }
                    //透传等其他接备
                    else
                    {
                        isConnected = false;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from building, opening or writing to the port, from a bad baud
                    // string or from a driver routine are logged here and produce false.
                    Log4NetService.NotesToFile("设备监听端口建立失败:" + ex.Message);
                    return false;
                }
                // For the serial path this is true once the port has been opened; for the other
                // port types it is false.
                return isConnected;
            }
            // Reached only when ElecPort is "0" or ElecName is "无"; isConnected is left unchanged.
            return false;
        }
    }

        #endregion 初始化机器参数
}
