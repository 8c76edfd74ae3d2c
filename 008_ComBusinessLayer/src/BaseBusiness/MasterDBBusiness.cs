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
    /// 销售主单（t_sale_master）。status 0 = 未完成，1 = 已完成；upflag 0 = 未上传。
    /// 单号格式见 CommBusiness.FormatBillNo。
    /// </summary>
    public partial class MasterDBBusiness : IMasterDBBusiness
    {
        private const string TableName = "t_sale_master";

        /// <summary>
        /// 新单：新 saleid、下一个单号、当前收银员与终端
        /// </summary>
        public t_sale_master_Model RefreshMaster(string billno = "")
        {
            t_sale_master_Model master = new t_sale_master_Model();
            master.sid = CommBusiness.GetSID();
            master.spid = CommBusiness.GetSPID();
            master.saleid = CommBusiness.GetVarcharPrimaryID();
            master.billno = string.IsNullOrWhiteSpace(billno) ? CommBusiness.GetBillNo() : billno;
            master.billdate = CommBusiness.GetDateTimeNow();
            master.createtime = master.billdate;
            master.updatetime = master.billdate;
            master.machno = CommBusiness.GetMachNo();
            if (CommBusiness.systemParam != null && CommBusiness.systemParam.SysUserModel != null)
            {
                master.cashid = CommBusiness.systemParam.SysUserModel.userid;
                master.cashname = CommBusiness.systemParam.SysUserModel.name;
                master.cashcode = CommBusiness.systemParam.SysUserModel.code;
            }
            master.rate = 1;
            master.status = 0;
            master.upflag = 0;
            return master;
        }

        /// <summary>
        /// 找回未结账的单据：有明细但还没有主单的 saleid
        /// </summary>
        public t_sale_master_Model CheckMaster()
        {
            object saleid = DbHelper.ExecuteScalar("select saleid from t_sale_detail d where sid = @sid and not exists(select 1 from t_sale_master m where m.saleid = d.saleid) order by id desc limit 1", new { sid = CommBusiness.GetSID() });
            if (saleid == null || saleid == DBNull.Value || string.IsNullOrWhiteSpace(saleid.ToString()))
            {
                return null;
            }
            t_sale_master_Model master = RefreshMaster();
            master.saleid = saleid.ToString();
            return master;
        }

        public bool InsertMaster(t_sale_master_Model model)
        {
            if (model == null)
            {
                return false;
            }
            if (model.id <= 0)
            {
                model.id = GetMaxSaleMasterID();
            }
            model.updatetime = CommBusiness.GetDateTimeNow();
            return SaleTableHelper.Replace(TableName, new[] { model });
        }

        /// <summary>
        /// 由明细重算主单：零售金额 = Σ零售额，应收 = Σ行金额，优惠 = 两者之差
        /// </summary>
        public t_sale_master_Model RefreshMasterAmount(t_sale_master_Model master, List<t_sale_detail_Model> list)
        {
            if (master == null)
            {
                return null;
            }
            list = list ?? new List<t_sale_detail_Model>();
            foreach (t_sale_detail_Model item in list.Where(c => c.bxxpxxflag == 3))
            {
                //满减摊入售价的行（bxxpxxflag 3）：金额随新售价
                item.rramt = Math.Round(item.qty * item.rrprice, 2, MidpointRounding.AwayFromZero);
                item.rramt_db = item.rramt;
                item.saleductamt = item.sellamt - item.rramt;
                item.discount = item.sellprice == 0 ? 100 : Math.Round(item.rrprice / item.sellprice * 100, 2, MidpointRounding.AwayFromZero);
            }
            master.retailamt = list.Sum(c => c.sellamt);
            master.amt = list.Sum(c => c.rramt);
            master.discountamt = master.retailamt - master.amt;
            master.discountrate = master.retailamt == 0 ? 100 : Math.Round(master.amt / master.retailamt * 100, 2);
            master.deailcount = list.Count;
            master.Showamt = master.amt;
            master.Dueinamt = master.amt - master.payment;
            master.ShowDueinamt = master.Dueinamt;
            return master;
        }

        /// <summary>
        /// 由支付行重算已付、找零、待收
        /// </summary>
        public void RefreshHandleAmount(t_sale_master_Model Master, ObservableCollection<t_sale_payway_Model> SalePaywaylist)
        {
            if (Master == null)
            {
                return;
            }
            decimal paid = SalePaywaylist == null ? 0 : SalePaywaylist.Where(c => c.payid != Constants.PAY_REMOVEZERO).Sum(c => c.rramt);
            decimal removezero = SalePaywaylist == null ? 0 : SalePaywaylist.Where(c => c.payid == Constants.PAY_REMOVEZERO).Sum(c => c.rramt);
            Master.RemoveZero = removezero;
            Master.payment = paid + removezero;
            Master.Showpayment = Master.payment;
            Master.change = SalePaywaylist == null ? 0 : SalePaywaylist.Sum(c => c.changeamt);
            Master.Dueinamt = Master.amt - Master.payment;
            if (Master.Dueinamt < 0)
            {
                Master.Dueinamt = 0;
            }
            Master.ShowDueinamt = Master.Dueinamt;
        }

        public int GetNeedUpLoadCount()
        {
            object count = DbHelper.ExecuteScalar("select count(1) from t_sale_master where status = 1 and upflag = 0 and sid = @sid", new { sid = CommBusiness.GetSID() });
            return count == null ? 0 : Convert.ToInt32(count);
        }

        public t_sale_master_Model NewMaster(t_mall_order_master_Model orderMaster)
        {
            t_sale_master_Model master = RefreshMaster();
            master.saletype = 2;
            master.mallbill = orderMaster.billno;
            master.vipid = orderMaster.vipid;
            master.vipno = orderMaster.vipno;
            master.vipname = orderMaster.vipname;
            master.deliveryfee = orderMaster.deliveryfee;
            master.memo = orderMaster.remark;
            //金额取订单明细与付款记录（退单由调用方取负）
            master.retailamt = (orderMaster.detailList == null ? 0 : orderMaster.detailList.Sum(c => c.sellprice * c.qty)) + orderMaster.deliveryfee;
            master.amt = (orderMaster.detailList == null ? 0 : orderMaster.detailList.Sum(c => c.price * c.qty)) + orderMaster.deliveryfee;
            master.payment = orderMaster.payList == null ? 0 : orderMaster.payList.Sum(c => c.payamt);
            return master;
        }

        public t_sale_master_Model NewMaster(t_takeout_order_master_Model orderMaster)
        {
            t_sale_master_Model master = RefreshMaster();
            master.saletype = 5;
            master.mallbill = orderMaster.orderview;
            master.deliveryfee = orderMaster.deliverfee;
            master.takeouttype = orderMaster.takeout;
            master.memo = orderMaster.memo;
            //金额取订单明细（退单由调用方取负）
            master.retailamt = (orderMaster.detail == null ? 0 : orderMaster.detail.Sum(c => c.price * c.qty)) + orderMaster.deliverfee;
            master.amt = master.retailamt;
            master.payment = master.amt;
            return master;
        }

        public t_sale_master_Model GetSaleMasterByBillNo(string billno)
        {
            return DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where billno = @billno order by id desc limit 1", new { billno });
        }

        public t_sale_master_Model GetSaleMasterBySaleID(string saleid)
        {
            return DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where saleid = @saleid limit 1", new { saleid });
        }

        /// <summary>
        /// 是否有已完成但未打印的单据（hasprnflag 未置）
        /// </summary>
        public bool CheckPrnBillHasFlag()
        {
            object count = DbHelper.ExecuteScalar("select count(1) from t_sale_detail d inner join t_sale_master m on m.saleid = d.saleid where m.status = 1 and ifnull(d.hasprnflag,0) = 1");
            return count != null && Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// 本终端单据中最大的计数器（单号末 6 位），没有单据时为 0
        /// </summary>
        public int GetMaxMasterBillNoCounter(int sid)
        {
            string prefix = CommBusiness.GetMachNo();
            List<string> billnos = DbHelper.ExecuteList<string>("select billno from t_sale_master where sid = @sid and billno like @prefix and length(billno) = @len", new { sid, prefix = prefix + "%", len = prefix.Length + 12 });
            int max = 0;
            foreach (string billno in billnos)
            {
                int counter;
                if (int.TryParse(billno.Substring(billno.Length - 6), out counter) && counter > max)
                {
                    max = counter;
                }
            }
            return max;
        }

        /// <summary>
        /// 交班：本班次收银员的已完成单据
        /// </summary>
        public List<t_sale_master_Model> GetJKDSaleData(t_sale_jkd_Model info)
        {
            return DbHelper.ExecuteList<t_sale_master_Model>("select * from t_sale_master where status = 1 and sid = @sid and cashid = @operid and billdate >= @logintime and billdate <= @logouttime order by id",
                new { sid = info.sid, operid = info.operid, logintime = info.logintime, logouttime = info.logouttime });
        }

        /// <summary>
        /// 整单退货后原单置退货标记
        /// </summary>
        public bool UpdateBillflagByid(long id)
        {
            return DbHelper.ExecuteSql("update t_sale_master set billflag = 1 where id = @id", new[] { new System.Data.SQLite.SQLiteParameter("@id", id) });
        }

        public long GetMaxSaleMasterID()
        {
            return SaleTableHelper.NextID(TableName);
        }

        public long GetMaxSalePayWayID()
        {
            return SaleTableHelper.NextID("t_sale_payway");
        }
    }
}
