/*
 * Reads product, supplier, category, colour and size rows for label printing. It builds SQL text
 * and hands it to DbHelper, then fills each returned DataGridProdutList with strings ready to
 * print. Each label lookup first turns CommBusiness.PrintInfo.DefaultBarcodePrintingKey into the
 * column that feeds printProductcode, then appends filters whose text passes through EscapeSql or
 * ToSqlList. After the query it derives dates, half prices, a discount rate, split price parts, a
 * supplier code and a trace link for each row. Supplier codes come from GetSupplierList, called
 * either once per call as a lookup list or once per row. GetLabelProductListCount uses the same
 * joins and filters as GetLabelProductPagingList and GetLabelProductList, so its count covers the
 * same rows they return.
 */
namespace ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness
{
    using Models;
    using Models.DBModels;
    using Models.LabelModel;
    using SeviceLayer;
    using SeviceLayer.DbService;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows;

    /// <summary>
    /// The class holds no fields; every method reads CommBusiness settings at call time, so a
    /// change to the print settings takes effect on the next query without any reset.
    /// </summary>
    public class LabelPrintBusiness : ComBusinessLayer.IBaseBusiness.LabelPrintManageBisoness.ILabelPrintBusiness
    {
        #region 查询品牌
        /// <summary>
        /// Returns the category rows of one chain id, mapping name, typeid and code onto Name, Id
        /// and Code; spid is a long, so it goes into the SQL as plain digits.
        /// </summary>
        public List<Category> GetCategories(long spid)
        {
            return DbHelper.ExecuteList<Category>($"select name as Name,typeid as Id,code as Code from [t_bi_type] where  spid ={spid}");
        }
        #endregion

        #region 获取供应商
        /// <summary>
        /// Returns active suppliers of the chain in CommBusiness.systemParam.spid that are not
        /// stopped, narrowed to one supid when supid is not blank. A null or blank supid returns
        /// every supplier the store may see; the list methods use that to fetch one lookup list per
        /// call, while the single-row paths pass a vendorid and read only the first hit.
        /// </summary>
        public List<t_supplier_info_Model> GetSupplierList(string supid)
        {
            string strSql = "";
            if (!string.IsNullOrWhiteSpace(supid))
            {
                 // The supid has its quotes doubled before it is wrapped in quotes, e.g. O'K
                 // becomes O''K.
                 strSql = string.Format("select * from t_supplier_info where status=1 and spid={0} and stopflag = 0 and supid = '{1}' ", CommBusiness.systemParam.spid, EscapeSql(supid));
            }
            else
            {
                strSql = string.Format("select * from t_supplier_info where status=1 and spid={0} and stopflag = 0 ", CommBusiness.systemParam.spid);
            }
            // With the store's supflag at 0, only suppliers of the current store (GetSID) are
            // returned. Any other value widens the set to suppliers of every active, non-stopped
            // store in the chain whose supflag is 1 or null, because ifnull(supflag,1) treats a
            // null flag as 1.
            if(CommBusiness.systemParam.StoreInfo.supflag == 0)
            {
                strSql += " and sid = " + CommBusiness.GetSID().ToString();
            }
            else
            {
                strSql += " and sid in (SELECT id FROM sys_store where spid = " + CommBusiness.GetSPID().ToString() + " and ifnull(supflag,1) = 1 and stopflag = 0 and status = 1)";
            }
            return DbHelper.ExecuteList<t_supplier_info_Model>(strSql);
        }
        #endregion

        #region 获取商品数据
        /// <summary>
        /// 获取商品数据
        /// </summary>
        /// <param name="spid">spid</param>
        /// <returns></returns>
        public List<DataGridProdutList> GetProdutQureyData(long spid, string strfilter)
        {
            // This fallback applies when PrintInfo is null or the key lies outside 0 to 5. The
            // chosen name is pasted into the SQL CASE that yields printProductcode, so it has to
            // be a column expression the query can reach through its aliases.
            string getFields = "barcode";       // 选择Barcode的字段

            // 按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                // Key mapping: 0 product barcode, 1 product code, 2 the comma-separated extra
                // codes, 3 and 4 the colour-size codes, 5 the size code. Key 2 also triggers the
                // per-row choice of one code further down.
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    case 2: getFields = "a.barcodemore"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    case 5: getFields = "b.sizecode"; break;
                }
            }
            

            
            //////////////数据库查询版本
            int cloudVersion = CommBusiness.GetCloudVersion();

            // The query returns one row per product and colour-size pair, and the left joins keep
            // products that have no colour-size rows. promotionprice is the stored price only
            // while local time lies between the begin and end times, otherwise 0.00. When the
            // chosen code column is empty or NULL, printProductcode falls back to a.barcode,
            // because NULL != '' is not true.
            string strProductBarCode = string.Empty;
            strProductBarCode = string.Format("select a.createtime,a.shelves,b.sizecode as sizeid,b.colorcode as colorid,a.itemtype,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue, b.cscodeother,case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice,a.pricetype,  c.name as colorname,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3, a.validday,  c.name as colorname,d.name as sizename,a.id as Id,a.code,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.name as productname,a.unit as productunit,a.sellprice as sellprice,a.size as productsize"
                     + " from t_bi_product a  left join t_bi_product_colorsize_list b "
                     + " on a.productid = b.productid "
                     + " left join t_bi_color c on b.colorcode = c.code "
                     + " left join t_bi_size d on b.sizecode = d.code ", getFields);
            // QueryBarCodeType 0 matches a substring with LIKE over name, barcode, code, extra
            // codes and help code; any other value requires an exact match on one of them. Both
            // variants order by code lengths, so for the filter 123 the barcode 123 comes before
            // 12345, and both keep at most 50 rows.
            if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
            {
                strProductBarCode +=
                    string.Format(
                        "  where a.spid={0} and a.status=1  and   itemstatus != 2 and (a.name like '%{1}%' or a.barcode like '%{1}%' or a.code like '%{1}%' or a.barcodemore like '%{1}%' or a.helpcode like '%{1}%' ) order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name)  limit 50",
                        spid, EscapeSql(strfilter));
            }
            else
            {
                strProductBarCode +=
                    string.Format(
                        " where a.spid={0} and a.status=1  and   itemstatus != 2  and (a.name = '{1}' or a.barcode='{1}' or a.code='{1}' or a.barcodemore='{1}' or a.helpcode='{1}' ) order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name)  limit 50",
                        spid, EscapeSql(strfilter));
            }
            List<DataGridProdutList> dataGrid = DbHelper.ExecuteList<DataGridProdutList>(strProductBarCode);

            // Cloud versions 2 and 4 skip this step. For other versions, if any first-pass row has
            // itemtype 7, the search runs again for itemtype 7 only, with t_bi_product_size (ptype
            // 7) joined so that pricing type, sell price and size can come from that table.
            if (dataGrid != null && cloudVersion != 2 && cloudVersion != 4)
            {
                #region 查品种商品
                // Where never returns null; Count() walks the filtered rows once to see whether
                // any itemtype 7 product was found.
                var listPatternProduct = dataGrid.Where(i => i.itemtype == "7");
                if (listPatternProduct != null && listPatternProduct.Count() > 0)
                {
                    // Sell price takes e.sellprice when it is non-zero and a.sellprice otherwise.
                    // For example, e 9.90 with a 12.00 gives 9.90, while e 0 or null gives 12.00,
                    // since a null comparison is not true. pricetype and productsize fall back to
                    // the product's own columns when e is null.
                    strProductBarCode = string.Format("select  a.createtime, a.shelves,b.sizecode as sizeid,b.colorcode as colorid,a.itemtype,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue, b.cscodeother,case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice,ifnull(e.pricingtype,a.pricetype) as pricetype,  c.name as colorname,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3, a.validday,  c.name as colorname,d.name as sizename,a.id as Id,a.code,a.barcode as productcode,case when {0}!=''  then {0}  else a.barcode end as printProductcode ,a.name as productname,a.unit as productunit,   case when e.sellprice!=0 then  cast(e.sellprice as float)  else cast(a.sellprice as float) end as sellprice,ifnull(e.sizename,a.size) as productsize from t_bi_product a  " +
                                              " left  join t_bi_product_colorsize_list b " +
                                              " on a.productid = b.productid " +
                                              " left  join t_bi_color c on b.colorcode = c.code " +
                                              " left  join t_bi_size d on b.sizecode = d.code " +
                                              " left  join t_bi_product_size e on a.productid=e.productid and e.ptype=7 ", getFields);
                    // Same LIKE-or-exact choice as the first pass, with itemtype=7 added so only
                    // those products are read again.
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        strProductBarCode +=
                        string.Format(
                            " where a.itemtype=7 and  a.spid={0} and a.status=1  and  itemstatus != 2 and (a.name like '%{1}%' or a.barcode like '%{1}%' or a.code like '%{1}%' or a.barcodemore like '%{1}%' or a.helpcode like '%{1}%' ) order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name)  limit 50",
                            spid, EscapeSql(strfilter));
                    }
                    else
                    {
                        strProductBarCode +=
                       string.Format(
                           " where a.itemtype=7 and a.spid={0} and a.status=1  and   itemstatus != 2 and (a.name = '{1}' or a.barcode='{1}' or a.code='{1}' or a.barcodemore='{1}' or a.helpcode='{1}' ) order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name)  limit 50",
                           spid, EscapeSql(strfilter));
                    }

                    // The second pass has its own limit of 50, independent of the first.
                    List<DataGridProdutList> dataGridPatternProuct = DbHelper.ExecuteList<DataGridProdutList>(strProductBarCode);
                    if (dataGridPatternProuct != null)
                    {
                        // The second-pass rows are added at the end and the first-pass rows stay
                        // in place, so an itemtype 7 match has one entry from each query.
                        dataGrid.AddRange(dataGridPatternProuct);
                    }
                }
                #endregion
            }

            //开始整合数据
            if (dataGrid != null)
            {
                // Every row gets its print fields filled here, and each row also runs its own
                // supplier query through GetSupplierList(vendorid).
                foreach (var item in dataGrid)
                {
                    // baractvalue starts as the product barcode. productdate and prncurrenttime
                    // both take the time of this query, not the time of printing.
                    item.baractvalue = item.productcode;
                    item.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    item.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int validday = 0;
                    // A validday that does not parse as an integer counts as 0, so validdate
                    // equals now; validday 30 gives now plus 30 days, formatted yyyy-MM-dd
                    // HH:mm:ss.
                    int.TryParse(item.validday, out validday);
                    item.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                    decimal Discountrate = 100;
                    decimal sellprice = 1;
                    decimal promotionprice = 0;
                    // TryParse sets its output to 0 when the text does not parse, so the starting
                    // values 1 and 0 never survive. An unreadable sell price is printed as 0.00.
                    decimal.TryParse(item.sellprice, out sellprice);
                    decimal.TryParse(item.promotionprice, out promotionprice);
                    item.sellprice = sellprice.ToString("0.00");
                    // Half the sell price, rounded to two decimals for display, e.g. 12.40 gives
                    // 6.20; both half-price fields get the same value.
                    item.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                    item.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                    //查询并赋供应商code
                    List<t_supplier_info_Model> supplierList = GetSupplierList(item.vendorid);
                    if (supplierList != null && supplierList.Count() > 0)
                    {
                        item.vendorcode = supplierList[0].code;
                    }
                  
                    // The discount rate is the percentage off. It is 0 when no promotion is active
                    // or the sell price is 0, which also avoids dividing by zero.
                    if (promotionprice == 0)
                    {
                        Discountrate = 0;
                    }
                    else if (sellprice == 0)
                    {
                        Discountrate = 0;
                    }
                    else
                    {
                        // Convert.ToInt16 rounds to the nearest integer, with ties going to even.
                        // Sell 12.00 and promotion 9.00 give (1 - 0.75) * 100 = 25, and a
                        // promotion above the sell price gives a negative rate, e.g. sell 10 and
                        // promotion 15 give -50.
                        Discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                    }
                    item.discountrate = Discountrate.ToString();

                    // Splits the price for printing large and small digits: 12.35 gives 12 and
                    // 0.35. Floor rounds down, so -1.20 gives -2 and 0.80.
                    item.prnsellpriceint = Math.Floor(sellprice).ToString();
                    item.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");

                    // 按自定义多码取一个
                    if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 2 && !string.IsNullOrWhiteSpace(item.printProductcode))
                    {
                        if (item.printProductcode.Length <= 1)
                        {
                            // With key 2, printProductcode holds a.barcodemore, a comma-separated
                            // list; a value of one character is treated as no list, and the
                            // product barcode is printed instead.
                            item.printProductcode = item.productcode;
                        }
                        else
                        {
                            // Each entry is compared with the whole filter text. A1,B2,C3 searched
                            // with B2 prints B2, while a partial search such as B matches no entry
                            // and falls back to the product barcode.
                            string[] arrMules = item.printProductcode.Split(',');
                            bool flagMore = false;
                            if (arrMules.Length > 0)
                            {
                                foreach (var moreItem in arrMules)
                                {
                                    if (strfilter == moreItem)
                                    {
                                        item.printProductcode = moreItem;
                                        flagMore = true;
                                    }
                                }
                                // No entry equal to the filter means the barcode is printed, so a
                                // LIKE search that found the row through part of an extra code
                                // still prints the barcode.
                                if (!flagMore)
                                {
                                    item.printProductcode = item.productcode;
                                }
                            }
                            else
                            {
                                item.printProductcode = item.productcode;
                            }
                        }
                    }
                    // The trace link's query value joins the current store id and productid with
                    // an underscore; store 8 and product P100 give 8_P100.
                    item.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + item.productid;
                }
            }
            return dataGrid;
        }
       

      /// <summary>
      /// Returns every product row of a chain whatever its status or itemstatus, with raw columns
      /// mapped onto grid names such as BarCode, SalePrice and VipPrice; no print fields are
      /// derived.
      /// </summary>
      public List<DataGridProdutList> GetProdutBySpid(long spid)
        {
            return DbHelper.ExecuteList<DataGridProdutList>(string.Format("select fabric, id as Id,barcode as BarCode,name as Name,typeid as CategoryId,unit as UnitName,sellprice as SalePrice,mprice1 as VipPrice,size as SizeName from[t_bi_product] where spid={0}", spid));
        }
        #endregion

        #region 条码纸

        /// <summary>
        /// Counts the rows that the paged label list walks through. Because the colour-size or size
        /// table is joined, a product with three matching colour-size rows counts three times, just
        /// as the page query returns three rows for it. A sid of -1 means no store join;
        /// labelVersion 2 or 4 picks the colour-size layout, and any other value picks the ptype 7
        /// size layout.
        /// </summary>
        public int GetLabelProductListCount(string[] arrProductTypeIds, string[] vendorIds, string[] produtBrandNames, string search, int sid, int labelVersion)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT COUNT(a.Id) FROM t_bi_product a ");
            if (labelVersion == 2 || labelVersion == 4)
            {
                // These joins repeat those of the 2/4 page query, so that b.cscode is available to
                // the search filter below.
                sql.Append(@"LEFT JOIN t_bi_product_colorsize_list b ON a.productid = b.productid
                                         LEFT JOIN t_bi_color c ON b.colorcode = c.code
                                         LEFT JOIN t_bi_size d ON b.sizecode = d.code ");
                if (sid != -1)
                {
                    // The page query joins t_bi_product_store too. A left join can repeat rows, so
                    // leaving it out here could make the count differ from the rows on the pages.
                    sql.AppendFormat(@"LEFT JOIN t_bi_product_store e ON a.productid = e.productid AND e.sid = {0} ", sid);
                }
            }
            else
            {
                // Other versions join the t_bi_product_size rows with ptype 7, matching the
                // non-2/4 page queries.
                sql.Append(@"LEFT JOIN t_bi_product_size b ON a.productid=b.productid AND b.ptype=7 ");
                if (sid != -1)
                {
                    sql.AppendFormat("LEFT JOIN t_bi_product_store e ON a.productid = e.productid AND e.sid={0} ", sid);
                }
            }
            // 1 = 1 lets every later filter start with AND without tracking which filter comes
            // first.
            sql.Append(@"WHERE a.status = 1 AND 1 = 1 ");
            //商品类型
            if (arrProductTypeIds != null && arrProductTypeIds.Any())
            {
                // ToSqlList leaves numeric ids bare and quotes the rest, so 3 and A01 give
                // IN(3,'A01').
                sql.AppendFormat(@"AND a.typeid IN({0}) ", ToSqlList(arrProductTypeIds));
            }
            //供应商
            if (vendorIds != null && vendorIds.Any())
            {
                sql.AppendFormat(@"AND a.vendorid IN({0})", ToSqlList(vendorIds));
            }
            //品牌名称
            if (produtBrandNames != null && produtBrandNames.Any() && !produtBrandNames.Contains("'全部品牌'"))
            {
                sql.AppendFormat(@" AND a.brandname IN ({0})", ToSqlList(produtBrandNames));
            }
            //查询
            if (!string.IsNullOrWhiteSpace(search))
            {
                // Versions 2 and 4 also search b.cscode, because only their layout joins
                // t_bi_product_colorsize_list as b.
                if (labelVersion == 2 || labelVersion == 4)
                {
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        sql.AppendFormat(@"AND (b.cscode LIKE '%{0}%' OR a.name LIKE '%{0}%' OR a.barcode LIKE '%{0}%' OR a.code LIKE '%{0}%' OR a.barcodemore LIKE '%{0}%' OR a.helpcode LIKE '%{0}%') ", EscapeSql(search));
                    }
                    else
                    {
                        sql.AppendFormat(@"AND (b.cscode='{0}' OR a.name ='{0}' OR a.barcode='{0}' OR a.code ='{0}' OR a.barcodemore='{0}' OR a.helpcode='{0}') ", EscapeSql(search));
                    }
                }
                else
                {
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        // Same substring-or-exact choice as in GetProdutQureyData, but without
                        // b.cscode, since b is the size table in this layout.
                        sql.Append(string.Format(@"AND (a.name LIKE '%{0}%' OR a.barcode LIKE '%{0}%' OR a.code LIKE '%{0}%' OR a.barcodemore LIKE '%{0}%' OR a.helpcode LIKE '%{0}%') ", EscapeSql(search)));
                    }
                    else
                    {
                        sql.Append(string.Format(@"AND (a.name = '{0}' OR a.barcode = '{0}' OR a.code = '{0}' OR a.barcodemore = '{0}' OR a.helpcode = '{0}') ", EscapeSql(search)));
                    }
                }
            }
            //itemstatus 为2的商品不查询
            sql.Append("AND itemstatus <> 2");
            return Convert.ToInt32(DbHelper.execSqlInt(sql.ToString()));
        }

        /// <summary>
        /// Returns one page of label rows. One of four SELECTs is chosen by labelVersion (2 or 4
        /// for the colour-size layout, otherwise the ptype 7 size layout) and by sid (-1 uses
        /// product prices only). Then come the filters of GetLabelProductListCount, an ORDER BY and
        /// LIMIT/OFFSET, where pageIndex is 1-based: page 3 of size 20 gives LIMIT 20 OFFSET 40.
        /// </summary>
        public List<DataGridProdutList> GetLabelProductPagingList(string[] arrProductTypeIds, string[] vendorIds, string[] produtBrandNames, string searchText, int sid, int labelVersion, string sortColumnName, string sortOrder, int pageIndex, int pageSize)
        {
            // The timing covers building the SQL, the query and post-processing; the total is
            // logged at the end.
            Stopwatch sw = new Stopwatch();

            sw.Start();

            // The SQL is built piecewise in a StringBuilder, and each filter depends on the alias
            // layout chosen below.
            StringBuilder sql = new StringBuilder();
            string getFields = "barcode";//选择Barcode的字段
            //按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    case 2: getFields = "a.barcodemore"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    // Key 5 reads a.sizecode in this method, while GetProdutQureyData and
                    // GetLabelProductList read b.sizecode.
                    case 5: getFields = "a.sizecode"; break;
                }
            }
            //整合SQl语句
            if (labelVersion == 2 || labelVersion == 4)//门店版查全部
            {
                // Without a store, the sell price is the product's own; the store variant joins
                // t_bi_product_store as e and prefers its price.
                if (sid == -1)
                {
                    sql.AppendFormat(@"SELECT
                                           a.createtime AS createtime,
                                           a.shelves,
                                           b.sizecode AS sizeid,
                                           b.colorcode AS colorid,
                                           a.executetag,
                                           a.safetystandards,
                                           a.washingmethod,
                                           a.qualitygrade,
                                           a.pfprice1,
                                           a.pfprice2,
                                           a.pfprice3,
                                           a.psprice,
                                           a.productid,
                                           a.fabric,
                                           a.lining,
                                           a.component,
                                           a.comment,
                                           a.vendorid,
                                           a.promotionbegintime AS promotionbegintime,
                                           a.promotionendtime AS promotionendtime,
                                           IFNULL(b.cscode,a.barcode) AS colorcodevalue,
                                           CASE
                                               WHEN DATETIME('now','localtime') >= a.promotionbegintime AND  DATETIME('now','localtime') <= a.promotionendtime
                                                   THEN CAST(a.promotionprice AS FLOAT)
                                                   ELSE 0.00
                                               END AS promotionprice,
                                           b.cscodeother,
                                           a.size AS productsize,
                                           a.brandname,
                                           a.home,
                                           a.vendorname,
                                           a.typename,
                                           PRINTF('%.2f',a.mprice1) AS mprice1,
                                           a.mprice2,
                                           a.mprice3,
                                           a.pricetype,        
                                           c.name AS colorname,
                                           d.name AS sizename,
                                           a.id AS Id,
                                           a.barcode AS productcode,
                                           CASE
                                               WHEN {0} <> ''
                                                   THEN {0}
                                                   ELSE a.barcode END AS printProductcode,
                                           a.code AS code,
                                           a.name AS productname,
                                           a.unit AS productunit,
                                           a.sellprice AS sellprice,
                                           a.validday AS validday
                                           FROM t_bi_product a 
                                           LEFT JOIN t_bi_product_colorsize_list b ON a.productid = b.productid
                                           LEFT JOIN t_bi_color c ON b.colorcode = c.code
                                           LEFT JOIN t_bi_size d ON b.sizecode = d.code 
                                           WHERE a.status = 1 AND 1 = 1", getFields);
                }
                else
                {
                    // The store price e.sellprice is used unless it is 0 or NULL; e.sellprice 8.50
                    // gives 8.50, while 0 or a missing store row gives a.sellprice. Both are cast
                    // to FLOAT so the later decimal parse sees a number.
                    sql.AppendFormat(@"SELECT
                                           a.createtime AS createtime,
                                           a.shelves,
                                           b.sizecode AS sizeid,
                                           b.colorcode AS colorid,
                                           a.executetag,
                                           a.safetystandards,
                                           a.washingmethod,
                                           a.qualitygrade,
                                           a.pfprice1,
                                           a.pfprice2,
                                           a.pfprice3,
                                           a.psprice,
                                           a.productid,
                                           a.fabric,
                                           a.lining,
                                           a.component,
                                           a.comment,
                                           a.vendorid,
                                           a.promotionbegintime AS promotionbegintime,
                                           a.promotionendtime AS promotionendtime,
                                           IFNULL(b.cscode,a.barcode) AS colorcodevalue,
                                           CASE
                                               WHEN DATETIME('now','localtime') >= a.promotionbegintime AND DATETIME('now','localtime') <= a.promotionendtime
                                                   THEN CAST(a.promotionprice AS FLOAT)
                                                   ELSE 0.00 END AS promotionprice,
                                           b.cscodeother,
                                           a.size AS productsize,
                                           a.brandname,
                                           a.home,
                                           a.vendorname,
                                           a.typename,
                                           PRINTF('%.2f',a.mprice1) AS mprice1,
                                           a.mprice2,
                                           a.mprice3,
                                           a.pricetype, 
                                           c.name AS colorname,
                                           d.name AS sizename,
                                           a.id AS Id,
                                           a.barcode AS productcode,
                                           CASE
                                               WHEN {0} <> ''
                                                   THEN {0}
                                                   ELSE a.barcode END AS printProductcode,
                                           a.code AS code,
                                           a.name AS productname,
                                           a.unit AS productunit,
                                           CASE
                                               WHEN e.sellprice = 0 OR e.sellprice IS NULL
                                                   THEN CAST(a.sellprice AS FLOAT)
                                                   ELSE CAST(e.sellprice AS FLOAT) END AS sellprice,
                                          validday
                                      FROM t_bi_product  a  
                                      LEFT JOIN t_bi_product_colorsize_list b ON a.productid = b.productid
                                      LEFT JOIN t_bi_color c ON b.colorcode = c.code
                                      LEFT JOIN t_bi_size d ON b.sizecode = d.code
                                      LEFT JOIN t_bi_product_store e ON a.productid = e.productid AND e.sid = {1} 
                                      WHERE a.status = 1 and 1 = 1", getFields, sid);
                }
            }
            else//查普通店
            {
                //不分门店
                if (sid == -1)
                {
                    // This layout joins t_bi_product_size as b without selecting any of its
                    // columns, so the join affects how many rows a product yields.
                    sql.AppendFormat(@"SELECT 
                                           a.createtime AS createtime,
                                           a.shelves,
                                           a.itemtype,
                                           a.executetag,
                                           a.safetystandards,
                                           a.washingmethod,
                                           a.qualitygrade,
                                           a.pfprice1,
                                           a.pfprice2,
                                           a.pfprice3,
                                           a.psprice,
                                           a.productid,
                                           a.fabric,
                                           a.lining,
                                           a.component,
                                           a.comment,
                                           a.vendorid,
                                           a.promotionbegintime AS promotionbegintime,
                                           a.promotionendtime AS promotionendtime,
                                           CASE
                                               WHEN DATETIME('now','localtime') >= a.promotionbegintime AND DATETIME('now','localtime') <= a.promotionendtime
                                                   THEN CAST(a.promotionprice as FLOAT)
                                                   ELSE 0.00 END AS promotionprice,
                                           a.size AS productsize,
                                           a.brandname,
                                           a.home,
                                           a.vendorname,
                                           a.typename,
                                           PRINTF('%.2f',a.mprice1) AS mprice1,
                                           a.mprice2,
                                           a.mprice3,
                                           id AS Id,
                                           a.barcode AS productcode,
                                           CASE
                                               WHEN {0} <> '' AND {0} IS NOT NULL
                                               THEN {0}  else a.barcode END AS printProductcode,
                                           a.code AS code,
                                           name AS productname,
                                           unit AS productunit,
                                           a.sellprice AS sellprice,
                                           validday,
                                           a.pricetype
                                       FROM t_bi_product a
                                       LEFT JOIN t_bi_product_size b ON a.productid=b.productid AND b.ptype=7
                                       WHERE a.status=1 AND 1=1", getFields);
                }
                //分门店
                else
                {
                    // The store price wins only when e.sellprice <> 0. A NULL store price makes
                    // that comparison NULL, so a.sellprice is used, with the same result as the
                    // explicit NULL test in the 2/4 store variant.
                    sql.AppendFormat(@"SELECT 
                                           a.createtime AS createtime,
                                           a.shelves,
                                           a.itemtype,
                                           a.executetag,
                                           a.safetystandards,
                                           a.washingmethod,
                                           a.qualitygrade,
                                           a.pfprice1,
                                           a.pfprice2,
                                           a.pfprice3,
                                           a.psprice,
                                           a.productid,
                                           a.fabric,
                                           a.lining,
                                           a.component,
                                           a.comment,
                                           a.vendorid,
                                           a.promotionbegintime AS promotionbegintime,
                                           a.promotionendtime AS promotionendtime,
                                           CASE
                                               WHEN DATETIME('now','localtime') >= a.promotionbegintime AND DATETIME('now','localtime') <= a.promotionendtime
                                                   THEN CAST(a.promotionprice AS FLOAT)
                                                   ELSE 0.00 END AS promotionprice,
                                           a.size AS productsize,
                                           a.brandname,
                                           a.home,
                                           a.vendorname,
                                           a.typename,
                                           PRINTF('%.2f',a.mprice1) AS mprice1,
                                           a.mprice2,
                                           a.mprice3,
                                           a.pricetype,
                                           a.fabric,
                                           a.id AS Id,
                                           a.barcode AS productcode,
                                           CASE
                                               WHEN {0} <> ''
                                                   THEN {0}
                                                   ELSE a.barcode END AS printProductcode,
                                           a.code AS code,
                                           name AS productname,
                                           unit AS productunit,
                                           CASE
                                               WHEN e.sellprice <> 0
                                                   THEN CAST(e.sellprice AS float)
                                                   ELSE CAST(a.sellprice AS float) END AS sellprice,
                                           validday
                                       FROM t_bi_product a
                                       LEFT JOIN t_bi_product_store e ON a.productid=e.productid AND e.sid={1}
                                       LEFT JOIN t_bi_product_size b ON a.productid=b.productid AND b.ptype=7
                                       WHERE a.status=1 AND 1 = 1", getFields, sid);
                }
            }

            //商品类型
            if (arrProductTypeIds != null && arrProductTypeIds.Any())
            {
                // These filters mirror GetLabelProductListCount, and a change here needs the same
                // change there or the page count stops matching the rows.
                sql.AppendFormat(@" and  a.typeid in({0})", ToSqlList(arrProductTypeIds));
            }
            //供应商
            if (vendorIds != null && vendorIds.Any())
            {
                sql.AppendFormat(@" and a.vendorid in({0})", ToSqlList(vendorIds));
            }
            // 品牌名称
            if (produtBrandNames != null && produtBrandNames.Any() && !produtBrandNames.Contains("'全部品牌'"))
            {
                sql.AppendFormat(@" and a.brandname in({0})", ToSqlList(produtBrandNames));
            }
            //查询
            if (!string.IsNullOrWhiteSpace(searchText))
            {
                if (labelVersion == 2 || labelVersion == 4)
                {
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        // Versions 2 and 4 add b.cscode to the searched columns; the other layouts
                        // search product columns only.
                        sql.AppendFormat(@" AND (b.cscode like '%{0}%' OR a.name LIKE '%{0}%' OR a.barcode LIKE '%{0}%' OR a.code LIKE '%{0}%' OR a.barcodemore LIKE '%{0}%' OR a.helpcode LIKE '%{0}%')", EscapeSql(searchText));
                    }
                    else
                    {
                        sql.AppendFormat(@" AND (b.cscode='{0}' OR a.name ='{0}' OR a.barcode='{0}' OR a.code ='{0}' OR a.barcodemore='{0}' or a.helpcode='{0}')", EscapeSql(searchText));
                    }
                }
                else
                {
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        sql.AppendFormat(@" AND (a.name LIKE '%{0}%' OR a.barcode LIKE '%{0}%' OR a.code LIKE '%{0}%' OR a.barcodemore LIKE '%{0}%' OR a.helpcode LIKE '%{0}%')", EscapeSql(searchText));
                    }
                    else
                    {
                        sql.AppendFormat(@" AND (a.name = '{0}' OR a.barcode='{0}' OR a.code='{0}' OR a.barcodemore='{0}' OR a.helpcode='{0}')", EscapeSql(searchText));
                    }
                }

            }
            //itemstatus 为2的商品不查询
            sql.Append(@" and  itemstatus <> 2 ");
            //排序
            if (!string.IsNullOrWhiteSpace(sortColumnName) && IsSafeSortColumn(sortColumnName))
            {
                // The sort column is pasted into ORDER BY, so it is used only after
                // IsSafeSortColumn accepts it; otherwise the default length ordering applies. Grid
                // names are mapped to SQL names: validdate is computed after the query, so sorting
                // uses validday, and specialPrice sorts on promotionprice.
                var _sortColumnName = sortColumnName;
                if (_sortColumnName.Equals("validdate"))
                    _sortColumnName = "validday";
                else if (_sortColumnName.Equals("specialPrice"))
                    _sortColumnName = "promotionprice";
                var _sortOrder = sortOrder;
                // Any order other than asc or desc (compared case-insensitively) becomes asc, and
                // an accepted value keeps its casing, so DESC stays DESC.
                if (string.IsNullOrWhiteSpace(_sortOrder)
                    || (!string.IsNullOrWhiteSpace(_sortOrder)
                        && !_sortOrder.ToLower().Equals("desc")
                        && !_sortOrder.ToLower().Equals("asc")))
                    _sortOrder = "asc";
                // The itemstatus filter above ends with a space, which keeps ORDER BY apart from
                // it in the SQL text.
                sql.AppendFormat("ORDER BY {0} {1} ", _sortColumnName, _sortOrder);
            }
            else
            {
                // The default order puts shorter barcodes first, then shorter codes, help codes
                // and names.
                sql.Append("ORDER BY LENGTH(a.barcode),LENGTH(a.code),LENGTH(a.helpcode),LENGTH(barcode),LENGTH(a.name) ");
            }
            //分页
            sql.AppendFormat("LIMIT {0} Offset {1} ", pageSize, (pageIndex - 1) * pageSize);

            //开始查询
            var dataGrid = DbHelper.ExecuteList<DataGridProdutList>(sql.ToString());
            // A single supplier query per call replaces one per row. The empty supid returns every
            // supplier visible to the store, and each row then picks the entry whose supid equals
            // its vendorid.
            var supplierList = GetSupplierList("");//缓存供应商
            if (dataGrid != null)
            {
                foreach (var detailitem in dataGrid)
                {
                    // Print fields are derived here as in GetProdutQureyData, plus the
                    // promotion-time handling below.
                    detailitem.baractvalue = detailitem.productcode;
                    detailitem.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    detailitem.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int validday = 0;
                    int.TryParse(detailitem.validday, out validday);
                    // A validday of 7 gives a validdate seven days after the query; a missing or
                    // non-numeric validday gives the query time itself.
                    detailitem.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                    decimal discountrate = 100;
                    decimal sellprice = 1;
                    decimal promotionprice = 0;
                    decimal.TryParse(detailitem.sellprice, out sellprice);
                    decimal.TryParse(detailitem.promotionprice, out promotionprice);
                    detailitem.sellprice = sellprice.ToString("0.00");
                    // Half the parsed sell price with two decimals, e.g. 9.00 gives 4.50.
                    detailitem.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                    detailitem.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                    //赋供应商code
                    if (supplierList != null && supplierList.Where(c => c.supid == detailitem.vendorid).Count() > 0)
                    {
                        // FirstOrDefault takes the first match when several suppliers share the
                        // supid; a vendorid with no match leaves vendorcode as the query returned
                        // it.
                        detailitem.vendorcode = supplierList.Where(c => c.supid == detailitem.vendorid)?.FirstOrDefault()?.code;
                    }
                    // The SQL returned 0.00 when no promotion is active, so both promotion times
                    // are blanked and labels show no promotion window.
                    if (promotionprice == 0)
                    {
                        discountrate = 0;
                        detailitem.promotionbegintime = "";
                        detailitem.promotionendtime = "";
                    }
                    else
                    {
                        // An active promotion keeps its times unless the end time has already
                        // passed. An end time that Convert.ToDateTime cannot read throws, the
                        // empty catch swallows it, and both strings stay as they came.
                        try
                        {
                            if (DateTime.Now > Convert.ToDateTime(detailitem.promotionendtime))
                            {
                                detailitem.promotionbegintime = "";
                                detailitem.promotionendtime = "";
                            }

                        }
                        catch
                        {

                        }
                        // A zero sell price with an active promotion gives a rate of 0 instead of
                        // dividing by zero.
                        if (sellprice == 0)
                        {
                            discountrate = 0;
                        }
                        else
                        {
                            // Sell 20.00 and promotion 15.00 give (1 - 0.75) * 100 = 25.
                            discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                        }

                    }

                    detailitem.discountrate = discountrate.ToString();
                    // Both parts come from the parsed decimal, so a sell price text of 7 prints 7
                    // and 0.00.
                    detailitem.prnsellpriceint = Math.Floor(sellprice).ToString();
                    detailitem.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                    // 按自定义多码取一个
                    if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 2 && !string.IsNullOrWhiteSpace(detailitem.printProductcode))
                    {
                        // Same single-code choice as in GetProdutQureyData, compared against
                        // searchText. A null search matches no entry, so the barcode is printed.
                        if (detailitem.printProductcode.Length <= 1)
                        {
                            detailitem.printProductcode = detailitem.productcode;
                        }
                        else
                        {
                            string[] arrMules = detailitem.printProductcode.Split(',');
                            bool flagMore = false;
                            if (arrMules.Length > 0)
                            {
                                foreach (var item in arrMules)
                                {
                                    if (searchText == item)
                                    {
                                        detailitem.printProductcode = item;
                                        flagMore = true;
                                    }
                                }
                                if (!flagMore)
                                {
                                    detailitem.printProductcode = detailitem.productcode;
                                }
                            }
                            else
                            {
                                detailitem.printProductcode = detailitem.productcode;
                            }
                        }
                    }
                    detailitem.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + detailitem.productid;
                }
            }

            // The elapsed milliseconds go to Log4NetService after post-processing, even when the
            // query found nothing.
            sw.Stop();
            Log4NetService.NotesToFile("商品分页查询总共用时：" + sw.ElapsedMilliseconds.ToString() + "毫秒");
            return dataGrid;
        }

        /// <summary>
        /// 获取查询数据
        /// </summary>
        /// <param name="arrProdutTypeIds"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public List<DataGridProdutList> GetLabelProductList(string[] arrProdutTypeIds, string[] vendorIds, string[] produtBrandNames, string search, int sid, int labelVersion)
        {
            //性能日志
            var startTime = DateTime.Now;


            // Uses the same four layouts, filters and per-row processing as
            // GetLabelProductPagingList, but with no paging and no caller-chosen sort: every
            // matching row comes back in the default length order.
            string strSql = string.Empty;
            string getFields = "barcode";//选择Barcode的字段
            //按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    case 2: getFields = "a.barcodemore"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    // Key 5 reads b.sizecode here; in the ptype 7 layout b is t_bi_product_size,
                    // and these queries also select b.sizecode.
                    case 5: getFields = "b.sizecode"; break;
                }
            }
            //整合SQl语句

            //门店商品
            if (labelVersion == 2 || labelVersion == 4)//门店版查全部
            {
                // A sid of -1 reads product prices only; any other sid adds the store's price,
                // which is used unless it is 0 or NULL.
                if (sid == -1)
                {
                    //不加门店id
                    strSql = string.Format(@"select   a.createtime,a.shelves,b.sizecode as sizeid,b.colorcode as colorid,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid," +
                                             @"a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue," +
                                             @"case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice," +
                                            "b.cscodeother,a.size as productsize,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3,a.pricetype," +
                                             @"c.name as colorname  ,d.name as sizename, a.id as Id,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.code,a.name as productname,a.unit as productunit ,a.sellprice,a.validday" +
                                             @" from t_bi_product  a " +
                                             @" left join t_bi_product_colorsize_list b  on a.productid=b.productid" +
                                             @" left join t_bi_color c on b.colorcode=c.code" +
                                             @" left join t_bi_size d on b.sizecode=d.code " +
                                            @" where  a.status=1 and 1=1  ",
                            getFields);
                }
                else
                {
                    //加门店批发价格
                    strSql = string.Format(@"select   a.createtime, a.shelves, b.sizecode as sizeid,b.colorcode as colorid,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid," +
                                             @"a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue," +
                                             @"case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice," +
                                             @"b.cscodeother,a.size as productsize,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3,a.pricetype, " +
                                             @"c.name as colorname ,d.name as sizename,a.id as Id,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.code,a.name as productname,a.unit as productunit ,CASE  when e.sellprice=0 or e.sellprice is null then cast(a.sellprice as float)  ELSE cast(e.sellprice as float)   end as sellprice,validday " +
                                             @" from t_bi_product  a  " +
                                             @" left join t_bi_product_colorsize_list b  on a.productid = b.productid" +
                                             @" left join t_bi_color c on b.colorcode = c.code" +
                                             @" left join t_bi_size d on b.sizecode = d.code " +
                                             @" left join t_bi_product_store e on a.productid=e.productid and e.sid={1} " +
                                             @" where  a.status=1  and 1=1",
                                             getFields, sid);
                }
            }
            else
            {
                //普通商品
                //不加门店id
                if (sid == -1)
                {
                    //经典版
                    strSql = string.Format(@"select b.sizecode, a.createtime,a.shelves,a.itemtype,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime," +
                        @" case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice," +
                        @" a.size as productsize,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3," +
                        @" id as Id,a.barcode as productcode, case when {0}!='' and {0} is not null then {0}  else a.barcode end as printProductcode,a.code,name as productname,unit as productunit ,a.sellprice as sellprice,validday,a.pricetype" +
                        @"  from t_bi_product a " +
                        @"  left join t_bi_product_size b on a.productid=b.productid and b.ptype=7" +
                        @"   where  a.status=1  and 1=1",
                        getFields);
                }
                else
                {
                    // Store variant of the ptype 7 layout: a non-zero e.sellprice wins, and a NULL
                    // or 0 store price falls back to a.sellprice.
                    strSql = string.Format(@"select  b.sizecode,a.createtime,a.shelves,a.itemtype,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime," +
                        @" case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice," +
                        @" a.size as productsize,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3,a.pricetype, " +
                        @" a.fabric,a.id as Id,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.code,name as productname,unit as productunit ," +
                        @"  case when e.sellprice!=0 then  cast(e.sellprice as float)  else cast(a.sellprice as float) end as sellprice,validday " +
                        @"  from t_bi_product a " +
                        @"  left join t_bi_product_size b on a.productid=b.productid and b.ptype=7" +
                        @" left join t_bi_product_store e on a.productid=e.productid and e.sid={1} " +
                        @"   where  a.status=1  and 1=1",
                        getFields, sid);
                }
            }

            //商品类型
            if (arrProdutTypeIds != null && arrProdutTypeIds.Any())
            {
                // These filters match GetLabelProductListCount, so a count taken with the same
                // arguments equals the number of rows returned here.
                strSql += string.Format(@" and  a.typeid in({0})", ToSqlList(arrProdutTypeIds));
            }
            //供应商
            if (vendorIds != null && vendorIds.Any())
            {
                strSql += string.Format(@" and a.vendorid in({0})", ToSqlList(vendorIds));
            }

            // 品牌名称
            if (produtBrandNames != null && produtBrandNames.Any() && !produtBrandNames.Contains("'全部品牌'"))
            {
                strSql += string.Format(@" and a.brandname in({0})", ToSqlList(produtBrandNames));
            }

            //查询
            if (!string.IsNullOrWhiteSpace(search))
            {
                if (labelVersion == 2 || labelVersion == 4)
                {
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        strSql += string.Format(@" and (b.cscode like '%{0}%' or a.name like '%{0}%' or a.barcode like '%{0}%' or a.code like '%{0}%' or a.barcodemore like '%{0}%' or a.helpcode like '%{0}%')", EscapeSql(search));
                    }
                    else
                    {
                        strSql += string.Format(@" and (b.cscode='{0}' or a.name ='{0}' or a.barcode='{0}' or a.code ='{0}' or a.barcodemore='{0}' or a.helpcode='{0}')", EscapeSql(search));
                    }
                }
                else
                {
                    if (CommBusiness.PrintInfo.QueryBarCodeType == 0)
                    {
                        strSql += string.Format(@" and (a.name like '%{0}%' or a.barcode like '%{0}%' or a.code like '%{0}%' or a.barcodemore like '%{0}%' or a.helpcode like '%{0}%')", EscapeSql(search));
                    }
                    else
                    {
                        strSql += string.Format(@" and (a.name= '{0}' or a.barcode='{0}' or a.code='{0}' or a.barcodemore='{0}' or a.helpcode='{0}')", EscapeSql(search));
                    }
                }

            }

            //itemstatus 为2的商品不查询
            strSql += string.Format(@" and  itemstatus != 2 ");


            // No LIMIT is added, so the whole result set is read and processed in one call.
            strSql += "   order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name) ";

            //开始查询
            var dataGrid = DbHelper.ExecuteList<DataGridProdutList>(strSql);
            // The supplier list is loaded once and searched for each row, as in the paged list.
            var supplierList = GetSupplierList("");//缓存供应商
            if (dataGrid != null)
            {
                foreach (var detailitem in dataGrid)
                {
                    detailitem.baractvalue = detailitem.productcode;

                    // Both timestamps use the moment of processing, formatted to the second.
                    detailitem.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    detailitem.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int validday = 0;
                    int.TryParse(detailitem.validday, out validday);
                    // validdate is validday days after now; an empty validday gives now.
                    detailitem.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                    decimal discountrate = 100;
                    decimal sellprice = 1;
                    decimal promotionprice = 0;
                    decimal.TryParse(detailitem.sellprice, out sellprice);
                    decimal.TryParse(detailitem.promotionprice, out promotionprice);
                    detailitem.sellprice = sellprice.ToString("0.00");
                    // Half of the parsed sell price, as in the other list methods.
                    detailitem.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                    detailitem.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                    //赋供应商code
                    if (supplierList != null && supplierList.Where(c => c.supid == detailitem.vendorid).Count() > 0)
                    {
                        detailitem.vendorcode = supplierList.Where(c => c.supid == detailitem.vendorid)?.FirstOrDefault()?.code;
                    }
                    // Promotion times are blanked when no promotion is active or its end time has
                    // passed, in the same way as in the paged list.
                    if (promotionprice == 0)
                    {
                        discountrate = 0;
                        detailitem.promotionbegintime = "";
                        detailitem.promotionendtime = "";
                    }
                    else
                    {
                        try
                        {
                            if (DateTime.Now > Convert.ToDateTime(detailitem.promotionendtime))
                            {
                                detailitem.promotionbegintime = "";
                                detailitem.promotionendtime = "";
                            }

                        }
                        catch
                        {

                        }
                        if (sellprice == 0)
                        {
                            discountrate = 0;
                        }
                        else
                        {
                            // Rounded to an Int16 percentage, ties to even, e.g. a computed 12.5
                            // becomes 12.
                            discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                        }

                    }
                    detailitem.discountrate = discountrate.ToString();
                    detailitem.prnsellpriceint = Math.Floor(sellprice).ToString();
                    detailitem.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                    // 按自定义多码取一个
                    if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 2 && !string.IsNullOrWhiteSpace(detailitem.printProductcode))
                    {
                        if (detailitem.printProductcode.Length <= 1)
                        {
                            detailitem.printProductcode = detailitem.productcode;
                        }
                        else
                        {
                            string[] arrMules = detailitem.printProductcode.Split(',');
                            bool flagMore = false;
                            if (arrMules.Length > 0)
                            {
                                foreach (var item in arrMules)
                                {
                                    // The whole search text is compared with each extra code, so
                                    // only an exact entry is printed and anything else prints the
                                    // product barcode.
                                    if (search == item)
                                    {
                                        detailitem.printProductcode = item;
                                        flagMore = true;
                                    }
                                }
                                if (!flagMore)
                                {
                                    detailitem.printProductcode = detailitem.productcode;
                                }
                            }
                            else
                            {
                                detailitem.printProductcode = detailitem.productcode;
                            }
                        }
                    }
                    // Store id and productid joined by an underscore form the trace link's query
                    // value.
                    detailitem.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + detailitem.productid;
                }
            }

            // Elapsed time since method entry, logged in milliseconds with fractions.
            var CurTime = DateTime.Now;
            TimeSpan ts = CurTime.Subtract(startTime);
            Log4NetService.NotesToFile("总共用时：" + ts.TotalMilliseconds.ToString() + "毫秒");
            return dataGrid;
        }

        /// <summary>
        /// 按id查
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public DataGridProdutList GetLabelProductById(string productid, string sid, string colorid, string sizeid)
        {

            // Fetches one product by productid, optionally narrowed to a colour and a size code,
            // and fills the same print fields as the list methods. There is no multi-code choice
            // and no blanking of promotion times here.
            string strSql = string.Empty;
            string getFields = "barcode";//选择Barcode的字段
            //按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    // In this method key 2 prints a.barcode rather than the extra-code list, and
                    // key 5 reads e.sizecode from t_bi_product_size.
                    case 2: getFields = "a.barcode"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    case 5: getFields = "e.sizecode"; break;
                }
            }
            strSql = string.Format(@"select  a.createtime,a.shelves,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid," +
                                        @"a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue, b.cscodeother," +
                                        @"case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice,a.pricetype," +
                                        @" c.name as colorname,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3, a.validday, " +
                                        @" c.name as colorname  ,d.name as sizename,a.id as Id,a.code,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.name as productname,a.unit as productunit,", getFields);
            // Sell price is taken in this order: the t_bi_product_size (ptype 7) price when it is
            // non-zero, then the store price when it is non-zero, and otherwise a.sellprice. For
            // example, e 0, f 6.00 and a 8.00 give 6.00, while e NULL and f NULL give 8.00. The
            // size name prefers e.sizename over a.size.
            strSql = strSql + string.Format("CASE  when e.sellprice!=0 then cast(e.sellprice as float) when f.sellprice=0 or f.sellprice is null then cast(a.sellprice as float)  ELSE cast(f.sellprice as float)   end as sellprice,ifnull(e.sizename,a.size) as productsize" +
                                            @" from t_bi_product a " +
                                            @" left join t_bi_product_colorsize_list b " +
                                            @" on a.productid = b.productid " +
                                            @" left join t_bi_color c on b.colorcode = c.code " +
                                            @" left join t_bi_size d on b.sizecode = d.code " +
                                            @" left join t_bi_product_size e on a.productid=e.productid and e.ptype=7  left join t_bi_product_store f on a.productid=f.productid and f.sid={0} where  a.status=1  and a.productid='{1}'", sid, EscapeSql(productid));

            // Products with itemstatus 2 are excluded, as in every label lookup except
            // GetLabelProductByMoreCode.
            strSql = strSql + @" and  itemstatus != 2 ";
            // A blank colorid or 00 means no colour filter. 00 is what GetLabelProductByIds
            // reports for a product with no colour-size row, so its ids can be fed back here
            // unchanged.
            if (!string.IsNullOrWhiteSpace(colorid) && !"00".Equals(colorid))
            {
                strSql = strSql + "and b.colorcode='" + EscapeSql(colorid) + "'";
            }

            // The size filter follows the same rule. Both filters test b, so once either is set, a
            // product with no colour-size rows cannot match.
            if (!string.IsNullOrWhiteSpace(sizeid) && !"00".Equals(sizeid))
            {
                strSql = strSql + "and b.sizecode='" + EscapeSql(sizeid) + "'";
            }

            //开始查询
            var labelProdutList = DbHelper.ExecuteObject<DataGridProdutList>(strSql);
            // A null result is returned as is, with no fields derived.
            if (labelProdutList != null)
            {
                // Derivation matches the list methods: barcode copy, timestamps, validdate,
                // two-decimal prices and halves.
                labelProdutList.baractvalue = labelProdutList.productcode;

                labelProdutList.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                labelProdutList.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int validday = 0;
                int.TryParse(labelProdutList.validday, out validday);
                // validday 0 or unreadable gives the current time as validdate.
                labelProdutList.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                decimal discountrate = 100;
                decimal sellprice = 1;
                decimal promotionprice = 0;
                decimal.TryParse(labelProdutList.sellprice, out sellprice);
                decimal.TryParse(labelProdutList.promotionprice, out promotionprice);
                labelProdutList.sellprice = sellprice.ToString("0.00");
                labelProdutList.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                labelProdutList.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                //赋值code
                List<t_supplier_info_Model> supplierList = GetSupplierList(labelProdutList.vendorid);
                if (supplierList != null && supplierList.Count() > 0)
                {
                    labelProdutList.vendorcode = supplierList[0].code;
                }
                // The discount rate is computed as in the list methods, but inactive promotions
                // keep their stored begin and end times here.
                if (promotionprice == 0)
                {
                    discountrate = 0;
                }
                else if (sellprice == 0)
                {
                    discountrate = 0;
                }
                else
                {
                    discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                }
                labelProdutList.discountrate = discountrate.ToString();
                labelProdutList.prnsellpriceint = Math.Floor(sellprice).ToString();
                labelProdutList.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                // The trace link uses the current store id, not the sid parameter of this method.
                labelProdutList.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + labelProdutList.productid;
            }
            return labelProdutList;
        }

        /// <summary>
        /// 按id数组查
        /// </summary>
        /// <param name="arrids"></param>
        /// <returns></returns>
        public List<DataGridProdutList> GetLabelProductByIds(string[] arrids, string sid)
        {
            // Fetches several products, one row per colour-size pair, in the order their ids were
            // given. The store price is used when sid names a store row with a non-zero price.
            string strSql = string.Empty;
            string getFields = "barcode";//选择Barcode的字段
            //按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    // Here key 2 prints a.barcode and key 5 reads b.sizecode from the colour-size
                    // list.
                    case 2: getFields = "a.barcode"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    case 5: getFields = "b.sizecode"; break;
                }
            }
            // Each id is escaped and joined with ',' so that it fits inside the quotes of the IN
            // list, e.g. P1 and P2 give ('P1','P2'). The comma-joined copy is the text searched by
            // INSTR.
            var productids = string.Join("','", arrids.Select(EscapeSql));
            var sortStr = string.Join(",", arrids.Select(EscapeSql));
            // colorid and sizeid become 00 when the product has no colour-size row. INSTR returns
            // each productid's position in the comma-joined id text, e.g. P2,P1 puts P2 at 1 and
            // P1 at 4, so rows come back in input order. Colour and size names are not selected in
            // this query.
            var dataGrid = DbHelper.ExecuteList<DataGridProdutList>(string.Format(@"select  a.createtime,a.shelves,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,
                                        ifnull(b.cscode,a.barcode) as colorcodevalue,ifnull(b.colorcode,'00') as colorid,ifnull(b.sizecode,'00') as sizeid,b.cscodeother as cscodeother,  
                                        case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice,a.pricetype,   
                                        a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3, a.validday  ,a.id as Id,a.code,a.barcode as productcode, CASE when f.sellprice=0 or f.sellprice is null then cast(a.sellprice as float) ELSE cast(f.sellprice as float) end as sellprice,
                                        a.name as productname,a.unit as productunit,a.size as productsize,case when {0}!=''  then {0}  else a.barcode end as printProductcode  from  
                                        t_bi_product a  
                                        left join t_bi_product_colorsize_list b  on a.productid = b.productid 
                                        left join t_bi_product_store f  on a.productid=f.productid and f.sid={1} where  a.status=1 and  itemstatus != 2 and a.productid in ('{2}') ORDER BY INSTR('{3}',a.productid)",
                                        getFields, sid, productids, sortStr));
            // Each row runs its own supplier query, and promotion times are left as stored.
            if (dataGrid != null)
            {
                foreach (var detailitem in dataGrid)
                {
                    detailitem.baractvalue = detailitem.productcode;
                    detailitem.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    detailitem.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int validday = 0;
                    int.TryParse(detailitem.validday, out validday);
                    detailitem.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                    decimal discountrate = 100;
                    decimal sellprice = 1;
                    decimal promotionprice = 0;
                    decimal.TryParse(detailitem.sellprice, out sellprice);
                    decimal.TryParse(detailitem.promotionprice, out promotionprice);
                    detailitem.sellprice = sellprice.ToString("0.00");
                    detailitem.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                    // Half of the parsed sell price, to two decimals.
                    detailitem.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                    //赋值供应商code
                    List<t_supplier_info_Model> supplierList = GetSupplierList(detailitem.vendorid);
                    if (supplierList != null && supplierList.Count() > 0)
                    {
                        // The first supplier returned for this vendorid supplies the code.
                        detailitem.vendorcode = supplierList[0].code;
                    }
                    if (promotionprice == 0)
                    {
                        discountrate = 0;
                    }
                    else if (sellprice == 0)
                    {
                        discountrate = 0;
                    }
                    else
                    {
                        discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                    }
                    // Rate stored as text, e.g. 25 for a quarter off and 0 when there is no active
                    // promotion.
                    detailitem.discountrate = discountrate.ToString();
                    detailitem.prnsellpriceint = Math.Floor(sellprice).ToString();
                    detailitem.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                    detailitem.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + detailitem.productid;
                }
            }
            return dataGrid;
        }

        /// <summary>
        /// 按条码查商品
        /// </summary>
        /// <param name="productBarcode"></param>
        /// <returns></returns>
        public DataGridProdutList GetLabelProductByBarCode(string productBarcode, int sid)
        {
            // Fetches the product whose barcode equals productBarcode exactly. The sell price
            // comes from the sid store row when it is non-zero, and the size name from
            // t_bi_product_size (ptype 7) when present.
            string strSql = string.Empty;
            string getFields = "barcode";//选择Barcode的字段
            //按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    case 2: getFields = "a.barcodemore"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    // Key 5 reads e.sizecode, the t_bi_product_size alias in this query.
                    case 5: getFields = "e.sizecode"; break;
                }
            }
            // desc binds only to the last key, length(a.name); the earlier length keys stay
            // ascending. The cast is applied after choosing between store and product price, e.g.
            // f 0 with a 5.5 gives 5.5.
            strSql = string.Format(@"select   a.createtime,a.shelves,b.sizecode as sizeid,b.colorcode as colorid,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,ifnull(b.cscode,a.barcode) as colorcodevalue," +
                                     @"b.cscodeother,case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice,a.pricetype," +
                                     @" c.name as colorname,a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3, a.validday, " +
                                     @" c.name as colorname  ,d.name as sizename,a.id as Id,a.code,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.name as productname,a.unit as productunit,cast(case when f.sellprice=0 or f.sellprice is null then a.sellprice else f.sellprice end as float)as sellprice,ifnull(e.sizename,a.size) as productsize" +
                                     @" from t_bi_product a " +
                                     @" left join t_bi_product_colorsize_list b" +
                                         @" on a.productid = b.productid " +
                                     @" left join t_bi_color c on b.colorcode = c.code " +
                                     @" left join t_bi_size d on b.sizecode = d.code " +
                                     @" left join t_bi_product_size e on a.productid=e.productid and e.ptype=7 left join t_bi_product_store f on a.productid=f.productid and f.sid={1} where  a.status=1  and a.barcode='{2}'  and   itemstatus != 2 order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name)  desc   ", getFields, sid, EscapeSql(productBarcode));

            //开始查询
            var resultdt = DbHelper.ExecuteObject<DataGridProdutList>(strSql);
            // A null result skips all derivation and is returned as is.
            if (resultdt != null)
            {
                resultdt.baractvalue = resultdt.productcode;

                // Both timestamps take the lookup time.
                resultdt.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                resultdt.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int validday = 0;
                int.TryParse(resultdt.validday, out validday);
                resultdt.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                decimal discountrate = 100;
                decimal sellprice = 1;
                decimal promotionprice = 0;
                decimal.TryParse(resultdt.sellprice, out sellprice);
                decimal.TryParse(resultdt.promotionprice, out promotionprice);
                resultdt.sellprice = sellprice.ToString("0.00");
                resultdt.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                resultdt.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                //赋值供应商code
                List<t_supplier_info_Model> supplierList = GetSupplierList(resultdt.vendorid);
                if (supplierList != null && supplierList.Count() > 0)
                {
                    // The first supplier returned for this vendorid supplies vendorcode.
                    resultdt.vendorcode = supplierList[0].code;
                }
                if (promotionprice == 0)
                {
                    discountrate = 0;
                }
                else if (sellprice == 0)
                {
                    discountrate = 0;
                }
                else
                {
                    // Rounded to an Int16 percentage, e.g. sell 50 and promotion 40 give 20.
                    discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                }
                resultdt.discountrate = discountrate.ToString();
                resultdt.prnsellpriceint = Math.Floor(sellprice).ToString();
                resultdt.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");


                // 按自定义多码取一个
                if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 2 && !string.IsNullOrWhiteSpace(resultdt.printProductcode))
                {
                    // For key 2, a one-character extra-code value is replaced by the product
                    // barcode.
                    if (resultdt.printProductcode.Length <= 1)
                    {
                        resultdt.printProductcode = resultdt.productcode;
                    }
                    else
                    {
                        string[] arrMules = resultdt.printProductcode.Split(',');
                        bool flagMore = false;
                        if (arrMules.Length > 0)
                        {
                            foreach (var item in arrMules)
                            {
                                if (productBarcode == item)
                                {
                                    resultdt.printProductcode = item;
                                    flagMore = true;
                                }
                            }
                            if (!flagMore)
                            {
                                resultdt.printProductcode = resultdt.productcode;
                            }
                        }
                        else
                        {
                            resultdt.printProductcode = resultdt.productcode;
                        }
                    }
                }
                resultdt.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + resultdt.productid;
            }
            // Returns null when no active product with that barcode exists.
            return resultdt;
        }

        /// <summary>
        /// Looks up a product by one of its extra codes in t_bi_product_barcode. The promotion
        /// price counts only inside its date window, as in the other lookups.
        /// </summary>
        public DataGridProdutList GetLabelProductByMoreCode(string moreCode)
        {
            // Only codes listed in t_bi_product_barcode match. Through the left join, a code
            // without a product row has a NULL status, which the status filter excludes. No
            // itemstatus filter and no store price apply in this lookup.
            string getFields = "barcode";//选择Barcode的字段
            //按选择的方式查询
            if (CommBusiness.PrintInfo != null)
            {
                switch (CommBusiness.PrintInfo.DefaultBarcodePrintingKey)
                {
                    case 0: getFields = "a.barcode"; break;
                    case 1: getFields = "a.code"; break;
                    case 2: getFields = "a.barcodemore"; break;
                    case 3: getFields = "b.cscode"; break;
                    case 4: getFields = "b.cscodeother"; break;
                    case 5: getFields = "b.sizecode"; break;
                }
            }
            //不分门店
            string strSql = string.Format(@"select  a.createtime,a.shelves,a.executetag,a.safetystandards,a.washingmethod,a.qualitygrade,a.pfprice1,a.pfprice2,a.pfprice3,a.psprice,a.productid,a.fabric,a.lining,a.component,a.comment, a.vendorid,a.promotionbegintime,a.promotionendtime,  case when datetime('now','localtime') >= a.promotionbegintime and  datetime('now','localtime') <= a.promotionendtime then cast(a.promotionprice as float) else 0.00 end as promotionprice,a.pricetype,  a.brandname,a.home,a.vendorname,a.typename,printf('%.2f',a.mprice1) AS mprice1,a.mprice2,a.mprice3, a.validday,  a.id as Id,a.code,a.barcode as productcode, case when {0}!=''  then {0}  else a.barcode end as printProductcode,a.name as productname,a.unit as productunit,", getFields);
            // The order keys are lengths of the product's codes, and desc applies to the name
            // length alone.
            strSql = strSql + string.Format("a.sellprice  as sellprice,a.size as productsize from t_bi_product_barcode b left join t_bi_product a on a.productid=b.productid where  a.status=1  and  b.code='{0}' order by length(a.barcode),length(a.code),length(a.helpcode),length(barcode),length(a.name)  desc", EscapeSql(moreCode));
            //开始查询
            var resultdt = DbHelper.ExecuteObject<DataGridProdutList>(strSql);
            if (resultdt != null)
            {
                // Derivation matches GetLabelProductById, with no promotion-time blanking and no
                // multi-code choice.
                resultdt.baractvalue = resultdt.productcode;

                resultdt.productdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                resultdt.prncurrenttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int validday = 0;
                int.TryParse(resultdt.validday, out validday);
                resultdt.validdate = DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd HH:mm:ss");
                decimal discountrate = 100;
                decimal sellprice = 1;
                decimal promotionprice = 0;
                decimal.TryParse(resultdt.sellprice, out sellprice);
                decimal.TryParse(resultdt.promotionprice, out promotionprice);
                resultdt.sellprice = sellprice.ToString("0.00");
                resultdt.shijinprice = (sellprice / (decimal)2).ToString("0.00");
                resultdt.shengxianprice = (sellprice / (decimal)2).ToString("0.00");
                //赋值供应商code
                List<t_supplier_info_Model> supplierList = GetSupplierList(resultdt.vendorid);
                if (supplierList != null && supplierList.Count() > 0)
                {
                    resultdt.vendorcode = supplierList[0].code;
                }
                // A promotion price of 0.00 or a zero sell price gives a rate of 0.
                if (promotionprice == 0)
                {
                    discountrate = 0;
                }
                else if (sellprice == 0)
                {
                    discountrate = 0;
                }
                else
                {
                    discountrate = Convert.ToInt16((1 - promotionprice / sellprice) * 100);
                }
                resultdt.discountrate = discountrate.ToString();
                resultdt.prnsellpriceint = Math.Floor(sellprice).ToString();
                resultdt.prnsellpricedot = (sellprice - Math.Floor(sellprice)).ToString("0.00");
                resultdt.sourcecode = @"http://dev.trace.example/TraceSvr/tracesourceproduct?productid=" + CommBusiness.GetSID() + "_" + resultdt.productid;
            }
            // Returns null when the extra code is not found or its product is inactive.
            return resultdt;
        }

        /// <summary>
        /// 获取商品颜色Lsit
        /// </summary>
        /// <returns></returns>
        public List<t_bi_color_Model> GetColorList()
        {
            // Returns every colour row, with no chain or status filter.
            return DbHelper.ExecuteList<t_bi_color_Model>(@"select *from t_bi_color");
        }

        /// <summary>
        /// 获取商品尺寸Lsit
        /// </summary>
        /// <returns></returns>
        public List<t_bi_size_Model> GetSizeList()
        {
            // Returns every size row, with no chain or status filter.
            return DbHelper.ExecuteList<t_bi_size_Model>(@"select *from t_bi_size");
        }

        /// <summary>
        /// 获取商品颜色尺寸
        /// </summary>
        /// <returns></returns>
        public List<t_bi_product_colorsize_list_Model> GetProductColorsizeList()
        {
            // Returns every product colour-size pairing across all products.
            return DbHelper.ExecuteList<t_bi_product_colorsize_list_Model>(@"select *from t_bi_product_colorsize_list");
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. A null stays null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Joins the values as literals for an IN list, e.g. 5, -2, abc and 'x' give
        /// 5,-2,'abc','x'.
        /// </summary>
        private static string ToSqlList(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(ToSqlLiteral));
        }

        /// <summary>
        /// Null or empty input becomes the empty literal ''.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "''";
            }
            // An optional leading minus followed only by ASCII digits stays bare, so -12 and 007
            // pass unchanged. A lone - has no digits left and is quoted as '-'.
            string digits = value.StartsWith("-") ? value.Substring(1) : value;
            if (digits.Length > 0 && digits.All(ch => ch >= '0' && ch <= '9'))
            {
                return value;
            }
            // A value already wrapped in quotes passes through when every inner quote is doubled:
            // 'O''K' is kept as it is. 'O'K' has a lone inner quote, so it is escaped and wrapped
            // again.
            if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\''
                && value.Substring(1, value.Length - 2).Replace("''", "").IndexOf('\'') < 0)
            {
                return value;
            }
            // Everything else is escaped and quoted: abc gives 'abc', and 1.5 gives '1.5' because
            // the dot is not a digit.
            return "'" + EscapeSql(value) + "'";
        }

        /// <summary>
        /// Accepts only letters, digits, underscore and dot, so a.name and validday pass while name
        /// desc fails on its space. char.IsLetterOrDigit also accepts non-ASCII letters, and an
        /// empty string passes All, so the caller checks for blanks first.
        /// </summary>
        private static bool IsSafeSortColumn(string name)
        {
            return name.All(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.');
        }
    }
}
