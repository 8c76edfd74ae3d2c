namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 0 is the cashier and 1 is the salesperson.
    /// </summary>
    public enum EnumSelectUserType
    {
        /// <summary>
        /// 收银员
        /// </summary>
        SalesClerk = 0,
        /// <summary>
        /// 导购员
        /// </summary>
        SalesMan = 1,
    }
}
