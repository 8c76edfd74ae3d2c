/*
 * Opens the cash drawer as the shared settings in CommBusiness direct. PushCashBoxHandle is the
 * only public entry, and it picks a route from OpenCashierBoxPort and the printer port type. The
 * scale route hands the job to the scale unit's drawer call. The COM route writes a byte command
 * through a static SerialPort that is kept between calls. The LPT or driver route passes the port,
 * printer name and command to PrnModelBusiness. Each route's exceptions are either logged or
 * swallowed before they reach the caller.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness.DevBusiness
{
    public class CashBoxBusiness : ICashBoxBusiness
    {
        //钱箱串口实例
        private static SerialPort serialPort;

        /// <summary>
        /// 钱箱处理
        /// </summary>
        public void PushCashBoxHandle()
        {
            try
            {
                //如果为无钱箱则不开
                if ("NONE".Equals(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort))
                {
                    // The match against "NONE" is exact and case-sensitive. Any other value, even
                    // an empty one, goes on to the routing below.
                    return;
                }
                //区分打印机类型，启用打印资源还是独立端口
                if (CommBusiness.sysPrnParam.PrnPortType== "电子秤打印" || CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("电子秤"))
                {
                    // Either condition is enough. A scale print port type sends the drawer command
                    // through the scale even when OpenCashierBoxPort names a COM port.
                    OpenCashBoxByDev();
                }
                else
                {
                    if (CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("COM"))
                    {
                        //串口
                        OpenCashBoxByCom();
                    }
                    // The COM test and this test are separate ifs, not else-if. A port string that
                    // contains both markers runs both routes, and one that contains neither opens
                    // nothing.
                    if (CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("LPT")
                        || CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("驱动"))
                    {
                        //并口
                        OpenCashBoxByLPT();
                    }
                }
            }
            catch (Exception ex)
            {
                // Most exceptions that land here come from OpenCashBoxByLPT, which has no handler
                // of its own. The COM and scale routes catch their own exceptions.
                Log4NetService.NotesToFile("开钱箱异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 以串口形式开钱箱
        /// </summary>
        private void OpenCashBoxByCom()
        {
            try
            {
                // The port is created only on the first call, at 9600 baud, no parity and 8 data
                // bits, with whatever port name is configured then. A later change to
                // OpenCashierBoxPort does not rename this instance.
                if (serialPort == null)
                {
                    Log4NetService.NotesToFile("尝试打开钱箱端口:" + CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort);
                    serialPort = new SerialPort(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort,
                        9600,
                        Parity.None,
                        8
                        );
                }
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                if (serialPort.IsOpen)
                {
                    // OpenCashierBoxCmd is a comma-separated list of decimal numbers. Two or more
                    // entries form the byte command, and a single entry is started as a process
                    // instead.
                    string[] szPortValue = CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd.Split(',');
                    if (szPortValue.Length > 1)
                    {
                        string Values = string.Empty;
                        foreach (var item in szPortValue)
                        {
                            Values += ((char)int.Parse(item)).ToString();
                        }
                        // Each number becomes a char and then a byte, so only its low 8 bits are
                        // kept: "1,2,300" gives 0x01 0x02 0x2C. A non-numeric entry makes
                        // int.Parse throw, and the outer catch swallows that.
                        byte[] cmdBytes = Values.Select(c => (byte)c).ToArray();
                        serialPort.Write(cmdBytes, 0, cmdBytes.Length);
                        Log4NetService.NotesToFile2("写开钱箱指令:" + Values);
                    }
                    else if (szPortValue.Length == 1)
                    {
                        //蜂鸣器
                        try
                        {
                            // A single entry reaches here when the setting has no comma; an empty
                            // setting splits into one empty string. Failures to start are logged
                            // and do not stop the port from closing below.
                            System.Diagnostics.Process.Start(szPortValue[0]);
                        }
                        catch (Exception ex)
                        {
                            Log4NetService.NotesToFile("钱箱指令异常：" + ex.Message);
                        }
                    }
                    if (serialPort != null)
                    {
                        // The port is closed after every write, so the next drawer open reopens
                        // it.
                        serialPort.Close();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 以USB转串口方式开钱箱
        /// </summary>
        private void OpenCashBoxByUSB()
        {

        }
        

        /// <summary>
        /// 以电子秤的端口开钱箱
        /// </summary>
        private void OpenCashBoxByDev()
        {
            try
            {
                // Matching is by exact ElecName. Any other scale name, including an empty one,
                // falls through to ACSOpenDrawer.
                if (CommBusiness.sysElecParam.ElecName == "托利多iSmart-Evo")
                {
                    ElecGetWeight.BaseGetWeight.ElecGetWeightUnit.ISmartEvoOpenDrawer();
                }
                else if (CommBusiness.sysElecParam.ElecName == "有安PC秤")
                {
                    ElecGetWeight.BaseGetWeight.ElecGetWeightUnit.YouAnOpenDrawer();
                }
                else
                {
                    ElecGetWeight.BaseGetWeight.ElecGetWeightUnit.ACSOpenDrawer();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 以并行端口开钱箱
        /// </summary>
        private void OpenCashBoxByLPT()
        {
            // This call has no try of its own, so its exceptions go to PushCashBoxHandle's catch
            // and are logged there.
            PrnModelBusiness.OpenDrawerCmd(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort,
                CommBusiness.sysPrnParam.PrnName,
                CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd);
        }


        /// <summary>
        /// 以网络端口开钱箱
        /// </summary>
        private void OpenCashBoxByNET()
        {
        }
    }
}
