using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.BaseBusiness.GARLETORPayBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// A return leaves the sale it returns whole, and the scale download queue holds the scale products only,
    /// once each.
    /// </summary>
    public class ReturnAndScaleQueueTests : ComBusinessDb
    {
        public ReturnAndScaleQueueTests()
        {
            Exec("insert into t_bi_payway (spid, code, name, payid, rate, status, stopflag, isort, changeflag, pointflag) values (@spid, '01', '现金', '01', 1, 1, 0, 1, 1, 1)", P("@spid", Spid));
            AddProduct("P1", "1001", "1001", "苹果", 10m, 2);
            AddProduct("P2", "1002", "1002", "鸡蛋", 1m, 3);
            AddProduct("P3", "1003", "6903", "矿泉水", 2m, 1);
            Exec("update t_bi_product set updatetime = @t", P("@t", DateTime.Now));
            LoginAndLoadSettings();
            CommBusiness.SerialNumber = "SCALE16";
        }

        /// <summary>A cash sale of 2 apples and 3 water, saved as the till saves it.</summary>
        private static t_sale_master_Model Sale()
        {
            DetailBusiness details = new DetailBusiness();
            t_sale_master_Model master = new MasterDBBusiness().RefreshMaster();
            ObservableCollection<t_sale_detail_Model> lines = new ObservableCollection<t_sale_detail_Model>();
            foreach (var item in new[] { Tuple.Create("P1", 2m), Tuple.Create("P3", 3m) })
            {
                t_sale_detail_Model line = details.ProductModelChangeDetail(DBBusiness.ProductBusiness.QueryProduct(item.Item1));
                line.saleid = master.saleid;
                line.qty = item.Item2;
                lines.Add(details.DetailCalc(line));
            }
            master = new MasterDBBusiness().RefreshMasterAmount(master, lines.ToList());
            var pays = new ObservableCollection<t_sale_payway_Model> { new t_sale_payway_Model { payid = Constants.PAY_CASH, payname = "现金", payamt = master.amt, rramt = master.amt } };
            Assert.True(new PayBusiness().SavePayInfo(master, lines, pays));
            return master;
        }

        private static decimal[] Qtys(string saleid)
        {
            return new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(saleid).Select(c => c.qty).ToArray();
        }

        [Fact]
        public void WholeReturn_KeepsTheSalesLines()
        {
            t_sale_master_Model sale = Sale();
            t_sale_master_Model toReturn = new MasterDBBusiness().GetSaleMasterByBillNo(sale.billno);
            var lines = new ObservableCollection<t_sale_detail_Model>(new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(sale.saleid));
            var pays = new ObservableCollection<t_sale_payway_Model>(new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>(sale.saleid));

            object[] result = new ReturnBusiness().Returninfo(toReturn, lines, pays, "");
            Assert.True((bool)result[0], (string)result[4]);
            Assert.Equal(new[] { 2m, 3m }, Qtys(sale.saleid));
            Assert.Equal(new[] { -2m, -3m }, Qtys(toReturn.saleid));
        }

        [Fact]
        public void PartReturn_KeepsTheSalesLines()
        {
            t_sale_master_Model sale = Sale();
            List<t_sale_detail_Model> lines = new DetailBusiness().GetdetaillistBysaleid<t_sale_detail_Model>(sale.saleid);
            lines[0].currentrtnqty = 1;
            ReturnBusiness returns = new ReturnBusiness();
            t_sale_master_Model ret = returns.NewPartReturnMaster(sale, 10m);
            ret.id = new MasterDBBusiness().GetMaxSaleMasterID();
            ret.saleid = CommBusiness.GetVarcharPrimaryID();
            ret.billno = CommBusiness.GetBillNo();
            var pays = new List<t_sale_payway_Model> { new t_sale_payway_Model { payid = Constants.PAY_CASH, payname = "现金", payamt = 10m, rramt = 10m } };

            BusunessResult result = returns.SavePartReturnBill(ret, lines.Take(1).ToList(), pays);
            Assert.True(result.Success, result.Message);
            Assert.Equal(new[] { 2m, 3m }, Qtys(sale.saleid));
            Assert.Equal(new[] { -1m }, Qtys(ret.saleid));
        }

        [Fact]
        public void ScaleQueue_HoldsScaleProductsOnly_OnceEach_AtTheirLatestPrice()
        {
            PluDownloadBusiness plu = new PluDownloadBusiness();
            Assert.Equal(new[] { "P1", "P2" }, plu.QueryDownLoadQueue().Select(c => c.productid).OrderBy(c => c).ToArray());

            Exec("update t_bi_product set sellprice = 12, updatetime = @t where productid = 'P1'", P("@t", DateTime.Now.AddSeconds(1)));
            List<t_download_queue_info_Model> queue = plu.QueryDownLoadQueue();
            Assert.Equal(new[] { "P1", "P2" }, queue.Select(c => c.productid).OrderBy(c => c).ToArray());
            Assert.Equal(12m, queue.Single(c => c.productid == "P1").sellprice);
        }
    }
}
