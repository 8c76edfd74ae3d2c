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
            if (payResult.Success)
            {
                //终端返回：[0] 卡余额（分），[1] 终端流水号
                List<string> li = ret.Data as List<string>;
                payResult.PaymentNo = li != null && li.Count > 1 ? li[1] : "";
            }
            return PlatformPaid(payResult, Master != null ? Master.billno : billno, PayWayID, Master, due, billno);
        }
        #endregion
    }
}
