/*
 * Plain data holder for one sys_ps_user record: seventeen auto-properties with no logic, no base
 * class and no Serializable attribute, so nothing here calls any change notification.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 表sys_ps_user
    /// </summary>
    public class sys_ps_user_Model
    {
        #region "Public properties"
        public int id { get; set; }
        public int spid { get; set; }
        public int sid { get; set; }
        public string pscode { get; set; }
        public string psname { get; set; }
        public string psmobile { get; set; }
        public string pspwd { get; set; }
        public int stopflag { get; set; }
        public string areaid { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// createtime and updatetime are non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime createtime { get; set; }
        public string operid { get; set; }
        public string opername { get; set; }
        public DateTime updatetime { get; set; }
        public int status { get; set; }
        public string psuserid { get; set; }
        public string openid { get; set; }
        #endregion
    }
}
