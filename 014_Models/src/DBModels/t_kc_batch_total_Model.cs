/*
 * Holds one record built from ids, productid, batchno, two optional dates, inqty, inamt, outqty,
 * outamt, colour and size strings, an update time, qty and lockqty. Each setter writes its backing
 * field and then calls the inherited RaisePropertyChanged with the string S1QVT3O1N3g returns for
 * a constant key. The inqty and outqty setters make two such calls each, passing a second key as
 * well. qty is a stored field and is not computed from inqty or outqty, so callers must keep those
 * values consistent themselves.
 */
using System;
using n9QODPVT6NZFTvEwxBg5;
using System.Windows;
namespace Models.DBModels {
    [Serializable]
    public class t_kc_batch_total_Model : NotificationObject {
        /// <summary>
        /// id is a long while sid and spid are int, so an id above 2,147,483,647 fits here but
        /// would not fit the int fields.
        /// </summary>
        private long _id;
        public long id {
            get {
                return _id;
            }
            set {
                _id = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068774258));
            }
        }
        private int _sid;
        public int sid {
            get {
                return _sid;
            }
            set {
                _sid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1527283043 ^ -1527283007));
            }
        }
        private int _spid;
        public int spid {
            get {
                return _spid;
            }
            set {
                _spid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2130695336 ^ -2130694168));
            }
        }
        private string _productid;
        public string productid {
            get {
                return _productid;
            }
            set {
                _productid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502823349));
            }
        }
        private string _batchno;
        public string batchno {
            get {
                return _batchno;
            }
            set {
                _batchno = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997883458));
            }
        }
        /// <summary>
        /// birthdate and validdate are nullable, so null can mark a missing date. By contrast,
        /// updatetime is non-nullable and reads DateTime.MinValue until set.
        /// </summary>
        private DateTime? _birthdate;
        public DateTime? birthdate {
            get {
                return _birthdate;
            }
            set {
                _birthdate = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904279246));
            }
        }
        private DateTime? _validdate;
        public DateTime? validdate {
            get {
                return _validdate;
            }
            set {
                _validdate = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-855503781 - 2030542891) ^ 1408935006));
            }
        }
        private decimal _inqty;
        public decimal inqty {
            get {
                return _inqty;
            }
            set {
                _inqty = value;
                // Both calls run in order after the field is written, so the handlers for both
                // keys see the new inqty.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1185078680 ^ -1185025831));
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820441998));
            }
        }
        /// <summary>
        /// inamt and outamt each make a single RaisePropertyChanged call, unlike inqty and outqty.
        /// </summary>
        private decimal _inamt;
        public decimal inamt {
            get {
                return _inamt;
            }
            set {
                _inamt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2026042661 << 5 ^ 408843884));
            }
        }
        private decimal _outqty;
        public decimal outqty {
            get {
                return _outqty;
            }
            set {
                _outqty = value;
                // As with inqty, two calls follow the write. Removing the second one would stop
                // the second key from being passed when outqty changes.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980610192));
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087945022));
            }
        }
        private decimal _outamt;
        public decimal outamt {
            get {
                return _outamt;
            }
            set {
                _outamt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(411730366 ^ 411718484));
            }
        }
        /// <summary>
        /// colorid and color, like sizeid and size, are separate strings that default to null.
        /// Setting one member of a pair does not change the other.
        /// </summary>
        private string _colorid;
        public string colorid {
            get {
                return _colorid;
            }
            set {
                _colorid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710542726));
            }
        }
        private string _color;
        public string color {
            get {
                return _color;
            }
            set {
                _color = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2112203083 ^ 2112191409));
            }
        }
        private string _sizeid;
        public string sizeid {
            get {
                return _sizeid;
            }
            set {
                _sizeid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-926635990)) ^ 926635420));
            }
        }
        private string _size;
        public string size {
            get {
                return _size;
            }
            set {
                _size = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962 ^ 1088754604));
            }
        }
        private DateTime _updatetime;
        public DateTime updatetime {
            get {
                return _updatetime;
            }
            set {
                _updatetime = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717486761));
            }
        }
        /// <summary>
        /// qty accepts any decimal, including a negative one. No setter here computes it: setting
        /// inqty to 10 and outqty to 3 leaves qty at whatever value it was last given.
        /// </summary>
        private decimal _qty;
        public decimal qty {
            get {
                return _qty;
            }
            set {
                _qty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553290223));
            }
        }
        /// <summary>
        /// lockqty is not checked against qty, so a lockqty of 5 with a qty of 3 is stored as
        /// given.
        /// </summary>
        private decimal _lockqty;
        public decimal lockqty {
            get {
                return _lockqty;
            }
            set {
                _lockqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1673856703 ^ 1673909686));
            }
        }
    }
}
