using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// IC 卡业务（会员读卡走 RFICCardBusiness / ZBWICCardBusiness）
    /// </summary>
    public class ICCardBusiness : IICCardBusiness
    {
    }
}
