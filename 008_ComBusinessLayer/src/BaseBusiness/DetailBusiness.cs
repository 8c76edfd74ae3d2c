using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 销售明细（t_sale_detail）
    /// </summary>
    public partial class DetailBusiness : IDetailBusiness
    {
        private const string TableName = "t_sale_detail";

        #region 生成明细
        /// <summary>
        /// 商品转为一行销售明细（数量 1，售价 = 零售价）
        /// </summary>
        public t_sale_detail_Model ProductModelChangeDetail(t_bi_product_Model model)
        {
            if (model == null)
            {
                return null;
            }
            t_sale_detail_Model detail = new t_sale_detail_Model();
            detail.sid = CommBusiness.GetSID();
            detail.spid = CommBusiness.GetSPID();
            detail.productid = model.productid;
            detail.productcode = model.code;
            detail.productno = model.barcode;
            detail.productname = model.name;
            detail.spec = model.size;
            detail.specid = model.specid;
            detail.unit = model.unit;
            detail.typeid = model.typeid;
            detail.typename = model.typename;
            detail.brand = model.brandname;
            detail.supid = model.vendorid;
            detail.cscode = model.cscode;
            detail.colorid = model.selectcolorid;
            detail.colorname = model.selectcolorname;
            detail.sizeid = model.selectsizeid;
            detail.sizename = model.selectsizename;
            detail.pricetype = model.pricetype ?? 0;
            detail.promotionflag = model.promotionflag ?? 0;
            detail.cookflag = model.cookflag;
            detail.labelflag = model.labelflag;
            detail.snflag = model.snflag;
            detail.sellprice = model.sellprice;
            detail.rrprice = model.sellprice;
            detail.mprice = model.mprice1 ?? 0;
            detail.qty = 1;
            detail.discount = 100;
            detail.operid = CommBusiness.GetLoginUserId();
            detail.createtime = CommBusiness.GetDateTimeNow();
            detail.updatetime = detail.createtime;
            detail.newdetailflag = true;
            detail.ProductInfo = model;
            return DetailCalc(detail);
        }

        /// <summary>
        /// 重算：金额 = 数量 × 售价（2 位）；折扣 = 售价 / 零售价 × 100。
        /// 条码带金额的行（iscanproductflag 1）金额取条码金额 prnbarcodeamt。
        /// </summary>
        public t_sale_detail_Model DetailCalc(t_sale_detail_Model Model)
        {
            if (Model == null)
            {
                return null;
            }
            if (Model.iscanproductflag == 1 && Model.prnbarcodeamt != 0)
            {
                Model.rramt = Model.prnbarcodeamt;
            }
            else
            {
                Model.rramt = Math.Round(Model.qty * Model.rrprice, 2, MidpointRounding.AwayFromZero);
            }
            Model.sellamt = Math.Round(Model.qty * Model.sellprice, 2, MidpointRounding.AwayFromZero);
            Model.discount = Model.sellprice == 0 ? 100 : Math.Round(Model.rrprice / Model.sellprice * 100, 2, MidpointRounding.AwayFromZero);
            Model.saleductamt = Model.sellamt - Model.rramt;
            Model.rramt_db = Model.rramt;
            Model.updatetime = CommBusiness.GetDateTimeNow();
            return Model;
        }

        public t_sale_detail_Model NewDetail(t_mall_order_detail_Model orderDetail)
        {
            t_bi_product_Model product = DBBusiness.ProductBusiness.QueryProduct(orderDetail.productid);
            t_sale_detail_Model detail = product != null ? ProductModelChangeDetail(product) : new t_sale_detail_Model()
            {
                sid = CommBusiness.GetSID(),
                spid = CommBusiness.GetSPID(),
                productid = orderDetail.productid,
                productcode = orderDetail.productcode,
                productname = orderDetail.productname,
                typeid = orderDetail.typeid,
                discount = 100,
                createtime = CommBusiness.GetDateTimeNow()
            };
            detail.colorid = orderDetail.colorid;
            detail.colorname = orderDetail.colorname;
            detail.sizeid = orderDetail.sizeid;
            detail.sizename = orderDetail.sizename;
            detail.qty = orderDetail.qty;
            detail.sellprice = orderDetail.sellprice;
            detail.rrprice = orderDetail.price;
            detail.presentflag = orderDetail.freetype == 1 ? 1 : 0;
            detail.memodata = orderDetail.memonames;
            return DetailCalc(detail);
        }

        public t_sale_detail_Model NewDetail(t_takeout_order_master_Model orderMaster, t_takeout_order_detail_Model orderDetail)
        {
            t_bi_product_Model product = DBBusiness.ProductBusiness.GetProductUsedByTakeOut(orderDetail.skucode, orderDetail.name);
            t_sale_detail_Model detail = product != null ? ProductModelChangeDetail(product) : new t_sale_detail_Model()
            {
                sid = CommBusiness.GetSID(),
                spid = CommBusiness.GetSPID(),
                productid = orderDetail.code,
                productcode = orderDetail.code,
                productname = orderDetail.name,
                discount = 100,
                createtime = CommBusiness.GetDateTimeNow()
            };
            detail.qty = orderDetail.qty;
            detail.sellprice = orderDetail.price;
            detail.rrprice = orderDetail.rrprice != 0 ? orderDetail.rrprice : orderDetail.price;
            detail.memodata = orderDetail.property;
            detail.groupname = orderDetail.groupname;
            return DetailCalc(detail);
        }

        /// <summary>
        /// 购物袋商品转为明细，type 记在 bagtype
        /// </summary>
        public t_sale_detail_Model BagToSaleDetail(string bagproductid, string type)
        {
            t_bi_product_Model product = DBBusiness.ProductBusiness.QueryProduct(bagproductid);
            if (product == null)
            {
                return null;
            }
            t_sale_detail_Model detail = ProductModelChangeDetail(product);
            detail.bagtype = type;
            return detail;
        }
        #endregion

        #region 保存、删除
        public bool InsertDetail(t_sale_detail_Model model)
        {
            if (model == null)
            {
                return false;
            }
            return InsertDetail(new ObservableCollection<t_sale_detail_Model>() { model });
        }

        /// <summary>
        /// 保存明细；新行（id 为 0）与 id 属于另一单的行（退货沿用原单明细）取表中最大 id + 1，原单明细不被覆盖
        /// </summary>
        public bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList)
        {
            if (detailList == null)
            {
                return false;
            }
            long nextid = SaleTableHelper.NextID(TableName);
            foreach (t_sale_detail_Model item in detailList)
            {
                object owner = item.id <= 0 ? null : DbHelper.ExecuteScalar("select saleid from t_sale_detail where id = @id", new { id = item.id });
                if (item.id <= 0 || (owner != null && owner != DBNull.Value && owner.ToString() != item.saleid))
                {
                    item.id = nextid++;
                }
                if (item.createtime == DateTime.MinValue)
                {
                    item.createtime = CommBusiness.GetDateTimeNow();
                }
                item.updatetime = CommBusiness.GetDateTimeNow();
            }
            return SaleTableHelper.Replace(TableName, detailList);
        }

        public bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList, t_sale_master_Model master)
        {
            if (detailList == null || master == null)
            {
                return false;
            }
            foreach (t_sale_detail_Model item in detailList)
            {
                item.saleid = master.saleid;
                item.sid = master.sid;
                item.spid = master.spid;
            }
            return InsertDetail(detailList);
        }

        public bool ReplaceDetail(ObservableCollection<t_sale_detail_Model> detailList)
        {
            return InsertDetail(detailList);
        }

        public bool delt_sale_detail(t_sale_detail_Model model)
        {
            if (model == null)
            {
                return false;
            }
            return DbHelper.ExecuteSql("delete from t_sale_detail where id = @id", new[] { new System.Data.SQLite.SQLiteParameter("@id", model.id) });
        }

        public void deltdetails(string saleid)
        {
            DbHelper.ExecuteSql("delete from t_sale_detail where saleid = @saleid", new[] { new System.Data.SQLite.SQLiteParameter("@saleid", saleid) });
        }

        /// <summary>
        /// 会员存货后累加明细的存货数量；每项含 id（明细 id）与 qty
        /// </summary>
        public void UpdateDetailLeaveQty(List<Dictionary<string, string>> list)
        {
            if (list == null)
            {
                return;
            }
            foreach (Dictionary<string, string> item in list)
            {
                string id, qtyText;
                decimal qty;
                if (item.TryGetValue("id", out id) && item.TryGetValue("qty", out qtyText) && decimal.TryParse(qtyText, out qty))
                {
                    DbHelper.ExecuteSql("update t_sale_detail set leaveqty = ifnull(leaveqty,0) + @qty where id = @id",
                        new[] { new System.Data.SQLite.SQLiteParameter("@qty", qty), new System.Data.SQLite.SQLiteParameter("@id", id) });
                }
            }
        }
        #endregion

        #region 查询
        public List<T> GetdetaillistBysaleid<T>(string saleid, int sid = 0)
        {
            string sql = "select * from t_sale_detail where saleid = @saleid" + (sid > 0 ? " and sid = @sid" : "") + " order by saleno, id";
            return DbHelper.ExecuteList<T>(sql, new { saleid, sid });
        }

        private const string JKDDetailSql = @"select b.* from t_sale_detail b inner join t_sale_master a on a.saleid = b.saleid
            where a.status = 1 and a.sid = @sid and a.cashid = @operid and a.billdate >= @logintime and a.billdate <= @logouttime";

        /// <summary>
        /// 交班：本班次收银员已完成单据的明细
        /// </summary>
        public List<t_sale_detail_Model> GetJKDSaleDetailData(t_sale_jkd_Model info)
        {
            return DbHelper.ExecuteList<t_sale_detail_Model>(JKDDetailSql + " order by b.id", JKDParam(info));
        }

        /// <summary>
        /// 交班打印：按商品汇总（total() 总返回浮点数，各行列类型一致，Dapper 才能逐行读出）
        /// </summary>
        public List<t_sale_detail_Model> GetJKDPrintProductData(t_sale_jkd_Model info)
        {
            string sql = @"select b.productid, b.productcode, b.productname, b.typeid, b.typename, b.unit, total(b.qty) as qty, total(b.rramt) as rramt, total(b.sellamt) as sellamt
                from t_sale_detail b inner join t_sale_master a on a.saleid = b.saleid
                where a.status = 1 and a.sid = @sid and a.cashid = @operid and a.billdate >= @logintime and a.billdate <= @logouttime
                group by b.productid, b.productcode, b.productname, b.typeid, b.typename, b.unit order by b.productcode";
            return DbHelper.ExecuteList<t_sale_detail_Model>(sql, JKDParam(info));
        }

        /// <summary>
        /// 交班打印：按类别汇总（金额记入 saleductamt、原价合计记入 rptsellamt，GetTypePrintInfo 按此打印）
        /// </summary>
        public List<t_sale_detail_Model> GetJKDPrintTypeData(t_sale_jkd_Model info)
        {
            string sql = @"select b.typeid, b.typename, total(b.qty) as qty, total(b.rramt) as saleductamt, total(b.sellamt) as rptsellamt
                from t_sale_detail b inner join t_sale_master a on a.saleid = b.saleid
                where a.status = 1 and a.sid = @sid and a.cashid = @operid and a.billdate >= @logintime and a.billdate <= @logouttime
                group by b.typeid, b.typename order by b.typeid";
            return DbHelper.ExecuteList<t_sale_detail_Model>(sql, JKDParam(info));
        }

        private static object JKDParam(t_sale_jkd_Model info)
        {
            return new { sid = info.sid, operid = info.operid, logintime = info.logintime, logouttime = info.logouttime };
        }
        #endregion

        #region 积分
        /// <summary>
        /// 会员单据计算每行积分：可积分支付（pointflag 1）占比 × 行金额；
        /// 商品设了积分（pointflag 1，pointbase > 0）时每 pointbase 元积 point 分，否则 1 元 1 分。赠品不积分。
        /// </summary>
        public void CalcPoint(t_sale_master_Model master, ref ObservableCollection<t_sale_detail_Model> detailList, List<t_sale_payway_Model> payList)
        {
            if (master == null || detailList == null)
            {
                return;
            }
            decimal payTotal = payList == null ? 0 : payList.Sum(c => c.rramt);
            decimal pointPay = payList == null ? 0 : payList.Where(c => c.pointflag == 1).Sum(c => c.rramt);
            decimal ratio = payTotal == 0 ? 0 : pointPay / payTotal;
            foreach (t_sale_detail_Model item in detailList)
            {
                if (string.IsNullOrWhiteSpace(master.vipid) || item.presentflag == 1)
                {
                    item.addpoint = 0;
                    continue;
                }
                decimal amt = item.rramt * ratio;
                t_bi_product_Model product = item.ProductInfo ?? DBBusiness.ProductBusiness.QueryProduct(item.productid);
                if (product != null && product.pointflag == 1 && (product.pointbase ?? 0) > 0)
                {
                    item.addpoint = Math.Round(amt / product.pointbase.Value * (product.point ?? 0), 2);
                }
                else
                {
                    item.addpoint = Math.Round(amt, 2);
                }
            }
        }
        #endregion
    }
}
