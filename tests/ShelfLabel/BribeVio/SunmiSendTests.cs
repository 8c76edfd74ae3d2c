using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using global::ComBusinessLayer.BaseBusiness;
using global::DralaLio;
using global::Models.DBModels;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.BribeVio
{
    /// <summary>
    /// 001's 商米 branch of the monitor loop: the batch as SunmiProductLabel rows, one signed form post to
    /// product/update through 012, its address sent to the Sunmi stand-in (stubs/sunmi-face) as 001's App.config
    /// does with DralaLio.ServerRedirect; ok = code 0.
    /// </summary>
    public class SunmiSendTests : ShelfLabelDb
    {
        private readonly StandIn sunmi = new StandIn("sunmi-face/sunmi_server.py", "--key YOUR_VIP_KEY --secret YOUR_SIGN_SECRET");

        public SunmiSendTests()
        {
            ProductUpdateRedirect.Point(sunmi.Url);
        }

        public override void Dispose()
        {
            sunmi.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// WebRequest keeps the first registration of a prefix for the whole run, and the longest prefix wins: this
        /// one covers product/update only, and its target follows the stand-in of the running test.
        /// </summary>
        private sealed class ProductUpdateRedirect : IWebRequestCreate
        {
            private static string target;
            private static bool registered;

            public static void Point(string url)
            {
                target = url;
                if (!registered)
                {
                    registered = WebRequest.RegisterPrefix("https://demo.example:88/SunmiFaceWebApi/product/", new ProductUpdateRedirect());
                }
            }

            public WebRequest Create(Uri uri)
            {
                return new ServerRedirect(target).Create(uri);
            }
        }

        [Fact]
        public void Sunmi_BatchPostedToTheShop_IsAccepted_AndRowsMarkedSent()
        {
            DateTime begin = DateTime.Today, end = DateTime.Today.AddDays(7);
            t_label_queue_info_Model row = QueueRow(1, "P1", "苹果", 5.5m, 4.8m, 5m);
            row.promotionbegintime = begin;
            row.promotionendtime = end;
            Queue(row);
            Assert.Equal("", global::BribeVio.Program.LoadParam());
            LabelDBBusiness labels = new LabelDBBusiness();
            List<t_label_queue_info_Model> batch = labels.QuerySendLabelQueue(300);

            var list = batch.Select(item => new SunmiProductLabel
            {
                name = item.name, id = item.productid, bar_code = item.barcode, unit = item.unit,
                price = (double)item.sellprice, member_price = (double)item.mprice1.Value, promote_price = (double)item.promotionprice.Value,
                promote_start_date = long.Parse(CommBusiness.GetSpecTenTimestamp(item.promotionbegintime.Value)),
                promote_end_date = long.Parse(CommBusiness.GetSpecTenTimestamp(item.promotionendtime.Value))
            }).ToList();
            var form = new Dictionary<string, string>
            {
                { "shop_id", "SHOP1" }, { "sunmi_shop_no", "01" }, { "product_list", JsonConvert.SerializeObject(list) }
            };
            string ret = SunmiFaceHttpRequestService.PostRequest("product/update", form, "").ToString();
            bool sent = JObject.Parse(ret)["code"].ToString() == "0";
            batch.ForEach(c => c.sendstatus = sent ? 1 : -1);
            new CompareSynBusiness().UpdateLabelQueueInfo(batch);

            Assert.True(sent, ret);
            Assert.Empty(labels.QuerySendLabelQueue(300));
        }
    }
}
