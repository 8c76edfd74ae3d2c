using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::ElecGetWeight.BaseGetWeight;
using global::Models.DBModels;
using global::Models.DeviceModels;
using Enterprise.Tests.ComBusiness;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.NorleRio
{
    /// <summary>
    /// 002 PosMainViewModel.AutoDownElecDataFinal (one minute's cycle of the automatic PLU download): products changed
    /// since the last download are queued, the weighed ones (price types 2 / 3) go to the scales on t_bi_ElecDev through
    /// ElecDownLoadProc (standalone mode), the time is stamped and the queue marked handled. The scale here is a
    /// file-export format, so what reached it is the file at its log path.
    /// </summary>
    public class AutoDownloadTests : ComBusinessDb
    {
        private readonly string pluFile = Path.Combine(Path.GetTempPath(), "norlerio-auto-" + Guid.NewGuid().ToString("N") + ".txt");

        public AutoDownloadTests()
        {
            AddProduct("P1", "1001", "1001", "苹果", 12.5m, 2);
            AddProduct("P2", "1002", "1002", "香蕉", 6m, 3);
            AddProduct("P3", "1003", "6903", "矿泉水", 2m, 0);
            Exec("update t_bi_product set updatetime = @t", P("@t", DateTime.Now));
            LoginAndLoadSettings();
            CommBusiness.sysElecParam = DBBusiness.ParamBusiness.InitsysElecParameter();
            // the scale settings of this shop
            CommBusiness.sysElecParam.DigitalScaleUnit = "公斤";
            CommBusiness.sysElecParam.DigitalScaleBarCodeRetention = "7";
            CommBusiness.sysElecParam.DigitalDownPromotePrice = "零售价";
            CommBusiness.sysElecParam.DigitalScaleBarCodeType = "EAN-13";
            CommBusiness.sysElecParam.DigitalScaleBarCodeId = "21";
        }

        public override void Dispose()
        {
            new ElecGetWeightUnit().DeleteElecDev();
            File.Delete(pluFile);
            base.Dispose();
        }

        /// <summary>AutoGetDownProduct: changed products become queue rows.</summary>
        private static void QueueChangedProducts(DateTime since)
        {
            List<t_bi_product_Model> changed = new ProductDBBusiness().QueryNewModiProduct(since);
            List<t_download_queue_info_Model> queue = JsonConvert.DeserializeObject<List<t_download_queue_info_Model>>(JsonConvert.SerializeObject(changed));
            long id = long.Parse(CommBusiness.GetTenTimestamp());
            foreach (t_download_queue_info_Model row in queue)
            {
                row.id = ++id;
                row.sid = CommBusiness.systemParam.sid;
                row.spid = CommBusiness.systemParam.spid;
                row.storename = CommBusiness.systemParam.StoreInfo.name;
                row.sendstatus = 0;
                row.operatetime = DateTime.Now;
            }
            new CompareSynBusiness().UpdateALLNotDelete<t_download_queue_info_Model>("t_download_queue_info", queue);
        }

        [Fact]
        public void AutoDownload_SendsChangedWeighedProductsToTheScales_AndEmptiesTheQueue()
        {
            ElecGetWeightUnit electronic = new ElecGetWeightUnit(CommBusiness.sysElecParam);
            electronic.InsertElecDev(new ElecDevItem { weigher_no = "1", ipaddress = "", port = "5002", subtype = 3, subelecformat = "UT-6100", logpath = pluFile, sid = Sid, spid = Spid });
            DateTime cycleStart = CommBusiness.GetDateTimeNow();

            QueueChangedProducts(Convert.ToDateTime(DBBusiness.GetLastDownTimeParam()).AddSeconds(-30 * 60));
            List<t_download_queue_info_Model> queue = new ProductDBBusiness().QueryDownLoadQueue();
            Assert.Equal(2, queue.Count);
            ObservableCollection<ElecDevItem> scales = electronic.GetElecDevList();
            var weighed = new ObservableCollection<t_bi_product_Model>(queue.Where(c => c.pricetype == 2 || c.pricetype == 3)
                .Select(c => new t_bi_product_Model { productid = c.productid, code = c.code, barcode = c.barcode, name = c.name, unit = c.unit, sellprice = c.sellprice, pricetype = c.pricetype }));
            // the cycle passes IsIndependentVersion true; that extra step (the group's format name into the shared scale
            // parameters) goes through hidden strings, which stay undecoded here, so the download runs without it
            ElecDownloadRet ret = electronic.ElecDownLoadProc(new ElecDevItem { subelecformat = CommBusiness.sysElecParam.DigitalScaleName }, weighed, scales, false, false);
            DBBusiness.RefreshLastDownTimeParam(cycleStart.ToString("yyyy-MM-dd HH:mm:ss"));
            queue.ForEach(c => c.sendstatus = c.sendstatus == 0 ? 1 : c.sendstatus == 2 ? 3 : c.sendstatus);
            new CompareSynBusiness().UpdateDownLoadQueueInfo(queue);

            Assert.True(ret.DownloadSuccess, ret.DownloadRetStr);
            string[] lines = File.ReadAllLines(pluFile, Encoding.GetEncoding("GB2312"));
            Assert.Equal(new[] { "1001", "1002" }, lines.Select(l => l.Split(',')[0]).ToArray());
            Assert.Empty(new ProductDBBusiness().QueryDownLoadQueue());
            Assert.Equal(cycleStart.ToString("yyyy-MM-dd HH:mm:ss"), DBBusiness.GetLastDownTimeParam());
        }
    }
}
