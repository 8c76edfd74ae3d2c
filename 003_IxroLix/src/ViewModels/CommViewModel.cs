using ComBusinessLayer.BaseBusiness;
using SeviceLayer;

namespace IxroLix.ViewModels
{
    /// <summary>
    /// 公共操作：后台推送监听
    /// </summary>
    public static class CommViewModel
    {
        /// <summary>
        /// 后台推送（参数更新、删除数据、促销）：开启或关闭 MQ 监听（RabbitMQBusiness），它写入 t_bi_parameter 的标志。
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
    }
}
