/*
 * Holds one store warehouse transfer bill header as a bindable record. The outgoing and incoming
 * sides each carry a store id, a name, a signer id, a signer name and a sign time. Every property
 * writes its private backing field and then calls RaisePropertyChanged from NotificationObject
 * with its own name. Three integer codes, status, outstatus and instatus, each back a description
 * that a switch works out at read time. Line items travel in DetailList, and the total amount is a
 * separate stored value that this class does not recompute from them.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// 门店仓调拨单据
    /// </summary>
    [Serializable]
    public class t_shop_allot_master_Model : NotificationObject
    {
        private long _id;
        /// <summary>
        /// id
        /// </summary>
        public long id
        {
            get { return _id; }
            // Notification is raised on every assignment with no equality check, as elsewhere in
            // this class, so setting the same id twice raises two events.
            set { _id = value; RaisePropertyChanged(nameof(id)); }
        }

        private int _spid;
        /// <summary>
        /// 总店id
        /// </summary>
        public int spid
        {
            // spid and sid are separate ints, both 0 until assigned; nothing here relates one to
            // the other.
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged(nameof(spid)); }
        }

        private int _sid;
        /// <summary>
        /// 数据主归属门店
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged(nameof(sid)); }
        }

        private string _billid;
        /// <summary>
        /// 单据内码
        /// </summary>
        public string billid
        {
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged(nameof(billid)); }
        }

        private string _billno;
        /// <summary>
        /// 申请单编号
        /// </summary>
        public string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged(nameof(billno)); }
        }

        /// <summary>
        /// outsid and insid are not checked against each other, so the same store id is accepted on
        /// both sides.
        /// </summary>
        private int _outsid;
        /// <summary>
        /// 调出仓门店ID
        /// </summary>
        public int outsid
        {
            get { return _outsid; }
            set { _outsid = value; RaisePropertyChanged(nameof(outsid)); }
        }

        private string _outname;
        /// <summary>
        /// 调出仓名称
        /// </summary>
        public string outname
        {
            get { return _outname; }
            set { _outname = value; RaisePropertyChanged(nameof(outname)); }
        }

        private int _insid;
        /// <summary>
        /// 调入仓门店Id
        /// </summary>
        public int insid
        {
            get { return _insid; }
            set { _insid = value; RaisePropertyChanged(nameof(insid)); }
        }

        private string _inname;
        /// <summary>
        /// 调入仓名称
        /// </summary>
        public string inname
        {
            get { return _inname; }
            set { _inname = value; RaisePropertyChanged(nameof(inname)); }
        }

        /// <summary>
        /// The creator id is a string while the store ids are ints; an unassigned creator id is
        /// null, not empty.
        /// </summary>
        private string _createid;
        /// <summary>
        /// 创建人Id
        /// </summary>
        public string createid
        {
            get { return _createid; }
            set { _createid = value; RaisePropertyChanged(nameof(createid)); }
        }

        private string _createname;
        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string createname
        {
            get { return _createname; }
            set { _createname = value; RaisePropertyChanged(nameof(createname)); }
        }

        /// <summary>
        /// Null marks an unset creation time; outsigntime and insigntime below follow the same rule
        /// for each side's sign-off.
        /// </summary>
        private DateTime? _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? createtime
        {
            get { return _createtime; }
            set { _createtime = value; RaisePropertyChanged(nameof(createtime)); }
        }

        /// <summary>
        /// The signer fields of the outgoing side are independent of those of the incoming side, so
        /// either set can be filled without the other.
        /// </summary>
        private string _outsignid;
        /// <summary>
        /// 调出仓签收人员id
        /// </summary>
        public string outsignid
        {
            get { return _outsignid; }
            set { _outsignid = value; RaisePropertyChanged(nameof(outsignid)); }
        }

        private string _outsignname;
        /// <summary>
        /// 调出仓签收人
        /// </summary>
        public string outsignname
        {
            get { return _outsignname; }
            set { _outsignname = value; RaisePropertyChanged(nameof(outsignname)); }
        }

        private DateTime? _outsigntime;
        /// <summary>
        /// 调出仓签收时间
        /// </summary>
        public DateTime? outsigntime
        {
            get { return _outsigntime; }
            set { _outsigntime = value; RaisePropertyChanged(nameof(outsigntime)); }
        }

        private string _insignid;
        /// <summary>
        /// 调入仓签收人id
        /// </summary>
        public string insignid
        {
            get { return _insignid; }
            set { _insignid = value; RaisePropertyChanged(nameof(insignid)); }
        }

        private string _insignname;
        /// <summary>
        /// 调入仓签收人姓名
        /// </summary>
        public string insignname
        {
            get { return _insignname; }
            set { _insignname = value; RaisePropertyChanged(nameof(insignname)); }
        }

        private DateTime? _insigntime;
        /// <summary>
        /// 调入仓签收时间
        /// </summary>
        public DateTime? insigntime
        {
            get { return _insigntime; }
            set { _insigntime = value; RaisePropertyChanged(nameof(insigntime)); }
        }

        private int _status;
        /// <summary>
        /// 单据状态
        /// </summary>
        public int status
        {
            get { return _status; }
            // statusdesc is raised alongside status because its getter reads status; otherwise a
            // bound view of the description would keep stale text.
            set { _status = value; RaisePropertyChanged(nameof(status)); RaisePropertyChanged(nameof(statusdesc)); }
        }

        private string _statusdesc;
        /// <summary>
        /// 单据状态描述
        /// </summary>
        public string statusdesc
        {
            get {
                // Maps the code at read time: 1 gives 审核 and 2 gives 已终止. Anything else, including
                // 0 on a new instance, gives the text NULL.
                switch (status)
                {
                    case 1:
                        return "审核";
                    case 2:
                        return "已终止";
                    default:
                        return "NULL";
                }
            }
            set { _statusdesc = value; RaisePropertyChanged(nameof(statusdesc)); }
        }

        private string _handlerid;
        /// <summary>
        /// 入库人Id
        /// </summary>
        public string handlerid
        {
            get { return _handlerid; }
            set { _handlerid = value; RaisePropertyChanged(nameof(handlerid)); }
        }

        private string _handlername;
        /// <summary>
        /// 入库人名称
        /// </summary>
        public string handlername
        {
            get { return _handlername; }
            set { _handlername = value; RaisePropertyChanged(nameof(handlername)); }
        }

        /// <summary>
        /// refbillid and refbillno are plain strings; no link between them, or to another record,
        /// is checked here.
        /// </summary>
        private string _refbillid;
        /// <summary>
        /// 关联流水账协同码
        /// </summary>
        public string refbillid
        {
            get { return _refbillid; }
            set { _refbillid = value; RaisePropertyChanged(nameof(refbillid)); }
        }

        private string _refbillno;
        /// <summary>
        /// 关联流水账编号
        /// </summary>
        public string refbillno
        {
            get { return _refbillno; }
            set { _refbillno = value; RaisePropertyChanged(nameof(refbillno)); }
        }

        private int _outstatus;
        /// <summary>
        /// 调出状态
        /// </summary>
        public int outstatus
        {
            get { return _outstatus; }
            set { _outstatus = value; RaisePropertyChanged(nameof(outstatus)); }
        }

        private string _outstatusdesc;
        /// <summary>
        /// 调出方的订货单状态描述
        /// </summary>
        public string outstatusdesc
        {
            get {
                // Reads outstatus on each call: 1 gives 分拨, 2 gives 完成, and any other value gives
                // the text NULL. For example, a record loaded with outstatus 2 shows 完成.
                switch (outstatus)
                {
                    case 1:
                        return "分拨";
                    case 2:
                        return "完成";
                    default:
                        return "NULL";
                }
            }
            set { _outstatusdesc = value; RaisePropertyChanged(nameof(outstatusdesc)); }
        }

        private int _instatus;
        /// <summary>
        /// 调入状态
        /// </summary>
        public int instatus
        {
            get { return _instatus; }
            set { _instatus = value; RaisePropertyChanged(nameof(instatus)); }
        }

        private string _instatusdesc;
        /// <summary>
        /// 调入方的订货单状态描述
        /// </summary>
        public string instatusdesc
        {
            get
            {
                // The incoming side follows the same pattern: instatus 1 gives 部分出库, 2 gives 已完成,
                // and 0 or any other value gives the text NULL.
                switch (instatus)
                {
                    case 1: return "部分出库";
                    case 2: return "已完成";
                    default: return "NULL";
                }
            }
            set { _instatusdesc = value; RaisePropertyChanged(nameof(instatusdesc)); }
        }

        /// <summary>
        /// Decimal keeps the total purchase amount exact. It is stored as assigned and is not
        /// summed from DetailList here, so whoever sets it must keep the two consistent.
        /// </summary>
        private decimal _billamt;
        /// <summary>
        /// 单据总进价金额
        /// </summary>
        public decimal billamt
        {
            get { return _billamt; }
            set { _billamt = value; RaisePropertyChanged(nameof(billamt)); }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string remark 
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged(nameof(remark)); }
        }

        private List<t_shop_allot_detail_Model> _DetailList;
        /// <summary>
        /// 子集
        /// </summary>
        public List<t_shop_allot_detail_Model> DetailList
        {
            get { return _DetailList; }
            // Replacing the list raises DetailList, but adding or removing items inside it raises
            // nothing, since List<T> has no change events. A new instance starts with a null list.
            set { _DetailList = value; RaisePropertyChanged(nameof(DetailList)); }
        }
    }
}
