using ComBusinessLayer.IBaseBusiness;
using Models.DtoModels;
using Newtonsoft.Json;
using SeviceLayer;
using System;
using WebSocket4Net;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 建行POS机处理类
    /// </summary>
    public class CCBWebSocketBusiness:ICCBWebSocketBusiness
    {
        /// <summary>
        /// Every POS request opens its own connection to this local endpoint (parameter CCBPayURL when set);
        /// the terminal service must already be listening on this port or Open raises Closed/Error without a reply.
        /// </summary>
        public  string url = PayGatewayHelper.GetGatewayURL("CCB", "ws://127.0.0.1:30035");

        /// <summary>
        /// 发送支付POS指令
        /// </summary>
        /// <returns></returns>
        public PaymentResult Pay(CCBPayParmDto cCBPayParmDto)
        {
            try
            {
                //创建WebSocket对象
                WebSocket ws=new WebSocket(url);
                //使用AutoResetEvent来异步处理
                var requestCompleted = new AutoResetEvent(false);
                PaymentResult result = new PaymentResult();
                result.Success = false;
                result.Message = "";
                ws.Opened += (sender, e) =>
                {
                    string json = JsonConvert.SerializeObject(cCBPayParmDto);
                    Log4NetService.NotesToFile("发送POS机支付请求信息:" + json);
                    ws.Send(json);
                };
                //消息接收
                ws.MessageReceived += (sender, e) =>
                {
                    Log4NetService.NotesToFile("收到POS机支付请求信息:" + e.Message);

                    // If the reply is not valid JSON the exception is raised on the socket's
                    // thread, not caught by the outer try, and the caller only sees the 120 s
                    // timeout.
                    CCBPayRet cCBPay = JsonConvert.DeserializeObject<CCBPayRet>(e.Message);
                    if (cCBPay.rspcde == "00")
                    {
                        // A fresh result replaces the default so Message is empty on success; a
                        // later non-"00" message on the same socket would still overwrite Success.
                        result = new PaymentResult();
                        result.PaymentNo = cCBPay.ylywm;
                        result.Success = true;
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = cCBPay.rspmes;
                    }
                };
                //关闭连接事件
                ws.Closed += (sender, e) =>
                {
                    Log4NetService.NotesToFile("关闭POS机请求:");
                    // Closed, not MessageReceived, releases the waiting caller, so the result
                    // returned is whatever the last received message set before the terminal
                    // closed the socket.
                    requestCompleted.Set();
                };
                ws.Open();
                //使用AutoResetEvent来阻塞线程，等待异步处理完成，120秒超时
                if (!requestCompleted.WaitOne(TimeSpan.FromSeconds(120)))
                {
                    Log4NetService.NotesToFile("POS机支付请求请求超时:");
                    result.Success = false;
                    result.Message = "POS机请求超时120s";
                }
                return result;
            }
            catch (Exception ex)
            {
                return new PaymentResult()
                {
                    Success=false,
                    Message = "发送支付POS请求失败"+ex.Message
                };
            }
        }

        /// <summary>
        /// POS签到
        /// </summary>
        public  void Sign()
        {
            //创建WebSocket对象
            var ws = new WebSocket(url);
            ws.Opened += (sender, e) =>
            {
                Console.WriteLine("POS开始签到");
                // Sign-in sends only the transaction type; nothing waits for or inspects the
                // reply, so callers cannot tell whether sign-in succeeded.
                string str = "{ \"trantp\" : \"51\" }";
                ws.Send(str);

            };
            //消息接收
            ws.MessageReceived += (sender, e) =>
            {
                Console.WriteLine("签到返回 message: " + e.Message);
            };
            //关闭连接事件
            ws.Closed += (sender, e) =>
            {
                Console.WriteLine("签到返回 closed");
            };
            ws.Open();
        }

        /// <summary>
        /// 发送POS机退货指令
        /// </summary>
        /// <param name="cCBPayParmDto"></param>
        /// <returns></returns>
        public PaymentResult ReturnOrder(CCBReturnOrderParm cCBPayParmDto)
        {
            try
            {
                //创建WebSocket对象
                WebSocket ws = new WebSocket(url);
                //使用AutoResetEvent来异步处理
                var requestCompleted = new AutoResetEvent(false);
                PaymentResult result = new PaymentResult();
                result.Success = false;
                result.Message = "";
                ws.Opened += (sender, e) =>
                {
                    string json = JsonConvert.SerializeObject(cCBPayParmDto);
                    Log4NetService.NotesToFile("发送POS机退款请求信息:" + json);
                    ws.Send(json);
                };
                //消息接收
                ws.MessageReceived += (sender, e) =>
                {
                    Log4NetService.NotesToFile("收到POS机退款请求信息:" + e.Message);

                    CCBPayRet cCBPay = JsonConvert.DeserializeObject<CCBPayRet>(e.Message);
                    if (cCBPay.rspcde == "00")
                    {
                        result = new PaymentResult();
                        // Refunds read refeno as the refund number, whereas payment and reprint
                        // lookup read ylywm into PaymentNo.
                        result.RefundOrderNo = cCBPay.refeno;
                        result.Success = true;
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = cCBPay.rspmes;
                    }
                };
                //关闭连接事件
                ws.Closed += (sender, e) =>
                {
                    Log4NetService.NotesToFile("关闭POS机请求:");
                    requestCompleted.Set();
                };
                ws.Open();
                //使用AutoResetEvent来阻塞线程，等待异步处理完成，120秒超时
                if (!requestCompleted.WaitOne(TimeSpan.FromSeconds(120)))
                {
                    Log4NetService.NotesToFile("POS机退款请求请求超时:");
                    result.Success = false;
                    result.Message = "POS机请求超时120s";
                }
                return result;
            }
            catch (Exception ex)
            {
                return new PaymentResult()
                {
                    Success = false,
                    Message = "发送退款POS请求失败" + ex.Message
                };
            }
        }  

        /// <summary>
        /// Reprint lookup reuses the payment DTO and reply shape; the request content decides what
        /// the terminal does.
        /// </summary>
        public PaymentResult QueryReprintOrder(CCBPayParmDto cCBPayParmDto)
        {
            try
            {
                //创建WebSocket对象
                WebSocket ws = new WebSocket(url);
                //使用AutoResetEvent来异步处理
                var requestCompleted = new AutoResetEvent(false);
                PaymentResult result = new PaymentResult();
                result.Success = false;
                result.Message = "";
                ws.Opened += (sender, e) =>
                {
                    string json = JsonConvert.SerializeObject(cCBPayParmDto);
                    Log4NetService.NotesToFile("发送POS机查询请求信息:" + json);
                    ws.Send(json);
                };
                //消息接收
                ws.MessageReceived += (sender, e) =>
                {
                    Log4NetService.NotesToFile("收到POS机查询请求信息:" + e.Message);

                    CCBPayRet cCBPay = JsonConvert.DeserializeObject<CCBPayRet>(e.Message);
                    if (cCBPay.rspcde == "00")
                    {
                        result = new PaymentResult();
                        result.PaymentNo = cCBPay.ylywm;
                        result.Success = true;
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = cCBPay.rspmes;
                    }
                };
                //关闭连接事件
                ws.Closed += (sender, e) =>
                {
                    Log4NetService.NotesToFile("关闭POS机请求:");
                    requestCompleted.Set();
                };
                ws.Open();
                //使用AutoResetEvent来阻塞线程，等待异步处理完成，120秒超时
                if (!requestCompleted.WaitOne(TimeSpan.FromSeconds(120)))
                {
                    Log4NetService.NotesToFile("POS机支付请求请求超时:");
                    result.Success = false;
                    result.Message = "POS机请求超时120s";
                }
                return result;
            }
            catch (Exception ex)
            {
                return new PaymentResult()
                {
                    Success = false,
                    Message = "发送支付POS请求失败" + ex.Message
                };
            }
        }

        /// <summary>
        /// 发送交班结算指令
        /// </summary>
        public  void SettleOrder()
        {
            //创建WebSocket对象
            var ws = new WebSocket(url);
            ws.Opened += (sender, e) =>
            {
                // Settlement is fire-and-forget like Sign: the reply is only logged and the method
                // returns before it arrives.
                Log4NetService.NotesToFile("交班结算POS交易");
                //POS指令终端号补足15位，操作员代号补足15位
                string ssend = JsonConvert.SerializeObject(new
                {
                    posid = CommBusiness.MachNo.PadRight(15),
                    operid = CommBusiness.systemParam.SysUserModel.code.PadRight(15),
                    trantp = "61"
                });
                ws.Send(ssend);
            };
            //消息接收
            ws.MessageReceived += (sender, e) =>
            {
                Log4NetService.NotesToFile("交班结算交易返回 message: " + e.Message);
            };
            //关闭连接事件
            ws.Closed += (sender, e) =>
            {
            };
            ws.Open();
        }
    }
}
