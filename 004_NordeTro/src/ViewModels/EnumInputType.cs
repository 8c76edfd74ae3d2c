namespace NordeTro.ViewModels
{
    /// <summary>
    /// 输入框用途
    /// </summary>
    public enum EnumInputType
    {
        /// <summary>
        /// 授权码校验
        /// </summary>
        AuthorCode,
        /// <summary>
        /// 设置自助授权码
        /// </summary>
        SetAuthorCode,
        /// <summary>
        /// 重打小票（输入单号）
        /// </summary>
        RePrintReceipt,
        /// <summary>
        /// 输入商品编码
        /// </summary>
        ProductCode,
        /// <summary>
        /// 修改数量
        /// </summary>
        ChangeQty
    }

    /// <summary>
    /// 读会员后快速支付
    /// </summary>
    public delegate void DelegateMemberReadFastPayHander(Models.DBModels.MemberInfoModel member);
}
