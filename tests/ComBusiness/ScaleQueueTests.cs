using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.BaseBusiness.GARLETORPayBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    public class ScaleQueueTests : ComBusinessDb
    {
        public ScaleQueueTests()
        {
            AddProduct("P1", "12345", "12345", "苹果", 30m, 2);
            AddProduct("P2", "12346", "12346", "香蕉", 12m, 3);
            Exec("update t_bi_product set updatetime = @t", P("@t", DateTime.Now));
            LoginAndLoadSettings();
            CommBusiness.SerialNumber = "SCALE01";
        }

        [Fact]
        public void ChangedProducts_AreQueuedOnce_UntilTheScaleIsUpdated()
        {
            PluDownloadBusiness plu = new PluDownloadBusiness();
            List<t_download_queue_info_Model> queue = plu.QueryDownLoadQueue();
            Assert.Equal(new[] { "P1", "P2" }, queue.Select(c => c.productid).OrderBy(c => c).ToArray());
            Assert.All(queue, c => Assert.Equal(0, c.sendstatus));

            // the scale took them: the till marks the rows sent and records the scale's download time
            queue.ForEach(c => c.sendstatus = 1);
            new CompareSynBusiness().UpdateDownLoadQueueInfo(queue);
            Assert.True(plu.UpdateScaleDownloadTime(new t_download_scales_info { UniqueCode = "SCALE01", ScalesNo = "1", IpAddress = "127.0.0.1", DownloadTime = DateTime.Now.AddSeconds(1), sid = Sid, spid = Spid }));
            Assert.Empty(plu.QueryDownLoadQueue());

            ElecDownDBBusiness records = new ElecDownDBBusiness();
            Assert.Single(records.QueryAllDownLoadQueue(DateTime.Today, DateTime.Today, 99, "香蕉"));
            Assert.Empty(records.QueryAllDownLoadQueue(DateTime.Today, DateTime.Today, 0, ""));
            Assert.Empty(records.QuerySendDownLoadQueue());
        }

        [Fact]
        public void AChangedProductOnPromotion_IsQueuedOnce()
        {
            // 3,000 changed weighed products: the run spans several milliseconds (ssendflagid)
            Exec(@"insert into t_bi_product (productid, spid, code, name, sellprice, pricetype, status, updatetime) with recursive n(i) as (select 1 union all select i + 1 from n where i < 2998)
                select 'W' || i, @spid, 'W' || i, '称重' || i, 1, 2, 1, @t from n", P("@spid", Spid), P("@t", DateTime.Now));
            Exec("update t_bi_product set promotionflag = 1, promotionprice = 25, promotionbegintime = @b, promotionendtime = @e where productid = 'P1'",
                P("@b", DateTime.Now.AddDays(-1)), P("@e", DateTime.Now.AddDays(1)));
            CommBusiness.systemParam.GetPromotionPriceByBill = "1";
            List<t_download_queue_info_Model> queue = new PluDownloadBusiness().QueryDownLoadQueue();
            Assert.Equal(3000, queue.Count);
            Assert.Single(queue, c => c.productid == "P1");
        }

        [Fact]
        public void LabelQueue_SendsOnlyUnsentLiveRows()
        {
            var rows = new List<t_label_queue_info_Model>
            {
                new t_label_queue_info_Model { id = 1, productid = "P1", sid = Sid, spid = Spid, name = "苹果", sendstatus = 0, status = 1, itemstatus = 0, operatetime = DateTime.Now },
                new t_label_queue_info_Model { id = 2, productid = "P2", sid = Sid, spid = Spid, name = "香蕉", sendstatus = 1, status = 1, itemstatus = 0, operatetime = DateTime.Now }
            };
            new CompareSynBusiness().UpdateLabelQueueInfo(rows);

            LabelDBBusiness labels = new LabelDBBusiness();
            Assert.Equal("P1", Assert.Single(labels.QuerySendLabelQueue()).productid);
            Assert.Equal(2, labels.QueryAllLabelQueue(DateTime.Today, DateTime.Today, 99, "").Count);
        }

        [Fact]
        public void AreaList_HasOnlyLiveAreasOfThisHeadOffice()
        {
            Exec("insert into sys_area (id, spid, areaid, code, name, manageid, level, isort, status) values (1, @spid, 'A1', '01', '一楼', 0, 1, 1, 1)", P("@spid", Spid));
            Exec("insert into sys_area (id, spid, areaid, code, name, manageid, level, isort, status) values (2, @spid, 'A2', '02', '二楼', 0, 1, 2, 0)", P("@spid", Spid));
            Exec("insert into sys_area (id, spid, areaid, code, name, manageid, level, isort, status) values (3, 999, 'A3', '01', '别家', 0, 1, 1, 1)");
            List<sys_area_Model> areas = new AreaBusiness().QueryAreaList<sys_area_Model>();
            Assert.Equal("一楼", Assert.Single(areas).name);
        }

        [Fact]
        public void AutomaticDownloads_AreRecorded_AndListedByDayAndState()
        {
            ElecAutomaticDownloadService records = new ElecAutomaticDownloadService();
            Assert.True(records.AddElecDownload(new List<t_bi_elec_download_Model>
            {
                new t_bi_elec_download_Model { shopname = "测试门店", sid = Sid, spid = Spid, timescale = DateTime.Now.AddMinutes(-5), state = 1, remark = "下传成功" },
                new t_bi_elec_download_Model { shopname = "测试门店", sid = Sid, spid = Spid, timescale = DateTime.Now, state = 0, remark = "秤未连接" }
            }));

            Assert.Equal(2, records.GetElecDownloadList(DateTime.Today, DateTime.Today.AddDays(1), -1).Count);
            Assert.Equal("秤未连接", Assert.Single(records.GetElecDownloadList(DateTime.Today, DateTime.Today.AddDays(1), 0)).remark);
            Assert.Empty(records.GetElecDownloadList(DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-1), -1));
        }
    }
}
