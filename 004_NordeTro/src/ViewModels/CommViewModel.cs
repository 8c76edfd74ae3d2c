using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using NordeTro.UI;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 公共操作：后台推送监听、按金额扫码收款
    /// </summary>
    public static class CommViewModel
    {
        /// <summary>
        /// 后台推送（参数更新、删除数据、促销）：开启或关闭 MQ 监听（RabbitMQBusiness），它写入 t_bi_parameter 的标志，主界面每 3 秒读取。
        /// </summary>
        public static void RabbitUpdate(bool start)
        {
            Log4NetService.NotesToFile("后台推送监听" + (start ? "开启" : "关闭") + "，门店：" + CommBusiness.GetSID());
            if (start)
            {
                RabbitMQBusiness.Start();
            }
            else
            {
                RabbitMQBusiness.Stop();
            }
        }

        /// <summary>
        /// 扫顾客付款码收取指定金额，成功返回 true
        /// </summary>
        public static bool CommWechatPay(PaywayinfoModel pay, decimal amt, string billno)
        {
            BarcodePay win = new BarcodePay(pay.name, amt, billno, pay);
            bool? result = win.ShowDialog();
            return result == true || win.winDialogResult;
        }
    }
}
