using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.BribeVio
{
    /// <summary>
    /// The monitor loop of 001 PosMainViewModel (BWUpdateData_DoWork / _RunWorkerCompleted): a batch from the label
    /// queue, the vendor request built from it, the vendor's answer turned into sendstatus 1 / -1, the batch written
    /// back. The view model is WPF; these are the calls it makes, in its order, against the vendors' stand-in.
    /// </summary>
    public class MonitorTests : ShelfLabelDb
    {
        private readonly LabelDBBusiness labels = new LabelDBBusiness();

        public MonitorTests()
        {
            Queue(QueueRow(1, "P1", "苹果", 5.5m, 4.8m, 5m), QueueRow(2, "P2", "香蕉", 3m));
            Assert.Equal("", global::BribeVio.Program.LoadParam());
        }

        /// <summary>DoWork's 汉朔 branch: the batch as HanShuoLabelInfo, posted to {url}/{account}/{store}; ok = resultCode 1001.</summary>
        private bool SendHanShuo(List<t_label_queue_info_Model> batch, string account, string store)
        {
            HanShuoLabelInfo info = new HanShuoLabelInfo();
            info.storeCode = store;
            info.customerStoreCode = account;
            info.batchSize = batch.Count().ToString();
            info.batchNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            foreach (t_label_queue_info_Model item in batch)
            {
                HanShuoLabelDetailInfo d = new HanShuoLabelDetailInfo();
                d.sku = item.productid;
                d.itemName = item.name;
                d.price1 = item.sellprice;
                d.ean = item.barcode;
                d.price2 = item.promotionprice.Value;
                d.price3 = item.mprice1.Value;
                d.promoDateFrom = long.Parse(CommBusiness.GetTenTimestamp());
                d.promoDateTo = long.Parse(CommBusiness.GetTenTimestamp());
                d.storageLife = item.validday.ToString();
                info.items.Add(d);
            }
            string ret = ClientSynBusiness.SendLabelHttpRequest(global::BribeVio.Program.systemParam.HanShuoLabelSendURL, account + "/" + store, info, "");
            return (string)JObject.Parse(ret)["resultCode"] == "1001";
        }

        private void WriteBack(List<t_label_queue_info_Model> batch, bool sent)
        {
            foreach (t_label_queue_info_Model item in batch)
            {
                item.sendstatus = sent ? 1 : -1;
                if (sent)
                {
                    item.operatetime = DateTime.Now;
                }
            }
            new CompareSynBusiness().UpdateLabelQueueInfo(batch);
        }

        [Fact]
        public void HanShuo_BatchAccepted_RowsMarkedSent_AndLeaveTheQueue()
        {
            List<t_label_queue_info_Model> batch = labels.QuerySendLabelQueue(900);
            Assert.Equal(new[] { "P2", "P1" }, batch.Select(c => c.productid).ToArray());

            bool sent = SendHanShuo(batch, "C001", "S001");
            WriteBack(batch, sent);

            Assert.True(sent);
            Assert.Equal(new[] { "P2", "P1" }, VendorState()["hanshow"].Select(c => (string)c["sku"]).ToArray());
            Assert.Equal(4.8m, (decimal)VendorState()["hanshow"][1]["price2"]);
            Assert.Empty(labels.QuerySendLabelQueue(900));
            Assert.Equal(2, labels.QueryAllLabelQueue(DateTime.Today, DateTime.Today, 1, "").Count);
        }

        [Fact]
        public void HanShuo_BatchRefused_RowsMarkedFailed_AndAreSentAgain()
        {
            List<t_label_queue_info_Model> batch = labels.QuerySendLabelQueue(900);

            bool sent = SendHanShuo(batch, "C001", "S999");
            WriteBack(batch, sent);

            Assert.False(sent);
            Assert.Empty(VendorState()["hanshow"]);
            Assert.Equal(2, labels.QueryAllLabelQueue(DateTime.Today, DateTime.Today, -1, "").Count);
            // the next tick takes the same rows again
            Assert.Equal(2, labels.QuerySendLabelQueue(900).Count);
        }

        [Theory]
        [InlineData("sifei-key", "200")]
        [InlineData("wrong-key", "401")]
        public void SiFei_SignedWithTheAppKey_IsAccepted_OtherwiseRefused(string appKey, string code)
        {
            List<t_label_queue_info_Model> batch = labels.QuerySendLabelQueue(500);
            var details = batch.Select(item => new SiFeiLabelDetailInfo
            {
                outerid = item.productid, name = item.name, price1 = item.sellprice, ean = item.barcode, unit = item.unit,
                price2 = item.promotionprice.Value, price3 = item.mprice1.Value, storageLife = item.validday.ToString()
            }).ToList();

            string ret = ClientSynBusiness.SendSiFeiLabelHttpRequest(global::BribeVio.Program.systemParam.SiFeiLabelSendURL, int.Parse("1001"), int.Parse("2"), appKey, new SiFeiLabelInfo(), details);

            Assert.Equal(code, JObject.Parse(ret)["code"].ToString());
            Assert.Equal(code == "200" ? 2 : 0, ((JArray)VendorState()["sifei"]).Count);
        }

        [Fact]
        public void XiaoFei_BatchWrittenToTheLabelDatabase_AndRowsMarkedSent()
        {
            List<t_label_queue_info_Model> batch = labels.QuerySendLabelQueueNoLimit();
            var rows = batch.Select(item => new t_bi_eleclabel_info_Model
            {
                item_no = item.barcode, item_name = item.name, unit_no = item.unit, sale_price = item.sellprice,
                vip_price = item.mprice1.Value, spec_price = item.promotionprice.Value, url = "", price_method = "普通商品", style_no = ""
            }).ToList();

            new CompareSynBusiness().XiaoFeiLabelUpdateALL<t_bi_eleclabel_info_Model>("t_bi_eleclabel_info", rows);
            WriteBack(batch, true);

            var stored = global::SeviceLayer.DbService.ElecLabelDbHelper.ExecuteList<t_bi_eleclabel_info_Model>("select * from t_bi_eleclabel_info where item_no in ('691', '692') order by item_no");
            Assert.Equal(new[] { "691", "692" }, stored.Select(c => c.item_no).ToArray());
            Assert.Equal(4.8m, stored[0].spec_price);
            Assert.Empty(labels.QuerySendLabelQueueNoLimit());
        }

        [Fact]
        public void History_QueryFiltersByDayStatusAndText()
        {
            var rows = Enumerable.Range(3, 43).Select(i => QueueRow(i, "Q" + i, "商品" + i, i)).ToArray();
            Queue(rows);

            // QueryCommandEvent: today, 全部状态 (99), then a status or a search text
            List<t_label_queue_info_Model> all = labels.QueryAllLabelQueue(DateTime.Today, DateTime.Today, 99, "");
            Assert.Equal(45, all.Count);
            Assert.Single(labels.QueryAllLabelQueue(DateTime.Today, DateTime.Today, 99, "香蕉"));
            Assert.Empty(labels.QueryAllLabelQueue(DateTime.Today, DateTime.Today, 1, ""));
            Assert.Empty(labels.QueryAllLabelQueue(DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-1), 99, ""));
        }
    }
}
