/*
 * Holds one product record as a set of properties. Each property stores its value in a private
 * backing field and then calls the inherited RaisePropertyChanged with the result of
 * ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g for a constant integer key. No setter compares the new value
 * with the old one, so assigning the same value twice makes the call twice. String fields start as
 * empty strings and numeric fields start at zero. No property validates its value or updates
 * another one, so the unit-level and pack-level prices stay in step only if the caller sets both.
 */
using System;
using n9QODPVT6NZFTvEwxBg5;
namespace Models.DBModels {
    /// <summary>
    /// [Serializable] lets the runtime serializer copy the private backing fields, so renaming or
    /// retyping a field changes the serialized form of stored or transferred instances.
    /// </summary>
    [Serializable]
    public class t_dr_product_info : NotificationObject {
        /// <summary>
        /// Backing field for id. It starts at 0 until assigned, so this class alone cannot tell an
        /// unset id from a stored id of 0.
        /// </summary>
        private int _id;
        public int id {
            get {
                return _id;
            }
            set {
                _id = value;
                // The field is written before the call, so any code that reads id during
                // RaisePropertyChanged already sees the new value. The argument is a constant
                // integer expression folded by the compiler, and changing it changes which string
                // is passed.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(392915151 ^ -135734051 ^ -528252554));
            }
        }
        /// <summary>
        /// decimal keeps prices exact in base ten, so 0.1m + 0.2m equals 0.3m here, unlike double.
        /// The field defaults to 0m.
        /// </summary>
        private decimal _memberprice;
        public decimal memberprice {
            get {
                return _memberprice;
            }
            set {
                _memberprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210348517));
            }
        }
        /// <summary>
        /// String backing fields in this class start as an empty string, so getters return a
        /// non-null value until a caller assigns null, which the setter accepts without a check.
        /// The field initializer bypasses the setter, so no RaisePropertyChanged call happens for
        /// these starting values.
        /// </summary>
        private string _code="";
        public string code {
            get {
                return _code;
            }
            set {
                _code = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200951930));
            }
        }
        private string _name="";
        public string name {
            get {
                return _name;
            }
            set {
                _name = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(745126308 ^ 745126364));
            }
        }
        private string _typename="";
        public string typename {
            get {
                return _typename;
            }
            set {
                _typename = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990330992));
            }
        }
        private string _packname="";
        public string packname {
            get {
                return _packname;
            }
            set {
                _packname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962 ^ 1088794568));
            }
        }
        private string _packcode="";
        public string packcode {
            get {
                return _packcode;
            }
            set {
                _packcode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(602723069 ^ 602669995));
            }
        }
        /// <summary>
        /// pakagenum is decimal rather than an integer type, so a value such as 2.5 is stored as
        /// given. No setter here derives it from the other fields or checks it against them.
        /// </summary>
        private decimal _pakagenum;
        public decimal pakagenum {
            get {
                return _pakagenum;
            }
            set {
                _pakagenum = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1405735660 << 1 ^ -1483508558));
            }
        }
        /// <summary>
        /// packinprice, packminprice, packsellprice and packmemberprice are independent fields.
        /// Setting sellprice, for example, leaves packsellprice unchanged, so callers that change
        /// one must set the other themselves.
        /// </summary>
        private decimal _packinprice;
        public decimal packinprice {
            get {
                return _packinprice;
            }
            set {
                _packinprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829631637));
            }
        }
        private decimal _packminprice;
        public decimal packminprice {
            get {
                return _packminprice;
            }
            set {
                _packminprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1719879509)) ^ -1719899855));
            }
        }
        private string _size="";
        public string size {
            get {
                return _size;
            }
            set {
                _size = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553602995 ^ 553591445));
            }
        }
        /// <summary>
        /// No setter compares minprice with sellprice, memberprice or any other price. Any decimal,
        /// including a negative one, is stored unchanged.
        /// </summary>
        private decimal _minprice;
        public decimal minprice {
            get {
                return _minprice;
            }
            set {
                _minprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1880294912 ^ -1067839749 ^ 1337337165));
            }
        }
        private decimal _sellprice;
        public decimal sellprice {
            get {
                return _sellprice;
            }
            set {
                _sellprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(419413421 - -2130015187) ^ -1745537544));
            }
        }
        private decimal _packsellprice;
        public decimal packsellprice {
            get {
                return _packsellprice;
            }
            set {
                _packsellprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(411730366 ^ 411717748));
            }
        }
        private decimal _packmemberprice;
        public decimal packmemberprice {
            get {
                return _packmemberprice;
            }
            set {
                _packmemberprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111882116));
            }
        }
        private decimal _importprice;
        public decimal importprice {
            get {
                return _importprice;
            }
            set {
                _importprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043590391));
            }
        }
        /// <summary>
        /// typeid is an int stored separately from the typename string. Setting one does not
        /// refresh the other.
        /// </summary>
        private int _typeid;
        public int typeid {
            get {
                return _typeid;
            }
            set {
                _typeid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990356456));
            }
        }
        private string _packunit="";
        public string packunit {
            get {
                return _packunit;
            }
            set {
                _packunit = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(148952824 << 4 ^ -1911702134));
            }
        }
        private string _unitname="";
        public string unitname {
            get {
                return _unitname;
            }
            set {
                _unitname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-18739990 ^ -18686220));
            }
        }
        private string _brandname="";
        public string brandname {
            get {
                return _brandname;
            }
            set {
                _brandname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529349294));
            }
        }
        private string _vendername="";
        public string vendername {
            get {
                return _vendername;
            }
            set {
                _vendername = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(571566289 ^ -1245395618 ^ -1747615811));
            }
        }
        private string _helpcode="";
        public string helpcode {
            get {
                return _helpcode;
            }
            set {
                _helpcode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835961880));
            }
        }
        private string _plucode="";
        public string plucode {
            get {
                return _plucode;
            }
            set {
                _plucode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043547541));
            }
        }
        /// <summary>
        /// distribprice follows the same store-then-call pattern and reads 0m until assigned.
        /// </summary>
        private decimal _distribprice;
        public decimal distribprice {
            get {
                return _distribprice;
            }
            set {
                _distribprice = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-18739990 ^ -18686282));
            }
        }
        /// <summary>
        /// valuationtype is a plain int with no enum or range check, so any integer is stored. It
        /// starts at 0.
        /// </summary>
        private int _valuationtype;
        public int valuationtype {
            get {
                return _valuationtype;
            }
            set {
                _valuationtype = value;
                // This setter keeps the same order as the others, storing the field first and
                // calling RaisePropertyChanged second. The call happens only on assignment, never
                // when the object is constructed.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(148952824 << 4 ^ -1911702024));
            }
        }
    }
}
