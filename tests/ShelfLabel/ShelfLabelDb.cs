using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Enterprise.Tests.ComBusiness;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json.Linq;

namespace Enterprise.Tests.ShelfLabel
{
    /// <summary>
    /// The base database of ComBusinessDb with the last login of an earlier session (the cashier's short code and
    /// password, as an online login leaves them), the ESL vendors' stand-in (stubs/esl_vendors) on a free loopback
    /// port, and the vendor addresses set in t_bi_parameter to point at it. The cloud address points at a closed
    /// loopback port, so the apps start offline.
    /// </summary>
    public abstract class ShelfLabelDb : ComBusinessDb
    {
        protected readonly StandIn Vendors;

        protected ShelfLabelDb()
        {
            Vendors = new StandIn("esl_vendors/esl_vendors.py");
            SetParam(0, Constants.LAST_LOGIN_SHORT, "1001", "");
            SetParam(0, Constants.LAST_LOGIN_USERPWD, "123", "");
            SetParam(0, Constants.LastDomainName, "http://127.0.0.1:1", "");
            SetParam(Sid, "HanShuoLabelSendURL", Vendors.Url + "/hanshow", Constants.SYS_PARAMETER);
            SetParam(Sid, "SiFeiLabelSendURL", Vendors.Url + "/sifei", Constants.SYS_PARAMETER);
            SetParam(Sid, "ZhiKongLabelSendURL", Vendors.Url + "/zhikong", Constants.SYS_PARAMETER);
        }

        public override void Dispose()
        {
            Vendors.Dispose();
            // the cloud addresses are static: switch them back, as the next test's start finds them
            SetParam(0, Constants.LastDomainName, "", "");
            ClientSynBusiness.SwitchDomainName();
            base.Dispose();
        }

        /// <summary>What the vendors were sent.</summary>
        protected JObject VendorState()
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JObject.Parse(client.DownloadString(Vendors.Url + "/_stub/state"));
            }
        }

        /// <summary>A price change waiting in the label queue, as the cloud pull or a local price edit leaves it.</summary>
        protected static t_label_queue_info_Model QueueRow(long id, string productid, string name, decimal price, decimal? promotion = 0m, decimal? member = 0m)
        {
            return new t_label_queue_info_Model
            {
                id = id, productid = productid, sid = Sid, spid = Spid, code = productid, barcode = "69" + id, name = name,
                unit = "个", sellprice = price, promotionprice = promotion, mprice1 = member, validday = 0,
                sendstatus = 0, status = 1, itemstatus = 0, pricetype = 0, operatetime = DateTime.Now.AddSeconds(-id)
            };
        }

        protected static void Queue(params t_label_queue_info_Model[] rows)
        {
            new CompareSynBusiness().UpdateLabelQueueInfo(new List<t_label_queue_info_Model>(rows));
        }
    }
}
