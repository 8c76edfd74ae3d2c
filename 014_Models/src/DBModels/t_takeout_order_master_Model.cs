/*
 * Holds one takeout order's header row as a bindable object. Each field sits behind a property
 * whose setter stores the value and then raises a change notification through the inherited
 * RaisePropertyChanged. Read-only properties turn coded integers and decimal amounts into display
 * strings, and the setters of their source fields also raise those derived names so bound views
 * refresh both. The order status chooses which stored timestamp and which label the status-time
 * pair shows. CopyValue refreshes the status and timestamps from another instance, and the detail
 * field carries a list of detail models.
 */
using System;
using System.Collections.Generic;
using Models;
using Models.DBModels;

namespace Models.DBModels
{
    /// <summary>
    /// Marked for runtime serialization, so every instance field, including the public detail list
    /// and the selection flag, belongs to the serialized state. Every property except autogenedflag
    /// is virtual, so a subclass can override it.
    /// </summary>
    [Serializable]
    public class t_takeout_order_master_Model : NotificationObject

    {


        /// <summary>
        /// Backing field for IsSelected. Unlike the other fields, its name differs from the
        /// property it serves.
        /// </summary>
        private bool _SelectMark;
        public virtual bool IsSelected
        {
            get { return _SelectMark; }
            set
            {
                // Setters store first and notify after, so a handler that reads the property
                // during the notification sees the new value. No setter compares the old and new
                // values, so assigning the same value still raises the event.
                _SelectMark = value;
                RaisePropertyChanged("IsSelected");
            }
        }



        

        private int _seq;
        public virtual int seq
        {
            get { return _seq; }
            set
            {
                _seq = value;
                RaisePropertyChanged("seq");
            }
        }


        private long _id;
        public virtual long id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }


        private int _spid;
        public virtual int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }


        private int _sid;
        public virtual int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }

        private string _customer;
        public virtual string customer
        {
            get { return _customer; }
            set
            {
                _customer = value;
                RaisePropertyChanged("customer");
            }
        }


        private string _phonelist;
        public virtual string phonelist
        {
            get { return _phonelist; }
            set
            {
                _phonelist = value;
                RaisePropertyChanged("phonelist");
            }
        }


        private string _orderid;
        public virtual string orderid
        {
            get { return _orderid; }
            set
            {
                _orderid = value;
                RaisePropertyChanged("orderid");
            }
        }


        private string _orderview;
        public virtual string orderview
        {
            get { return _orderview; }
            set
            {
                _orderview = value;
                RaisePropertyChanged("orderview");
            }
        }


        private string _shopid;
        public virtual string shopid
        {
            get { return _shopid; }
            set
            {
                _shopid = value;
                RaisePropertyChanged("shopid");
            }
        }


        private int _invoiced;
        public virtual int invoiced
        {
            get { return _invoiced; }
            set
            {
                _invoiced = value;
                RaisePropertyChanged("invoiced");
            }
        }

        private string _invoicetitle;
        public virtual string invoicetitle
        {
            get { return _invoicetitle; }
            set
            {
                _invoicetitle = value;
                RaisePropertyChanged("invoicetitle");
            }
        }

        private string _taxpayerid;
        public virtual string taxpayerid
        {
            get { return _taxpayerid; }
            set
            {
                _taxpayerid = value;
                RaisePropertyChanged("taxpayerid");
            }
        }

        private int _takeout;
        public virtual int takeout
        {
            get { return _takeout; }
            set
            {
                _takeout = value;
                // takeoutText has no setter of its own, so bindings on it refresh only because
                // this setter raises its name too.
                RaisePropertyChanged("takeout");
                RaisePropertyChanged("takeoutText");
            }
        }




        public virtual string takeoutText
        {
            get
            {
                // Takeout codes 1, 2 and 5 map to fixed Chinese labels. Any other code, including
                // 0 on a new instance, gives the fallback label.
                switch (_takeout)
                {
                    case 1:
                        return "美团";
                    case 2:
                        return "饿了么";
                    case 5:
                        return "饿了么预约";
                    default:
                        return "未知";
                }
               
            }
        }

       

        /// <summary>
        /// DateTime fields default to DateTime.MinValue rather than null, so an order never given a
        /// time still shows that value wherever it is bound.
        /// </summary>
        private DateTime _ordercreatetime;
        public virtual DateTime ordercreatetime
        {
            get { return _ordercreatetime; }
            set
            {
                _ordercreatetime = value;
                RaisePropertyChanged("ordercreatetime");
            }
        }


        private DateTime _orderconfirmtime;
        public virtual DateTime orderconfirmtime
        {
            get { return _orderconfirmtime; }
            set
            {
                _orderconfirmtime = value;
                RaisePropertyChanged("orderconfirmtime");
            }
        }

        private DateTime _ordercanceltime;
        public virtual DateTime ordercanceltime
        {
            get { return _ordercanceltime; }
            set
            {
                _ordercanceltime = value;
                RaisePropertyChanged("ordercanceltime");
            }
        }

        private DateTime _orderhurrytime;
        public virtual DateTime orderhurrytime
        {
            get { return _orderhurrytime; }
            set
            {
                _orderhurrytime = value;
                RaisePropertyChanged("orderhurrytime");
            }
        }


        private DateTime _orderapprefundtime;
        public virtual DateTime orderapprefundtime
        {
            get { return _orderapprefundtime; }
            set
            {
                _orderapprefundtime = value;
                RaisePropertyChanged("orderapprefundtime");
            }
        }


        private DateTime _orderrefundtime;
        public virtual DateTime orderrefundtime
        {
            get { return _orderrefundtime; }
            set
            {
                _orderrefundtime = value;
                RaisePropertyChanged("orderrefundtime");
            }
        }




        private int _paytype;
        public virtual int paytype
        {
            get { return _paytype; }
            set
            {
                _paytype = value;
                RaisePropertyChanged("paytype");
                // Raised here for the same reason as takeoutText: paytypeText is computed on each
                // read from _paytype.
                RaisePropertyChanged("paytypeText");
            }
        }


        public virtual string paytypeText
        {
            get
            {
                // Codes 1 and 2 give fixed labels; any other code gives an empty string rather
                // than a fallback label as takeoutText does.
                switch (_paytype)
                {
                    case 1:
                        return "在线支付";
                    case 2:
                        return "货到付款";
                    default:
                        return "";
                }

            }
        }

        private decimal _amt;
        public virtual decimal amt
        {
            get { return _amt; }
            set
            {
                _amt = value;
                RaisePropertyChanged("amt");
                // Fromatamt has no field of its own, so this setter is its only source of change
                // notification.
                RaisePropertyChanged("Fromatamt");
            }
        }



        public virtual string Fromatamt
        {
            get
            {
                // "N2" uses the current culture's group and decimal separators with two decimals;
                // under a culture using commas and points, 1234.5 gives "￥1,234.50".
                return "￥" + _amt.ToString("N2");
            }
        }

        private string _address;
        public virtual string address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("address");
            }
        }



        private decimal _deliverfee;
        public virtual decimal deliverfee
        {
            get { return _deliverfee; }
            set
            {
                _deliverfee = value;
                RaisePropertyChanged("deliverfee");
                // Fromatdeliverfee depends on both fee fields, so this setter and the
                // freedeliverfee setter both raise it.
                RaisePropertyChanged("Fromatdeliverfee");
            }
        }


        public virtual string Fromatdeliverfee
        {
            get
            {
                // Shows the fee net of its free part, using "F2", which adds no group separators.
                // For example, deliverfee 8 and freedeliverfee 3 give "￥5.00". When freedeliverfee
                // is larger the difference goes negative, so 3 and 8 give "￥-5.00".
                return "￥" + (_deliverfee - _freedeliverfee).ToString("F2");
            }
        }


        private decimal _freedeliverfee;
        public virtual decimal freedeliverfee
        {
            get { return _freedeliverfee; }
            set
            {
                _freedeliverfee = value;
                RaisePropertyChanged("freedeliverfee");
                // Raised here as well, because a change to the free part alone also changes the
                // net fee text.
                RaisePropertyChanged("Fromatdeliverfee");
            }
        }




        private decimal _packageamt;
        public virtual decimal packageamt
        {
            get { return _packageamt; }
            set
            {
                _packageamt = value;
                RaisePropertyChanged("packageamt");
                RaisePropertyChanged("Fromatpackageamt");
            }
        }




        public virtual string Fromatpackageamt
        {
            get
            {
                // Same "N2" formatting as Fromatamt, applied to the package amount only.
                return "￥" + _packageamt.ToString("N2");
            }
        }




        private decimal _takeoutfavour;
        public virtual decimal takeoutfavour
        {
            get { return _takeoutfavour; }
            set
            {
                _takeoutfavour = value;
                RaisePropertyChanged("takeoutfavour");
                // Each discount has its own formatted text. Neither discount is subtracted from
                // amt anywhere in this class.
                RaisePropertyChanged("Fromattakeoutfavour");
            }
        }


        public virtual string Fromattakeoutfavour
        {
            get
            {
                return "￥" + _takeoutfavour.ToString("N2");
            }
        }




        private decimal _shopfavour;
        public virtual decimal shopfavour
        {
            get { return _shopfavour; }
            set
            {
                _shopfavour = value;
                RaisePropertyChanged("shopfavour");
                RaisePropertyChanged("Fromatshopfavour");
            }
        }

        public virtual string Fromatshopfavour
        {
            get
            {
                return "￥" + _shopfavour.ToString("N2");
            }
        }


        private decimal _rramt;
        public virtual decimal rramt
        {
            get { return _rramt; }
            set
            {
                _rramt = value;
                RaisePropertyChanged("rramt");
                RaisePropertyChanged("Fromatrramt");
            }
        }




        public virtual string Fromatrramt
        {
            get
            {
                // Builds a fixed Chinese label followed by rramt in "N2" form, so rramt 2 gives
                // the label then "2.00".
                return "(含餐盒费￥" + _rramt.ToString("N2");
            }
        }


        private int _dinners;
        public virtual int dinners
        {
            get { return _dinners; }
            set
            {
                _dinners = value;
                RaisePropertyChanged("dinners");
            }
        }

        private string _memo;
        public virtual string memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("memo");
            }
        }

        private string _printmark;
        public virtual string printmark
        {
            get { return _printmark; }
            set
            {
                _printmark = value;
                RaisePropertyChanged("printmark");
            }
        }
        private int _orderstatus;
        public virtual int orderstatus
        {
            get { return _orderstatus; }
            set
            {
                // orderstatusText, sendTimeLabel and sendTimeText all switch on _orderstatus, so
                // this setter raises all three names to keep status-driven bindings in step.
                _orderstatus = value;
                RaisePropertyChanged("orderstatus");
                RaisePropertyChanged("orderstatusText");
                RaisePropertyChanged("sendTimeText");
                RaisePropertyChanged("sendTimeLabel");
            }
        }


        public virtual string orderstatusText
        {
            get
            {
                // Codes 0 to 5, 10 and 12 have labels. Codes in between, such as 6 or 11, and any
                // negative code give the fallback label.
                switch (_orderstatus)
                {
                    case 0:
                        return "待确认";
                    case 1:
                        return "已支付";
                    case 2:
                        return "已取消";
                    case 3:
                        return "已完成";
                    case 4:
                        return "已派送";
                    case 5:
                        return "待退单";
                    case 10:
                        return "退款中";
                    case 12:
                        return "已接单";
                    default:
                        return "未知";
                }
            }
        }


        public virtual string sendTimeLabel
        {
            get
            {
                // Only statuses 1, 4, 5 and 10 get their own label; every other status, including
                // 0, 2, 3 and 12, falls back to the creation-time label. This switch must branch
                // on the same codes as sendTimeText so each label sits beside its timestamp.
                switch (_orderstatus)
                {
                    case 1:
                        return "确认时间：";
                    case 10:
                        return "取消时间：";
                    case 5:
                        return "退单时间：";
                    case 4:
                        return "退款时间：";
                    default:
                        return "创建时间：";
                }
            }
        }

        public virtual DateTime sendTimeText
        {
            get
            {
                // Picks the timestamp for the current status: 1 gives orderconfirmtime, 10 gives
                // ordercanceltime, 5 gives orderapprefundtime, 4 gives orderhurrytime, and
                // anything else gives createtime. orderrefundtime is not among the choices. None
                // of the time setters raise sendTimeText, so a time change shows only after the
                // orderstatus setter or CopyValue raises it.
                switch (_orderstatus)
                {
                    case 1:
                        return _orderconfirmtime;
                    case 10:
                        return _ordercanceltime;
                    case 5:
                        return _orderapprefundtime;
                    case 4:
                        return _orderhurrytime;
                    default:
                        return _createtime;
                }
            }
        }

        private DateTime _createtime;
        public virtual DateTime createtime
        {
            get { return _createtime; }
            set
            {
                // createtime feeds sendTimeText for most statuses, yet this setter raises only its
                // own name, so a bound status time does not refresh on this change.
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

        private DateTime _updatetime;
        public virtual DateTime updatetime
        {
            get { return _updatetime; }
            set
            {
                _updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }

        private int _sort;
        public virtual int sort
        {
            get { return _sort; }
            set
            {
                _sort = value;
                RaisePropertyChanged("sort");
                RaisePropertyChanged("sortText");
            }
        }

        public virtual string sortText
        {
            // Concatenates a fixed prefix with the number in the current culture, so sort 7 gives
            // "No:7" and sort -1 gives "No:-1".
            get { return "No:"+  _sort.ToString(); }
        }

        /// <summary>
        /// Unlike the other time fields this one is nullable, so null can mean no value instead of
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _deliver;
        public virtual DateTime? deliver
        {
            get { return _deliver; }
            set
            {
                _deliver = value;
                RaisePropertyChanged("deliver");
            }
        }


       private int  _autogenedflag;
       /// <summary>
       /// Not virtual, so a subclass cannot override this property as it can the others.
       /// </summary>
       public int autogenedflag
        {
            get { return _autogenedflag; }
            set
            {
                _autogenedflag = value;
                RaisePropertyChanged("autogenedflag");
            }
        }


       private string _remindid;
       public virtual string remindid
       {
           get { return _remindid; }
           set
           {
               _remindid  = value;
               RaisePropertyChanged("remindid");
           }
       }


       private decimal _realamt;
       /// <summary>
       /// realamt and onlinepayment have no formatted text counterparts, so their setters raise
       /// only their own names.
       /// </summary>
       public virtual decimal realamt
       {
           get { return _realamt; }
           set
           {
               _realamt  = value;
               RaisePropertyChanged("realamt");
           }
       }


       private decimal _onlinepayment;
       public virtual decimal onlinepayment
       {
           get { return _onlinepayment; }
           set
           {
               _onlinepayment  = value;
               RaisePropertyChanged("onlinepayment");
           }
       }


       private string _gentext;
       public virtual string gentext
       {
           get { return _gentext; }
           set
           {
               _gentext  = value;
               RaisePropertyChanged("gentext");
           }
       }




       /// <summary>
       /// Copies only the status and the five order timestamps from newMaster. Ids, amounts, text
       /// fields, the selection flag and detail keep their current values. Each assignment goes
       /// through a setter and raises that property's notification. orderstatus is set first, which
       /// raises sendTimeText while the timestamps are still the old ones, so the last line raises
       /// it again once the copied times are in place. A null newMaster throws
       /// NullReferenceException on the first read, before any field changes.
       /// </summary>
       public void CopyValue( t_takeout_order_master_Model newMaster)
       {
           orderstatus = newMaster.orderstatus;
           orderconfirmtime = newMaster.orderconfirmtime;
           ordercanceltime = newMaster.ordercanceltime;
           orderapprefundtime = newMaster.orderapprefundtime;
           orderhurrytime = newMaster.orderhurrytime;
           orderrefundtime = newMaster.orderrefundtime;
           RaisePropertyChanged("sendTimeText");
       }

       /// <summary>
       /// A public field rather than a property, so assigning it raises no change notification. It
       /// is null until set, and CopyValue does not touch it.
       /// </summary>
       public List<t_takeout_order_detail_Model>  detail;





    }
}
