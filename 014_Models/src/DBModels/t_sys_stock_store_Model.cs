using System;

using System.Windows;

namespace Models.DBModels
{
    /// <summary>
    /// 系统仓库 表对象
    /// </summary>
    
    public class t_sys_stock_store_Model
    {
        /// <summary>
        /// 记录编号
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// dist仓库管理单位
        /// </summary>
        public int spid { get; set; }
        /// <summary>
        /// 门店仓库管理方式
        /// </summary>
        public int sid { get; set; }
        /// <summary>
        /// Unlike the other models, this class does not derive from NotificationObject. Changing a
        /// property does not update bound views.
        /// </summary>
        public int bsid { get; set; }
        /// <summary>
        /// 操作人编码
        /// </summary>
        public string operid { get; set; }
        /// <summary>
        /// 操作人名称
        /// </summary>
        public string opername { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime opertime { get; set; }
    }
}
