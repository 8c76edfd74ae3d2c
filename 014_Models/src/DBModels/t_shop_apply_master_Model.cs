/*
 * Holds the header of a shop apply bill as a bindable, serializable object whose DetailList
 * carries the line items. Each property stores its value in a backing field and raises a change
 * under its own name when set. Two text properties are computed from integer fields instead of
 * their own storage: showstatus from status and dhflagdesc from dhflag. The setters of those
 * integers therefore raise the computed names too.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable like the detail model, so each row in DetailList must also be serializable for
    /// the whole bill to serialize.
    /// </summary>
    [Serializable]
    public class t_shop_apply_master_Model : NotificationObject
    {
        /// <summary>
        /// As in the detail model, setters do not compare against the old value and raise a change
        /// on every assignment.
        /// </summary>
        public long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private long _id;

        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        private int _spid;

        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        private int _sid;

        public int sendsid
        {
            get { return _sendsid; }
            set { _sendsid = value; RaisePropertyChanged("sendsid"); }
        }
        private int _sendsid;

        public string sendname
        {
            get { return _sendname; }
            set { _sendname = value; RaisePropertyChanged("sendname"); }
        }
        private string _sendname;


        public int applysid
        {
            get { return _applysid; }
            set { _applysid = value; RaisePropertyChanged("applysid"); }
        }
        private int _applysid;

        public string applyname
        {
            get { return _applyname; }
            set { _applyname = value; RaisePropertyChanged("applyname"); }
        }
        private string _applyname;

        public string billid
        {
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged("billid"); }
        }
        private string _billid;

        public string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged("billno"); }
        }
        private string _billno;

        public string createid
        {
            get { return _createid; }
            set { _createid = value; RaisePropertyChanged("createid"); }
        }
        private string _createid;

        public string createname
        {
            get { return _createname; }
            set { _createname = value; RaisePropertyChanged("createname"); }
        }
        private string _createname;

        /// <summary>
        /// The DateTime fields are value types, so until they are assigned they hold
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        private DateTime _createtime;

        public string signid
        {
            get { return _signid; }
            set { _signid = value; RaisePropertyChanged("signid"); }
        }
        private string _signid;

        public string signname
        {
            get { return _signname; }
            set { _signname = value; RaisePropertyChanged("signname"); }
        }
        private string _signname;

        public DateTime signtime
        {
            get { return _signtime; }
            set { _signtime = value; RaisePropertyChanged("signtime"); }
        }
        private DateTime _signtime;

        /// <summary>
        /// Also raises showstatus because that text is computed from _status; without it, a bound
        /// label would keep its old wording after the status changes.
        /// </summary>
        public int status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("status"); RaisePropertyChanged("showstatus"); }
        }
        private int _status;

        private string _showstatus = "";
        /// <summary>
        /// The getter reads only _status and never _showstatus, so a value assigned here is stored
        /// but not returned.
        /// </summary>
        public string showstatus
        {
            get
            {
                // Only 1 counts as confirmed ("已确认"); 0, negatives and any other number all return
                // the unconfirmed text "未确认".
                if (_status == 1)
                {
                    return "已确认";
                }
                return "未确认";
            }
            set { _showstatus = value; RaisePropertyChanged("showstatus"); }
        }

        public DateTime validdate
        {
            get { return _validdate; }
            set { _validdate = value; RaisePropertyChanged("validdate"); }
        }
        private DateTime _validdate;

        public int dhflag
        {
            get { return _dhflag; }
            // Also raises dhflagdesc, which is computed from _dhflag in the same way as
            // showstatus.
            set { _dhflag = value; RaisePropertyChanged("dhflag"); RaisePropertyChanged("dhflagdesc"); }
        }
        private int _dhflag;

        private string _dhflagdesc = "";
        public string dhflagdesc
        {
            // As with showstatus, the getter ignores _dhflagdesc and derives the text from _dhflag
            // on every read.
            get
            {
                // 2 maps to "调货备货" and 3 to "退货申请"; every other value, including 0 and 1, falls
                // through to the default "货品申请".
                switch (_dhflag)
                {
                    case 2:
                        return "调货备货";
                    case 3:
                        return "退货申请";
                    default:
                        return "货品申请";
                }
            }
            set { _dhflagdesc = value; RaisePropertyChanged("dhflagdesc"); }
        }

        public decimal billamt
        {
            get { return _billamt; }
            set { _billamt = value; RaisePropertyChanged("billamt"); }
        }
        private decimal _billamt;

        public string remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("remark"); }
        }
        private string _remark;

        /// <summary>
        /// Null until a list is assigned. A change is raised only when the whole list is replaced,
        /// because List&lt;T&gt; raises no events when items are added or removed.
        /// </summary>
        public List<t_shop_apply_detail_Model> DetailList
        {
            get { return _DetailList; }
            set { _DetailList = value; RaisePropertyChanged("DetailList"); }
        }
        private List<t_shop_apply_detail_Model> _DetailList;

        /// <summary>
        /// Virtual selection flag, false by default, with the same shape as the one on the detail
        /// model.
        /// </summary>
        public virtual bool IsSelected
        {
            set
            {
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
            get
            {
                return _IsSelected;
            }
        }
        private bool _IsSelected = false;

    }
}
