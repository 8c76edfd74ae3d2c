namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Voice codes start at 101. None (0) means no prompt is set.
    /// </summary>
    public enum EnumSelfPlayVoiceType
    {
        /// <summary>
        /// 未设置 
        /// </summary>
        None = 0,
        /// <summary>
        /// 扫描条码
        /// </summary>
        ScannBarcode = 101,
        /// <summary>
        /// 请选择支付方式
        /// </summary>
        SelectPayay = 102,

        // 自助收银界面使用的名称
        无 = None,
        入口3 = ScannBarcode,
        Balance = SelectPayay,
        SELFPAYWAY = SelectPayay,
    }
}
