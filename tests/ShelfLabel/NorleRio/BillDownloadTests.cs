using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::NorleRio.ViewModels;
using Enterprise.Tests.ComBusiness;
using Xunit;

namespace Enterprise.Tests.ShelfLabel.NorleRio
{
    /// <summary>
    /// 002 "download from a price bill" (ElecDownParamSetViewModel.ActionBillMPDownLoadCommand → UI.ScaleBillMP): the
    /// bills are the price-adjust bill ids on the scale queue; choosing one lists its products with the bill's prices,
    /// ticked, which ElecDownSelect then sends.
    /// </summary>
    public class BillDownloadTests : ComBusinessDb
    {
        public BillDownloadTests()
        {
            WpfForMono.Register();
            AddProduct("P1", "1001", "1001", "苹果", 12.5m, 2);
            AddProduct("P2", "1002", "1002", "香蕉", 6m, 2);
            LoginAndLoadSettings();
            var queue = new List<t_download_queue_info_Model>
            {
                new t_download_queue_info_Model { id = 1, productid = "P1", name = "苹果", sellprice = 11m, promotionprice = 9.9m, mpbillid = "MP001", sid = Sid, spid = Spid, operatetime = DateTime.Now },
                new t_download_queue_info_Model { id = 2, productid = "P2", name = "香蕉", sellprice = 5m, mpbillid = "MP002", sid = Sid, spid = Spid, operatetime = DateTime.Now },
                new t_download_queue_info_Model { id = 3, productid = "P3", name = "矿泉水", sellprice = 2m, sid = Sid, spid = Spid, operatetime = DateTime.Now },
            };
            new CompareSynBusiness().UpdateALLNotDelete<t_download_queue_info_Model>("t_download_queue_info", queue);
        }

        [Fact]
        public void Bill_ListsTheBillsOnTheScaleQueue_AndTheChosenBillsProductsTicked()
        {
            var vm = new ScaleBillMPViewModel(null, null);
            Assert.Equal(new[] { "MP002", "MP001" }, vm.BillList.ToArray());

            vm.SelectBillId = "MP001";

            t_bi_product_Model product = Assert.Single(vm.CurrProdDownList);
            Assert.Equal("苹果", product.name);
            Assert.Equal(11m, product.sellprice);
            Assert.Equal(9.9m, product.promotionprice);
            Assert.True(product.IsSelected);
        }
    }
}
