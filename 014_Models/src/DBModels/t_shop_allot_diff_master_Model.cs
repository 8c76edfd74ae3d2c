/*
 * Holds one store transfer-difference bill header as a bindable record. Every property stores its
 * value in a private backing field and then calls RaisePropertyChanged from NotificationObject
 * with the property's own name, so bound views refresh on each assignment. The status code drives
 * a computed description, and setting status also announces statusdesc so that both update
 * together. Line items hang off DetailList. No validation is done: any value, including a null
 * string, is accepted as given.
 */
using System;
using System.Collections.Generic;


namespace Models.DBModels
{
    /// <summary>
    /// 门店调拨差异单
    /// </summary>
    [Serializable] 
    public class t_shop_allot_diff_master_Model : NotificationObject
    {
        /// <summary>
        /// IsSelected is the only virtual property here, so a derived type may override how
        /// selection is read or announced.
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// IsSelected
        /// </summary>
        public virtual bool IsSelected 
        {
            get { return _IsSelected; }
            // Notification is raised on every set, even when the new value equals the old one,
            // because no comparison is made first.
            set { _IsSelected = value;RaisePropertyChanged(nameof(IsSelected)); }
        }

        /// <summary>
        /// id is a long, while the store ids spid, sid, outsid and insid are ints, so each of them
        /// is 0 until it is assigned.
        /// </summary>
        private long _id;
        /// <summary>
        /// id
        /// </summary>
        public long id 
        {
            get { return _id; }
            set { _id = value;RaisePropertyChanged(nameof(id)); }
        }

        private int _spid;
        /// <summary>
        /// 查单角色级分店id
        /// </summary>
        public int spid 
        {
            get { return _spid; }
            set { _spid = value;RaisePropertyChanged(nameof(spid)); }
        }

        private int _sid;
        /// <summary>
        /// 数据主归属门店
        /// </summary>
        public int sid 
        {
            get { return _sid; }
            set { _sid = value;RaisePropertyChanged(nameof(sid)); }
        }

        /// <summary>
        /// billid and billno are kept as separate strings; nothing here ties one to the other or
        /// rejects empty values.
        /// </summary>
        private string _billid;
        /// <summary>
        /// 单据内码
        /// </summary>
        public string billid 
        {
            get { return _billid; }
            set { _billid = value;RaisePropertyChanged(nameof(billid)); }
        }

        private string _billno;
        /// <summary>
        /// 申请单编号
        /// </summary>
        public string billno 
        {
            get { return _billno; }
            set { _billno = value;RaisePropertyChanged(nameof(billno)); }
        }

        private int _outsid;
        /// <summary>
        /// 调出仓
        /// </summary>
        public int outsid 
        {
            get { return _outsid; }
            set { _outsid = value;RaisePropertyChanged(nameof(outsid)); }
        }

        private string _outname;
        /// <summary>
        /// 调出仓名称
        /// </summary>
        public string outname 
        {
            get { return _outname; }
            set { _outname = value;RaisePropertyChanged(nameof(outname)); }
        }

        private int _insid;
        /// <summary>
        /// 调入仓
        /// </summary>
        public int insid 
        {
            get { return _insid; }
            set { _insid = value;RaisePropertyChanged(nameof(insid)); }
        }

        private string _inname;
        /// <summary>
        /// 调入仓名称
        /// </summary>
        public string inname 
        {
            get { return _inname; }
            set { _inname = value;RaisePropertyChanged(nameof(inname)); }
        }

        private string _createid;
        /// <summary>
        /// 创建人Id
        /// </summary>
        public string createid 
        {
            get { return _createid; }
            set { _createid = value;RaisePropertyChanged(nameof(createid)); }
        }

        private string _createname;
        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string createname 
        {
            get { return _createname; }
            set { _createname = value;RaisePropertyChanged(nameof(createname)); }
        }

        /// <summary>
        /// Null means no creation time is recorded; signtime follows the same rule and stays null
        /// until a time is assigned.
        /// </summary>
        private DateTime? _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? createtime 
        {
            get { return _createtime; }
            set { _createtime = value;RaisePropertyChanged(nameof(createtime)); }
        }

        private string _signname;
        /// <summary>
        /// 签收人姓名
        /// </summary>
        public string signname 
        {
            get { return _signname; }
            set { _signname = value;RaisePropertyChanged(nameof(signname)); }
        }

        private DateTime? _signtime;
        /// <summary>
        /// 签收时间
        /// </summary>
        public DateTime? signtime 
        {
            get { return _signtime; }
            set { _signtime = value;RaisePropertyChanged(nameof(signtime)); }
        }

        private string _signid;
        /// <summary>
        /// 签收人Id
        /// </summary>
        public string signid 
        {
            get { return _signid; }
            set { _signid = value;RaisePropertyChanged(nameof(signid)); }
        }

        private int _status;
        /// <summary>
        /// 单据状态
        /// </summary>
        public int status 
        {
            get { return _status; }
            // statusdesc must be raised here because its getter is computed from status; without
            // this, a bound description would keep showing the old text after the code changes.
            set { _status = value; RaisePropertyChanged(nameof(status)); RaisePropertyChanged(nameof(statusdesc)); }
        }

        private string _statusdesc;
        /// <summary>
        /// 单据状态描述
        /// </summary>
        public string statusdesc 
        {
            get {
                // The text is derived from status on every read. For example, status 1 yields 未确认
                // and 2 yields 已确认. Any other value, including the 0 of a new instance, yields the
                // text NULL rather than a null reference.
                switch (status)
                {
                    case 1:
                        return "未确认";
                    case 2:
                        return "已确认";
                    default:
                        return "NULL";
                }
            }
            set { _statusdesc = value;RaisePropertyChanged(nameof(statusdesc)); }
        }

        private string _handlerid;
        /// <summary>
        /// 入库人Id
        /// </summary>
        public string handlerid 
        {
            get { return _handlerid; }
            set { _handlerid = value;RaisePropertyChanged(nameof(handlerid)); }
        }

        private string _handlername;
        /// <summary>
        /// 入库人名称
        /// </summary>
        public string handlername 
        {
            get { return _handlername; }
            set { _handlername = value;RaisePropertyChanged(nameof(handlername)); }
        }

        private string _refbillid;
        /// <summary>
        /// 关联分拨单billid
        /// </summary>
        public string refbillid 
        {
            get { return _refbillid; }
            set { _refbillid = value;RaisePropertyChanged(nameof(refbillid)); }
        }

        private string _refbillno;
        /// <summary>
        /// 关联分拨单编号
        /// </summary>
        public string refbillno 
        {
            get { return _refbillno; }
            set { _refbillno = value;RaisePropertyChanged(nameof(refbillno)); }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string remark 
        {
            get { return _remark; }
            set { _remark = value;RaisePropertyChanged(nameof(remark)); }
        }

        /// <summary>
        /// Decimal keeps the difference quantity exact; the value is stored as given, so zero or a
        /// negative number passes without any check here.
        /// </summary>
        private decimal _billdiffqty;
        /// <summary>
        /// 差异数量：记录出入库的差异数量
        /// </summary>
        public decimal billdiffqty 
        {
            get { return _billdiffqty; }
            set { _billdiffqty = value;RaisePropertyChanged(nameof(billdiffqty)); }
        }

        private List<t_shop_allot_diff_detail_Model> _DetailList;
        /// <summary>
        /// 子集
        /// </summary>
        public List<t_shop_allot_diff_detail_Model> DetailList 
        {
            get { return _DetailList; }
            // Only replacing the whole list raises a notification. Adding or removing items in the
            // existing list does not, because List<T> reports no changes of its own. Null is
            // accepted and is the state of a new instance.
            set { _DetailList = value; RaisePropertyChanged(nameof(DetailList)); }
        }
    }
}
