namespace Models.DtoModels.ALiModel
{
    /// <summary>
    ///   调用蚂蚁a-bpaas-core的startService方法，Dto类 - AbcpGoodsDto
    /// </summary>
    public class AbcpGoodsDto
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 商家的商品信息
        /// </summary>
        public string outGoodsId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string quantity { get; set; }
    }
}
