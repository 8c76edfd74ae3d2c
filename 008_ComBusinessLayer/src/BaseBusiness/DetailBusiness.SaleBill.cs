using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 销售明细：手工改价后的计算、打印预览、挂单转单、按商品删除、监控明细、订货数、序列号商品、后台明细
    /// </summary>
    public partial class DetailBusiness : IDetailBusiness
    {
        /// <summary>
        /// 手工价（handrrprice）或手工折扣（handdiscount）定出售价后重算
        /// </summary>
        public t_sale_detail_Model Calculate(t_sale_detail_Model detail)
        {
            if (detail == null)
            {
                return null;
            }
            if (detail.handrrprice > 0)
            {
                detail.rrprice = detail.handrrprice;
            }
            else if (detail.handdiscount > 0 && detail.handdiscount < 100)
            {
                detail.rrprice = Math.Round(detail.sellprice * detail.handdiscount / 100, 2, MidpointRounding.AwayFromZero);
            }
            return DetailCalc(detail);
        }

        /// <summary>
        /// 打印预览：同一商品、同价、同赠送标记的行合并
        /// </summary>
        public List<T> GetPrnPreViewDetailList<T>(string saleid)
        {
            return DbHelper.ExecuteList<T>(@"select saleid, productid, productcode, productname, unit, sellprice, rrprice, presentflag, min(saleno) as saleno,
                total(qty) as qty, total(rramt) as rramt, total(sellamt) as sellamt, total(saleductamt) as saleductamt
                from t_sale_detail where saleid = @saleid group by productid, sellprice, rrprice, presentflag order by min(id)", new { saleid });
        }

        public List<T> GetDetailListByBillNo<T>(string billno)
        {
            return DbHelper.ExecuteList<T>("select d.* from t_sale_detail d inner join t_sale_master m on m.saleid = d.saleid where m.billno = @billno order by d.saleno, d.id", new { billno });
        }

        /// <summary>
        /// 取挂单：挂单的明细转到当前单据
        /// </summary>
        public bool DetailTurnRegister(string NewSaleid, string OldSaleid)
        {
            return DbHelper.ExecuteSql("update t_sale_detail set saleid = @newid, updatetime = @time where saleid = @oldid",
                new[] { new SQLiteParameter("@newid", NewSaleid), new SQLiteParameter("@time", CommBusiness.GetDateTimeNow()), new SQLiteParameter("@oldid", OldSaleid) });
        }

        /// <summary>
        /// 后台单据明细：Data 为明细列表
        /// </summary>
        public BusunessResult GetServerDetailBySaleID(string saleid)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("saleid", saleid ?? "");
            BusunessResult ret = MasterDBBusiness.ServerSaleQuery("/sale/getSaleDetailBySaleID.do", p);
            return new BusunessResult(ret.Success, ret.Message, ret.ArrayData == null ? new List<t_sale_detail_Model>() : ret.ArrayData[1]);
        }

        public decimal GetSaleDetailTotalRRAmt(int spid, int sid, string saleid)
        {
            object amt = DbHelper.ExecuteScalar("select total(rramt) from t_sale_detail where spid = @spid and sid = @sid and saleid = @saleid", new { spid, sid, saleid });
            return amt == null || amt == DBNull.Value ? 0 : Math.Round(Convert.ToDecimal(amt), 2);
        }

        public void DeleteDetailsByProduct(string saleid, string productid)
        {
            DbHelper.ExecuteSql("delete from t_sale_detail where saleid = @saleid and productid = @productid",
                new[] { new SQLiteParameter("@saleid", saleid), new SQLiteParameter("@productid", productid) });
        }

        /// <summary>
        /// 监控记录的商品行（同监控主单的 monitorid）
        /// </summary>
        public bool InsertMonitorDetail(t_sale_monitor_master_Model moniMaster, List<t_sale_detail_Model> detailList)
        {
            if (moniMaster == null || detailList == null || detailList.Count == 0)
            {
                return moniMaster != null;
            }
            long nextid = SaleTableHelper.NextID("t_sale_monitor_detail");
            List<t_sale_monitor_detail_Model> rows = detailList.Where(c => c != null).Select(c => new t_sale_monitor_detail_Model()
            {
                id = nextid++,
                spid = moniMaster.spid,
                sid = moniMaster.sid,
                monitorid = moniMaster.monitorid,
                saleid = moniMaster.saleid,
                productid = c.productid ?? "",
                productcode = c.productcode,
                productname = c.productname,
                qty = c.qty,
                sellprice = c.sellprice,
                rrprice = c.rrprice,
                rramt = c.rramt,
                discount = c.discount
            }).ToList();
            return SaleTableHelper.Replace("t_sale_monitor_detail", rows);
        }

        /// <summary>
        /// 待上传监控记录的商品行，idlist 为逗号分隔的 monitorid
        /// </summary>
        public List<t_sale_monitor_detail_Model> GetUploadMonitorDetail(string idlist)
        {
            string[] ids = (idlist ?? "").Split(',').Select(c => c.Trim().Trim('\'')).Where(c => c != "").ToArray();
            if (ids.Length == 0)
            {
                return new List<t_sale_monitor_detail_Model>();
            }
            Dictionary<string, object> p = new Dictionary<string, object>();
            for (int i = 0; i < ids.Length; i++)
            {
                p.Add("id" + i, ids[i]);
            }
            return DbHelper.ExecuteList<t_sale_monitor_detail_Model>("select * from t_sale_monitor_detail where monitorid in (" + string.Join(",", p.Keys.Select(c => "@" + c)) + ") order by id",
                p);
        }

        /// <summary>
        /// 订货数 = 数量 × 出库换算数（stockoutqty，未设为 1），退货单随数量为负
        /// </summary>
        public void SetDetailOrderQty(t_sale_master_Model master, ref ObservableCollection<t_sale_detail_Model> detailList)
        {
            if (detailList == null)
            {
                return;
            }
            foreach (t_sale_detail_Model item in detailList)
            {
                item.orderqty = item.qty * (item.stockoutqty == 0 ? 1 : item.stockoutqty);
            }
        }

        /// <summary>
        /// 需要校验序列号的商品（snflag 1）的名称，以逗号分隔；没有时为空串
        /// </summary>
        public string GetCheckSNItems(List<t_sale_detail_Model> list)
        {
            return list == null ? "" : string.Join(",", list.Where(c => c != null && c.snflag == 1).Select(c => c.productname));
        }
    }
}
