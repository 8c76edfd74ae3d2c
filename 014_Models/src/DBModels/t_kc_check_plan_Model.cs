/*
 * Holds one record made of ids, billid and billno, planname, checktype, typeid and typename, the
 * createid/createname/createtime and signid/signname/signtime groups, status, remark, multiflag
 * and itemtypelist. All setters except those of multiflag and itemtypelist write the backing field
 * and then call the inherited RaisePropertyChanged with the string S1QVT3O1N3g returns for a
 * constant key. multiflag and itemtypelist only store their value, so nothing that waits on
 * RaisePropertyChanged learns of their changes. itemtypelist keeps the caller's list by reference.
 */
using System;
using System.Collections.Generic;
using n9QODPVT6NZFTvEwxBg5;
namespace Models.DBModels {
    [Serializable]
    public class t_kc_check_plan_Model : NotificationObject {
        /// <summary>
        /// id is a long that starts at 0; sid, spid and bsid are int and also start at 0 until
        /// assigned.
        /// </summary>
        private long _id;
        public long id {
            get {
                return _id;
            }
            set {
                _id = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(571566289 ^ -1245395618 ^ -1747609365));
            }
        }
        private int _sid;
        public int sid {
            get {
                return _sid;
            }
            set {
                _sid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172394298));
            }
        }
        private int _spid;
        public int spid {
            get {
                return _spid;
            }
            set {
                _spid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904329254));
            }
        }
        private int _bsid;
        public int bsid {
            get {
                return _bsid;
            }
            set {
                _bsid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872084402));
            }
        }
        /// <summary>
        /// billid and billno are independent strings with no initializer. They read as null until
        /// set, and neither is derived from the other.
        /// </summary>
        private string _billid;
        public string billid {
            get {
                return _billid;
            }
            set {
                _billid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-730605298 ^ -730612900));
            }
        }
        private string _billno;
        public string billno {
            get {
                return _billno;
            }
            set {
                _billno = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872037100));
            }
        }
        private string _planname;
        public string planname {
            get {
                return _planname;
            }
            set {
                _planname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904180103));
            }
        }
        /// <summary>
        /// checktype is a plain int with no range check, so any integer is stored.
        /// </summary>
        private int _checktype;
        public int checktype {
            get {
                return _checktype;
            }
            set {
                _checktype = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933869543));
            }
        }
        /// <summary>
        /// typeid is a string here, unlike the int typeid in t_dr_product_info, so values from the
        /// two classes need converting before they can be compared. typename is a separate field
        /// and is not derived from typeid.
        /// </summary>
        private string _typeid;
        public string typeid {
            get {
                return _typeid;
            }
            set {
                _typeid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553602995 ^ 553593797));
            }
        }
        private string _typename;
        public string typename {
            get {
                return _typename;
            }
            set {
                _typename = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630432826));
            }
        }
        private string _createid;
        public string createid {
            get {
                return _createid;
            }
            set {
                _createid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859132044));
            }
        }
        private string _createname;
        public string createname {
            get {
                return _createname;
            }
            set {
                _createname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904242998));
            }
        }
        /// <summary>
        /// createtime and signtime are non-nullable DateTime values that read as DateTime.MinValue
        /// until set. A record that was never signed still returns a signtime, so callers have to
        /// test for that value.
        /// </summary>
        private DateTime _createtime;
        public DateTime createtime {
            get {
                return _createtime;
            }
            set {
                _createtime = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(716285185 ^ 716285435));
            }
        }
        private string _signid;
        public string signid {
            get {
                return _signid;
            }
            set {
                _signid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904173771));
            }
        }
        private string _signname;
        public string signname {
            get {
                return _signname;
            }
            set {
                _signname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-352263750 - 785422128) ^ -1137699388));
            }
        }
        private DateTime _signtime;
        public DateTime signtime {
            get {
                return _signtime;
            }
            set {
                _signtime = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215676237));
            }
        }
        /// <summary>
        /// status accepts any int. No setter here changes it when signid, signname or signtime is
        /// assigned.
        /// </summary>
        private int _status;
        public int status {
            get {
                return _status;
            }
            set {
                _status = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1405735660 << 1 ^ -1483488974));
            }
        }
        private string _remark;
        public string remark {
            get {
                return _remark;
            }
            set {
                _remark = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932989028));
            }
        }
        /// <summary>
        /// This setter only stores the value and makes no RaisePropertyChanged call, so assigning
        /// multiflag gives no notification.
        /// </summary>
        private int _multiflag;
        public int multiflag {
            get {
                return _multiflag;
            }
            set {
                _multiflag = value;
            }
        }
        /// <summary>
        /// itemtypelist starts as null, and the setter keeps the caller's List reference. Later Add
        /// or Remove calls on that list change what this object exposes without any notification.
        /// When the list holds items, serializing this object needs t_bi_type_Model to be
        /// serializable too.
        /// </summary>
        private List<t_bi_type_Model> _itemtypelist;
        public List<t_bi_type_Model> itemtypelist {
            get {
                return _itemtypelist;
            }
            set {
                _itemtypelist = value;
            }
        }
    }
}
