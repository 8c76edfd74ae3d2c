using System;
using System.Net;
using DralaLio;
using Xunit;

namespace Enterprise.Tests.DralaLio
{
    /// <summary>
    /// One Baidu AIP stand-in (stubs/baidu-aip) for the face and dish tests: the requests the Baidu.AI package and
    /// HttpUtils send to https://aip.baidubce.com/ go to it through the package's WebRequest prefix hook
    /// (ServerRedirect, as the program's config registers it).
    /// </summary>
    public sealed class BaiduAipFixture : IDisposable
    {
        public StandIn Server { get; }

        public BaiduAipFixture()
        {
            Server = new StandIn("baidu-aip/aip_server.py", "--client ak-012:sk-012");
            WebRequest.RegisterPrefix("https://aip.baidubce.com/", new ServerRedirect(Server.Url));
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("DralaLio Baidu AIP")]
    public class BaiduAipCollection : ICollectionFixture<BaiduAipFixture>
    {
    }
}
