using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PayBusiness : IPayBusiness
    {
        #region 消费机支付
        /// <summary>
        /// 消费机（卡务终端）扣款：应收金额按分发给终端，终端扣款成功后生成支付行，交易号为终端流水号。
        /// 返回 [PaymentResult, 支付行, master]，同 OnlinePay
        /// </summary>
        public object[] LANNEDEXConsumerMachinePay(IYSLPosBusiness lanneDexPosBusiness, string PayWayID, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "", ObservableCollection<t_sale_detail_Model> detailList = null)
        {
            decimal due = Master != null ? Master.Dueinamt : ApDueinamt;
            BusunessResult ret = lanneDexPosBusiness.LANNEDEXPosPay(decimal.ToInt32(due * 100), Master != null ? Master.billno : billno);
            PaymentResult payResult = new PaymentResult() { Success = ret != null && ret.Success, Message = ret == null ? "" : ret.Message, Amount = due.ToString("0.00") };
            ObservableCollection<t_sale_payway_Model> payList = new ObservableCollection<t_sale_payway_Model>();
            if (payResult.Success)
            {
                //终端返回：[0] 卡余额（分），[1] 终端流水号
                List<string> li = ret.Data as List<string>;
                payResult.PaymentNo = li != null && li.Count > 1 ? li[1] : "";
                PaywayinfoModel payway = GetPaywayinfolistByPayID<PaywayinfoModel>(PayWayID) ?? new PaywayinfoModel() { payid = PayWayID, code = PayWayID, name = PayWayID, rate = 1 };
                payway.wxtrade = payResult.PaymentNo;
                payList = InsertSalePaywayList(payList, payway, Master != null ? Master.saleid : billno, 0, due);
                payList[0].onlinepayokflag = 1;
            }
            return new object[] { payResult, payList, Master };
        }
        #endregion
    }
}
