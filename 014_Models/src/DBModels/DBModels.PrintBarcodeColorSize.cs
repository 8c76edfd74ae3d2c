/*
 * Bindable data models for print device settings, product-to-printer assignments, product barcodes
 * and per-product colour/size rows. Every property follows one pattern: the setter writes its
 * private backing field and then calls RaisePropertyChanged from the NotificationObject base with
 * the property's own name as a string literal, so listeners are told after the new value is
 * already readable. The four classes share no state and need no call order; each instance holds
 * only its own fields. Two read-only values, FormatExceptionTime and isEdit, are computed from
 * other fields rather than stored.
 */
using Newtonsoft.Json;
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Settings record for one print device, with id, address, paper and status values. Each
    /// property is virtual, so a derived type can override it. Marked [Serializable], so
    /// formatter-based serialization writes every instance field.
    /// </summary>
    [Serializable]
    public class t_bi_print_info_Model : NotificationObject
    {

        private bool isSelected;
        /// <summary>
        /// The string passed to RaisePropertyChanged must match the property name exactly. Renaming
        /// a property without changing its literal leaves bindings listening for a name that is
        /// never raised.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        private int iD;
        public virtual int ID
        {
            get { return this.iD; }
            set { this.iD = value; RaisePropertyChanged("ID"); }
        }
        private long sID;
        public virtual long SID
        {
            get { return this.sID; }
            set { this.sID = value; RaisePropertyChanged("SID"); }
        }
        /// <summary>
        /// name starts as an empty string, but printTitle starts as null. Code that reads both must
        /// handle the null case for PrintTitle and any string field without an initializer.
        /// </summary>
        private string name = "";
        public virtual string Name
        {
            get { return this.name; }
            set { this.name = value; RaisePropertyChanged("Name"); }
        }
        private string printTitle;
        public virtual string PrintTitle
        {
            get { return this.printTitle; }
            set { this.printTitle = value; RaisePropertyChanged("PrintTitle"); }
        }
        private string iP = "127.0.0.1";
        public virtual string IP
        {
            get { return this.iP; }
            set { this.iP = value; RaisePropertyChanged("IP"); }
        }
        private string port = "9100";
        public virtual string Port
        {
            get { return this.port; }
            set { this.port = value; RaisePropertyChanged("Port"); }
        }
        private int cut;
        public virtual int Cut
        {
            get { return this.cut; }
            set { this.cut = value; RaisePropertyChanged("Cut"); }
        }
        private int freeCount;
        public virtual int FreeCount
        {
            get { return this.freeCount; }
            set { this.freeCount = value; RaisePropertyChanged("FreeCount"); }
        }
        /// <summary>
        /// Field initializers give a new instance its starting values before any load: PageType 80,
        /// PageCharNum 42, BeepTimes 3, and 1 for PrintType, PrinterType, Status, PrintStatus,
        /// ChkStatus, BeepTimeLen and PrintTimes. Fields without one (Cut, FreeCount, PrintWay,
        /// StopFlag, etc.) start at 0.
        /// </summary>
        private int pageType = 80;
        public virtual int PageType
        {
            get { return this.pageType; }
            set { this.pageType = value; RaisePropertyChanged("PageType"); }
        }
        private int printType = 1;
        public virtual int PrintType
        {
            get { return this.printType; }
            set { this.printType = value; RaisePropertyChanged("PrintType"); }
        }
        private int printWay;
        public virtual int PrintWay
        {
            get { return this.printWay; }
            set { this.printWay = value; RaisePropertyChanged("PrintWay"); }
        }
        private int printerType = 1;
        public virtual int PrinterType
        {
            get { return this.printerType; }
            set { this.printerType = value; RaisePropertyChanged("PrinterType"); }
        }
        private int stopFlag;
        public virtual int StopFlag
        {
            get { return this.stopFlag; }
            set { this.stopFlag = value; RaisePropertyChanged("StopFlag"); }
        }
        private int updateID;
        public virtual int UpdateID
        {
            get { return this.updateID; }
            set { this.updateID = value; RaisePropertyChanged("UpdateID"); }
        }
        private int status = 1;
        public virtual int Status
        {
            get { return this.status; }
            set { this.status = value; RaisePropertyChanged("Status"); }
        }
        private int pageCharNum = 42;
        public virtual int PageCharNum
        {
            get { return this.pageCharNum; }
            set { this.pageCharNum = value; RaisePropertyChanged("PageCharNum"); }
        }
        private int noPrintCount;
        public virtual int NoPrintCount
        {
            get { return this.noPrintCount; }
            set { this.noPrintCount = value; RaisePropertyChanged("NoPrintCount"); }
        }
        /// <summary>
        /// A value of 1 here also makes FormatExceptionTime return an empty string, whatever
        /// ExceptionTime holds.
        /// </summary>
        private int printStatus = 1;
        public virtual int PrintStatus
        {
            get { return this.printStatus; }
            set { this.printStatus = value; RaisePropertyChanged("PrintStatus"); }
        }
        private string statusDesc = "";
        public virtual string StatusDesc
        {
            get { return this.statusDesc; }
            set { this.statusDesc = value; RaisePropertyChanged("StatusDesc"); }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue, which FormatExceptionTime treats as "no time recorded".
        /// </summary>
        private DateTime exceptionTime;
        public virtual DateTime ExceptionTime
        {
            get { return this.exceptionTime; }
            set { this.exceptionTime = value; RaisePropertyChanged("ExceptionTime"); }
        }
        private int beepTimes = 3;
        public virtual int BeepTimes
        {
            get { return this.beepTimes; }
            set { this.beepTimes = value; RaisePropertyChanged("BeepTimes"); }
        }
        private int beepTimeLen = 1;
        public virtual int BeepTimeLen
        {
            get { return this.beepTimeLen; }
            set { this.beepTimeLen = value; RaisePropertyChanged("BeepTimeLen"); }
        }
        private int chkStatus = 1;
        public virtual int ChkStatus
        {
            get { return this.chkStatus; }
            set { this.chkStatus = value; RaisePropertyChanged("ChkStatus"); }
        }
        /// <summary>
        /// Computed text showing how many whole minutes, rounded up, have passed since
        /// ExceptionTime, followed by the suffix "分钟". Neither the ExceptionTime nor the
        /// PrintStatus setter raises a notification for this name, so listeners are not told when
        /// its value changes.
        /// </summary>
        public virtual string FormatExceptionTime
        {
            get
            {
                // Returns "" in either case: no time was ever set (still MinValue), or PrintStatus
                // is 1. Both must be false for a duration to be shown.
                if ((this.exceptionTime == DateTime.MinValue) || (this.printStatus == 1)) return "";
                // Duration() makes the span non-negative, so an ExceptionTime in the future yields
                // the distance ahead rather than a negative count.
                TimeSpan span = DateTime.Now.Subtract(this.exceptionTime).Duration();
                // Math.Ceiling rounds any partial minute up. For example, 90 seconds gives
                // TotalMinutes 1.5 and the text "2分钟". An exact 0 gives "0分钟", and 1 second gives
                // "1分钟".
                return Math.Ceiling(span.TotalMinutes).ToString() + "分钟";
            }
        }
        /// <summary>
        /// Holds any object reference and starts as null. Because the class is [Serializable],
        /// formatter-based serialization of an instance also tries to serialize whatever object
        /// this references.
        /// </summary>
        private object locker;
        public virtual object Locker
        {
            get { return this.locker; }
            set { this.locker = value; RaisePropertyChanged("Locker"); }
        }
        /// <summary>
        /// Stored as a two-character string that defaults to "03". It is not parsed or checked
        /// here.
        /// </summary>
        private string statusCmd = "03";
        public virtual string StatusCmd
        {
            get { return this.statusCmd; }
            set { this.statusCmd = value; RaisePropertyChanged("StatusCmd"); }
        }
        private int printTimes = 1;
        public virtual int PrintTimes
        {
            get { return this.printTimes; }
            set { this.printTimes = value; RaisePropertyChanged("PrintTimes"); }
        }
        /// <summary>
        /// The backing field drops the "s" prefix, but the notification uses the property name
        /// "sPrnRepName"; the same applies to sPrinterName below.
        /// </summary>
        private string prnRepName;
        public virtual string sPrnRepName
        {
            get { return this.prnRepName; }
            set { this.prnRepName = value; RaisePropertyChanged("sPrnRepName"); }
        }
        private string printerName;
        public virtual string sPrinterName
        {
            get { return this.printerName; }
            set { this.printerName = value; RaisePropertyChanged("sPrinterName"); }
        }
        private int printerPortType;
        public virtual int PrinterPortType
        {
            get { return this.printerPortType; }
            set { this.printerPortType = value; RaisePropertyChanged("PrinterPortType"); }
        }
        private long prnGlassLabelModeID;
        public virtual long PrnGlassLabelModeID
        {
            get { return this.prnGlassLabelModeID; }
            set { this.prnGlassLabelModeID = value; RaisePropertyChanged("PrnGlassLabelModeID"); }
        }
    }
}
namespace Models.DBModels
{
    /// <summary>
    /// Row linking a product to a printer by PrinterID, with a SortNo that defaults to 1 and IType
    /// that defaults to 1. All properties are virtual, as in the settings class.
    /// </summary>
    [Serializable]
    public class t_bi_print_product_Model : NotificationObject
    {

        private int iD;
        public virtual int ID
        {
            get { return this.iD; }
            set { this.iD = value; RaisePropertyChanged("ID"); }
        }
        private int sortNo = 1;
        public virtual int SortNo
        {
            get { return this.sortNo; }
            set { this.sortNo = value; RaisePropertyChanged("SortNo"); }
        }
        private long sID;
        public virtual long SID
        {
            get { return this.sID; }
            set { this.sID = value; RaisePropertyChanged("SID"); }
        }
        private int printerID;
        public virtual int PrinterID
        {
            get { return this.printerID; }
            set { this.printerID = value; RaisePropertyChanged("PrinterID"); }
        }
        private int iType = 1;
        public virtual int IType
        {
            get { return this.iType; }
            set { this.iType = value; RaisePropertyChanged("IType"); }
        }
        private long productID;
        public virtual long ProductID
        {
            get { return this.productID; }
            set { this.productID = value; RaisePropertyChanged("ProductID"); }
        }
        /// <summary>
        /// ProductTypeID is a string while ProductID is a long. Comparisons or lookups across the
        /// two need an explicit conversion.
        /// </summary>
        private string productTypeID;
        public virtual string ProductTypeID
        {
            get { return this.productTypeID; }
            set { this.productTypeID = value; RaisePropertyChanged("ProductTypeID"); }
        }
        private string productName;
        public virtual string ProductName
        {
            get { return this.productName; }
            set { this.productName = value; RaisePropertyChanged("ProductName"); }
        }
        private int appUpdateFlag;
        public virtual int AppUpdateFlag
        {
            get { return this.appUpdateFlag; }
            set { this.appUpdateFlag = value; RaisePropertyChanged("AppUpdateFlag"); }
        }
    }
}
namespace Models.DBModels
{
    /// <summary>
    /// Barcode row for a product. Unlike the two classes above, its properties are not virtual and
    /// use lower-case names, and the notification strings use those same lower-case names.
    /// </summary>
    [Serializable]
    public class t_bi_product_barcode_Model : NotificationObject
    {

        private int _id;
        public int id
        {
            get { return this._id; }
            set { this._id = value; RaisePropertyChanged("id"); }
        }
        private int _sid;
        public int sid
        {
            get { return this._sid; }
            set { this._sid = value; RaisePropertyChanged("sid"); }
        }
        private int _spid;
        public int spid
        {
            get { return this._spid; }
            set { this._spid = value; RaisePropertyChanged("spid"); }
        }
        private string _code;
        public string code
        {
            get { return this._code; }
            set { this._code = value; RaisePropertyChanged("code"); }
        }
        /// <summary>
        /// productid is a string here, while id, sid and spid are ints.
        /// </summary>
        private string _productid;
        public string productid
        {
            get { return this._productid; }
            set { this._productid = value; RaisePropertyChanged("productid"); }
        }
        private string _memo;
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; RaisePropertyChanged("memo"); }
        }
        private int _status;
        public int status
        {
            get { return this._status; }
            set { this._status = value; RaisePropertyChanged("status"); }
        }
        /// <summary>
        /// Neither timestamp is filled automatically. Both stay DateTime.MinValue until a caller
        /// assigns them.
        /// </summary>
        private DateTime _createtime;
        public DateTime createtime
        {
            get { return this._createtime; }
            set { this._createtime = value; RaisePropertyChanged("createtime"); }
        }
        private DateTime _updatetime;
        public DateTime updatetime
        {
            get { return this._updatetime; }
            set { this._updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        private string _operid;
        public string operid
        {
            get { return this._operid; }
            set { this._operid = value; RaisePropertyChanged("operid"); }
        }
        private string _opername;
        public string opername
        {
            get { return this._opername; }
            set { this._opername = value; RaisePropertyChanged("opername"); }
        }
    }
}
namespace Models.DBModels
{
    /// <summary>
    /// One colour/size entry of a product. id is a long, while spid is an int and productid is a
    /// string.
    /// </summary>
    [Serializable]
    public class t_bi_product_colorsize_list_Model : NotificationObject
    {
        private long _id;
        public long id
        {
            get { return this._id; }
            set { this._id = value; RaisePropertyChanged("id"); }
        }
        private int _spid;
        public int spid
        {
            get { return this._spid; }
            set { this._spid = value; RaisePropertyChanged("spid"); }
        }
        private string _productid;
        public string productid
        {
            get { return this._productid; }
            set { this._productid = value; RaisePropertyChanged("productid"); }
        }
        /// <summary>
        /// New entries start with colorcode "1" and sizecode "". cscode has no initializer and is
        /// null until set, unlike cscodeother and remark, which start as "".
        /// </summary>
        private string _colorcode = "1";
        public string colorcode
        {
            get { return this._colorcode; }
            set { this._colorcode = value; RaisePropertyChanged("colorcode"); }
        }
        private string _sizecode = "";
        public string sizecode
        {
            get { return this._sizecode; }
            set { this._sizecode = value; RaisePropertyChanged("sizecode"); }
        }
        private string _cscode;
        public string cscode
        {
            get { return this._cscode; }
            set { this._cscode = value; RaisePropertyChanged("cscode"); }
        }
        private string _cscodeother = "";
        public string cscodeother
        {
            get { return this._cscodeother; }
            set { this._cscodeother = value; RaisePropertyChanged("cscodeother"); }
        }
        private string _remark = "";
        public string remark
        {
            get { return this._remark; }
            set { this._remark = value; RaisePropertyChanged("remark"); }
        }
        private int _status;
        public int status
        {
            get { return this._status; }
            set { this._status = value; RaisePropertyChanged("status"); }
        }
        private DateTime _createtime;
        public DateTime createtime
        {
            get { return this._createtime; }
            set { this._createtime = value; RaisePropertyChanged("createtime"); }
        }
        private DateTime _updatetime;
        public DateTime updatetime
        {
            get { return this._updatetime; }
            set { this._updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        private string _operid;
        public string operid
        {
            get { return this._operid; }
            set { this._operid = value; RaisePropertyChanged("operid"); }
        }
        private string _opername;
        public string opername
        {
            get { return this._opername; }
            set { this._opername = value; RaisePropertyChanged("opername"); }
        }
        /// <summary>
        /// pcflag defaults to 1. status starts at 0.
        /// </summary>
        private int _pcflag = 1;
        public int pcflag
        {
            get { return this._pcflag; }
            set { this._pcflag = value; RaisePropertyChanged("pcflag"); }
        }
        /// <summary>
        /// A decimal that starts at 0; no range or sign check is applied on set.
        /// </summary>
        private decimal _initstorage;
        public decimal initstorage
        {
            get { return this._initstorage; }
            set { this._initstorage = value; RaisePropertyChanged("initstorage"); }
        }
        /// <summary>
        /// Starts as true and is written by the isEdit setter.
        /// </summary>
        private bool _isEdit = true;
        /// <summary>
        /// 是否是未添加项
        /// </summary>
        public bool isEdit
        {
            // The result depends only on _id: an id of 0 gives true, any other id gives false. For
            // example, a fresh entry reports true, and after id is set to 42 it reports false.
            get
            {
                if (this._id != 0) return false;
                return true;
            }
            // Raising "isEdit" makes listeners re-read the getter, which recomputes the value from
            // _id. Setting id raises only "id", so listeners learn of a changed isEdit only when
            // this setter is called.
            set
            {
                this._isEdit = value; RaisePropertyChanged("isEdit");
            }
        }
    }
}
