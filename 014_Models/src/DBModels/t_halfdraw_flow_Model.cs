/*
 * Holds one record made of integer ids, several string fields, a decimal amount, a creation time
 * and two int flags. Every setter assigns its backing field and then calls the inherited
 * RaisePropertyChanged with the string S1QVT3O1N3g returns for a constant key, without comparing
 * against the previous value. Only appupdateflag starts at a non-default value, and only it is
 * virtual, so a subclass can replace how it is read and written.
 */
using System;
using n9QODPVT6NZFTvEwxBg5;
namespace Models.DBModels {
    [Serializable]
    public class t_halfdraw_flow_Model : NotificationObject {
        private int _id;
        public int id {
            get {
                return _id;
            }
            set {
                _id = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2077823038 + 1223787336 ^ -854047122));
            }
        }
        private int _spid;
        public int spid {
            get {
                return _spid;
            }
            set {
                _spid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422003328));
            }
        }
        private int _sid;
        public int sid {
            get {
                return _sid;
            }
            set {
                _sid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-948582162 ^ -948582222));
            }
        }
        /// <summary>
        /// String fields here have no initializer, so machno, operid, opername, cashid, cashname
        /// and memo read as null until assigned. The setters accept null without any check.
        /// </summary>
        private string _machno;
        public string machno {
            get {
                return _machno;
            }
            set {
                _machno = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165077959));
            }
        }
        private string _operid;
        public string operid {
            get {
                return _operid;
            }
            set {
                _operid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975814608));
            }
        }
        private string _opername;
        public string opername {
            get {
                return _opername;
            }
            set {
                _opername = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(395639546 ^ 373839109 ^ 31239917));
            }
        }
        /// <summary>
        /// amt is decimal, so a value such as 19.99 is held exactly. Its sign is not checked, so a
        /// negative amount is stored unchanged.
        /// </summary>
        private decimal _amt;
        public decimal amt {
            get {
                return _amt;
            }
            set {
                _amt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031250245));
            }
        }
        /// <summary>
        /// createtime is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// (year 1) rather than null. Code that must tell set from unset has to test for that
        /// value.
        /// </summary>
        private DateTime _createtime;
        public DateTime createtime {
            get {
                return _createtime;
            }
            set {
                _createtime = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1264852962 ^ 1264852760));
            }
        }
        private string _cashid;
        public string cashid {
            get {
                return _cashid;
            }
            set {
                _cashid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1168886015 ^ 1168840715));
            }
        }
        private string _cashname;
        public string cashname {
            get {
                return _cashname;
            }
            set {
                _cashname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1085843147 ^ 1085831118));
            }
        }
        private string _memo;
        public string memo {
            get {
                return _memo;
            }
            set {
                _memo = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1644997676));
            }
        }
        /// <summary>
        /// upflag starts at 0 and accepts any int. Nothing in this class changes it when other
        /// properties change.
        /// </summary>
        private int _upflag;
        public int upflag {
            get {
                return _upflag;
            }
            set {
                _upflag = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630421196));
            }
        }
        /// <summary>
        /// _appupdateflag starts at 1 through its field initializer, which bypasses the setter, so
        /// no RaisePropertyChanged call happens for that starting value. Because the property is
        /// virtual, an override that does not call base skips both the field write and the call.
        /// </summary>
        private int _appupdateflag = 1;
        public virtual int appupdateflag {
            get {
                return _appupdateflag;
            }
            set {
                _appupdateflag = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509 ^ -2042331480));
            }
        }
    }
}
