/*
 * Holds one record's settings as properties: numeric ids, code and name, discount and ratio
 * values, point, sale-limit and point-use rules, auto-update and additional-card settings, status,
 * two nullable times and operator fields. Most properties keep a private backing field whose
 * setter stores the value and then calls RaisePropertyChanged with a fixed string. vipdaysaleamt
 * and vipdayprecouflag are auto-properties without that call, and ComboxShowTypeName is a public
 * field. IsSelected is the only virtual member. No setter checks a range or the relation between
 * fields, so any consistency, such as beginpoint not exceeding endpoint, is up to the callers.
 */
using System;
namespace Models.DBModels {
    [Serializable]
    public class t_vip_type_Model : NotificationObject {
        /// <summary>
        /// This is a public field with a fixed initial string, not a property. Assigning it calls
        /// nothing, and no member of this class reads it.
        /// </summary>
        public string ComboxShowTypeName = "1322q0-";
        private bool _isSelected;
        /// <summary>
        /// IsSelected is the only virtual property here, so a subclass can override it alone. It
        /// starts false.
        /// </summary>
        public virtual bool IsSelected {
            get {
                return _isSelected;
            }
            set {
                _isSelected = value;
                // As in the other setters, the field is stored before RaisePropertyChanged runs,
                // so a handler reading IsSelected during the call sees the new value. Assigning
                // the current value again still makes the call.
                RaisePropertyChanged("1632324>:7w83u=w1?");
            }
        }
        private int _id;
        /// <summary>
        /// id, spid and sid are ints that start at 0. Nothing here rejects zero, negatives or a
        /// duplicate id shared with another instance.
        /// </summary>
        public int id {
            get {
                return _id;
            }
            set {
                _id = value;
                RaisePropertyChanged("3132w1>z7-79q5=");
            }
        }
        private int _spid;
        public int spid {
            get {
                return _spid;
            }
            set {
                _spid = value;
                RaisePropertyChanged("5462y18=7886u j");
            }
        }
        private int _sid;
        public int sid {
            get {
                return _sid;
            }
            set {
                _sid = value;
                RaisePropertyChanged("6511k11v546155");
            }
        }
        private string _code;
        /// <summary>
        /// code and name have no initializer, so they stay null until assigned, unlike the ""
        /// defaults used in PrnVipOperInfo.
        /// </summary>
        public string code {
            get {
                return _code;
            }
            set {
                _code = value;
                RaisePropertyChanged("9a91`5c01t80`5c7");
            }
        }
        private string _name;
        public string name {
            get {
                return _name;
            }
            set {
                _name = value;
                RaisePropertyChanged("c4d3l1e3n4f375");
            }
        }
        private int _prefetype;
        public int prefetype {
            get {
                return _prefetype;
            }
            set {
                _prefetype = value;
                RaisePropertyChanged("h4i72j2s>9i:;5");
            }
        }
        private int _discount;
        /// <summary>
        /// discount, birthdiscount and vipdaydiscount are ints, so they hold whole numbers only.
        /// The ratio fields next to them are decimals and keep fractions.
        /// </summary>
        public int discount {
            get {
                return _discount;
            }
            set {
                _discount = value;
                RaisePropertyChanged("k>l30<m;1p;75q=1r");
            }
        }
        private int _birthdiscount;
        public int birthdiscount {
            get {
                return _birthdiscount;
            }
            set {
                _birthdiscount = value;
                RaisePropertyChanged("u3v=w<w66x5-y3z12{7");
            }
        }
        private decimal _birthpointratio;
        /// <summary>
        /// birthpointratio starts at 0, and any decimal, including a negative one, is stored
        /// unchanged.
        /// </summary>
        public decimal birthpointratio {
            get {
                return _birthpointratio;
            }
            set {
                _birthpointratio = value;
                RaisePropertyChanged("1|}19~:6:l:1h315");
            }
        }
        private int _vipdaydiscount;
        public int vipdaydiscount {
            get {
                return _vipdaydiscount;
            }
            set {
                _vipdaydiscount = value;
                RaisePropertyChanged("<m2111:::<<i21:;26;278");
            }
        }
        private decimal _vipdaypointratio;
        public decimal vipdaypointratio {
            get {
                return _vipdaypointratio;
            }
            set {
                _vipdaypointratio = value;
                RaisePropertyChanged("{1|:}:d8{7=91:2~4812~:");
            }
        }
        private int _pointflag;
        /// <summary>
        /// pointflag starts at 0, while the three point fields after it start at 1.
        /// </summary>
        public int pointflag {
            get {
                return _pointflag;
            }
            set {
                _pointflag = value;
                RaisePropertyChanged("7>4566?969m6=94;2q7;");
            }
        }
        private int _pointtype = 1;
        /// <summary>
        /// pointtype, pointbase and point all start at 1 rather than 0. A fresh instance therefore
        /// carries 1 in each of them until they are assigned.
        /// </summary>
        public int pointtype {
            get {
                return _pointtype;
            }
            set {
                _pointtype = value;
                RaisePropertyChanged("?0?32<>f2g351}35");
            }
        }
        private int _pointbase = 1;
        public int pointbase {
            get {
                return _pointbase;
            }
            set {
                _pointbase = value;
                RaisePropertyChanged("030462}2n0=0p0<4323a3b2");
            }
        }
        private decimal _point = decimal.One;
        public decimal point {
            get {
                return _point;
            }
            set {
                _point = value;
                RaisePropertyChanged("2?31=38;78<833m3x3{2");
            }
        }
        private int _cardtype;
        public int cardtype {
            get {
                return _cardtype;
            }
            set {
                _cardtype = value;
                RaisePropertyChanged("63?4=493<9;7p69;g3:");
            }
        }
        private decimal _salemoney;
        public decimal salemoney {
            get {
                return _salemoney;
            }
            set {
                _salemoney = value;
                RaisePropertyChanged("=<90::};3~:z6|449090");
            }
        }
        private int _autoupdate;
        /// <summary>
        /// autoupdate and autouptype are plain ints. The class does not decide what their values
        /// mean or how they relate to beginpoint and endpoint.
        /// </summary>
        public int autoupdate {
            get {
                return _autoupdate;
            }
            set {
                _autoupdate = value;
                RaisePropertyChanged("935521=1g1h5i<3:");
            }
        }
        private int _autouptype;
        public int autouptype {
            get {
                return _autouptype;
            }
            set {
                _autouptype = value;
                RaisePropertyChanged("?8:64<582=:;7>;l</:4");
            }
        }
        private decimal _beginpoint;
        /// <summary>
        /// beginpoint and endpoint are set independently, both starting at 0. A beginpoint larger
        /// than endpoint is stored without complaint.
        /// </summary>
        public decimal beginpoint {
            get {
                return _beginpoint;
            }
            set {
                _beginpoint = value;
                RaisePropertyChanged("=9>:9:??7>h638k=3");
            }
        }
        private decimal _endpoint;
        public decimal endpoint {
            get {
                return _endpoint;
            }
            set {
                _endpoint = value;
                RaisePropertyChanged("n;nl;5o4o9796p:7q8q6;r7");
            }
        }
        private int _jsgetpointfalg;
        /// <summary>
        /// jsgetpointfalg is an int flag paired with the decimal jsgetpointratio. Setting the flag
        /// does not change the ratio, and the ratio is not cleared when the flag is 0.
        /// </summary>
        public int jsgetpointfalg {
            get {
                return _jsgetpointfalg;
            }
            set {
                _jsgetpointfalg = value;
                RaisePropertyChanged("9r88s::`7:93;k8:3");
            }
        }
        private decimal _jsgetpointratio;
        public decimal jsgetpointratio {
            get {
                return _jsgetpointratio;
            }
            set {
                _jsgetpointratio = value;
                RaisePropertyChanged("<t}v9t522t;w9;c52<k90=;");
            }
        }
        private int _salelimittype;
        /// <summary>
        /// The sale-limit fields start at different values: salelimittype 0, salelimitset 0,
        /// salelimitamt 0, salelimitmult 1, salelimittypeflag 1 and salelimitflag 0. None of them
        /// is derived from another.
        /// </summary>
        public int salelimittype {
            get {
                return _salelimittype;
            }
            set {
                _salelimittype = value;
                RaisePropertyChanged("xgax1v90=<=<4;394=:38<3Fx>1C31W04347=C3400");
            }
        }
        private decimal _salelimitset;
        public decimal salelimitset {
            get {
                return _salelimitset;
            }
            set {
                _salelimitset = value;
                RaisePropertyChanged("9yz92{{`{k{8|n8s{uuws5snyzk8");
            }
        }
        private int _potoamtfalg;
        /// <summary>
        /// potoamtfalg is an int, and potoamtusepoint and potoamtgetmoney are decimals starting at
        /// 0. The class computes no ratio between them, so a zero potoamtusepoint is stored as is.
        /// </summary>
        public int potoamtfalg {
            get {
                return _potoamtfalg;
            }
            set {
                _potoamtfalg = value;
                RaisePropertyChanged("0b~:930;99>b5m4i4A3z59:8c9=89");
            }
        }
        private decimal _potoamtusepoint;
        public decimal potoamtusepoint {
            get {
                return _potoamtusepoint;
            }
            set {
                _potoamtusepoint = value;
                RaisePropertyChanged("8x9;90`892}9<s95;94:<c003Fy6n3U3>:?9758");
            }
        }
        private decimal _potoamtgetmoney;
        public decimal potoamtgetmoney {
            get {
                return _potoamtgetmoney;
            }
            set {
                _potoamtgetmoney = value;
                RaisePropertyChanged("z488;:c8m8ny<1;v6s5?spsz6~8q49:<5");
            }
        }
        private int _status;
        /// <summary>
        /// status starts at 0, and any int is accepted.
        /// </summary>
        public int status {
            get {
                return _status;
            }
            set {
                _status = value;
                RaisePropertyChanged("9vww>w8{3?5|k2:;z6;");
            }
        }
        private DateTime? _createtime;
        /// <summary>
        /// createtime and updatetime are nullable and stay null until assigned. The property type
        /// System.DateTime? is the same type as the DateTime? backing field, and no code here sets
        /// either one from the clock.
        /// </summary>
        public System.DateTime? createtime {
            get {
                return _createtime;
            }
            set {
                _createtime = value;
                RaisePropertyChanged("p554:ppcp1q29kr5s699383");
            }
        }
        private DateTime? _updatetime;
        public System.DateTime? updatetime {
            get {
                return _updatetime;
            }
            set {
                _updatetime = value;
                RaisePropertyChanged("`778<755v<<w< |886<<<");
            }
        }
        private string _operid;
        /// <summary>
        /// operid and opername are independent strings, both null by default. Nothing keeps them
        /// matching.
        /// </summary>
        public string operid {
            get {
                return _operid;
            }
            set {
                _operid = value;
                RaisePropertyChanged("xa?>2b3!5f:7j3jAk1l11");
            }
        }
        private string _opername;
        public string opername {
            get {
                return _opername;
            }
            set {
                _opername = value;
                RaisePropertyChanged("x50;20x1t21y>;5NAi4:8500110::654");
            }
        }
        private string _typeid;
        /// <summary>
        /// typeid is a string while id is an int. They are separate fields, and neither setter
        /// updates the other.
        /// </summary>
        public string typeid {
            get {
                return _typeid;
            }
            set {
                _typeid = value;
                RaisePropertyChanged("k9m29r28l53k96:49i<;<;k:k");
            }
        }
        private int _isvipmoney;
        /// <summary>
        /// isvipmoney is an int rather than a bool, so values other than 0 and 1 are stored
        /// unchanged.
        /// </summary>
        public int isvipmoney {
            get {
                return _isvipmoney;
            }
            set {
                _isvipmoney = value;
                RaisePropertyChanged("u5p259t8u7e6q:q<0=3<=3");
            }
        }
        private decimal _nowmoney;
        /// <summary>
        /// nowmoney starts at 0. No other field is recalculated when it changes.
        /// </summary>
        public decimal nowmoney {
            get {
                return _nowmoney;
            }
            set {
                _nowmoney = value;
                RaisePropertyChanged("0>q6q;13;l=:5r51n=2t4");
            }
        }
        private decimal _salelimitamt;
        public decimal salelimitamt {
            get {
                return _salelimitamt;
            }
            set {
                _salelimitamt = value;
                RaisePropertyChanged("?>w<>w8xmz2{>972{<>8");
            }
        }
        private int _validdays;
        /// <summary>
        /// validdays starts at 0 and accepts negative values.
        /// </summary>
        public int validdays {
            get {
                return _validdays;
            }
            set {
                _validdays = value;
                RaisePropertyChanged("s3:b99=;o:);><>?8?8");
            }
        }
        private int _usepointflag;
        /// <summary>
        /// usepointflag, usepointmin, usepoints and usepointtomoney are plain stored values
        /// starting at 0. No conversion between points and money is done here.
        /// </summary>
        public int usepointflag {
            get {
                return _usepointflag;
            }
            set {
                _usepointflag = value;
                RaisePropertyChanged("0@v42t16q1<2:8z5p2r8");
            }
        }
        private decimal _usepointmin;
        public decimal usepointmin {
            get {
                return _usepointmin;
            }
            set {
                _usepointmin = value;
                RaisePropertyChanged("ymzs8x<~9<n:<<8@:>o48;8");
            }
        }
        private decimal _usepoints;
        public decimal usepoints {
            get {
                return _usepoints;
            }
            set {
                _usepoints = value;
                RaisePropertyChanged("w84;>3411415o5p3p5u6q9t778");
            }
        }
        private decimal _usepointtomoney;
        public decimal usepointtomoney {
            get {
                return _usepointtomoney;
            }
            set {
                _usepointtomoney = value;
                RaisePropertyChanged("s8?=3<1199::9@89::;<j?p1m3:7s0A17N");
            }
        }
        private int _salelimitmult = 1;
        /// <summary>
        /// salelimitmult starts at 1 rather than 0, so a fresh instance has a multiplier of 1.
        /// </summary>
        public int salelimitmult {
            get {
                return _salelimitmult;
            }
            set {
                _salelimitmult = value;
                RaisePropertyChanged("}2?<?98}8>>|:>|?54;qe0Img");
            }
        }
        private int _usepointlimittype;
        /// <summary>
        /// usepointlimittype, usepointlimitamt and usepointlimitset form a second limit group,
        /// separate from the sale-limit fields. All three start at 0.
        /// </summary>
        public int usepointlimittype {
            get {
                return _usepointlimittype;
            }
            set {
                _usepointlimittype = value;
                RaisePropertyChanged("e20<8=01;8>v8>?p:9<049o801>>0");
            }
        }
        private decimal _usepointlimitamt;
        public decimal usepointlimitamt {
            get {
                return _usepointlimitamt;
            }
            set {
                _usepointlimitamt = value;
                RaisePropertyChanged("}|9<|:99<::=|?=v:w<4v4:e4<899865");
            }
        }
        private decimal _usepointlimitset;
        public decimal usepointlimitset {
            get {
                return _usepointlimitset;
            }
            set {
                _usepointlimitset = value;
                RaisePropertyChanged("zq{1{l{4r1{;p1|o|994y0v<:65<<4885");
            }
        }
        private int _viptype;
        /// <summary>
        /// viptype is an int separate from cardtype and prefetype. The class links none of them.
        /// </summary>
        public int viptype {
            get {
                return _viptype;
            }
            set {
                _viptype = value;
                RaisePropertyChanged("{2`66;=6{2;48@::?");
            }
        }
        private int _permitadditionalcard;
        /// <summary>
        /// permitadditionalcard, additionalcardmax and additionalcardmoney are stored
        /// independently. A nonzero additionalcardmax is kept even when permitadditionalcard is 0.
        /// </summary>
        public int permitadditionalcard {
            get {
                return _permitadditionalcard;
            }
            set {
                _permitadditionalcard = value;
                RaisePropertyChanged("636?<795=74=::;[ElDc1=IzL5FJv");
            }
        }
        private int _additionalcardmax;
        public int additionalcardmax {
            get {
                return _additionalcardmax;
            }
            set {
                _additionalcardmax = value;
                RaisePropertyChanged("|23}:?265;{7E?P/Kb=y638");
            }
        }
        private decimal _additionalcardmoney;
        public decimal additionalcardmoney {
            get {
                return _additionalcardmoney;
            }
            set {
                _additionalcardmoney = value;
                RaisePropertyChanged("mZw28v3}3ZC8[ZV|n6828");
            }
        }
        private int _salelimittypeflag = 1;
        /// <summary>
        /// salelimittypeflag starts at 1 and salelimitflag at 0, so a fresh instance has these two
        /// flags set differently.
        /// </summary>
        public int salelimittypeflag {
            get {
                return _salelimittypeflag;
            }
            set {
                _salelimittypeflag = value;
                RaisePropertyChanged("y<q3d/4=4;3H>@=;4=1j=?4=;");
            }
        }
        private int _salelimitflag;
        public int salelimitflag {
            get {
                return _salelimitflag;
            }
            set {
                _salelimitflag = value;
                RaisePropertyChanged("S@BUQADPTvS`[XWwV`sNQ>PD978");
            }
        }
        private int _newflag = 1;
        /// <summary>
        /// newflag and discountflag both start at 1, so a newly constructed instance already has
        /// them at 1 before any assignment.
        /// </summary>
        public int newflag {
            get {
                return _newflag;
            }
            set {
                _newflag = value;
                RaisePropertyChanged("p[o8?:8:8x7;::=;~945sOywN");
            }
        }
        private int _discountflag = 1;
        public int discountflag {
            get {
                return _discountflag;
            }
            set {
                _discountflag = value;
                RaisePropertyChanged("utkRyY{l{{V>WZ{Y?M9x8;");
            }
        }
        /// <summary>
        /// vipdaysaleamt is an auto-property with no RaisePropertyChanged call, so assigning it
        /// goes unannounced, unlike the properties above. It starts at 0.
        /// </summary>
        public decimal vipdaysaleamt {
            get;
            set;
        }
        /// <summary>
        /// vipdayprecouflag is also an auto-property without notification. It starts at 0, while
        /// newflag and discountflag start at 1.
        /// </summary>
        public int vipdayprecouflag {
            get;
            set;
        }
    }
}
