using Models;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 重新计算促销价格
    /// </summary>
    /// <param name="detail"></param>
    public delegate void DelegatePromResetPrice(t_sale_detail_Model detail);
}
