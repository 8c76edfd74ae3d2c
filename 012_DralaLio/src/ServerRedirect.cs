using System;
using System.Configuration;
using System.Net;

namespace DralaLio
{
    /// <summary>
    /// 服务地址转向。Baidu.AI 包和 RestSharp 都用 WebRequest.Create 建请求，地址写死在包里；
    /// 在程序配置 system.net/webRequestModules 里为一个地址前缀登记本类
    /// （如 prefix="https://aip.baidubce.com/" type="DralaLio.ServerRedirect, DralaLio"，放在 http/https 之前），
    /// 发往该前缀的请求就改发到 appSettings 中以原地址（scheme://host[:port]）为键的地址，路径和参数不变。
    /// 没有配置该键时按原地址发送。
    /// </summary>
    public class ServerRedirect : IWebRequestCreate
    {
        private readonly string target;

        public ServerRedirect()
        {
        }

        /// <summary>
        /// 直接给出转向地址（程序内用 WebRequest.RegisterPrefix 登记时用）
        /// </summary>
        public ServerRedirect(string target)
        {
            this.target = target;
        }

        public WebRequest Create(Uri uri)
        {
            string to = target ?? ConfigurationManager.AppSettings[uri.GetLeftPart(UriPartial.Authority)];
            if (string.IsNullOrWhiteSpace(to))
            {
                return WebRequest.CreateHttp(uri);
            }
            return WebRequest.CreateHttp(to.TrimEnd('/') + uri.PathAndQuery);
        }
    }
}
