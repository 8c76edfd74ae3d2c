using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels;
using SeviceLayer;
using SeviceLayer.DbService;
using ThoughtWorks.QRCode.Codec;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 支付方式列表与退款方式、退款收款计算、支付行增删改、监控记录、打印预览、后台支付行、
    /// 刷脸/云闪付/建行终端支付、收款二维码
    /// </summary>
    public partial class PayBusiness : IPayBusiness
    {
        /// <summary>
        /// 收款二维码图片（程序目录下）
        /// </summary>
        public static string QRCodeFile = AppDomain.CurrentDomain.BaseDirectory + "PayQRCode.png";

        /// <summary>
        /// 按商品退货或换货时不能原路退回的支付方式（见 Constants.RefundModel*Warning、RetreatFavourPayWarning），以及抹零
        /// </summary>
        private static readonly string[] NotReturnPayIDs = { Constants.PAY_WECHAT, Constants.PAY_ALIPAY, Constants.PAY_UNIONPAY, Constants.PAY_CHAOAI, Constants.PAY_LEYUN,
            Constants.PAY_CONSUMEMACHINE, Constants.PAY_LETIAN, Constants.PAY_FAVOURABLE, Constants.PAY_REMOVEZERO };

        #region 支付方式
        /// <summary>
        /// 全部支付方式（含停用），设置界面用
        /// </summary>
        public List<T> GetPayWayList<T>()
        {
            return DbHelper.ExecuteList<T>("select * from t_bi_payway order by isort, id", null);
        }

        public List<PaywayinfoModel> GetReturnPayWayList()
        {
            return GetPaywayinfolist().Where(c => !NotReturnPayIDs.Contains(c.payid)).ToList();
        }
        #endregion

        #region 退款计算、支付行
        /// <summary>
        /// 退货收款：输入的退款额记为负数，不超过应退（待收为负），不找零。返回 [master, bindpaywaylist]
        /// </summary>
        public object[] RetPayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText)
        {
            PaywayinfoModel payway = bindpaywaylist == null ? null : (bindpaywaylist.FirstOrDefault(c => c.IsSelected) ?? bindpaywaylist.FirstOrDefault());
            decimal amount;
            decimal.TryParse(PayMoneyText, out amount);
            if (payway != null && master != null)
            {
                decimal due = master.Dueinamt;
                decimal refund = -Math.Abs(amount);
                if (refund < due)
                {
                    refund = due;
                }
                payway.payamt = refund;
                payway.rramt = refund;
                payway.faceamt = refund;
                master.payment += refund;
                master.change = 0;
                master.Dueinamt = due - refund;
                master.ShowDueinamt = master.Dueinamt;
                master.Showpayment = master.payment;
            }
            return new object[] { master, bindpaywaylist };
        }

        /// <summary>
        /// 去掉该支付方式的支付行，主单已收、待收随之重算
        /// </summary>
        public ObservableCollection<t_sale_payway_Model> RemoveSalePayway(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model)
        {
            salePaywaylist = salePaywaylist ?? new ObservableCollection<t_sale_payway_Model>();
            if (model == null)
            {
                return salePaywaylist;
            }
            for (int i = salePaywaylist.Count - 1; i >= 0; i--)
            {
                if (salePaywaylist[i].payid == model.payid)
                {
                    salePaywaylist.RemoveAt(i);
                }
            }
            DBBusiness.MasterDBBusiness.RefreshHandleAmount(master, salePaywaylist);
            return salePaywaylist;
        }

        /// <summary>
        /// 重新销售：单据原有的支付行删去，写入新的
        /// </summary>
        public bool Replacepaywaylist(ObservableCollection<t_sale_payway_Model> paywaylist)
        {
            if (paywaylist == null || paywaylist.Count == 0)
            {
                return true;
            }
            List<SQLiteParameter[]> ps = paywaylist.Select(c => c.saleid).Distinct().Select(c => new[] { new SQLiteParameter("@saleid", c) }).ToList();
            if (!DbHelper.ExecuteSql("delete from t_sale_payway where saleid = @saleid", ps))
            {
                return false;
            }
            foreach (t_sale_payway_Model item in paywaylist)
            {
                item.id = 0;
            }
            return ReplacepaywaylistNew(paywaylist, null);
        }

        /// <summary>
        /// 按商品删除销售后，该支付行的金额减去 amt
        /// </summary>
        public bool UpdatePaywayByDeleteSaleByProduct(long id, decimal amt)
        {
            return DbHelper.ExecuteSql(@"update t_sale_payway set payamt = payamt - @amt, rramt = rramt - @amt, Showpayamt = ifnull(Showpayamt,0) - @amt,
                faceamt = ifnull(faceamt,0) - @amt, rramtorg = ifnull(rramtorg,0) - @amt where id = @id",
                new[] { new SQLiteParameter("@amt", amt), new SQLiteParameter("@id", id) });
        }

        public bool DeleteSalePayway(long id)
        {
            return DbHelper.ExecuteSql("delete from t_sale_payway where id = @id", new[] { new SQLiteParameter("@id", id) });
        }

        /// <summary>
        /// 打印预览：同一支付方式的行合并
        /// </summary>
        public List<T> GetPrnPreviewSalePaywaylist<T>(string saleid)
        {
            return DbHelper.ExecuteList<T>(@"select saleid, payid, paycode, payname, total(payamt) as payamt, total(rramt) as rramt, total(changeamt) as changeamt, total(faceamt) as faceamt
                from t_sale_payway where saleid = @saleid group by payid order by min(id)", new { saleid });
        }

        /// <summary>
        /// 后台单据的支付行：Data 为支付行列表
        /// </summary>
        public BusunessResult GetServerSalePayWayBySaleID(string saleid)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("saleid", saleid ?? "");
            BusunessResult ret = MasterDBBusiness.ServerSaleQuery("/sale/getSalePayWayBySaleID.do", p);
            return new BusunessResult(ret.Success, ret.Message, ret.ArrayData == null ? new List<t_sale_payway_Model>() : ret.ArrayData[2]);
        }
        #endregion

        #region 监控
        public void SaveMonitor(EnumMonitroType monitorType, t_sale_master_Model master, t_sale_detail_Model detail)
        {
            SaveMonitor(monitorType, master, detail == null ? new List<t_sale_detail_Model>() : new List<t_sale_detail_Model>() { detail });
        }

        /// <summary>
        /// 监控记录：主单一行，商品行逐行
        /// </summary>
        public void SaveMonitor(EnumMonitroType monitorType, t_sale_master_Model master, List<t_sale_detail_Model> detailList)
        {
            t_sale_monitor_master_Model moni = DBBusiness.MasterDBBusiness.InsertMonitorMaster(master, monitorType);
            if (moni == null || !DBBusiness.DetailBusiness.InsertMonitorDetail(moni, detailList))
            {
                Log4NetService.NotesToFile("保存监控记录失败：" + monitorType + " " + (master == null ? "" : master.billno));
            }
        }
        #endregion

        #region 刷脸、云闪付、建行终端支付
        /// <summary>
        /// 云闪付（VHK）：经 PaymentBusiness.VHKPay 下单，结果同 OnlinePay：[PaymentResult, 支付行, master]
        /// </summary>
        public object[] VHKOnlinePay(int CheckType, string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "")
        {
            PaymentBusiness paymentBusiness = new PaymentBusiness();
            decimal due = Master != null ? Master.Dueinamt : ApDueinamt;
            string client_sn = ClientSN(paymentBusiness, Master, billno);
            PaymentResult payResult = paymentBusiness.VHKPay(CheckType, client_sn, decimal.ToInt32(due * 100).ToString(), PayCode, StoreName(), PayWayCode);
            return PlatformPaid(payResult, client_sn, PayWayCode, Master, due, billno);
        }

        /// <summary>
        /// 微信刷脸付款码：经 PaymentBusiness.WXDerectPay 下单，结果同 OnlinePay
        /// </summary>
        public object[] WXDerectOnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "")
        {
            PaymentBusiness paymentBusiness = new PaymentBusiness();
            decimal due = Master != null ? Master.Dueinamt : ApDueinamt;
            string client_sn = ClientSN(paymentBusiness, Master, billno);
            PaymentResult payResult = paymentBusiness.WXDerectPay(client_sn, decimal.ToInt32(due * 100).ToString(), PayCode, StoreName());
            return PlatformPaid(payResult, client_sn, PayWayCode, Master, due, billno);
        }

        /// <summary>
        /// 建行 POS 终端扣款（消费 trantp 01），金额、付款码、单号补进参数，结果同 OnlinePay
        /// </summary>
        public object[] CCBPay(CCBPayParmDto cCBPayParmDto, string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null)
        {
            decimal due = Master != null ? Master.Dueinamt : ApDueinamt;
            string orderNo = Master != null ? Master.billno : billno;
            cCBPayParmDto = cCBPayParmDto ?? new CCBPayParmDto() { trantp = "01", platid = "" };
            if (string.IsNullOrWhiteSpace(cCBPayParmDto.amount))
            {
                cCBPayParmDto.amount = due.ToString("0.00");
            }
            if (string.IsNullOrWhiteSpace(cCBPayParmDto.lqrpay))
            {
                cCBPayParmDto.lqrpay = PayCode ?? "";
            }
            if (string.IsNullOrWhiteSpace(cCBPayParmDto.merord))
            {
                cCBPayParmDto.merord = orderNo;
            }
            PaymentResult payResult = new CCBWebSocketBusiness().Pay(cCBPayParmDto);
            return PlatformPaid(payResult, orderNo, PayWayCode, Master, due, billno);
        }

        /// <summary>
        /// 商户单号：支付平台给的，平台不给号时用单号
        /// </summary>
        private static string ClientSN(PaymentBusiness paymentBusiness, t_sale_master_Model Master, string billno)
        {
            string client_sn = paymentBusiness.GetClientSNNew();
            return string.IsNullOrWhiteSpace(client_sn) ? (Master != null ? Master.billno : billno) : client_sn;
        }

        private static string StoreName()
        {
            return CommBusiness.systemParam != null && CommBusiness.systemParam.StoreInfo != null ? CommBusiness.systemParam.StoreInfo.name : "";
        }

        /// <summary>
        /// 平台扣款成功后生成一行支付（交易号、商户单号记在支付行上），master 计入本次付款
        /// （没有 master 时为按单号、金额新建的单据）
        /// </summary>
        private object[] PlatformPaid(PaymentResult payResult, string client_sn, string PayWayCode, t_sale_master_Model Master, decimal due, string billno)
        {
            ObservableCollection<t_sale_payway_Model> payList = new ObservableCollection<t_sale_payway_Model>();
            if (payResult != null && payResult.Success)
            {
                PaywayinfoModel payway = GetPaywayinfolistByPayID<PaywayinfoModel>(PayWayCode) ?? new PaywayinfoModel() { payid = PayWayCode, code = PayWayCode, name = PayWayCode, rate = 1 };
                payway.wxtrade = payResult.PaymentNo;
                payway.wxclientid = string.IsNullOrWhiteSpace(payResult.ClientSN) ? client_sn : payResult.ClientSN;
                if (Master == null)
                {
                    Master = DBBusiness.MasterDBBusiness.RefreshMaster(billno);
                    Master.amt = due;
                }
                payList = InsertSalePaywayList(payList, payway, Master.saleid, 0, due);
                payList[0].onlinepayokflag = 1;
                //Dueinamt 由 amt、payment 算出；ShowDueinamt 读到它才更新
                Master.payment += due;
                Master.Showpayment = Master.payment;
                Master.ShowDueinamt = Master.Dueinamt;
            }
            return new object[] { payResult, payList, Master };
        }
        #endregion

        /// <summary>
        /// 收款二维码：按内容生成图片，存为 QRCodeFile
        /// </summary>
        public void CreateQRCode(string QrCode)
        {
            QRCodeEncoder encoder = new QRCodeEncoder();
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            encoder.QRCodeScale = 4;
            using (Bitmap image = encoder.Encode(QrCode ?? "", Encoding.UTF8))
            {
                image.Save(QRCodeFile, ImageFormat.Png);
            }
        }
    }
}
