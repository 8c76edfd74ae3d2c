using System.Collections.Generic;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using global::Models.ReportCTModels;
using Xunit;

namespace Enterprise.Tests.CloudSync
{
    /// <summary>
    /// The sale stock check (StockBusiness.CheckProductStock, then CanSaleProduct): the cart's stocked products are
    /// asked of the cloud (/saleproduct/proLoseStorage) for this store, and each line is compared with what is left.
    /// </summary>
    public class StockCheckTests : CloudDb
    {
        private static t_sale_detail_Model Line(string productid, string name, decimal qty, int stockflag = 1)
        {
            return new t_sale_detail_Model
            {
                productid = productid, productname = name, qty = qty, colorid = "00", sizeid = "00",
                ProductInfo = new t_bi_product_Model { productid = productid, name = name, stockflag = stockflag, itemtype = 0 }
            };
        }

        [Fact]
        public void CheckProductStock_LinesOverTheStoreStock_AreListed_AndRefuseTheSale()
        {
            LoginAndLoadSettings();
            Load(new
            {
                stock = new object[]
                {
                    new { sid = Sid, productid = "P1", batchno = "B1", qty = 3 },
                    new { sid = Sid, productid = "P1", batchno = "B2", qty = 2 },
                    new { sid = 999, productid = "P1", batchno = "B1", qty = 50 },
                    new { sid = Sid, productid = "P2", batchno = "B1", qty = 10 }
                }
            });
            List<t_sale_detail_Model> cart = new List<t_sale_detail_Model>
            {
                Line("P1", "牛奶", 4), Line("P1", "牛奶", 2), Line("P2", "面包", 2), Line("P3", "购物袋", 9, 0)
            };

            BusunessResult check = new StockBusiness().CheckProductStock(cart);

            Assert.True(check.Success, check.Message);
            NegativeStockModel shortfall = Assert.Single((List<NegativeStockModel>)((object[])check.ArrayData)[1]);
            Assert.Equal("P1", shortfall.productid);
            Assert.Equal(6m, shortfall.SaleNums);
            Assert.Equal(5m, shortfall.StoreNums);
            Assert.Equal(4m, cart[0].qty);

            CommBusiness.systemParam.IsOnline = true;
            CommBusiness.systemParam.OverStockPerSale = "3";
            BusunessResult sale = new StockBusiness().CanSaleProduct(check);
            Assert.False(sale.Success);
            Assert.Equal("品名:牛奶  库存仅剩:5\r\n", sale.Message);
        }
    }
}
