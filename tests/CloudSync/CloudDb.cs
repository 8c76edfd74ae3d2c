using System;
using System.Net;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using Enterprise.Tests.ComBusiness;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// The base database of ComBusinessDb plus the vendor-cloud stand-in (stubs/vendor_cloud/cloud.py) on a free
    /// loopback port; the setting LastDomainName points the cloud addresses at it when UpdateDataBusiness is made,
    /// as the apps make it at start. The cloud knows the same store (account A001, id 101 under 100) and cashier.
    /// </summary>
    public abstract class CloudDb : ComBusinessDb
    {
        protected readonly StandIn Cloud;

        protected CloudDb(string script = "vendor_cloud/cloud.py")
        {
            Cloud = new StandIn(script);
            SetParam(0, Constants.LastDomainName, Cloud.Url, "");
            new UpdateDataBusiness();
            Load(new
            {
                stores = new object[]
                {
                    new { id = Sid, spid = Spid, account = "A001", code = "0001", name = "云端门店", status = 1, paytype = 0, validtime = DateTime.Now.AddYears(1),
                          verlist = new[] { new { procode = "kwzf20200110", status = 1 } } },
                    new { id = Spid, spid = Spid, account = "A000", code = "0000", name = "总部", status = 1, createtime = "2020-01-01 00:00:00" }
                },
                users = new[] { new { sid = Sid, spid = Spid, userid = "U1", code = "1001", name = "张三", mobile = "13800000001", pwd = "123", status = 1, cashflag = 1 } },
                machines = new[] { new { sid = Sid, code = "07", stopflag = 0 } }
            });
        }

        public override void Dispose()
        {
            Cloud.Dispose();
            SetParam(0, Constants.LastDomainName, "", "");
            ClientSynBusiness.SwitchDomainName();
            base.Dispose();
        }

        protected string Post(string path, string body)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.UploadString(Cloud.Url + path, body);
            }
        }

        /// <summary>What the cloud serves (merged into its state).</summary>
        protected void Load(object data)
        {
            Post("/_stub/load", JsonConvert.SerializeObject(data));
        }

        /// <summary>What the cloud holds now: what it was sent and what it changed.</summary>
        protected JObject State()
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JObject.Parse(client.DownloadString(Cloud.Url + "/_stub/state"));
            }
        }

        protected void Delay(string path, double seconds)
        {
            Post("/_stub/delay", JsonConvert.SerializeObject(new { path, seconds }));
        }
    }
}
