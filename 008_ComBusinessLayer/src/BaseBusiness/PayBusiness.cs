using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 支付方式（t_bi_payway）与单据支付行（t_sale_payway）、结账保存、单据上传
    /// </summary>
    public partial class PayBusiness : IPayBusiness
    {
        private const string PayTable = "t_sale_payway";

        #region 支付方式
        public ObservableCollection<PaywayinfoModel> GetPaywayinfolist()
        {
            List<PaywayinfoModel> list = DbHelper.ExecuteList<PaywayinfoModel>("select * from t_bi_payway where status = 1 and ifnull(stopflag,0) = 0 order by isort, id", null);
            return new ObservableCollection<PaywayinfoModel>(list);
        }

        public T GetPaywayinfolistByCode<T>(string Code)
        {
            return DbHelper.ExecuteObject<T>("select * from t_bi_payway where code = @code order by status desc limit 1", new { code = Code });
        }

        public T GetPaywayinfolistByPayID<T>(string payid)
        {
            return DbHelper.ExecuteObject<T>("select * from t_bi_payway where payid = @payid order by status desc limit 1", new { payid });
        }

        /// <summary>
        /// 可用于会员充值的支付方式（vipaddflag 1）
        /// </summary>
        public List<PaywayinfoModel> GetVipAddPayWayList()
        {
            return DbHelper.ExecuteList<PaywayinfoModel>("select * from t_bi_payway where status = 1 and ifnull(stopflag,0) = 0 and vipaddflag = 1 order by isort, id", null);
        }
        #endregion

        #region 收款计算
        /// <summary>
        /// 选中的支付方式收 PayMoneyText 元：冲抵待收，允许找零的方式多收部分记为找零。
        /// 返回 [master, bindpaywaylist]
        /// </summary>
        public object[] PayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText, bool IsSmallChange = false)
        {
            PaywayinfoModel payway = bindpaywaylist == null ? null : (bindpaywaylist.FirstOrDefault(c => c.IsSelected) ?? bindpaywaylist.FirstOrDefault());
            object[] result = PayCalculation(master, payway, PayMoneyText, IsSmallChange);
            return new object[] { result[0], bindpaywaylist };
        }

        public object[] PayCalculation(t_sale_master_Model master, PaywayinfoModel payway, string PayMoneyText, bool IsSmallChange = false)
        {
            decimal amount;
            decimal.TryParse(PayMoneyText, out amount);
            decimal due = master.Dueinamt;
            if (payway != null)
            {
                decimal rramt = amount > due ? due : amount;
                decimal change = amount - rramt;
                if (change > 0 && payway.changeflag != 1 && !IsSmallChange)
                {
                    // 不允许找零的方式只收待收金额
                    amount = rramt;
                    change = 0;
                }
                payway.payamt = amount;
                payway.rramt = rramt;
                payway.faceamt = amount;
                master.payment += rramt;
                master.change = change;
                master.Dueinamt = due - rramt;
                master.ShowDueinamt = master.Dueinamt;
                master.Showpayment = master.payment;
            }
            return new object[] { master, payway };
        }

        /// <summary>
        /// 待收：应收 − 已收（按支付方式限额时只算该方式可收部分）
        /// </summary>
        public decimal GetDueinamt(t_sale_master_Model Master, string payid)
        {
            if (Master == null)
            {
                return 0;
            }
            decimal due = Master.Showamt - Master.payment;
            if (Master.Showamt == 0 && Master.amt != 0)
            {
                due = Master.amt - Master.payment;
            }
            return due < 0 ? 0 : due;
        }

        /// <summary>
        /// 抹零：按参数处理应收金额，抹掉的金额作为一行“抹零”支付（payid 05）。
        /// ArrayData = [master, SalePaywaylist]
        /// </summary>
        public BusunessResult MasterCalc(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> SalePaywaylist)
        {
            if (master == null)
            {
                return new BusunessResult(false, "单据为空");
            }
            SalePaywaylist = SalePaywaylist ?? new ObservableCollection<t_sale_payway_Model>();
            decimal cut = AmountHandleBusiness.AmountHandle(master.amt);
            for (int i = SalePaywaylist.Count - 1; i >= 0; i--)
            {
                if (SalePaywaylist[i].payid == Constants.PAY_REMOVEZERO)
                {
                    SalePaywaylist.RemoveAt(i);
                }
            }
            master.RemoveZero = cut;
            master.roundamt = cut;
            master.Showamt = master.amt - cut;
            if (cut != 0)
            {
                SalePaywaylist.Add(new t_sale_payway_Model()
                {
                    sid = master.sid,
                    spid = master.spid,
                    saleid = master.saleid,
                    payid = Constants.PAY_REMOVEZERO,
                    paycode = Constants.PAY_REMOVEZERO,
                    payname = "抹零",
                    rate = 1,
                    payamt = cut,
                    rramt = cut,
                    faceamt = cut
                });
            }
            decimal paid = SalePaywaylist.Where(c => c.payid != Constants.PAY_REMOVEZERO).Sum(c => c.rramt);
            master.payment = paid;
            master.Dueinamt = master.Showamt - paid;
            if (master.Dueinamt < 0)
            {
                master.Dueinamt = 0;
            }
            master.ShowDueinamt = master.Dueinamt;
            return new BusunessResult { Success = true, ArrayData = new object[] { master, SalePaywaylist } };
        }

        /// <summary>
        /// 加一行支付：Payamt 不为 0 时按 Payamt 收，否则取支付方式上的 payamt
        /// </summary>
        public ObservableCollection<t_sale_payway_Model> InsertSalePaywayList(ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model, string saleid, decimal changeamt = 0, decimal Payamt = 0)
        {
            salePaywaylist = salePaywaylist ?? new ObservableCollection<t_sale_payway_Model>();
            if (model == null)
            {
                return salePaywaylist;
            }
            decimal payamt = Payamt != 0 ? Payamt : model.payamt;
            t_sale_payway_Model pay = new t_sale_payway_Model();
            pay.sid = CommBusiness.GetSID();
            pay.spid = CommBusiness.GetSPID();
            pay.saleid = saleid;
            pay.payid = model.payid;
            pay.paycode = model.code;
            pay.payname = model.name;
            pay.rate = model.rate == 0 ? 1 : model.rate;
            pay.opendrawer = model.opendrawer;
            pay.pointflag = model.pointflag;
            pay.payamt = payamt;
            pay.Showpayamt = payamt;
            pay.changeamt = changeamt;
            pay.rramt = payamt - changeamt;
            pay.rramtorg = pay.rramt;
            pay.faceamt = model.faceamt != 0 ? model.faceamt : payamt;
            pay.vipid = model.vipid;
            pay.vipno = model.vipno;
            pay.vipname = model.vipname;
            pay.viptypeid = model.viptypeid;
            pay.vipnowmoney = model.vipnowmoney;
            pay.voucher = model.voucher;
            pay.favid = model.favid;
            pay.favcardnotpay = model.favcardnotpay;
            pay.wxclientid = model.wxclientid;
            pay.wxrefund = model.wxrefund;
            pay.wxtrade = model.wxtrade;
            salePaywaylist.Add(pay);
            return salePaywaylist;
        }

        /// <summary>
        /// 商城订单的支付记录转为本地支付行
        /// </summary>
        public ObservableCollection<t_sale_payway_Model> MallPayToLocalPayList(string saleid, wx_pay_recode_Model orderPay, ObservableCollection<t_sale_payway_Model> salePaywaylist)
        {
            salePaywaylist = salePaywaylist ?? new ObservableCollection<t_sale_payway_Model>();
            if (orderPay == null)
            {
                return salePaywaylist;
            }
            PaywayinfoModel payway = GetPaywayinfolistByPayID<PaywayinfoModel>(orderPay.payid) ?? new PaywayinfoModel() { payid = orderPay.payid, code = orderPay.payid, name = orderPay.payname, rate = 1 };
            payway.vipid = orderPay.vipid;
            payway.vipno = orderPay.vipno;
            payway.vipname = orderPay.vipname;
            payway.vipnowmoney = orderPay.nowmoney;
            payway.wxtrade = orderPay.leshua_order_id;
            payway.wxclientid = orderPay.billno;
            return InsertSalePaywayList(salePaywaylist, payway, saleid, 0, orderPay.payamt);
        }
        #endregion

        #region 保存
        /// <summary>
        /// 结账保存：主单置完成（status 1，未上传），明细与支付行写入同一 saleid
        /// </summary>
        public bool SavePayInfo(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> paywaylist, t_takeout_flow_Model takeoutFlow = null)
        {
            if (master == null)
            {
                return false;
            }
            master.status = 1;
            master.upflag = 0;
            if (master.billdate == DateTime.MinValue)
            {
                master.billdate = CommBusiness.GetDateTimeNow();
            }
            if (master.createtime == DateTime.MinValue)
            {
                master.createtime = master.billdate;
            }
            if (detailList != null && detailList.Count > 0)
            {
                if (!DBBusiness.DetailBusiness.InsertDetail(detailList, master))
                {
                    return false;
                }
            }
            if (!ReplacepaywaylistNew(paywaylist, master))
            {
                return false;
            }
            bool ok = DBBusiness.MasterDBBusiness.InsertMaster(master);
            if (ok && takeoutFlow != null)
            {
                takeoutFlow.saleid = master.saleid;
                ok = SaleTableHelper.Replace("t_takeout_flow", new[] { takeoutFlow });
            }
            return ok;
        }

        /// <summary>
        /// 写入支付行：saleid 取主单；没有 id 或 id 重复的行取新 id
        /// </summary>
        public bool ReplacepaywaylistNew(ObservableCollection<t_sale_payway_Model> paywaylist, t_sale_master_Model master)
        {
            if (paywaylist == null || paywaylist.Count == 0)
            {
                return true;
            }
            long nextid = SaleTableHelper.NextID(PayTable);
            HashSet<long> used = new HashSet<long>();
            foreach (t_sale_payway_Model item in paywaylist)
            {
                if (master != null)
                {
                    item.saleid = master.saleid;
                    item.sid = master.sid;
                    item.spid = master.spid;
                }
                if (item.id <= 0 || used.Contains(item.id))
                {
                    while (used.Contains(nextid))
                    {
                        nextid++;
                    }
                    item.id = nextid++;
                }
                used.Add(item.id);
            }
            return SaleTableHelper.Replace(PayTable, paywaylist);
        }

        public List<T> GetsalePaywaylistBysaleid<T>(string saleid, int sid = 0)
        {
            string sql = "select * from t_sale_payway where saleid = @saleid" + (sid > 0 ? " and sid = @sid" : "") + " order by id";
            return DbHelper.ExecuteList<T>(sql, new { saleid, sid });
        }
        #endregion

        #region 线上支付
        /// <summary>
        /// 扫码付：经 PaymentBusiness 下单，成功后生成支付行。返回 [PaymentResult, 支付行, master]，
        /// master 已计入本次付款（没有 master 时为按单号、金额新建的单据）
        /// </summary>
        public object[] OnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null)
        {
            PaymentBusiness paymentBusiness = new PaymentBusiness();
            decimal due = Master != null ? Master.Dueinamt : ApDueinamt;
            string client_sn = paymentBusiness.GetClientSNNew();
            PaymentResult payResult = paymentBusiness.PayBarcode(client_sn, decimal.ToInt32(due * 100), PayCode, StoreName(), PayWayCode, detailList, due);
            return PlatformPaid(payResult, client_sn, PayWayCode, Master, due, billno);
        }

        private object[] PaidResult(string payid, string trade, t_sale_master_Model Master, decimal amount, string billno = "")
        {
            return PlatformPaid(new PaymentResult() { Success = true, PaymentNo = trade, Amount = amount.ToString("0.00") }, Master != null ? Master.billno : billno, payid, Master, amount, billno);
        }

        /// <summary>
        /// 钉钉付款成功后的支付行（扣款已由 DingDingPayBusiness.UserBuy 完成），结果同 OnlinePay
        /// </summary>
        public object[] DingDingPay(string PayID, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null)
        {
            return PaidResult(PayID, PayCode, Master, ApDueinamt != 0 ? ApDueinamt : Master.Dueinamt, billno);
        }

        /// <summary>
        /// 食信通付款成功后的支付行，sShiXinTongBillNo 为平台单号，结果同 OnlinePay
        /// </summary>
        public object[] ShiXinTongPay(string sShiXinTongBillNo, string PayID, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null)
        {
            return PaidResult(PayID, sShiXinTongBillNo, Master, ApDueinamt != 0 ? ApDueinamt : Master.Dueinamt, billno);
        }

        /// <summary>
        /// E餐通付款成功后的支付行，金额取平台实付，结果同 OnlinePay
        /// </summary>
        public object[] ECanTongPay(CMBPayQRCodeReplyInfo info, t_sale_master_Model Master)
        {
            decimal amount;
            if (!decimal.TryParse(info.payAmount, out amount))
            {
                amount = Master.Dueinamt;
            }
            return PaidResult(Constants.PAY_ECanTong, info.deviceOrderId, Master, amount);
        }
        #endregion

        #region 上传
        /// <summary>
        /// 上传未上传（upflag 0）的已完成单据，成功后置 upflag 1
        /// </summary>
        public void UploadSaleBill(bool auto)
        {
            List<t_sale_master_Model> masters = DbHelper.ExecuteList<t_sale_master_Model>("select * from t_sale_master where status = 1 and upflag = 0 order by id limit 50", null);
            foreach (t_sale_master_Model master in masters)
            {
                Dictionary<string, string> p = new Dictionary<string, string>();
                p.Add("master", JsonConvert.SerializeObject(master, ClientSynBusiness.JsonSeriSetting));
                p.Add("detail", JsonConvert.SerializeObject(DBBusiness.DetailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(master.saleid), ClientSynBusiness.JsonSeriSetting));
                p.Add("payway", JsonConvert.SerializeObject(GetsalePaywaylistBysaleid<t_sale_payway_Model>(master.saleid), ClientSynBusiness.JsonSeriSetting));
                string ret = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/uploadSaleBill.do", p);
                if (string.IsNullOrWhiteSpace(ret))
                {
                    return;
                }
                JObject jo = (JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting);
                if (ClientSynBusiness.isSuccess(jo))
                {
                    DbHelper.ExecuteSql("update t_sale_master set upflag = 1 where saleid = @saleid", new[] { new System.Data.SQLite.SQLiteParameter("@saleid", master.saleid) });
                }
                else
                {
                    Log4NetService.NotesToFile("上传单据[" + master.billno + "]失败：" + jo["retmsg"]);
                }
            }
        }
        #endregion
    }
}
