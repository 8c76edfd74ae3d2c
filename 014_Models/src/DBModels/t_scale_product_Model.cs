using System;


namespace Models.DBModels
{
    /// <summary>
    /// 秤产品设置
    /// </summary>
    public class t_scale_product_Model
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid { get; set; }
        /// <summary>
        /// 未知
        /// </summary>
        public int spid { get; set; }
        /// <summary>
        /// 秤id
        /// </summary>
        public string scaleid { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string productid { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string productname { get; set; }
        /// <summary>
        /// opertype
        /// </summary>
        public int opertype { get; set; }
        /// <summary>
        /// 运作状态
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime { get; set; }
        /// <summary>
        /// 状态更新时间
        /// </summary>
        public DateTime updatetime { get; set; }
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string operid { get; set; }
        /// <summary>
        ///操作人姓名
        /// </summary>
        public string opername { get; set; }
               
    }
}
