using System;
using System.Linq;
using System.Net;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Enterprise.Tests.DralaLio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Receipts
{
    /// <summary>
    /// Job 2: the mall order ticket, printed from an order synced from the vendor cloud (stubs/vendor_cloud), and the
    /// cloud told it was printed (/mall/updateIsPrint.do) once the receipt printed.
    /// </summary>
    public class MallTicketTests : ReceiptDb
    {
        private readonly StandIn cloud = new StandIn("vendor_cloud/cloud.py");

        public MallTicketTests()
        {
            SetParam(0, Constants.LastDomainName, cloud.Url, "");
            new UpdateDataBusiness();
        }

        public override void Dispose()
        {
            cloud.Dispose();
            CommBusiness.mallOrderBusuness = null;
            SetParam(0, Constants.LastDomainName, "", "");
            ClientSynBusiness.SwitchDomainName();
            base.Dispose();
        }

        [Fact]
        public void MallTicket_PrintsTheOrderAndTellsTheCloud()
        {
            using (var printer = DeviceStandIn.Serial("COM5"))
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                PrintSettings("PrnPort", printer.Port);
                client.UploadString(cloud.Url + "/_stub/load", JsonConvert.SerializeObject(new
                {
                    mall = new[]
                    {
                        new
                        {
                            billid = "M1", billno = "2612130001", orderstatus = 2, payoption = 1, goodsamt = 40m, deliveryfee = 3m,
                            deliverytype = 2, deliverytypeText = "配送", flownoFormat = "#007", sendtime = "2026-12-13 12:00:00",
                            consigneename = "李四", consigneemobile = "13900000002", consigneeaddress = "科苑路一号", addressNew = "南山区,科苑路一号",
                            remark = "少糖", createtime = DateTime.Now.AddMinutes(-5),
                            detailList = new[] { new { productid = "P1", productname = "蛋糕", qty = 2, price = 20m, sellprice = 20m, amt = 40m } },
                            payList = new[] { new { payid = "wxpay", payname = "微信", payamt = 43m } }
                        }
                    }
                }));
                var mall = new MallOrderBusiness();
                CommBusiness.mallOrderBusuness = mall;     // the shared instance the ticket reports back through
                mall.Syn();
                t_mall_order_master_Model order = mall.GetOrderList().Single();

                mall.PrintOrder(order);

                string text = printer.WaitFor("[CUT]");
                Assert.Contains("配送单  #007", text);
                Assert.Contains("蛋糕\n      2.00     20.00     40.00\n", text);
                Assert.Contains("\n送达时间：2026-12-13 12:00\n配送地址：科苑路一号", text);     // the area before the comma dropped
                Assert.Contains("13900000002\n配送费：3.00\n备注：少糖\n", text);
                Assert.True(DeviceStandIn.Wait(() => order.isprint == 1, 5000));
                JObject state = JObject.Parse(client.DownloadString(cloud.Url + "/_stub/state"));
                Assert.Equal(1, (int)state["mall"].Single()["isprint"]);
            }
        }
    }
}
