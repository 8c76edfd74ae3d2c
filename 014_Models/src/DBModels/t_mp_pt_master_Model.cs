/*
 * Holds one promotion bill record as a bindable object, with each value kept in a private backing
 * field behind a property. Most setters call the inherited RaisePropertyChanged with the
 * property's own name. Several getters do not return their backing field but compute a value
 * instead: the clock times parse starttime and endtime, the promotion bounds join those times to
 * startdate and enddate, effectdayCheck prefixes effectday, and promtext builds a label from
 * billtype and the amounts. Setters of the source values also raise notifications for the computed
 * names that depend on them. The last five properties raise no notifications.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels {
    /// <summary>
    /// The type is marked for runtime serialization, and since none of its fields is marked
    /// NonSerialized, every field declared here is part of the serialized state, including backing
    /// fields that computed getters never read.
    /// </summary>
    [Serializable]
    public class t_mp_pt_master_Model:NotificationObject {
        private int id0 = 0;
        public int id {
            get { return id0; }
            set {
                id0=value;
                RaisePropertyChanged("id");
            }
        }
        private int spid0 = 0;
        public int spid {
            get { return spid0; }
            set {
                spid0=value;
                RaisePropertyChanged("spid");
            }
        }

        private int sid0 = 0;
        public int sid {
            get { return sid0; }
            set {
                sid0=value;
                RaisePropertyChanged("sid");
            }
        }

        private string billid0 = "";
        public string billid {
            get { return billid0; }
            set {
                billid0=value;
                RaisePropertyChanged("billid");
            }
        }

        private string billno0 = "";
        public string billno {
            get { return billno0; }
            set {
                billno0=value;
                RaisePropertyChanged("billno");
            }
        }

        private string billname0 = "";
        public string billname {
            get { return billname0; }
            set {
                billname0=value;
                RaisePropertyChanged("billname");
            }
        }

        private string createid0 = "";
        public string createid {
            get { return createid0; }
            set {
                createid0=value;
                RaisePropertyChanged("createid");
            }
        }

        private string createname0 = "";
        public string createname {
            get { return createname0; }
            set {
                createname0=value;
                RaisePropertyChanged("createname");
            }
        }

        /// <summary>
        /// Unlike most string fields here, signid and signname start as null rather than an empty
        /// string, so code that reads them before they are assigned gets null.
        /// </summary>
        private string signid0;
        public string signid {
            get { return signid0; }
            set {
                signid0=value;
                RaisePropertyChanged("signid");
            }
        }

        private string signname0;
        public string signname {
            get { return signname0; }
            set {
                signname0=value;
                RaisePropertyChanged("signname");
            }
        }

        private string mdstore0 = "";
        public string mdstore {
            get { return mdstore0; }
            set {
                mdstore0=value;
                RaisePropertyChanged("mdstore");
            }
        }

        /// <summary>
        /// Holds DateTime.MinValue until assigned; promotionbegintime uses only its year, month and
        /// day.
        /// </summary>
        private DateTime startdate0;
        public DateTime startdate {
            get { return startdate0; }
            set {
                startdate0=value;
                RaisePropertyChanged("startdate");
            }
        }

        /// <summary>
        /// Holds DateTime.MinValue until assigned; promotionendtime uses only its year, month and
        /// day.
        /// </summary>
        private DateTime enddate0;
        public DateTime enddate {
            get { return enddate0; }
            set {
                enddate0=value;
                RaisePropertyChanged("enddate");
            }
        }

        /// <summary>
        /// Parsed as hour:minute or hour:minute:second text. Its setter also raises notifications
        /// for promotionbegintime, which is computed from it, and for isDayTime.
        /// </summary>
        private string starttime0 = "";
        public string starttime {
            get { return starttime0; }
            set {
                starttime0=value;

                RaisePropertyChanged("starttime");
                RaisePropertyChanged("promotionbegintime");
                RaisePropertyChanged("isDayTime");
            }
        }

        /// <summary>
        /// The getter does not read newstarttime0. It always derives the value from starttime on
        /// the fixed base date in the code and keeps only hours and minutes, so a value passed to
        /// the setter is stored but never returned.
        /// </summary>
        private DateTime newstarttime0;
        public DateTime newstarttime {
            get {
                // A null or blank starttime yields midnight on the base date.
                if(string.IsNullOrWhiteSpace(starttime)) {
                    return new DateTime(1970,1,1,0,0,0);
                }

                // For example, "08:30:45" gives 08:30:00 because the third part is ignored. A
                // non-numeric part makes Convert.ToInt16 throw FormatException, text with no colon
                // throws IndexOutOfRangeException at the second index, and an hour above 23 or a
                // minute above 59 makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                string[] starttimeList = starttime.Split(':');
                return new DateTime(1970,1,1,Convert.ToInt16(starttimeList[0]),Convert.ToInt16(starttimeList[1]),0);

            }
            set {
                newstarttime0=value;
                RaisePropertyChanged("newstarttime");
            }
        }

        /// <summary>
        /// Combines the calendar day of startdate with the clock time in starttime to give the
        /// start moment. As with the other computed times, the setter writes a backing field that
        /// the getter does not read.
        /// </summary>
        private DateTime promotionbegintime0;
        public DateTime promotionbegintime {
            get {
                // With no start time, the promotion begins at 00:00:00 on startdate's day.
                if(string.IsNullOrWhiteSpace(starttime)) {
                    return new DateTime(startdate.Year,startdate.Month,startdate.Day,0,0,0);
                }
                string[] starttimeList = starttime.Split(':');
                // Seconds default to 0 and are read only when a third part exists. For example,
                // "09:15" gives 09:15:00 on startdate's day, while "09:15:30" gives 09:15:30. The
                // parsing failures are the same as for newstarttime.
                int seconds = 0;
                if(starttimeList.Length > 2) {
                    seconds = Convert.ToInt16(starttimeList[2]);
                }

                return new DateTime(startdate.Year,startdate.Month,startdate.Day,Convert.ToInt16(starttimeList[0]),Convert.ToInt16(starttimeList[1]),seconds);
            }
            set {
                promotionbegintime0=value;
                RaisePropertyChanged("promotionbegintime");
            }
        }

        /// <summary>
        /// Its setter also notifies isDayTime and promotionendtime, so views bound to them re-read
        /// them.
        /// </summary>
        private string endtime0 = "";
        public string endtime {
            get { return endtime0; }
            set {
                endtime0=value;
                RaisePropertyChanged("endtime");
                RaisePropertyChanged("isDayTime");
                RaisePropertyChanged("promotionendtime");
            }
        }

        private DateTime newendtime0;
        public DateTime newendtime {
            get {
                // A null or blank endtime yields 23:59:59 on the base date. Otherwise the seconds
                // are forced to 0, so "18:00:30" gives 18:00:00.
                if(string.IsNullOrWhiteSpace(endtime)) {
                    return new DateTime(1970,1,1,23,59,59);
                }

                string[] endtimeList = endtime.Split(':');

                return new DateTime(1970,1,1,Convert.ToInt16(endtimeList[0]),Convert.ToInt16(endtimeList[1]),0);
            }
            set {
                newendtime0=value;
                RaisePropertyChanged("newendtime");
            }
        }

        private DateTime promotionendtime0;
        public DateTime promotionendtime {
            get {
                // With no end time, the promotion ends at 23:59:59 on enddate's day, which covers
                // that whole day.
                if(string.IsNullOrWhiteSpace(endtime)) {
                    return new DateTime(enddate.Year,enddate.Month,enddate.Day,23,59,59);
                }
                string[] endtimeList = endtime.Split(':');
                // Seconds default to 59 rather than 0, so "18:00" ends at 18:00:59 and includes
                // that entire minute, while "18:00:10" ends at 18:00:10.
                int seconds = 59;
                if(endtimeList.Length > 2) {
                    seconds = Convert.ToInt16(endtimeList[2]);
                }
                return new DateTime(enddate.Year,enddate.Month,enddate.Day,Convert.ToInt16(endtimeList[0]),Convert.ToInt16(endtimeList[1]),seconds);
            }
            set {
                promotionendtime0=value;
                RaisePropertyChanged("promotionendtime");
            }
        }

        private string effectday0 = "";
        public string effectday {
            get { return effectday0; }
            set {
                effectday0=value;
                RaisePropertyChanged("effectday");
                RaisePropertyChanged("effectdayCheck");
            }
        }
        /// <summary>
        /// Puts a comma in front of effectday, so "1,3" becomes ",1,3" and every entry, the first
        /// included, follows a comma. A null effectday gives just ",". Because the property is
        /// virtual, a subclass can replace this rule.
        /// </summary>
        public virtual string effectdayCheck {
            get {
                return "," + effectday;
            }
        }

        private int billtype0 = 0;
        public int billtype {
            get { return billtype0; }
            set {
                billtype0=value;
                RaisePropertyChanged("billtype");
            }
        }

        private string viptypeid0 = "";
        public string viptypeid {
            get { return viptypeid0; }
            set {
                viptypeid0=value;
                RaisePropertyChanged("viptypeid");
            }
        }

        private int salebound0 = 0;
        public int salebound {
            get { return salebound0; }
            set {
                salebound0=value;
                RaisePropertyChanged("salebound");
            }
        }


        private int itemtype0 = 0;
        public int itemtype {
            get { return itemtype0; }
            set {
                itemtype0=value;
                RaisePropertyChanged("itemtype");
            }
        }

        private Decimal upmoney0 = 0m;
        public Decimal upmoney {
            get { return upmoney0; }
            set {
                // Besides its own name, this setter raises a notification for fullamt. promtext,
                // which reads upmoney, is not notified.
                upmoney0=value;
                RaisePropertyChanged("upmoney");
                RaisePropertyChanged("fullamt");
            }
        }

        private Decimal decmoney0 = 0m;
        public Decimal decmoney {
            get { return decmoney0; }
            set {
                decmoney0=value;
                RaisePropertyChanged("decmoney");
            }
        }

        private int privilege0 = 0;
        public int privilege {
            get { return privilege0; }
            set {
                privilege0=value;
                RaisePropertyChanged("privilege");
            }
        }

        private string typeid0 = "";
        public string typeid {
            get { return typeid0; }
            set {
                typeid0=value;
                RaisePropertyChanged("typeid");
            }
        }

        private string memo0 = "";
        public string memo {
            get { return memo0; }
            set {
                memo0=value;
                RaisePropertyChanged("memo");
            }
        }

        private int singflag0 = 0;
        public int singflag {
            get { return singflag0; }
            set {
                singflag0=value;

                RaisePropertyChanged("singflag");
            }
        }

        private int status0 = 0;
        public int status {
            get { return status0; }
            set {
                status0=value;
                RaisePropertyChanged("status");

            }
        }

        private DateTime signtime0;
        public DateTime signtime {
            get { return signtime0; }
            set {
                signtime0=value;
                RaisePropertyChanged("signtime");

            }
        }

        private DateTime createtime0;
        public DateTime createtime {
            get { return createtime0; }
            set {
                createtime0=value;
                RaisePropertyChanged("createtime");

            }
        }

        private DateTime updatetime0;
        public DateTime updatetime {
            get { return updatetime0; }
            set {
                updatetime0=value;
                RaisePropertyChanged("updatetime");
            }
        }

        /// <summary>
        /// Starts at 1, so promtext for billtype 6 uses the first of its two texts until fulltype
        /// is set to another value.
        /// </summary>
        private int fulltype0 = 1;
        public int fulltype {
            get {
                return fulltype0;
            }
            set {
                fulltype0=value;
                RaisePropertyChanged("fulltype");
            }
        }

        /// <summary>
        /// The getter ignores promtext0 and builds the text from billtype. Types 1, 2 and 5 give
        /// fixed labels, and types 3 and 4 append upmoney. Type 6 shows upmoney, choosing between
        /// two texts by whether fulltype is 1. Type 7 shows upmoney and decmoney and adds a leading
        /// label only when repeatpresent is 1. Types 10 and 11 join upmoney and decmoney. Any other
        /// value, including the default 0, gives an empty string. Decimal ToString uses the current
        /// culture and keeps the stored scale, so 100.00m prints as "100.00".
        /// </summary>
        private string promtext0 = "";
        public string promtext {
            get {
                switch(billtype) {
                    case 1:
                        return "现价促销";
                    case 2:
                        return "VIP特惠";
                    case 3:
                        return "限时特价：价格" + upmoney.ToString() + " 元";
                    case 4:
                        return "应季促销：价格" + upmoney.ToString() + " 元";
                    case 5:
                        return "单件超值";
                    case 6:
                        if(fulltype == 1) {
                            return "满" + upmoney.ToString() + "元打9折";
                        }
                        return "满" + upmoney.ToString() + "件打9折";
                    case 7:
                        return (repeatpresent == 1 ? "多买立省" : "") + "满" + upmoney.ToString() + "元减" + decmoney.ToString() + "元";
                    case 10:
                        return upmoney.ToString() + "元任选" + decmoney.ToString();
                    case 11:
                        return "满" + upmoney.ToString() + "送" + decmoney.ToString();
                    default:
                        return "";
                }
            }
            set {
                promtext0=value;
                RaisePropertyChanged("promtext");
            }
        }

        /// <summary>
        /// Within this class, this value is read only by promtext for billtype 7.
        /// </summary>
        private int repeatpresent0 = 0;
        public int repeatpresent {
            get { return repeatpresent0; }
            set {
                repeatpresent0=value;
                RaisePropertyChanged("repeatpresent");
            }
        }

        private int promotiontype0 = 1;
        public int promotiontype {
            get { return promotiontype0; }
            set {
                promotiontype0=value;
                RaisePropertyChanged("promotiontype");
            }
        }

        /// <summary>
        /// Starts as null and its setter raises no notification, so readers must check for null
        /// before enumerating it.
        /// </summary>
        private List<t_mp_pt_detail_Model> detailList0;
        public List<t_mp_pt_detail_Model> DetailList {
            get { return detailList0; }
            set { detailList0=value; }
        }

        /// <summary>
        /// This setter and those of the three properties below assign silently, so bindings do not
        /// see changes made after they first read the value. conditionflag starts at 1, and the
        /// others start at 0 or null.
        /// </summary>
        private int effecttype0 = 0;
        public int effecttype {
            get { return effecttype0; }
            set { effecttype0 = value; }
        }

        private string statusname0;
        public string statusname {
            get { return statusname0; }
            set { statusname0 = value; }
        }

        private int conditionflag0 = 1;
        public int conditionflag {
            get { return conditionflag0; }
            set { conditionflag0 = value; }
        }

        private Decimal promotionlimit0 = 0;
        public Decimal promotionlimit {
            get { return promotionlimit0; }
            set { promotionlimit0 = value; }
        }
    }
} //  t_mp_pt_master_Model
