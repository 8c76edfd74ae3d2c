namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Values start at 1, so 0 can mean no exception type.
    /// </summary>
    public enum EnumOnLineExceptionType
    {
        /// <summary>
        /// 会员充值
        /// </summary>
        MemberAddMoney = 1,
        /// <summary>
        /// 一卡通会员充值
        /// </summary>
        OneCardMemberAddMoney = 2,
    }
}
