using System;
using System.IO.Ports;
using System.Threading;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 电子秤串口。Mono 的 SerialPort 不支持 ReceivedBytesThreshold（赋值抛 NotImplementedException），
    /// 也从不触发 DataReceived；在 Mono 下由本类记下阈值，并用读取线程在缓冲达到阈值时调用已注册的接收回调。
    /// 在 .NET Framework 下两者都交给 SerialPort 本身。
    /// </summary>
    public class ElecSerialPort : SerialPort
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        private int receivedBytesThreshold = 1;

        private SerialDataReceivedEventHandler dataReceived;

        private Thread readThread;

        public ElecSerialPort(string portName, int baudRate, Parity parity, int dataBits)
            : base(portName, baudRate, parity, dataBits)
        {
        }

        public new int ReceivedBytesThreshold
        {
            get { return IsMono ? receivedBytesThreshold : base.ReceivedBytesThreshold; }
            set
            {
                if (IsMono)
                {
                    receivedBytesThreshold = value;
                }
                else
                {
                    base.ReceivedBytesThreshold = value;
                }
            }
        }

        public new event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                if (!IsMono)
                {
                    base.DataReceived += value;
                    return;
                }
                dataReceived += value;
                if (readThread == null)
                {
                    readThread = new Thread(ReadLoop);
                    readThread.IsBackground = true;
                    readThread.Start();
                }
            }
            remove
            {
                if (!IsMono)
                {
                    base.DataReceived -= value;
                    return;
                }
                dataReceived -= value;
            }
        }

        private void ReadLoop()
        {
            while (IsOpen)
            {
                try
                {
                    SerialDataReceivedEventHandler handler = dataReceived;
                    if (handler != null && BytesToRead >= receivedBytesThreshold)
                    {
                        handler(this, null);
                        continue;
                    }
                }
                catch (Exception)
                {
                    // 端口被关闭时结束
                    if (!IsOpen)
                    {
                        break;
                    }
                }
                Thread.Sleep(10);
            }
            readThread = null;
        }
    }
}
