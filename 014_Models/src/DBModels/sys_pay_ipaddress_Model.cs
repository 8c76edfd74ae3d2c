/*
 * Plain data holder for one sys_pay_ipaddress record, with four auto-properties and no base class
 * or serialization attribute.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 表sys_pay_ipaddress
    /// </summary>
    public class sys_pay_ipaddress_Model
    {
        #region "Public properties"
        public int id { get; set; }
        public string domain { get; set; }
        public string ipaddress { get; set; }
        public DateTime createtime { get; set; }
        #endregion
    }
}
