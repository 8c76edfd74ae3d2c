/*
 * Holds one detail row with keys, store and product fields, an update record text, a status code
 * and a creation time, each raising change notification when set. statusinfo is not read from
 * storage but worked out from status on each read. The status setter raises notifications for both
 * names, so bound displays of the text refresh together with the code.
 */
using System;

namespace Models.DBModels
{
    /// <summary>  
    /// 流程明细表  
    /// </summary> 
    [Serializable]
    public class t_labelsend_info_Model : NotificationObject
    {
        #region 成员

        /// <summary>
        /// id is a long here while t_label_print_flow_Model.id is an int, so copying this id into
        /// that one needs an explicit cast.
        /// </summary>
        private long _id;
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }

        private int _sid;
        public int sid
        {
            get
            {
                return _sid;
            }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }

        private int _spid;
        public int spid
        {
            get
            {
                return _spid;
            }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }

        private string _storename = "";
        public string storename
        {
            get
            {
                return _storename;
            }
            set
            {
                _storename = value;
                RaisePropertyChanged("storename");
            }
        }

        private string _productid = "";
        public string productid
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
                RaisePropertyChanged("productid");
            }
        }

        private string _productname = "";
        public string productname
        {
            get
            {
                return _productname;
            }
            set
            {
                _productname = value;
                RaisePropertyChanged("productname");
            }
        }

        private string _productbarcode = "";
        public string productbarcode
        {
            get
            {
                return _productbarcode;
            }
            set
            {
                _productbarcode = value;
                RaisePropertyChanged("productbarcode");
            }
        }

        private string _productcode = "";
        public string productcode
        {
            get
            {
                return _productcode;
            }
            set
            {
                _productcode = value;
                RaisePropertyChanged("productcode");
            }
        }

        private string _helpcode = "";
        public string helpcode
        {
            get
            {
                return _helpcode;
            }
            set
            {
                _helpcode = value;
                RaisePropertyChanged("helpcode");
            }
        }

        public string statusinfo
        {
            // Builds the text from _status on every read: 0 gives "未上传", -1 gives "已上传", and any
            // other value, such as 1 or 5, gives "".
            get
            {
                if (_status == 0) return "未上传";
                else if (_status == -1) return "已上传";
                return "";
            }
            set
            {
                _statusinfo = value;
                RaisePropertyChanged("statusinfo");
            }
        }

        /// <summary>
        /// updaterecinfo starts as "" and is stored as given; nothing in this class ties it to
        /// status.
        /// </summary>
        private string _updaterecinfo = "";
        public string updaterecinfo
        {
            get
            {
                return _updaterecinfo;
            }
            set
            {
                _updaterecinfo = value;
                RaisePropertyChanged("updaterecinfo");
            }
        }

        /// <summary>
        /// _status starts at 0, so a new row shows "未上传" through statusinfo before any status is
        /// set.
        /// </summary>
        private int _status;
        public int status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
                // Raised after "status" so a view bound to statusinfo re-reads the getter; for
                // example, setting status to -1 changes the bound text to "已上传" without anyone
                // setting statusinfo.
                RaisePropertyChanged("statusinfo");
            }
        }

        /// <summary>
        /// Holds DateTime.MinValue until assigned, so a new row has no real creation time.
        /// </summary>
        private DateTime _createtime;
        public DateTime createtime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

        private string _statusinfo = "";
        #endregion

        #region 构造函数

        public t_labelsend_info_Model()
		{
		}

		#endregion
    }
}
