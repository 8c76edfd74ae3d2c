/*
 * Plain data holder for one sys_area record: seventeen auto-implemented properties with no logic
 * of their own, marked serializable.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 表sys_area
    /// </summary>
    [Serializable]
    public class sys_area_Model : NotificationObject
    {
        #region "Public properties"
        /// <summary>
        /// Although the class derives from NotificationObject, none of these auto-property setters
        /// call RaisePropertyChanged.
        /// </summary>
        public int id { get; set; }
        public int spid { get; set; }
        public string areaid { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public int manageid { get; set; }
        public int level { get; set; }
        public string areaid1 { get; set; }
        public string areaid2 { get; set; }
        public string areaid3 { get; set; }
        public int isort { get; set; }
        public int status { get; set; }
        /// <summary>
        /// createtime and updatetime are non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime createtime { get; set; }
        public DateTime updatetime { get; set; }
        public string operid { get; set; }
        public string opername { get; set; }
        public string adminid { get; set; }
        #endregion
    }
}
