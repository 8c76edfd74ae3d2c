/*
 * Holds one purchase stock-in bill header as a bindable model that can be serialized, plus a small
 * attachment record whose list the header carries. Most setters store the value in a private
 * backing field and then call RaisePropertyChanged from NotificationObject with the property's own
 * name. Two description properties, statusdesc and retstatusdesc, work their text out from other
 * fields each time they are read. For that reason, the setters of the fields they depend on also
 * raise change notice for the description. The detail lines and attachments sit in lists on the
 * header.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    #region 采购单主表实体类
    /// <summary>
    /// 采购单主表实体类
    /// </summary>
    [Serializable]
    public class t_cg_stockin_master_Model : NotificationObject
    {
        /// <summary>
        /// ID
        /// </summary>
        public long id
        {
            get { return _id; }
            set
            {
                _id = value;
                // Each property passes its name to RaisePropertyChanged as a string literal, so
                // renaming a property means editing the matching literal too; otherwise listeners
                // subscribed by name get no notice.
                RaisePropertyChanged("id");
            }
        }
        private long _id;

        /// <summary>
        /// 供应商编码
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// spid is an int while supid and supcode are strings; nothing in this class links or
        /// converts between them, so callers must set whichever one they read.
        /// </summary>
        private int _spid;

        /// <summary>
        /// 租户id
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; 
            RaisePropertyChanged("sid"); 
            }
        }
        private int _sid;

        /// <summary>
        /// 部门id
        /// </summary>
        public int bsid
        {
            get { return _bsid; }
            set { _bsid = value; 
            RaisePropertyChanged("bsid"); 
            }
        }
        private int _bsid;

        /// <summary>
        /// GUID
        /// </summary>
        public string billid
        {
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged("billid"); }
        }
        private string _billid;

        /// <summary>
        /// 单据号
        /// </summary>
        public string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged("billno"); }
        }
        private string _billno;

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string supid
        {
            get { return _supid; }
            set { _supid = value; RaisePropertyChanged("supid"); }
        }
        private string _supid;

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string supname
        {
            get { return _supname; }
            set { _supname = value; RaisePropertyChanged("supname"); }
        }
        private string _supname;

        /// <summary>
        /// DateTime fields are non-nullable, so a bill that never had a time assigned reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged("createtime"); }
        }
        private DateTime _createtime;

        public DateTime signtime
        {
            get { return _signtime; }
            set { _signtime = value; RaisePropertyChanged("signtime"); }
        }
        private DateTime _signtime;

        /// <summary>
        /// 下次付款日
        /// </summary>
        public DateTime paydate
        {
            // Same as the other dates: an unset paydate is DateTime.MinValue, so code that tests
            // for a missing due date must compare against that value.
            get { return _paydate; }
            set { _paydate = value; RaisePropertyChanged("paydate"); }
        }
        private DateTime _paydate;

        /// <summary>
        /// 制单人ID
        /// </summary>
        public string buyerid
        {
            get { return _buyerid; }
            set { _buyerid = value; RaisePropertyChanged("buyerid"); }
        }
        private string _buyerid;

        public string buyername
        {
            get { return _buyername; }
            set { _buyername = value; RaisePropertyChanged("buyername"); }
        }
        private string _buyername;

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

        public int status {
            get { return _status; }
            // statusdesc has no stored value of its own and is derived from _status, so this
            // setter also raises "statusdesc" to refresh anything bound to the description.
            set { _status = value; 
                RaisePropertyChanged("status"); 
                RaisePropertyChanged("statusdesc"); 
            }
        }
		private int _status;

        /// <summary>
        /// 单据状态描述
        /// </summary>
        public string statusdesc
        {
            get 
            {
                // Only a status of exactly 1 gives "已审核"; any other value, including 0, 2 or
                // negative numbers, falls through to "未审核".
                if (_status == 1)
                {
                    return "已审核";
                }
                else
                {
                    return "未审核";
                }
            }
            set {
                 _statusdesc = value;
                RaisePropertyChanged("statusdesc"); 
            }
        }
        private string _statusdesc;//状态描述

        public int retstatus {
            get { return _retstatus; }
            set
            {
                // retstatusdesc is derived from _retstatus (and from dhflag), so changing this
                // value also raises "retstatusdesc".
                _retstatus = value;
                RaisePropertyChanged("retstatus");
                RaisePropertyChanged("retstatusdesc");
            }
        }
        private int _retstatus;

        public string retstatusdesc
        {
            get
            {
                // dhflag takes precedence over retstatus. For example, dhflag = 3 with retstatus =
                // 2 gives "协同配货完毕". dhflag = 1 with retstatus = 3 gives "未配货", because 1 hits the
                // default case and retstatus is never consulted.
                if (dhflag > 0)
                {
                    switch (dhflag)
                    {
                        case 2:
                            return "协同部分配货";
                        case 3:
                            return "协同配货完毕";
                        default:
                            return "未配货";
                    }
                }
                else
                {
                    // Reached only when dhflag is zero or negative. Here retstatus 2 gives "部分配货",
                    // 3 gives "配货完毕", and every other value, including 0 and 1, gives "未配货".
                    switch (_retstatus)
                    {
                        case 2:
                            return "部分配货";
                        case 3:
                            return "配货完毕";
                        default:
                            return "未配货";
                    }
                }
               
            }
            set
            {
                _retretstatus = value;
                RaisePropertyChanged("retstatusdesc");
            }
        }
        private string _retretstatus;

        public int billtype
        {
            get { return _billtype; }
            // billtype and refbilltype are plain ints with no description property, so no other
            // notification depends on them.
            set { _billtype = value;
            RaisePropertyChanged("billtype"); 
            }
        }
        private int _billtype;

        public string refbillid
        {
            get { return _refbillid; }
            set { _refbillid = value; RaisePropertyChanged("refbillid"); }
        }
        private string _refbillid;

        public string refbillno
        {
            get { return _refbillno; }
            set { _refbillno = value; RaisePropertyChanged("refbillno"); }
        }
        private string _refbillno;

        public decimal billamt
        {
            // The amount is a decimal that is stored as given; nothing here checks its sign or
            // sums it from DetailList, so callers keep it in step with the detail lines.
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

        public string wdtorgcode
        {
            get { return _wdtorgcode; }
            set { _wdtorgcode = value; RaisePropertyChanged("wdtorgcode"); }
        }
        private string _wdtorgcode;

        public string wdtdisbillno
        {
            get { return _wdtdisbillno; }
            set { _wdtdisbillno = value; RaisePropertyChanged("wdtdisbillno"); }
        }
        private string _wdtdisbillno;

        public string storename
        {
            get { return _storename; }
            set { _storename = value; RaisePropertyChanged("storename"); }
        }
        private string _storename;
        /// <summary>
        ///        订货单对应的采购单详情页面
        /// </summary>
        public List<t_cg_stockin_detail_Model> DetailList
        {
            get { return _DetailList; }
            set
            {
                // Only replacing the whole list raises "DetailList"; adding or removing items in
                // the existing List<T> raises no event, so bound views refresh only when a new
                // list is assigned.
                _DetailList = value;
                RaisePropertyChanged("DetailList");
            }
        }
        private List<t_cg_stockin_detail_Model> _DetailList;

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string supcode
        {
            get { return _supcode; }
            set { _supcode = value; 
            RaisePropertyChanged("supcode"); 
            }
        }
        private string _supcode;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime billdate
        {
            get { return _billdate; }
            set { _billdate = value; RaisePropertyChanged("billdate"); }
        }
        private DateTime _billdate;

        /// <summary>
        /// 1 订购生成 0手动新增
        /// </summary>
        public int dhflag
        {
            get { return _dhflag; }
            set {
                // Since retstatusdesc picks its branch from dhflag, this setter raises
                // "retstatusdesc" as well. Without that, a bill switched between the dhflag-driven
                // and retstatus-driven wording would keep showing stale text.
                _dhflag = value;
                RaisePropertyChanged("dhflag");
                RaisePropertyChanged("retstatusdesc");
            }
        }
        private int _dhflag;


        /// <summary>
        /// 关联单据类型
        /// </summary>
        public int refbilltype
        {
            get { return _refbilltype; }
            set { _refbilltype = value; RaisePropertyChanged("refbilltype"); }
        }
        private int _refbilltype;

		/// <summary>
        /// 图片单独存储
        /// </summary>
        public List<stockInAttachDto> imglist { get; set; }
	}
    #endregion

    #region 采购单附件
    /// <summary>
    /// 采购单附件
    /// </summary>
    [Serializable]
    public class stockInAttachDto
    {
        /// <summary>
        /// Each attachment holds one img string. This class and the master's imglist are plain
        /// auto-properties with no RaisePropertyChanged call, so assigning either one sends no
        /// change notice.
        /// </summary>
        public string img { get; set; }
    }
    #endregion
}
