/*
 * Holds one order header as a bindable record, covering the customer, creation, signing, stopping,
 * delivery handling, amounts and payment identifiers. Most setters store the value and then call
 * RaisePropertyChanged from the NotificationObject base. The lines of the order sit in DetailList
 * as t_pf_order_detail_Model objects, and that list is null until a caller assigns one. dhflag and
 * dhflagdesc are linked: setting dhflag raises notices for both, and the description is derived
 * from dhflag on every read.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable, including DetailList; that works because t_pf_order_detail_Model is itself
    /// marked Serializable.
    /// </summary>
    [Serializable]
    public class t_pf_order_master_Model : NotificationObject
    {
        private long _id;
        private int _spid;
        private int _sid;
        private int _bsid;
        private string _billid;
        private string _billno;
        private string _custid;
        private string _custname;
        private string _custtel;
        private string _custlinkman;
        private string _custadr;
        /// <summary>
        /// createtime, signtime and stoptime are non-nullable, so they read as DateTime.MinValue
        /// until set. Code that tests whether an order was signed or stopped has to compare against
        /// that value rather than null.
        /// </summary>
        private DateTime _createtime;
        private string _createid;
        private string _createname;
        private string _signid;
        private string _signname;
        private DateTime _signtime;
        private int _status;
        private string _saleid;
        private string _salename;
        /// <summary>
        /// Nullable, so an order can carry no delivery time; readers must check HasValue before
        /// using the value.
        /// </summary>
        private DateTime? _deliverytime;
        private int _dhflag;
        /// <summary>
        /// Only the dhflagdesc setter writes this field; the dhflagdesc getter builds its text from
        /// _dhflag and never reads it.
        /// </summary>
        private string _dhflagdesc;
        private DateTime _stoptime;
        private string _stoperid;
        private string _stopername;
        private decimal _billamt;
        private string _remark;
        private decimal _payamt;
        private string _payid;
        private string _wxtrade;
        private string _wxrefund;
        private string _wxclientid;
        private int _ordertype;
        private List<t_pf_order_detail_Model> _DetailList;

       #region Properties
        public   long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        public   int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }

        public   int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }

        public int bsid
        {
            get { return _bsid; }
            set { _bsid = value; RaisePropertyChanged("bsid"); }
        }

        public   string billid
        {
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged("billid"); }
        }

        public   string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged("billno"); }
        }

        public   string custid
        {
            get { return _custid; }
            set { _custid = value; RaisePropertyChanged("custid"); }
        }

        public   string custname
        {
            get { return _custname; }
            set { _custname = value; RaisePropertyChanged("custname"); }
        }

        public   string custtel
        {
            get { return _custtel; }
            set { _custtel = value; RaisePropertyChanged("custtel"); }
        }

        public   string custlinkman
        {
            get { return _custlinkman; }
            set { _custlinkman = value; RaisePropertyChanged("custlinkman"); }
        }

        public   string custadr
        {
            get { return _custadr; }
            set { _custadr = value; RaisePropertyChanged("custadr"); }
        }

        public   DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }

        public   string createid
        {
            get { return _createid; }
            set { _createid = value; RaisePropertyChanged("createid"); }
        }

        public   string createname
        {
            get { return _createname; }
            set { _createname = value; RaisePropertyChanged("createname"); }
        }

        public   string signid
        {
            get { return _signid; }
            set { _signid = value; RaisePropertyChanged("signid"); }
        }

        public   string signname
        {
            get { return _signname; }
            set { _signname = value; RaisePropertyChanged("signname"); }
        }

        public   DateTime signtime
        {
            get { return _signtime; }
            set { _signtime = value; RaisePropertyChanged("signtime"); }
        }

        public   int status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("status"); }
        }

        public   string saleid
        {
            get { return _saleid; }
            set { _saleid = value; RaisePropertyChanged("saleid"); }
        }

        public   string salename
        {
            get { return _salename; }
            set { _salename = value; RaisePropertyChanged("salename"); }
        }

        public   DateTime? deliverytime
        {
            get { return _deliverytime; }
            set { _deliverytime = value; RaisePropertyChanged("deliverytime"); }
        }

        /// <summary>
        /// Raises dhflagdesc as well as dhflag because the description is computed from this value.
        /// Without the second notice, a bound label would keep showing the old text after the flag
        /// changes.
        /// </summary>
        public   int dhflag
        {
            get { return _dhflag; }
            set { _dhflag = value;
            RaisePropertyChanged("dhflag");
            RaisePropertyChanged("dhflagdesc");
            }
        }
         /// <summary>
         /// Maps dhflag to a fixed Chinese label: 1 and 2 are pickup states and 3 and 4 are
         /// delivery states. 0, or any other value including negatives, falls to the default
         /// in-store self-pickup label. For example, dhflag 3 reads as the need-delivery text and
         /// dhflag 7 as the self-pickup text.
         /// </summary>
         public   string dhflagdesc
        {
            get
            {
                switch (_dhflag)
                {
                    case 1:
                        return "需要取货";
                    case 2:
                        return "正在取货";
                    case 3:
                        return "需要送货";
                    case 4:
                        return "正在送货";
                    default:
                        return "到店自取";
                }
            }
            // Assigning stores into _dhflagdesc and raises the notice, but the next read still
            // returns the label for dhflag, so the shown text can only be changed through dhflag.
            set
            {
                _dhflagdesc = value;
                RaisePropertyChanged("dhflagdesc");
            }
        }

        public   DateTime stoptime
        {
            get { return _stoptime; }
            set { _stoptime = value; RaisePropertyChanged("stoptime");  }
        }

        public   string stoperid
        {
            get { return _stoperid; }
            set { _stoperid = value; RaisePropertyChanged("stoperid"); }
        }

        public   string stopername
        {
            get { return _stopername; }
            set { _stopername = value; RaisePropertyChanged("stopername"); }
        }

        /// <summary>
        /// billamt is kept independently of DetailList; no property here sums the lines' amt values
        /// or compares billamt with payamt.
        /// </summary>
        public   decimal billamt
        {
            get { return _billamt; }
            set { _billamt = value; RaisePropertyChanged("billamt"); }
        }

        public   string remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("remark"); }
        }

        public   decimal payamt
        {
            get { return _payamt; }
            set { _payamt = value; RaisePropertyChanged("payamt"); }
        }
        public   string payid
        {
            get { return _payid; }
            set { _payid = value; RaisePropertyChanged("payid"); }
        }

        public   string wxtrade
        {
            get { return _wxtrade; }
            set { _wxtrade = value; RaisePropertyChanged("wxtrade"); }
        }

        public   string wxrefund
        {
            get { return _wxrefund; }
            set { _wxrefund = value; RaisePropertyChanged("wxrefund"); }
        }

        public   string wxclientid
        {
            get { return _wxclientid; }
            set { _wxclientid = value; RaisePropertyChanged("wxclientid"); }
        }

        public   int ordertype
        {
            get { return _ordertype; }
            set { _ordertype = value; RaisePropertyChanged("ordertype"); }
        }
         
        /// <summary>
        /// A plain List, so adding or removing lines raises no notice; only assigning a new list
        /// raises DetailList, which is null until then.
        /// </summary>
        public   List<t_pf_order_detail_Model> DetailList
        {
            get { return _DetailList; }
            set { _DetailList = value; RaisePropertyChanged("DetailList"); }
        }

        private bool _IsSelected;
        /// <summary>
        /// Marked virtual, so a derived class may override it. The setter raises IsSelected on each
        /// assignment, even when the value does not change.
        /// </summary>
        public virtual bool IsSelected
        {
            get{return _IsSelected;}
            set{_IsSelected = value;RaisePropertyChanged("IsSelected"); }
        }

    }
#endregion Properties

}
