using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using global::SeviceLayer.InterfaceService;
using Xunit;

namespace Enterprise.Tests.SeviceLayer
{
    /// <summary>
    /// A loopback HttpListener that answers each request with a status and a body built from what it received.
    /// </summary>
    public sealed class LocalEndpoint : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public string Url { get; }
        public string LastBody { get; private set; }
        public string LastContentType { get; private set; }

        public LocalEndpoint(int status)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    {
                        LastBody = reader.ReadToEnd();
                    }
                    LastContentType = ctx.Request.ContentType;
                    byte[] reply = Encoding.UTF8.GetBytes("{\"code\":\"" + status + "\",\"method\":\"" + ctx.Request.HttpMethod + "\",\"query\":\"" + ctx.Request.Url.Query + "\"}");
                    ctx.Response.StatusCode = status;
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class HttpUtilsTests
    {
        [Fact]
        public void HttpPost_SendsForm_AndReturnsReply()
        {
            using (var endpoint = new LocalEndpoint(200))
            {
                string reply = HttpUtils.httpPost(endpoint.Url + "pay.do", new Dictionary<string, string> { { "amt", "12.50" }, { "name", "苹果 A&B" } }, 5);
                Assert.Equal("{\"code\":\"200\",\"method\":\"POST\",\"query\":\"\"}", reply);
                Assert.StartsWith("application/x-www-form-urlencoded", endpoint.LastContentType);
                Assert.Equal("amt=12.50&name=" + Uri.EscapeDataString("苹果 A&B"), endpoint.LastBody);
            }
        }

        [Fact]
        public void ServerError_ReturnsServersErrorBody()
        {
            using (var endpoint = new LocalEndpoint(500))
            {
                string reply = HttpUtils.postByJson(endpoint.Url, "{\"a\":1}", 5);
                Assert.Contains("\"code\":\"500\"", reply);
                Assert.Equal("{\"a\":1}", endpoint.LastBody);
            }
        }

        [Fact]
        public void NothingListening_ReturnsEmpty()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Assert.Equal("", HttpUtils.ZhiKonghttpGet("http://127.0.0.1:" + port + "/user/getErpPublicKey"));
        }
    }
}
