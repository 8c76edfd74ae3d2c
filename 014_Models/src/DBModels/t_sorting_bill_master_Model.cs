/*
 * Represents the header of a sorting bill and holds its detail lines in DetailList. The stored
 * values status, billtype, groupstyle, updatename and updatetime drive the read-only display
 * values. statusText, signname, signtime, billtypeText and groupstyleNew are computed on each read
 * and never stored. Some setters raise change notifications through RaisePropertyChanged, while
 * several auto-properties, status among them, raise none. Derived values therefore only refresh on
 * screen when something raises their names.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// 分拣单表头类
    /// </summary>
    [Serializable]
    public class t_sorting_bill_master_Model : NotificationObject
    {
        /// <summary>
        /// 分拣单ID
        /// </summary>
        public long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// 分公司ID
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// 分拣单号
        /// </summary>
        public string billid
        {
            get { return _billid; }
            set { _billid = value; RaisePropertyChanged("billid"); }
        }

        /// <summary>
        /// 参考单号
        /// </summary>
        public string billno
        {
            get { return _billno; }
            set { _billno = value; RaisePropertyChanged("billno"); }
        }

        /// <summary>
        /// 来源单据数量
        /// </summary>
        public int refnum { get; set; }

        /// <summary>
        /// 制单人ID
        /// </summary>
        public string createid { get; set; }

        /// <summary>
        /// 制单人名称
        /// </summary>
        public string createname { get; set; }

        /// <summary>
        /// 制单时间
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 更新人ID
        /// </summary>
        public string updateid { get; set; }

        /// <summary>
        /// 更新人名称
        /// </summary>
        public string updatename
        {
            get
            {
                return _updatename;
            }
            set
            {
                _updatename = value;
                RaisePropertyChanged("updatename");
            }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatetime
        {
            get
            {
                return _updatetime;
            }
            set
            {
                _updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }

        /// <summary>
        /// 配货进度
        /// </summary>
        public string productschedule
        {
            get { return m_productschedule; }
            set
            {
                m_productschedule = value;
                RaisePropertyChanged("productschedule");
            }
        }

        /// <summary>
        /// 配货进度
        /// </summary>
        public decimal schedule { get; set; }



        /// <summary>
        /// 状态:0=保存;1=确认
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// 状态:0=保存;1=确认
        /// </summary>
        public virtual string statusText
        {
            get
            {
                // Status 1 (confirmed) shows "已完成" and every other value, not only 0, shows
                // "未分拣". The auto-property raises no change notification, so statusText is not
                // refreshed when status changes.
                if (status == 1)
                {
                    return "已完成";
                }
                else
                {
                    return "未分拣";
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 分拣单明细集合
        /// </summary>
        public List<t_sorting_bill_detail_Model> DetailList
        {
            get
            {
                // Null until assigned. The setter replaces the whole list and raises DetailList,
                // but adding or removing lines in the existing List raises nothing.
                return _DetailList;
            }
            set
            {
                _DetailList = value;
                RaisePropertyChanged("DetailList");
            }
        }

        #region 仅用于分拣界面使用

        /// <summary>
        /// 确认人
        /// </summary>
        public virtual string signname
        {
            get 
            {
                // The confirming person is taken from updatename, and only when status is 1; any
                // other status shows an empty string.
                if (status == 1)
                {
                    return updatename;
                }
                else
                {
                    return "";
                }  
            }
            set
            {
                // The assigned value is discarded: setting signname only raises its name, so
                // listeners read the derived value again, for example after status or updatename
                // changed.
                RaisePropertyChanged("signname");
            }
        }
        /// <summary>
        /// 确认时间
        /// </summary>
        public virtual string signtime
        {
            get
            {
                if (status == 1)
                {
                    // Uses a 24-hour clock with seconds; bills that are not confirmed show an
                    // empty string.
                    return updatetime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return "";
                }  
            }
            set
            {
                // As with signname, the assigned value is ignored and only the notification for
                // signtime is raised.
                RaisePropertyChanged("signtime"); 
            }
        }

        #endregion

        /// <summary>
        /// 上传标志
        /// </summary>
        public int upflag { get; set; }

        /// <summary>
        /// 分拣类型:0=供应链供货分拣；1=门店调货分拣
        /// </summary>
        public int billtype
        {
            get { return _billtype; }
            set {
                _billtype = value;
                RaisePropertyChanged("billtype");
            }
        }

        public virtual string billtypeText
        {
            get {
                // Only billtype 0 and 1 have a text; any other value shows an empty string.
                switch (this.billtype)
                {
                    case 0: return "供货分拣";
                    case 1: return "调出分拣";
                    default: return "";
                }
            }
        }


        /// <summary>
        /// 分拣单分组方式:1=按品类;2=按字母
        /// </summary>
        public int groupstyle
        {
            get { return _groupstyle; }
            set {
                this._groupstyle = value;
                RaisePropertyChanged("groupstyle");
                RaisePropertyChanged("groupstyleText");
            }
        }

        public virtual int groupstyleNew
        {
            get {
                // Combines billtype and groupstyle into one of four codes. Transfer bills
                // (billtype 1) give 3 for groupstyle 1 and 4 otherwise; every other billtype gives
                // 1 for groupstyle 1 and 2 otherwise. With the field defaults (billtype 0,
                // groupstyle 1), a new instance yields 1, while billtype 1 with groupstyle 2
                // yields 4.
                if(billtype==1)     //调出分拣
                {
                    if(groupstyle==1)   //按品牌
                    {
                        return 3;
                    }
                    return 4;   //按品类
                }
                else
                {
                    if (groupstyle == 1)   //按品牌
                    {
                        return 1;
                    }
                    return 2;   //按品类
                }
            }
        }

        private long _id;
        private int _spid;
        private int _sid;
        private string _billid;
        private string _billno;
        private string _updatename;
        private List<t_sorting_bill_detail_Model> _DetailList;
        private int _billtype;
        /// <summary>
        /// Both timestamps default to the moment the instance is constructed. An updatetime that
        /// was never assigned still formats as a real time in signtime once status is 1.
        /// </summary>
        private DateTime _createtime = DateTime.Now;
        private DateTime _updatetime = DateTime.Now;
        /// <summary>
        /// Public backing field for productschedule, starting as an empty string. Writing to it
        /// directly skips the productschedule notification.
        /// </summary>
        public string m_productschedule = "";
        /// <summary>
        /// Defaults to 1, which groupstyleNew maps to 1 or 3 depending on billtype.
        /// </summary>
        private int _groupstyle = 1;
    }
}
