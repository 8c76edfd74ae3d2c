/*
 * Builds a local queue of product price updates for the scales and answers member, product and
 * scale-time lookups against the local SQLite database. QueryDownLoadQueue first runs
 * AutoGetDownProduct. That method reads the last download time stored for
 * CommBusiness.SerialNumber and fetches the products changed since then, plus promoted products
 * when the parameter is set. It turns them into queue rows and writes them to
 * t_download_queue_info. The query then returns the current sid and spid's unsent rows, oldest
 * operatetime first. UpdateScaleDownloadTime and GetScaleLastDownloadTime share
 * t_download_scales_info keyed by UniqueCode, so a row whose UniqueCode equals
 * CommBusiness.SerialNumber bounds the next product fetch.
 */
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.IBaseBusiness.GARLETORPayBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness.GARLETORPayBusiness
{
    /// <summary> 电子价签下传业务 </summary>
    public class PluDownloadBusiness: IPluDownloadBusiness
    {
        /// <summary>
        /// Both collaborators are created with each instance: productBusiness supplies the changed
        /// and promoted products, and comparmSynBusiness writes the finished queue rows.
        /// </summary>
        public IProductDBBusiness productBusiness = new ProductDBBusiness();
        public ICompareSynBusiness comparmSynBusiness = new CompareSynBusiness();

        /// <summary>
        /// 查询下传队列
        /// </summary>
        /// <returns></returns>
        public List<t_download_queue_info_Model> QueryDownLoadQueue()
        {
            // The queue is refreshed before it is read, so rows added here in the same call come
            // back in the result, since they are written with sendstatus 0.
            AutoGetDownProduct();

            // Rows whose sendstatus is null are left out as well as sent ones, because a
            // comparison with null is not true in SQL.
            return DbHelper.ExecuteList<t_download_queue_info_Model>($"select * from t_download_queue_info where sid={CommBusiness.systemParam.sid.ToString()} and spid={CommBusiness.systemParam.spid.ToString()} and (sendstatus <> 1) order by operatetime ");
        }

        /// <summary>
        /// The queue table and the last-down-time parameter change only when at least one product
        /// is found; otherwise the method just logs a count of zero.
        /// </summary>
        private void AutoGetDownProduct()
        {
            // With no stored row this is a fixed early default date, so the first run asks for
            // every product changed since then.
            DateTime lastDownTime = GetScaleLastDownloadTime(CommBusiness.SerialNumber);
            Log4NetService.NotesToFile($"spid:{CommBusiness.systemParam.spid.ToString()}最后一次下传时间：{lastDownTime.ToString()}");
            var productAllList = new List<t_bi_product_Model>();
            //根据最后一次下传记录时间，查询后台服务器大于这个时间的商品信息
            productAllList = productBusiness.QueryNewModiProduct(lastDownTime);

            var ifRestart = CommBusiness.systemParam.GetPromotionPriceByBill;
            // Promotion prices are merged in only when the parameter is the string "1"; a product
            // both changed and promoted is queued once.
            if (ifRestart == "1")
            {
                var priceList = productBusiness.QueryElecProductByPromtion();
                if (priceList != null && priceList.Count > 0)
                {
                    // The Any check runs against the list as it was before this AddRange, because
                    // ToList materialises the filter first, so a product id repeated inside
                    // priceList itself is added more than once.
                    productAllList.AddRange(priceList.Where(p => !productAllList.Any(c => c.productid == p.productid)).ToList());
                }
            }


            if (productAllList!=null && productAllList.Count() > 0)
            {
                Log4NetService.NotesToFile($"获取到要下传的商品数：{productAllList.Count.ToString()}");

                // Products become queue rows by a JSON round trip: properties whose names match
                // the queue model, such as sellprice, promotionprice and the promotion times,
                // carry over, and the rest are dropped.
                var orjson = JsonConvert.SerializeObject(productAllList);
                List<t_download_queue_info_Model> downQueueList = new List<t_download_queue_info_Model>();
                downQueueList = JsonConvert.DeserializeObject<List<t_download_queue_info_Model>>(orjson).ToList();
                long iCutStep = 1;
                // Ids are the ten-digit timestamp plus a running step: with a timestamp of
                // 1700000000, three products get ids 1700000001, 1700000002 and 1700000003. A
                // run starts above the highest id already in the queue table.
                long curTimeStamp = long.Parse(CommBusiness.GetTenTimestamp());
                var maxQueueId = DbHelper.ExecuteScalar("select max(id) from t_download_queue_info");
                if (maxQueueId != null && maxQueueId != DBNull.Value)
                {
                    // If the stored maximum is ahead of the clock, it becomes the base: with a max
                    // id of 1700000005 and a timestamp of 1700000000, new ids start at 1700000006.
                    curTimeStamp = Math.Max(curTimeStamp, Convert.ToInt64(maxQueueId));
                }
                decimal price;
                price = 0;
                if (downQueueList != null && downQueueList.Count() > 0)
                {
                    foreach (var one in downQueueList)
                    {
                        price = one.sellprice;
                        one.id = curTimeStamp + iCutStep;
                        one.sid = CommBusiness.systemParam.sid;
                        one.spid = CommBusiness.systemParam.spid;
                        one.storename = CommBusiness.systemParam.StoreInfo.name;//门店名称 
                        // The flag value is taken per row to the millisecond, so rows of one run
                        // can differ if the loop crosses a millisecond.
                        one.ssendflagid = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        one.sendstatus = 0;
                        // 如果商品有促销价，当前时间在促销时间范围内并且促销价大于0，默认价格取表的售价
                        if (one.promotionprice > 0)
                        {
                             // Both ends of the promotion window are inclusive.
                             if (DateTime.Now >= one.promotionbegintime && DateTime.Now <= one.promotionendtime)
                            {
                                price = (decimal)one.promotionprice;
                            }
                        }
                        
                        // With sellprice 10 and an active promotionprice 8, the note records
                        // retail 10 and promotion 8; outside the window, or with promotionprice 0,
                        // both figures read 10.
                        one.updaterecinfo = "最新零售价为：" + one.sellprice + ",最新促销价为：" + price;
                        one.operatetime = DateTime.Now;
                        iCutStep = iCutStep + 1;
                    }
                    // The whole batch is written in one call, after every row is filled in.
                    comparmSynBusiness.UpdateALLNotDelete<t_download_queue_info_Model>("t_download_queue_info", downQueueList);
                    //更新所有电子秤的最后一次下价时间
                    DBBusiness.RefreshLastDownTimeParam(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            else
            {
                Log4NetService.NotesToFile($"获取到要下传的商品数：0");
            }
        }

        /// <summary>
        /// 根据会员卡号查询会员
        /// </summary>
        /// <param name="memberCard"></param>
        /// <returns></returns>
        public t_vip_info_Model ScalarQueryVipMember(string memberCard)
        {
            // Single quotes are doubled so the card number stays one SQL string literal; a null
            // card is interpolated as an empty literal.
            return DbHelper.ExecuteObject<t_vip_info_Model>($"select * from  t_vip_info where sid={CommBusiness.systemParam.sid} and spid={CommBusiness.systemParam.spid} and vipno='{memberCard?.Replace("'", "''")}'");
        }

        /// <summary>
        /// 根据手机号码查询会员
        /// </summary>
        /// <param name="memberTen"></param>
        /// <returns></returns>
        public t_vip_info_Model ScalarQueryTen(string memberTen)
        {
            // The same lookup as ScalarQueryVipMember, but it matches the ten column instead of
            // vipno.
            return DbHelper.ExecuteObject<t_vip_info_Model>($"select * from  t_vip_info where sid={CommBusiness.systemParam.sid} and spid={CommBusiness.systemParam.spid} and ten='{memberTen?.Replace("'", "''")}'");
        }

        /// <summary>
        /// 根据条码查询商品数据
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public t_bi_product_Model SelectProductByBarCode(string barcode)
        {
            // Unlike the member lookups, this one has no sid or spid filter, so a product with
            // this barcode matches whatever store it belongs to.
            return DbHelper.ExecuteObject<t_bi_product_Model>($"select *from t_bi_product where barcode='{barcode?.Replace("'", "''")}'");
        }

        /// <summary>
        /// 更新电子秤下载时间
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateScaleDownloadTime(t_download_scales_info model)
        {
            bool issuccess = false;
            // The count chooses between update and insert, which keeps at most one row per
            // UniqueCode created through this method.
            int scount = DbHelper.execSqlInt($"select count(*) from t_download_scales_info where UniqueCode='{model.UniqueCode?.Replace("'", "''")}'");
            if (scount > 0)
            {
                // An existing row only gets its DownloadTime changed; ScalesNo, IpAddress, sid and
                // spid keep their first inserted values.
                string updatesql = "update t_download_scales_info set DownloadTime=@DownloadTime where UniqueCode=@UniqueCode";
                System.Data.SQLite.SQLiteParameter[] updateparameters = new[]
                {
                    new System.Data.SQLite.SQLiteParameter("@DownloadTime",model.DownloadTime),
                    new System.Data.SQLite.SQLiteParameter("@UniqueCode",model.UniqueCode)
                };
                issuccess = DbHelper.ExecuteSql(updatesql, updateparameters);
            }
            else
            {
                string insertsql = "insert into t_download_scales_info (DownloadTime,ScalesNo,IpAddress,UniqueCode,spid,sid)values(@DownloadTime,@ScalesNo,@IpAddress,@UniqueCode,@spid,@sid)";
                System.Data.SQLite.SQLiteParameter[] parameters = new[]
                {
                    new System.Data.SQLite.SQLiteParameter("@DownloadTime",model.DownloadTime),
                    new System.Data.SQLite.SQLiteParameter("@ScalesNo",model.ScalesNo),
                    new System.Data.SQLite.SQLiteParameter("@IpAddress",model.IpAddress),
                    new System.Data.SQLite.SQLiteParameter("@UniqueCode",model.UniqueCode),
                    new System.Data.SQLite.SQLiteParameter("@spid",model.spid),
                    new System.Data.SQLite.SQLiteParameter("@sid",model.sid)
                };
                issuccess = DbHelper.ExecuteSql(insertsql, parameters);
            }
            return issuccess;
        }

        /// <summary>
        /// 获取电子秤最后下载时间
        /// </summary>
        /// <param name="uniqueCode"></param>
        /// <returns></returns>
        public DateTime GetScaleLastDownloadTime(string uniqueCode)
        {
            var value= DbHelper.ExecuteScalar($"select DownloadTime from t_download_scales_info where UniqueCode='{uniqueCode?.Replace("'", "''")}'");
            if (value == null)
            {
                return new DateTime(2010, 1, 1);//无记录时默认2010-01-01
            }
            // The stored text goes through DateTime.Parse, so it must be in a form the current
            // culture accepts, or a FormatException escapes to the caller.
            return DateTime.Parse(value.ToString());
        }
    }
}
