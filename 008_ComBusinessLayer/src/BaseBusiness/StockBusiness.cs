/*
 * Provides the stock and serial-number operations used at sale and inventory time. Most methods
 * follow one pattern: they post form fields to a server endpoint through ClientSynBusiness, check
 * the JSON reply with isSuccess, deserialize its "data" member and wrap the outcome in a
 * BusunessResult. Any exception is turned into the result message instead of being thrown.
 * CheckProductStock expands sale lines into the products whose stock is tracked, merges duplicate
 * lines and fetches stock in one QueryBatchStockListBySale call. It returns hints and shortfalls
 * as a two-element array, and CanSaleProduct then reads that array and decides whether the sale
 * may proceed. QueryALLStockList builds SQL text and runs it through ClientSynBusiness.Query
 * rather than a named endpoint.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DtoModels.SerialNo;
using SeviceLayer;
using Models.DtoModels;
using Models.DtoModels.APIResult;
using Models.ReportCTModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Holds no fields, so every call starts from fresh local state. Calls share only the static
    /// settings read through CommBusiness and the request helpers on ClientSynBusiness.
    /// </summary>
    public class StockBusiness : IStockBusiness
    {       
        /// <summary>
        /// Sends productid and batchno to getBatchList.do. batchno may be null and is still added
        /// as a key. Data is always a list: it stays empty when the reply is blank, fails, or has
        /// no data.
        /// </summary>
        public BusunessResult QueryProductBatchStockList(string productid, string batchno = null)
        {
            #region
            bool reuslt = false;
            string reuslt_message = "";
            List<t_kc_batch_total_Model> BSLlist = new List<t_kc_batch_total_Model>();

            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("productid", productid);
                urldic.Add("batchno", batchno);

                // A blank reply skips parsing entirely, so the result is Success false with an
                // empty message.
                String retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/saleproduct/getBatchList.do", urldic);

                if (!String.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        // A successful reply with a missing or blank "data" member still yields
                        // Success true, with the empty list as Data.
                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        // If a failed reply has no "retmsg" member, indexing it gives null and
                        // ToString throws. The catch below then stores that exception's message
                        // instead.
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
            #endregion
        }

        /// <summary>
        /// 是否可以销售商品：false;有商品数量不够，不能销售 true；库存核实通过
        /// </summary>
        /// <param name="RetStock"></param>
        /// <returns></returns>
        public BusunessResult CanSaleProduct(BusunessResult RetStock)
        {
            #region
            // Expects RetStock to be the result of CheckProductStock, whose data is object[] {
            // List<string> hints, List<NegativeStockModel> shortfalls }. A result of any other
            // shape makes the casts below throw, and this method does not catch that.
            bool result = false;
            string hint_message = "";
            List<NegativeStockModel> productNameList = new List<NegativeStockModel>();

            // In offline mode no stock check applies: the sale is allowed and Data is null rather
            // than an empty list, so callers must handle null.
            if (!CommBusiness.systemParam.IsOnline)//如果是脱机状态，直接返回true.不再查询库存
            {
                result = true;
                hint_message = "";
                productNameList = null;
                return new BusunessResult(result, hint_message, productNameList);
            }

            List<string> hintList = new List<string>();
            if (RetStock.Success)
            {
                // The index order matches how CheckProductStock builds retarr: element 0 holds the
                // hint strings and element 1 holds the shortfall records.
                hintList = (List<string>)((object[])RetStock.ArrayData)[0];
                productNameList = (List<NegativeStockModel>)((object[])RetStock.ArrayData)[1];
                //对返回值进行进一步判断
                if (hintList.Count > 0)
                {
                    // The OverStockPerSale setting picks the outcome when shortfalls exist. With
                    // "3" the sale is refused and the hints are joined, for example two hints A
                    // and B give "A\r\nB\r\n". With "2" the sale is allowed but the same text is
                    // returned. Any other value allows the sale silently. The shortfall list is
                    // returned unchanged in every case.
                    if (CommBusiness.systemParam.OverStockPerSale == "3")
                    {
                        result = false;
                        foreach (var hint in hintList)
                        {
                            hint_message += hint.ToString() + "\r\n";
                        }
                    }
                    else if (CommBusiness.systemParam.OverStockPerSale == "2")
                    {
                        result = true;
                        foreach (var hint in hintList)
                        {
                            hint_message += hint.ToString() + "\r\n";
                        }
                    }
                    else
                    {
                        result = true;
                        hint_message = "";
                    }
                }
                else
                {
                    result = true;
                    hint_message = "";
                }
            }
            else
            {
                // When the stock check itself failed, the sale is allowed and the check's own
                // message is passed through. CheckProductStock always returns an empty message, so
                // this text is empty for its results.
                result = true;
                hint_message = RetStock.Message;
            }

            return new BusunessResult(result, hint_message, productNameList);
            #endregion
        }

        /// <summary>
        /// 是否可以销售商品：false;有商品数量不够，不能销售 true；库存核实通过
        /// </summary>
        /// <param name="detailListOrg"></param>
        /// <returns></returns>
        public BusunessResult CheckProductStock(List<t_sale_detail_Model> detailListOrg, int sid = 0)
        {

            #region 检查商品是否满足销售

            // retarr becomes the object[] { hintList, productNameList } pair that CanSaleProduct
            // unpacks by position.
            object[] retarr = null;
            bool result = false;
            string hint_message = "";
            // Works on a deep copy because bundle lines have their qty multiplied below, and the
            // caller's lines must keep their original quantities.
            List<t_sale_detail_Model> detailList = detailListOrg.DeepClone();

            // Collects quoted product ids of stock-tracked lines. The method only uses its length,
            // to decide whether any line needs a stock query at all.
            string prodWhereStr = "";
            List<string> hintList = new List<string>();
            List<NegativeStockModel> productNameList = new List<NegativeStockModel>();
            // Lookup keys (product, and for plain lines also color, size, cscode, batch) that are
            // serialized and sent to the server in a single request.
            List<QueryStockProductInfo> arrProdInfo = new List<QueryStockProductInfo>();
            // Merged sale quantities used as the source of each sum in the comparison loop.
            List<t_sale_detail_Model> newdetailList = new List<t_sale_detail_Model>();
            t_sale_detail_Model subprodets = new t_sale_detail_Model();
            t_bi_product_Model pack_prod = new t_bi_product_Model();

            //已合分组的明细
            List<t_sale_detail_Model> newdetailList1 = new List<t_sale_detail_Model>();


            foreach (var item in detailList)
            {
                // Lines of item type 4 are skipped entirely: no stock key and no merged entry is
                // created for them.
                if (item.ProductInfo.itemtype == 4)
                {
                    continue;//4的是服务项目不需要去库存判断
                }
                else if (item.ProductInfo.itemtype == 5)
                {
                    /* 若是套餐，获取套餐中子商品 判断贺仓删哪些！
                     * 添加到一个集合中 取的时候判断 取出套餐中删了的商品 
                     * if(删了) 赋值该商品的数量给packproduct中作为返回值检测库存 */
                    var packproduct = DBBusiness.ProductBusiness.GetProductSizeList(item.productid, 5);//取到该套餐中的子商品

                    // Each child of a type-5 package becomes its own stock line. Its quantity is
                    // the package qty times the child's packagenum, so 2 packages holding 3 of a
                    // child give 6. Children whose stockflag is not 1 are ignored.
                    foreach (var itemPack in packproduct)//itemPack.packageid:该套餐中的某件商品
                    {
                        t_bi_product_Model subProduct = DBBusiness.ProductBusiness.QueryProduct(itemPack.packageid);
                        if (subProduct.stockflag == 1)
                        {
                            prodWhereStr += "'" + subProduct.productid + "',";
                            arrProdInfo.Add(new QueryStockProductInfo()
                            {
                                productid = subProduct.productid
                            });

                            // Cloning the package line keeps its color, size, batch and
                            // ProductInfo. Only the id, name and qty are replaced with the child's
                            // values, so the merged entry still carries the package's ProductInfo.
                            subprodets = item.DeepClone();
                            subprodets.productid = subProduct.productid;
                            subprodets.productname = subProduct.name;
                            subprodets.qty = item.qty * itemPack.packagenum;

                            // Child lines merge by productid alone. Two package lines that each
                            // yield 6 of the same child become one entry with qty 12.
                            var extProdList = newdetailList.FirstOrDefault(c => c.productid == subProduct.productid);//是否要合并明细
                            if (extProdList != null)
                            {
                                extProdList.qty += subprodets.qty;
                            }
                            else
                            {
                                // A clone is added so that later += on the stored entry cannot
                                // alter subprodets, which is reused for the next child.
                                newdetailList.Add(subprodets.DeepClone());
                            }

                            // The same merge is repeated into newdetailList1, keeping the two
                            // lists identical in content.
                            var extProdList1 = newdetailList1.FirstOrDefault(c => c.productid == subProduct.productid);//是否要合并明细
                            if (extProdList1 != null)
                            {
                                extProdList1.qty += subprodets.qty;
                            }
                            else
                            {
                                newdetailList1.Add(subprodets.DeepClone());
                            }
                        }
                    }
                    // Skips the plain-line handling below, so the package itself is never queried
                    // for stock.
                    continue;
                }

                // Only lines with stockflag 1 take part in the check. Any other line contributes
                // neither a key nor a quantity.
                if (item.ProductInfo.stockflag == 1)
                {
                    var Prodstock = new QueryStockProductInfo();//循环第二层的Prodstock

                    // For a type-6 line, stock is looked up under the product named by packageid,
                    // and qty is converted into that product's units. For example, qty 2 with
                    // packagenum 10 becomes 20. packagenum.Value throws if packagenum is null.
                    if (item.ProductInfo.itemtype == 6)//销售商品是打包销售，则查询打包商品库存
                    {
                        pack_prod = DBBusiness.ProductBusiness.QueryProduct(item.ProductInfo.packageid);
                        item.qty = item.qty * item.ProductInfo.packagenum.Value;
                    }

                    // The stock key uses the looked-up bundle product's id for type-6 lines and
                    // the sale line's own id otherwise.
                    if (pack_prod != null && item.ProductInfo.itemtype == 6)
                    {
                        prodWhereStr += "'" + pack_prod.productid + "',";
                    }
                    else
                    {
                        prodWhereStr += "'" + item.productid + "',";
                    }

                    if (pack_prod != null && item.ProductInfo.itemtype == 6)
                    {
                        Prodstock.productid = pack_prod.productid;
                    }
                    else
                    {
                        Prodstock.productid = item.productid;
                    }

                    // Color, size, cscode and batch always come from the sale line, including for
                    // type-6 lines whose product id was replaced.
                    Prodstock.colorid = item.colorid;
                    Prodstock.sizeid = item.sizeid;
                    Prodstock.cscode = item.cscode;
                    Prodstock.batchno = item.batchno;


                    arrProdInfo.Add(Prodstock);


                    //对detailList进一步分组处理，防止销售种加有重复行（同一个规格有两行叠加数量，之前并未扣减这种情况，比如散柜刷两个一样的条码会刷出两个规格，不处理会出错）
                    //具体处理：分组，把数量相加再做判断；但这里不要改变原来的数量，只需要提取单个商品、规格、颜色的总数量，再根据总数量作出检测，检测出结果后直接返回；
                    //故此分离数量检测；
                    var extProdList = newdetailList.FindAll(c => c.productid == item.productid && c.colorid == item.colorid && c.sizeid == item.sizeid);//是否要合并明细
                    // Plain lines merge by product, color and size. Two lines of the same spec
                    // with qty 1 and 2 become one entry with qty 3, while detailList keeps its
                    // separate lines. A type-6 line is merged after its qty has already been
                    // converted.
                    if (extProdList.Count <= 0)
                    {
                        newdetailList.Add(item.DeepClone());
                    }
                    else
                    {
                        var curExtP = extProdList.FirstOrDefault();
                        curExtP.qty += item.qty;
                    }

                    //分组检测数量；
                    var extProdList1 = newdetailList1.FindAll(c => c.productid == item.productid && c.colorid == item.colorid && c.sizeid == item.sizeid);//是否要合并明细
                    if (extProdList1.Count <= 0)
                    {
                        newdetailList1.Add(item.DeepClone());
                    }
                    else
                    {
                        var curExtP = extProdList1.FirstOrDefault();
                        curExtP.qty += item.qty;
                    }
                }
            }


            // Server stock rows. The list stays empty when the query fails, so every stock
            // quantity below then reads as 0.
            List<t_kc_batch_total_Model> loseStorelist = new List<t_kc_batch_total_Model>();


            // With no stock-tracked line the method returns at once with Success true and empty
            // lists, and makes no server call.
            if (prodWhereStr.Length > 0)
            {
                prodWhereStr = prodWhereStr.Substring(0, prodWhereStr.Length - 1);
            }
            else
            {
                result = true;
                retarr = new object[] { hintList, productNameList };
                return new BusunessResult(result, hint_message, retarr);
            }

            // All keys go to the server in a single request rather than one request per line.
            BusunessResult StockResult = QueryBatchStockListBySale(arrProdInfo);

            // Success is true only when the stock query succeeded. On failure the method still
            // compares against zero stock and returns Success false, which CanSaleProduct treats
            // as allowing the sale.
            if (StockResult.Success)
            {
                result = true;
                loseStorelist = (List<t_kc_batch_total_Model>)StockResult.Data;
            }

            // Each merged entry is compared once: the sold total (SaleNumsActual) against the
            // stock found (StoreNumsActual). Both start at 0, so an entry with no matching stock
            // row counts as having none.
            foreach (var DetailItem in newdetailList1)
            {
                decimal SaleNumsActual = 0;
                decimal StoreNumsActual = 0;

                // Type-6 entries compare in bundle units. The sold total is summed by productid
                // and divided by packagenum, and the stock of the packageid product is divided by
                // packagenum too. For example, 20 units sold with packagenum 10 and 35 units in
                // stock gives 2 against 3.5, which passes.
                if (DetailItem.ProductInfo.itemtype == 6)
                {
                    if (DetailItem.ProductInfo.packagenum != null && DetailItem.ProductInfo.packagenum != 0)
                    {
                        //按销售情况商品数量销售商品数量 = 该商品的总数量 / 拆零数（销售单明细中规格1）
                        SaleNumsActual = newdetailList.FindAll(c => c.productid == DetailItem.productid).Sum(c => c.qty) / DetailItem.ProductInfo.packagenum.Value;//按销售情况该商品的总数量	 除以	  拆零数  

                        // Only the first stock row for packageid is read. Further rows with that
                        // product id are not added to it.
                        if (loseStorelist.Where(c => c.productid == DetailItem.ProductInfo.packageid).Count() > 0)
                        {
                            StoreNumsActual = loseStorelist.First(c => c.productid == DetailItem.ProductInfo.packageid).qty / DetailItem.ProductInfo.packagenum.Value;//实际库存数量	该商品的库存数量	除以	拆零数 
                        }
                    }
                    else
                    {
                        //按销售情况商品数量销售商品数量 = 该商品的总数量 （销售单明细中规格1）
                        SaleNumsActual = newdetailList.FindAll(c => c.productid == DetailItem.productid).Sum(c => c.qty);

                        if (loseStorelist.Where(c => c.productid == DetailItem.ProductInfo.packageid).Count() > 0)//判断库存叠加的数量
                        {
                            StoreNumsActual = loseStorelist.First(c => c.productid == DetailItem.ProductInfo.packageid).qty;
                        }
                    }
                }
                else
                {
                    //最后销售的总数量是否要判断颜色和规格
                    if (CommBusiness.GetColorSizeFlag() == "1")
                    {
                        if (DetailItem.ProductInfo.colorsizeflag == null || DetailItem.ProductInfo.colorsizeflag != 0)
                        {
                            SaleNumsActual = newdetailList.FindAll(c => c.productid == DetailItem.productid && c.colorid == DetailItem.colorid && c.sizeid == DetailItem.sizeid).Sum(c => c.qty);

                            if (loseStorelist.Where(c => c.productid == DetailItem.productid && c.colorid == DetailItem.colorid && c.sizeid == DetailItem.sizeid).Count() > 0)
                            {
                                // In every branch only the first matching stock row's qty is used;
                                // other matching rows are not summed.
                                StoreNumsActual = loseStorelist.First(c => c.productid == DetailItem.productid && c.colorid == DetailItem.colorid && c.sizeid == DetailItem.sizeid).qty;
                            }
                        }
                        else
                        {
                            // The per-product branch sums all merged entries of the product across
                            // every color and size.
                            SaleNumsActual = newdetailList.FindAll(c => c.productid == DetailItem.productid).Sum(c => c.qty);


                            if (loseStorelist.Where(c => c.productid == DetailItem.productid).Count() > 0)//判断库存叠加的数量
                            {
                                StoreNumsActual = loseStorelist.First(c => c.productid == DetailItem.productid).qty;
                            }

                        }
                    }
                    else
                    {
                        // When color and size checking is off globally, the sold and stocked
                        // totals are compared by product id alone.
                        SaleNumsActual = newdetailList.FindAll(c => c.productid == DetailItem.productid).Sum(c => c.qty);

                        if (loseStorelist.Where(c => c.productid == DetailItem.productid).Count() > 0)//判断库存叠加的数量
                        {
                            StoreNumsActual = loseStorelist.First(c => c.productid == DetailItem.productid).qty;
                        }
                    }
                }

                // Only selling strictly more than the stock found is a shortfall, so equal
                // quantities pass. Each shortfall adds one hint string and one NegativeStockModel
                // holding the product's identity and both totals.
                if (SaleNumsActual > StoreNumsActual)//提示哪些超库存，哪些不超库存
                {
                    hintList.Add("品名:" + DetailItem.productname + "  库存仅剩:" + StoreNumsActual.ToString());
                    NegativeStockModel pp = new NegativeStockModel();
                    pp.ProductName = DetailItem.productname;
                    pp.SaleNums = SaleNumsActual;
                    pp.StoreNums = StoreNumsActual;
                    pp.colorname = DetailItem.colorname;
                    pp.sizename = DetailItem.sizename;
                    pp.sizeid = DetailItem.sizeid;
                    pp.colorid = DetailItem.colorid;
                    pp.productid = DetailItem.productid;
                    pp.barcode = DetailItem.productcode;
                    productNameList.Add(pp);
                }
            }
            // The element order is fixed because CanSaleProduct reads index 0 as the hints and
            // index 1 as the shortfalls.
            retarr = new object[] { hintList, productNameList };

            return new BusunessResult(result, hint_message, retarr);
            #endregion
        }

        /// <summary>
        /// Posts productid to getAllStoreStorage.do and returns per-store stock rows as a
        /// sys_store_Model list. Its parsing and failure behavior match QueryProductBatchStockList.
        /// </summary>
        public BusunessResult QueryStockList(string productid, int sid = 0)
        {
            #region
            bool reuslt = false;
            string reuslt_message = "";
            List<sys_store_Model> BSLlist = new List<sys_store_Model>();

            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("productid", productid);

                String retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/saleproduct/getAllStoreStorage.do", urldic);

                if (!String.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<sys_store_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
            #endregion
        }

        /// <summary>
        /// Queries stock check records for a time range, one page at a time with a fixed limit of
        /// 5000 rows. Both times are sent as "yyyy-MM-dd HH:mm:ss" text, and the type and zerostock
        /// values are forwarded as given.
        /// </summary>
        public BusunessResult QueryStockCheck(DateTime startTime, DateTime endTime, int page, int type,int zerostock)
        {
            #region
            bool reuslt = false;
            string reuslt_message = "";
            queryStockCheckSummaryInfo total = null;
            List<queryStockCheckInfo> BSLlist = new List<queryStockCheckInfo>();

            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("starttime", startTime.ToString("yyyy-MM-dd HH:mm:ss"));
                urldic.Add("endtime", endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                urldic.Add("page", page.ToString());
                urldic.Add("limit", "5000");
                urldic.Add("type", type.ToString());
                urldic.Add("zerostock", zerostock.ToString());

                String retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/newquerystockcheck.do", urldic);

                if (!String.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<queryStockCheckInfo>>(jo["data"].ToString());
                        }
                        // "otherdata" carries the summary object, while "data" carries the detail
                        // rows that are attached to it below.
                        if (jo["otherdata"] != null && !String.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            total = JsonConvert.DeserializeObject<queryStockCheckSummaryInfo>(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            // Data is never null. When the request fails or has no summary, an empty summary is
            // created, and it always holds the detail list, which may be empty.
            if (total == null)
            {
                total = new queryStockCheckSummaryInfo();
            }
            total.detailList = BSLlist;
            return new BusunessResult(reuslt, reuslt_message, total);
            #endregion
        }
        #region
        /// <summary>
        /// Reads stock for the current store (GetSID) and shop (GetSPID) by running SQL through
        /// ClientSynBusiness.Query. Every active product appears, and a product with no stock row
        /// gets qty 0. A blank productid applies no product filter.
        /// </summary>
        public BusunessResult QueryALLStockList(string productid)
        {
            bool reuslt = false;
            string reuslt_message = "";
            List<t_kc_batch_total_Model> BSLlist = new List<t_kc_batch_total_Model>();

            string condstr = "";
            if (!String.IsNullOrWhiteSpace(productid))
            {
                // The input is a comma-separated list. Each id is trimmed, stripped of surrounding
                // single quotes, has inner quotes doubled and is quoted again. For example, "A1,
                // 'B2'" becomes 'A1','B2'.
                string[] ids = productid.Split(',');
                for (int k = 0; k < ids.Length; k++)
                {
                    ids[k] = "'" + ids[k].Trim().Trim('\'').Replace("'", "''") + "'";
                }
                condstr = " and a.productid  in (" + string.Join(",", ids) + ") ";
            }


            // Stock is left-joined for this store and then matched to color and size rows. When no
            // color/size row matches, color and size default to '00' and cscode to the product
            // barcode. Quantities are summed per product and spec, with null counted as 0.
            string queryStorageSql = string.Format(@"SELECT a.productid, isnull(c.colorcode,'00') as colorid, isnull(c.sizecode,'00') as sizeid, isnull(c.cscode,a.barcode) as cscode,SUM (isnull(isnull(b.qty, 0) /1, 0)) qty   FROM t_bi_product a LEFT JOIN t_kc_batch_total b with(nolock) ON a.spid = b.spid and a.productid=b.productid AND b.sid = {0}    left join t_bi_product_colorsize_list c with(nolock) on a.spid = c.spid  AND a.productid = c.productid  AND b.colorid = c.colorcode  AND b.sizeid = c.sizecode         WHERE a.spid = {1}      AND a.status = 1 " + condstr + @"      GROUP BY a.productid,c.colorcode,c.sizecode,c.cscode,a.barcode order by productid", CommBusiness.GetSID(), CommBusiness.GetSPID());

            try
            {
                // Query returns a JSON reply in the same shape as the HTTP endpoints, so it is
                // parsed the same way.
                String retstr = ClientSynBusiness.Query(queryStorageSql);

                if (!String.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
        }
        #endregion

        /// <summary>
        /// Fetches stock for the keys CheckProductStock builds, sent as one JSON array in the
        /// "prolist" field. When sid is blank the current store's id is used.
        /// </summary>
        public BusunessResult QueryBatchStockListBySale(List<QueryStockProductInfo> arrProdInfo, string sid = "")
        {
            #region 
            bool reuslt = false;
            string reuslt_message = "";
            List<t_kc_batch_total_Model> BSLlist = new List<t_kc_batch_total_Model>();

            if (string.IsNullOrWhiteSpace(sid))
            {
                sid = Convert.ToString(CommBusiness.GetSID());
            }

            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();

                string prodlist = JsonConvert.SerializeObject(arrProdInfo);

                urldic.Add("prolist", prodlist);
                urldic.Add("querysid", sid);

                //0：不检查；
                //1：批次+序列号 仅检查负库存 门店比较 （一期）
                //2：批次+序列号 精确查询 门店不比较 （二期） 
                //3  defalut 不检查
                //4  精确查询 门店比较

                int version = CommBusiness.GetCloudVersion();

                // Maps the cloud version to the version the server expects: 2 and 4 send "2", and
                // every other value, including unknown ones, sends "1".
                switch (version)
                {
                    case 0:
                        urldic.Add("version", "1");
                        break;
                    case 1:
                        urldic.Add("version", "1");
                        break;
                    case 2:
                        urldic.Add("version", "2");
                        break;
                    case 3:
                        urldic.Add("version", "1");
                        break;
                    case 4:
                        urldic.Add("version", "2");
                        break;
                    default:
                        urldic.Add("version", "1");
                        break;
                }

                // The result id comes from ClientSynBusiness and is sent with the query so the
                // server can return its newest result.
                urldic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());//最新返回结果
                urldic.Add("queryresulttims", "10");//重试次数

                string retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/saleproduct/proLoseStorage", urldic, 8);
                // The raw reply is written to the log before parsing, even when it is empty.
                Log4NetService.NotesToFile("saleproduct/proLoseStorage返回："+retstr);
                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
            #endregion

        }

        /// <summary>
        /// productid is sent unchanged as "proids". The reply is parsed into batch stock rows
        /// exactly as in QueryProductBatchStockList.
        /// </summary>
        public BusunessResult QueryBatchStockList(string productid, string sid = "")//新加了参数sid;inventory的凭证详情查批次要用到
        {
            #region 
            bool reuslt = false;
            string reuslt_message = "";
            List<t_kc_batch_total_Model> BSLlist = new List<t_kc_batch_total_Model>();

            if (string.IsNullOrWhiteSpace(sid))//未传门店编号时取当前门店
            {
                sid = Convert.ToString(CommBusiness.GetSID());
            }
            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();

                urldic.Add("proids", productid);
                urldic.Add("querysid", sid);

                string retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/saleproduct/getProStorage.do", urldic, 8);

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
            #endregion
        }
        /// <summary>
        /// Returns a single decimal stock value for productid, or 0 when nothing usable comes back.
        /// A failed reply leaves the message empty, because retmsg is not read here.
        /// </summary>
        public BusunessResult GetServerItemStock(string productid)
        {
            bool reuslt = false;
            string reuslt_message = "";
            decimal curStock = 0;
            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();

                urldic.Add("productid", productid);

                string retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/data/itemstock.do", urldic);

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Success is set before this conversion. If "data" is not numeric,
                            // Convert throws and the result has Success true, the exception
                            // message and stock 0.
                            curStock = Convert.ToDecimal(jo["data"].ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, curStock);
        }

        /// <summary>
        /// Asks detectionStockQty to check serial numbers for a bill. snitems is sent as JSON text,
        /// and outtype is added only when billtypename is "kctz" and billtype is "4".
        /// </summary>
        public BusunessResult CheckSerialNo(CheckSerialNoModel serialNoModel)
        {
            bool reuslt = false;
            string reuslt_message = "";
            List<CheckSerialNoReuslt> checkResult = null;


            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("bsid", serialNoModel.bsid);
                urldic.Add("billtypename", serialNoModel.billtypename);
                urldic.Add("billtype", serialNoModel.billtype.ToString());
                urldic.Add("snitems", JsonConvert.SerializeObject(serialNoModel.snitems));
                if (serialNoModel.billtypename == "kctz" && serialNoModel.billtype == "4")//库存调整出库需要传出库类型
                {
                    urldic.Add("outtype", serialNoModel.outtype.ToString());
                }

                string retstr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/snitem/detectionStockQty", urldic);

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            //数据解析
                            checkResult = JsonConvert.DeserializeObject<List<CheckSerialNoReuslt>>(jo["data"].ToString());
                        }
                        else
                        {
                            // A successful reply with no data gives Success true, null Data and
                            // the server's retmsg as the message. A failed reply leaves the
                            // message empty.
                            reuslt_message = jo["retmsg"].ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, checkResult);
        }

        /// <summary>
        /// 获取库存序列号列表接口
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="productid"></param>
        /// <param name="serialno"></param>
        /// <returns></returns>
        public BusunessResult GetSerialNoList(int bsid, string productid, string serialno = null, bool showloading = false)
        {
            // Lists available serial numbers for a store and product, optionally filtered by
            // serialno, which may be null. When showloading is true, the loading variant of the
            // request shows a waiting text while it runs.
            bool reuslt = false;
            string reuslt_message = "";
            List<serialNoModel> BSLlist = new List<serialNoModel>();

            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("bsid", bsid.ToString());
                urldic.Add("productid", productid);
                urldic.Add("serialno", serialno);

                string url = Constants.SERVER_URL + "/snitem/availableSn.do";
                string retstr = "";
                if (showloading)
                {
                    retstr = ClientSynBusiness.ZMHttpRequestLoading(url, urldic, "批次查询中，请稍后......");
                }else
                {
                    retstr = ClientSynBusiness.ZMHttpRequest(url, urldic);
                }
                
                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        reuslt = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<serialNoModel>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
        }
        /// <summary>
        /// 检查可退回的此序列号
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="productid"></param>
        /// <param name="serialno"></param>
        /// <returns></returns>
        public BusunessResult CheckReturnSerialNo(int bsid, string productid, string serialno)
        {
            // Success is true only when the server succeeds and "data" converts to 1. Any other
            // value returns retmsg, and blank data gives false with an empty message. Data is
            // always an empty list.
            bool reuslt = false;
            string reuslt_message = "";
            List<serialNoModel> BSLlist = new List<serialNoModel>();

            try
            {
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("bsid", bsid.ToString());
                urldic.Add("productid", productid);
                urldic.Add("serialno", serialno);

                string retstr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/snitem/returnableSn.do", urldic, "验证序列号能否退回中，请耐心等待......");

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Convert.ToInt16 throws on a non-numeric value, and the catch then
                            // reports that exception's message.
                            if (Convert.ToInt16(jo["data"]) == 1)
                            {
                                reuslt = true;
                            }
                            else
                            {
                                reuslt_message = jo["retmsg"].ToString();
                            }

                        }
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
        }
        /// <summary>
        /// 当前库存检查接口，入库，出库，销售，退货
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="billtypename"></param>
        /// <param name="billtype"></param>
        /// <param name="snitems"></param>
        /// <returns></returns>
        public BusunessResult DetectSerialNo(int bsid, string billtypename, string billtype, string snitems)
        {
            // Success means the server found nothing to report: "data" is blank or an empty list.
            // A non-empty list returns Success false with the entries as Data and an empty
            // message, so callers must read Data to learn what was reported.
            bool reuslt = false;
            string reuslt_message = "";
            List<serialNoModel> BSLlist = null;

            try
            {
                //获取获取序列号信息列表
                Dictionary<string, string> urldic = new Dictionary<string, string>();
                urldic.Add("bsid", bsid.ToString());
                urldic.Add("billtypename", billtypename);
                urldic.Add("billtype", billtype);
                urldic.Add("snitems", snitems);

                string retstr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/snitem/detectionStockQty.do", urldic, "序列号检查中，请耐心等待......");

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        if (jo["data"] == null || String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            //没有消息说明可以执行后续操作
                            reuslt = true;
                        }
                        else
                        {
                            BSLlist = JsonConvert.DeserializeObject<List<serialNoModel>>(jo["data"].ToString());
                            if (BSLlist != null && BSLlist.Count == 0)
                            {
                                //空列表说明可以执行后续操作
                                reuslt = true;
                            }
                        }
                        
                    }
                    else
                    {
                        reuslt_message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                reuslt_message = ex.Message;
            }
            return new BusunessResult(reuslt, reuslt_message, BSLlist);
        }

        /// <summary>
        /// 获取库存上下限商品列表
        /// </summary>
        /// <param name="warnflag">预警标志 1：库存下限 2：库存上限</param>
        /// <param name="cond">查询条件 默认为空</param>
        /// <param name="typeid">商品分类</param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BusunessResult GetProStockLowerUpperWarnList(int warnflag, string cond, 
            string typeid,  
            int currentPage, int pageSize)
        {
            // Returns object[] { total count, rows } for one page of products past a stock limit.
            // Results are always sorted by barcode ascending, and cond and typeid are forwarded as
            // given.
            bool result = false;
            string reslult_message = "";
            List<GetProStockUpperLowerWarnModel> stocklist = new List<GetProStockUpperLowerWarnModel>();
            int totalnum = 0;
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("warnflag", warnflag.ToString());
                dic.Add("page", currentPage.ToString());
                dic.Add("pagesize", pageSize.ToString());
                dic.Add("cond", cond);
                dic.Add("field", "barcode");
                dic.Add("type", "asc");
                dic.Add("typeid", typeid);

                string url = Constants.SERVER_URL + "/saleproduct/getProStockWarnList";
                string retstr = ClientSynBusiness.ZMHttpRequestLoading(url, dic);

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        result = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // "data" is a page object, re-parsed so its "list" and "total" members
                            // can be read separately.
                            var objpage = (JObject)JsonConvert.DeserializeObject(jo["data"].ToString(), ClientSynBusiness.JsonSeriSetting);//JObject要素
                            if(objpage["list"] != null && !String.IsNullOrWhiteSpace(objpage["list"].ToString()))
                            {
                                stocklist = JsonConvert.DeserializeObject<List<GetProStockUpperLowerWarnModel>>(objpage["list"].ToString());
                            }
                            if (objpage["total"] != null && !String.IsNullOrWhiteSpace(objpage["total"].ToString()))
                            {
                                totalnum = Convert.ToInt32(objpage["total"]);
                            }
                        }
                    }
                    else
                    {
                        //查询失败
                        reslult_message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                reslult_message = ex.Message;
            }
            // The element order is fixed: callers read the total at index 0 and the rows at index
            // 1. Both keep their defaults, 0 and an empty list, when the request fails.
            return new BusunessResult(result, reslult_message, new object[] { totalnum, stocklist });
        }

        /// <summary>
        /// Posts an empty form to getProductList through the loading request. The result carries
        /// only the success flag and the message, with no data.
        /// </summary>
        public BusunessResult GetProductStockSellPrice(string productids, string sid)
        {
            bool result = false;
            string errmsg = "";
            try
            {
                Dictionary<string, string> jpost = new Dictionary<string, string>();
                string retstr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/saleproduct/getProductList", jpost);

                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        result = true;

                        if (jo["data"] != null && !String.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            var objo = (JObject)JsonConvert.DeserializeObject(jo["data"].ToString(), ClientSynBusiness.JsonSeriSetting);//JObject要素
                        }
                    }
                    else
                    {
                        errmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                errmsg = e.Message;
            }
            return new BusunessResult(result, errmsg);
        }

    }
}
