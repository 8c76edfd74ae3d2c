/*
 * Holds a program and version row with change notification: each setter stores the value and then
 * raises a notification named after the property. Unlike the other models, it has no id or spid,
 * only status, procode, proname and verid.
 */
using System;

using Models;

namespace Models.DBModels
{
    /// <summary>
    /// 系统管理-程序操作员发布
    /// </summary>
    [Serializable]
    public class t_bi_specVer_Model : NotificationObject
    {
        private int _status;
        /// <summary>
        /// 是否最新
        /// </summary>
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// A new instance starts with procode and proname set to "1" and verid set to an empty
        /// string, so these three read as non-null before any assignment; status starts at 0.
        /// </summary>
        private string _procode = "1";
        /// <summary>
        /// 程序ID
        /// </summary>
        public string procode
        {
            get { return _procode; }
            set
            {
                _procode = value;
                RaisePropertyChanged("procode");
            }
        }
        private string _proname = "1";
        /// <summary>
        /// 程序名称
        /// </summary>
        public string proname
        {
            get { return _proname; }
            set
            {
                _proname = value;
                RaisePropertyChanged("proname");
            }
        }
        private string _verid = "";
        /// <summary>
        /// 版本
        /// </summary>
        public string verid
        {
            get { return _verid; }
            set
            {
                _verid = value;
                RaisePropertyChanged("verid");
            }
        }
    }
}
