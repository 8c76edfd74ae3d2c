using Models.DBModels;
using Newtonsoft.Json.Linq;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using SeviceLayer;
using System;
using System.Text;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 后台推送监听：连接参数 RabbitMQServerIP 的 MQ 服务器，收本门店的推送，写入主界面每 3 秒读取的 t_bi_parameter 标志。
    /// 云端把推送发到 fanout 交换机 PushExchange，消息体为 {"sid":门店ID,"flag":参数代码,"value":值}（value 缺省 "1"）；
    /// 每台终端一个服务器命名的临时队列，其他门店的推送忽略。
    /// </summary>
    public static class RabbitMQBusiness
    {
        public const string PushExchange = "cloudpos.push";

        private static readonly object locker = new object();
        private static IConnection connection;
        private static ManualResetEvent stopEvent;

        /// <summary>
        /// 开启监听；服务器未就绪时每 3 秒重连，连上后断线由客户端自动恢复
        /// </summary>
        public static void Start()
        {
            Stop();
            string host = DBBusiness.ParamBusiness.GetParameter(0, Constants.RabbitMQServerIP).value;
            if (string.IsNullOrWhiteSpace(host))
            {
                Log4NetService.NotesToFile("后台推送监听：未设置MQ服务器地址");
                return;
            }
            string sid = CommBusiness.GetSID().ToString();
            ManualResetEvent stop = new ManualResetEvent(false);
            lock (locker)
            {
                stopEvent = stop;
            }
            new Thread(() => Connect(host, sid, stop)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 关闭监听
        /// </summary>
        public static void Stop()
        {
            lock (locker)
            {
                if (stopEvent != null)
                {
                    stopEvent.Set();
                    stopEvent = null;
                }
                if (connection != null)
                {
                    connection.Abort(TimeSpan.FromSeconds(2));
                    connection = null;
                }
            }
        }

        private static void Connect(string host, string sid, ManualResetEvent stop)
        {
            ConnectionFactory factory = new ConnectionFactory() { HostName = host, AutomaticRecoveryEnabled = true };
            do
            {
                try
                {
                    IConnection conn = factory.CreateConnection();
                    IModel channel = conn.CreateModel();
                    channel.ExchangeDeclare(PushExchange, ExchangeType.Fanout);
                    string queue = channel.QueueDeclare().QueueName;
                    channel.QueueBind(queue, PushExchange, "");
                    EventingBasicConsumer consumer = new EventingBasicConsumer(channel);
                    consumer.Received += (s, e) => Receive(sid, Encoding.UTF8.GetString(e.Body.ToArray()));
                    channel.BasicConsume(queue, true, consumer);
                    lock (locker)
                    {
                        if (stop.WaitOne(0))
                        {
                            conn.Abort(TimeSpan.FromSeconds(2));
                            return;
                        }
                        connection = conn;
                    }
                    Log4NetService.NotesToFile("后台推送监听已连接：" + host + "，门店：" + sid);
                    return;
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("后台推送监听连接失败：" + host + " " + ex.Message);
                }
            } while (!stop.WaitOne(3000));
        }

        /// <summary>
        /// 本门店的推送：写入接收时间、服务器在线状态和消息所指的 Rabbit 标志
        /// </summary>
        private static void Receive(string sid, string body)
        {
            try
            {
                JObject msg = JObject.Parse(body);
                string flag = (string)msg["flag"];
                if ((string)msg["sid"] != sid || flag == null || !flag.StartsWith("Rabbit"))
                {
                    return;
                }
                SaveFlag("RabbitReceiveDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                SaveFlag(Constants.RabbitServerStatusFlag, "1");
                SaveFlag(flag, (string)msg["value"] ?? "1");
                Log4NetService.NotesToFile("后台推送：" + body);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("后台推送处理失败：" + body + " " + ex.Message);
            }
        }

        private static void SaveFlag(string code, string value)
        {
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                spid = 0,
                sid = 0,
                code = code,
                value = value,
                updatetime = CommBusiness.GetNow()
            };
            DBBusiness.ParamBusiness.UpdateParameter(m);
        }
    }
}
