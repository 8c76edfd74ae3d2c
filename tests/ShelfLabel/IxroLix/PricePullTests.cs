using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Enterprise.Tests.CloudSync;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.IxroLix
{
    /// <summary>
    /// 003 PosMainViewModel.XiaoFeiLabelUpdate (the timer's price-data pull when updatelabelpriceflag is "1"): products
    /// and label rows paged from the cloud stand-in, stamped for this store, stored, and then taken by the send loop.
    /// </summary>
    public class PricePullTests : CloudDb
    {
        public PricePullTests()
        {
            LoginAndLoadSettings();
            Load(new
            {
                tables = new Dictionary<string, object>
                {
                    ["t_bi_product"] = new[] { new { productid = "P1", spid = Spid, code = "1001", barcode = "6901", name = "苹果", sellprice = 6.5m, status = 1, updatetime = "2026-01-01 08:00:00" } },
                    ["t_label_queue_info"] = new[]
                    {
                        new { productid = "P1", code = "1001", barcode = "6901", name = "苹果", sellprice = 6.5m, promotionprice = 0m, mprice1 = 0m, status = 1, itemstatus = 0, sendstatus = 0, updatetime = "2026-01-01 08:00:00" }
                    }
                }
            });
        }

        /// <summary>One pass of XiaoFeiLabelUpdate's loop and its store step; returns the label rows stored.</summary>
        private List<t_label_queue_info_Model> Pull()
        {
            long stamp = long.Parse(CommBusiness.GetTenTimestamp());
            long autoid = 1;
            List<t_bi_product_Model> products = new List<t_bi_product_Model>();
            List<t_label_queue_info_Model> labels = new List<t_label_queue_info_Model>();
            int page = 0;
            bool more;
            do
            {
                page++;
                List<t_bi_product_Model> arrProduct = ClientSynBusiness.CheckProduct(true, page);
                List<t_label_queue_info_Model> arrLabel = ClientSynBusiness.CheckLabelInfo(true, page);
                foreach (t_label_queue_info_Model item in arrLabel)
                {
                    item.id = stamp + autoid++;
                    item.sid = CommBusiness.systemParam.sid;
                    item.spid = CommBusiness.systemParam.spid;
                    item.storename = CommBusiness.systemParam.StoreInfo.name;
                    item.updaterecinfo = "最新零售价为：" + item.sellprice + ",最新促销价为：" + item.promotionprice;
                    item.operatetime = DateTime.Now;
                }
                labels.AddRange(arrLabel);
                more = arrProduct != null && arrProduct.Count >= 5000;
                if (arrProduct != null)
                {
                    products.AddRange(arrProduct);
                }
            } while (more);
            if (products.Count > 0)
            {
                DBBusiness.UpdateDataBusiness.ReplaceDataAuto<t_bi_product_Model>("t_bi_product", "", products, "");
                DBBusiness.UpdateDataBusiness.UpdateLabelQueueInfo(labels);
            }
            return labels;
        }

        [Fact]
        public void PricePull_StoresProductsAndLabelRows_ThatTheSendLoopThenTakes()
        {
            Assert.Single(Pull());

            Assert.Equal("苹果", new ProductDBBusiness().QueryProduct("P1").name);
            t_label_queue_info_Model queued = Assert.Single(new LabelDBBusiness().QuerySendLabelQueue(900));
            Assert.Equal("P1", queued.productid);
            Assert.Equal(Sid, queued.sid);
            Assert.StartsWith("最新零售价为：6.5,", queued.updaterecinfo);

            // the next pull is incremental: nothing changed on the cloud, nothing is stored again
            Assert.Empty(Pull());
            Assert.Single(new LabelDBBusiness().QueryAllLabelQueue(DateTime.Today, DateTime.Today, 99, ""));
        }
    }
}
