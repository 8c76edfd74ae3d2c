/*
 * Connects an electronic scale using the settings read from U3Inax7q6T9, stores the outcome in the
 * shared deviceConnected flag and returns it. When neither the port nor the scale name is
 * "no_port" and the port type is "com", one of two paths runs. If ElecInitDLL is "dll", a driver
 * call is chosen by the exact scale name. Otherwise an ElecSerialPort is built with a per-model
 * receive threshold, opened, sent the command from GetBalCMD, and wired to OnSerialDataReceived.
 * Most branches do nothing once deviceConnected or serialPort is already set, so repeated calls
 * keep the existing connection, and any exception is logged and yields false.
 */
using System;
using Models.DeviceModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System.IO.Ports;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 电子称具体实现unit
    /// </summary>
    public partial class ElecGetWeightUnit : IBaseGetWeight.IElecGetWeightUnit
    {
        #region Unit
        /// <summary>
        /// 初始化电子秤方法
        /// </summary>
        /// <returns></returns>
        public bool AutoInitElecDev()
        {
            // WEgna2no6Dw takes the scale name before any check, because the following test
            // compares it against "no_port" as well.
            WEgna2no6Dw = U3Inax7q6T9.ElecName;

            // The comparison ignores case, so "NO_PORT" on either ElecPort or the name also skips
            // everything and reaches the final return false. ToLower runs outside the try block,
            // so a null ElecPort or ElecName raises an exception here instead of returning false.
            if (!(("no_port").Equals(U3Inax7q6T9.ElecPort.ToLower()) || ("no_port".Equals(WEgna2no6Dw.ToLower()))))
            {
                // Every driver, parse and port call below sits inside this try, so a thrown
                // exception ends in the catch and returns false.
                try
                {
                    #region 初始化串口
                    //com
                    if (U3Inax7q6T9.PortType == "com")
                    {
                        #region DLL方式
                        // Only the exact lowercase string "dll" selects the driver switch; any
                        // other value, including "DLL", goes to the ElecSerialPort path.
                        if (U3Inax7q6T9.ElecInitDLL == "dll")
                        {
                            // comNum starts at 0 and only the default case sets it to -1, so after
                            // the switch it marks whether the name matched a known model. A failed
                            // TryParse also leaves 0, so the result is still logged in that case.
                            int comNum = 0;
                            // Matching is exact and case-sensitive on ElecName; a name with extra
                            // spaces or different casing falls to the default case.
                            switch (U3Inax7q6T9.ElecName)
                            {
                                #region S1系列
                                // The three S1-series labels run identical steps: build the PS1
                                // port collection, then open the configured port at a fixed 9600
                                // baud, ignoring ElecBaud.
                                case "03A2B011":
                                    {
                                        // This guard turns a second call after a successful open
                                        // into a no-op, and the method simply returns true again.
                                        if (!deviceConnected)
                                        {
                                            //创建串口集合
                                            createPS1Comm();
                                            // openPS1Port's boolean result becomes the connection
                                            // state directly.
                                            deviceConnected = openPS1Port(U3Inax7q6T9.ElecPort, 9600);
                                        }
                                    }
                                    break;
                                case "31-31A2B011":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //创建串口集合
                                            createPS1Comm();
                                            deviceConnected = openPS1Port(U3Inax7q6T9.ElecPort, 9600);
                                        }
                                    }
                                    break;
                                case "31-31A2B014":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //创建串口集合
                                            createPS1Comm();
                                            deviceConnected = openPS1Port(U3Inax7q6T9.ElecPort, 9600);
                                        }
                                    }
                                    break;
                                #endregion
                                #region 铙易
                                case "铙易Ⅲ":
                                    {
                                        if (!deviceConnected)
                                        {
                                            // The delegate is kept in the callbackInfo field
                                            // rather than a local, so it stays referenced by this
                                            // unit after registration. It is registered before
                                            // __Open is called.
                                            this.callbackInfo = new DingJianOS2New.IS1Info(ReadDJWeight); //实例化回调函数委托对象
                                            DingJianOS2New.__SetCallBackFunc("__RevDataCallBack", this.callbackInfo);

                                            string port = U3Inax7q6T9.ElecPort;
                                            // Unlike the S1 cases, this branch uses the configured
                                            // baud; a non-numeric ElecBaud makes Convert.ToInt32
                                            // throw, which the catch turns into false.
                                            int baud = System.Convert.ToInt32(U3Inax7q6T9.ElecBaud);
                                            //设置串口通讯参数并打开串口
                                            deviceConnected = DingJianOS2New.__Open(port, baud);
                                        }
                                    }
                                    break;
                                // Same steps as the previous case: register ReadDJWeight, then
                                // open at the configured baud.
                                case "铙易Ⅳ":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //实例化回调函数委托对象
                                            this.callbackInfo = new DingJianOS2New.IS1Info(ReadDJWeight);

                                            DingJianOS2New.__SetCallBackFunc("__RevDataCallBack", this.callbackInfo);

                                            string port = U3Inax7q6T9.ElecPort;
                                            int baud = System.Convert.ToInt32(U3Inax7q6T9.ElecBaud);
                                            //设置串口通讯参数并打开串口
                                            deviceConnected = DingJianOS2New.__Open(port, baud);
                                        }
                                    }
                                    break;
                                #endregion

                                #region pc-pc
                                //pc.
                                case "精准-1143":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                            int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                            // comNum is ElecPort with every non-digit removed:
                                            // "COM12" becomes "12", then 12. If no digits remain,
                                            // TryParse leaves 0. pcbox_OpenComm signals success
                                            // only with 1, and any other return counts as failure.
                                            deviceConnected = pcbox_OpenComm(comNum, int.Parse(U3Inax7q6T9.ElecBaud)) == 1 ? true : false;
                                        }
                                    }
                                    break;
                                #endregion

                                #region 8080P?
                                case "超科":
                                    {
                                        if (!deviceConnected)
                                        {
                                            // The same digit stripping gives the port number
                                            // handed to OpenADCom at a fixed 9600 baud.
                                            int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                            //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                            deviceConnected = OpenADCom(comNum, 9600);
                                            // Two distinct log markers record whether OpenADCom
                                            // succeeded for this model.
                                            if (deviceConnected)
                                            {
                                                Log4NetService.NotesToFile("---超科8080p----1----");
                                            }
                                            else
                                            {
                                                Log4NetService.NotesToFile("---超科8080p---2---");
                                            }
                                        }
                                    }
                                    break;

                                #endregion

                                #region pc-eb-pc
                                case "圣智":
                                    {
                                        if (!deviceConnected)
                                        {
                                            // Only the last character of ElecPort is parsed, so
                                            // "COM3" gives 3 but "COM12" gives 2. Connect_pc
                                            // receives the full port string, so comNum here only
                                            // feeds the known-model check. An empty ElecPort makes
                                            // Substring throw, which the catch turns into false.
                                            int.TryParse(U3Inax7q6T9.ElecPort.Substring(U3Inax7q6T9.ElecPort.Length - 1), out comNum);
                                            deviceConnected = Connect_pc(U3Inax7q6T9.ElecPort, 9600);
                                        }
                                    }
                                    break;
                                // Two name labels share one body.
                                case "鑫安":
                                case "鑫安达":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                            int.TryParse(U3Inax7q6T9.ElecPort.Substring(U3Inax7q6T9.ElecPort.Length - 1), out comNum);
                                            // EB_Connect takes the full port name and a fixed 9600
                                            // baud; the two log markers separate success from
                                            // failure.
                                            deviceConnected = EB_Connect(U3Inax7q6T9.ElecPort, 9600);
                                            if (deviceConnected)
                                            {
                                                Log4NetService.NotesToFile("---鑫安达1--");
                                            }
                                            else
                                            {
                                                Log4NetService.NotesToFile("---鑫安达2--");
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region 8080p

                                // Uses the same digit-stripped port number and OpenADCom call at
                                // 9600 as the earlier OpenADCom case.
                                case "华丰":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                            int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                            deviceConnected = OpenADCom(comNum, 9600);
                                        }
                                    }
                                    break;

                                #endregion


                                #region 科蓝
                                case "科蓝水泥简易包装棚":
                                    {
                                        if (!deviceConnected)
                                        {
                                            //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                            int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                            // OpenDevice takes the digit-stripped port number at
                                            // 9600, and InitImplement runs only after a successful
                                            // open.
                                            deviceConnected = OpenDevice(comNum, 9600);
                                            if (deviceConnected)
                                            {
                                                InitImplement();
                                            }
                                        }
                                    }
                                    break;
                                #endregion
                                #region 爱思特
                                case "爱思特":
                                {
                                    if (!deviceConnected)
                                    {
                                        //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                        int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                        // The stripped text holds only digits, so the parsed value
                                        // is never negative and the uint cast keeps it unchanged.
                                        // A number too large for int fails TryParse and becomes 0.
                                        deviceConnected = OpenACSSCom((uint)comNum, 9600);
                                    }
                                    break;
                                }
                                #endregion
                                #region 锡铭

                                case "水工可视化卡尺":
                                {
                                    if (!deviceConnected)
                                    {
                                        // These two cases call no driver and set deviceConnected
                                        // to true directly, so the log after the switch reports
                                        // success without touching any port.
                                        String server_ip = "";
                                        System.Text.Encoding.Default.GetBytes(server_ip);
                                        deviceConnected = true;
                                    }
                                }
                                break;
                                case "舟山玻璃":
                                {
                                    if (!deviceConnected)
                                    {
                                        String server_ip = "";
                                        System.Text.Encoding.Default.GetBytes(server_ip);
                                        deviceConnected = true;
                                    }
                                    break;
                                }
                                #endregion

                                #region lh-imp02材料电子秤
                                case "lh-imp02材料电子秤":
                                {
                                    // This case has no deviceConnected guard, so term_init runs on
                                    // every call. A return of 0 means success, and any other value
                                    // sets deviceConnected to false, overwriting an earlier true.
                                    // The 1024-capacity StringBuilder is passed in but not read
                                    // afterwards.
                                    int result = term_init(new System.Text.StringBuilder(1024));
                                    if (result == 0)
                                    {
                                        deviceConnected = true;
                                    }
                                    else
                                    {
                                        deviceConnected = false;
                                    }
                                    break;
                                }
                                #endregion
                                #region 华迅

                                case "华迅":
                                {
                                    if (!deviceConnected)
                                    {
                                        //名称可以去掉非数字串口名称（如COMXXX改变为XXX）
                                        int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                        // This uses the same port number and the
                                        // same uint cast as the model above, with a different
                                        // driver call.
                                        deviceConnected = OpenACS373Com((uint)(comNum), 9600);
                                    }
                                    break;
                                }
                                #endregion
                                #region 电子称1号13号
                                case "电子称1号2号3号10号11号12号13号":
                                {
                                    if (!deviceConnected)
                                    {
                                        // OPO_Open receives one string: ElecPort, the fixed
                                        // "^128^8^0^0" segment, then ElecBaud appended with no
                                        // separator. For example, "COM2" and "9600" give
                                        // "COM2^128^8^0^09600". Any nonzero return counts as
                                        // connected.
                                        deviceConnected = OPO_Open(U3Inax7q6T9.ElecPort + "^128^8^0^0" + U3Inax7q6T9.ElecBaud) != 0;
                                    }
                                    break;
                                }
                                #endregion
                                #region 阿光电子科技有限公司
                                case "阿光电子科技有限公司":
                                {
                                    if (!deviceConnected)
                                    {
                                        int.TryParse(System.Text.RegularExpressions.Regex.Replace(U3Inax7q6T9.ElecPort, @"\D", ""), out comNum);
                                        // Same digit-stripped port number and OpenADCom call at
                                        // 9600 as the other OpenADCom cases.
                                        deviceConnected = OpenADCom(comNum, 9600);
                                    }
                                    break;
                                }
                                #endregion
                                default:
                                    {
                                        // An unknown name leaves deviceConnected as it was and
                                        // sets comNum to -1, so nothing is logged and the method
                                        // returns the previous state.
                                        comNum = -1;
                                    }
                                    break;
                            }

                            // The success or failure line goes to the log named by ElecComLog, and
                            // only for recognised models.
                            if (comNum != -1)
                            {
                                if (deviceConnected)
                                {
                                    Log4NetService.NotesToFile3(U3Inax7q6T9.ElecName + "初始化成功", U3Inax7q6T9.ElecComLog);
                                }
                                else
                                {
                                    Log4NetService.NotesToFile3(U3Inax7q6T9.ElecName + "初始化失败", U3Inax7q6T9.ElecComLog);
                                }
                            }
                        }
                        #endregion
                        #region 添加串口逻辑

                        else
                        {
                            // The serial path builds a port only while serialPort is null. Once
                            // one exists, this call changes nothing and returns the current
                            // deviceConnected.
                            if (serialPort == null)
                            {
                                Log4NetService.NotesToFile2("驱动库：" + U3Inax7q6T9.ElecName + ",没有。打开com口" + U3Inax7q6T9.ElecPort + "，波特率：9600,7,Odd,2" + U3Inax7q6T9.ElecBaud);

                                //麦斯特
                                if (U3Inax7q6T9.ElecName.Contains("麦斯特"))
                                {
                                    // A name containing this substring is checked before the
                                    // switch below, so it always gets odd parity, 7 data bits and
                                    // a threshold of 26, whatever else the name contains.
                                    serialPort = new ElecSerialPort(U3Inax7q6T9.ElecPort, int.Parse(U3Inax7q6T9.ElecBaud), Parity.Odd, 7);
                                    // ReceivedBytesThreshold sets how many bytes must be buffered
                                    // before DataReceived is raised.
                                    serialPort.ReceivedBytesThreshold = 26;
                                }
                                else
                                {
                                    // Every other model uses no parity and 8 data bits. int.Parse
                                    // throws on a non-numeric ElecBaud, which the catch turns into
                                    // false.
                                    serialPort = new ElecSerialPort(U3Inax7q6T9.ElecPort, int.Parse(U3Inax7q6T9.ElecBaud), Parity.None, 8);
                                    // The threshold is chosen by exact name match; each value is
                                    // that model's fixed byte count before the receive handler
                                    // fires.
                                    switch (U3Inax7q6T9.ElecName)
                                    {
                                        case "道拓":
                                            serialPort.ReceivedBytesThreshold = 5;
                                            break;
                                        case "卡乐斯":
                                            serialPort.ReceivedBytesThreshold = 9;
                                            break;
                                        case "飞拓智能勾秤":
                                            serialPort.ReceivedBytesThreshold = 12;
                                            break;
                                        case "锡铭三合一单球形称":
                                            serialPort.ReceivedBytesThreshold = 12;
                                            break;

                                        case "鑫安达udp称":
                                            serialPort.ReceivedBytesThreshold = 13;
                                            break;
                                        case "麦斯特":
                                            serialPort.ReceivedBytesThreshold = 26;
                                            break;
                                        case "路畅自助检斤器":
                                            serialPort.ReceivedBytesThreshold = 8;
                                            break;
                                        case "米松三合一单球形称":
                                        case "海衡水泥-简易包装棚":
                                            serialPort.ReceivedBytesThreshold = 16;
                                            break;
                                        case "爱思特电子称":
                                            serialPort.ReceivedBytesThreshold = 18;
                                            break;
                                        case "科蓝":
                                            serialPort.ReceivedBytesThreshold = 19;
                                            break;
                                        case "精准3143t":
                                            serialPort.ReceivedBytesThreshold = 16;
                                            break;
                                        case "银河-imp01秒表":
                                            serialPort.ReceivedBytesThreshold = 31;
                                            break;
                                        case "华丰汽车":
                                            serialPort.ReceivedBytesThreshold = 21;
                                            break;
                                        case "电子称1号2号3号10号11号12号13号":
                                            serialPort.ReceivedBytesThreshold = 18;
                                            break;
                                        // Names not listed here use a threshold of 11 bytes.
                                        default:
                                            serialPort.ReceivedBytesThreshold = 11;
                                            break;
                                    }
                                }

                                // Open runs only if the port is not already open. If it throws,
                                // for example because the port is missing or in use, the catch
                                // disposes the unopened port and clears serialPort, so the next
                                // call builds a new one.
                                if (!serialPort.IsOpen) serialPort.Open();
                                // Everything below runs only when the port actually opened;
                                // otherwise deviceConnected is left as it was.
                                if (serialPort.IsOpen)
                                {
                                    // 输出当前状态
                                    Log4NetService.NotesToFile("连接成功:");

                                    string checkDeviceCom = "";
                                    // GetBalCMD receives the empty string and returns the command
                                    // to send for this model.
                                    checkDeviceCom = GetBalCMD(checkDeviceCom);
                                    // A null or whitespace command means nothing is written, and
                                    // the port just waits for data from the scale.
                                    if (!String.IsNullOrWhiteSpace(checkDeviceCom))
                                    {
                                        serialPort.Write(checkDeviceCom);
                                    }
                                    Log4NetService.NotesToFile3("开始读电子称指令:" + checkDeviceCom, U3Inax7q6T9.ElecComLog);
                                    // The handler is attached only here, and this block runs only
                                    // when a new serialPort was just built, so
                                    // OnSerialDataReceived is subscribed once per port instance.
                                    deviceConnected = true;
                                    //注册数据接收回调函数
                                    serialPort.DataReceived += OnSerialDataReceived;
                                }
                            }
                        }
                        #endregion
                    }
                    //usb
                    else if (U3Inax7q6T9.PortType == "usb")
                    {
                        // USB and any other port type mark the scale as disconnected without
                        // opening anything.
                        deviceConnected = false;
                    }
                    else
                    {
                        deviceConnected = false;
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // Only the exception message is logged; the stack trace is not kept.
                    Log4NetService.NotesToFile("初始化电子称错误信息:" + e.Message);
                    // Only a port that exists but is not open is disposed and cleared; a port that
                    // is already open stays assigned.
                    if (serialPort != null && !serialPort.IsOpen)
                    {
                        serialPort.Dispose();
                        serialPort = null;
                    }
                    // Any failure inside the try ends here with false, whatever deviceConnected
                    // held before.
                    return false;
                }
                // The returned flag can be true from an earlier call even when this call opened
                // nothing, because most branches skip work once connected.
                return deviceConnected;
            }

            // Reached only when the port or name is "no_port"; deviceConnected itself is left
            // unchanged.
            return false;
        }
        #endregion

    }
}
