/*
 * Holds one goods line of a printed sale document as a serializable record in which every value,
 * including price, quantity and amounts, is kept as text. Each setter stores the assigned string
 * in its backing field and then calls RaisePropertyChanged with the property's own name, with no
 * parsing, trimming or checking. Nothing here derives one value from another. For example, setting
 * ProductPrice to "2.50" and ProductNums to "4" leaves ProductAmount as whatever was last assigned
 * (empty on a new instance) until the caller sets it to "10.00" itself. Every field starts as an
 * empty string.
 */
namespace Models.PrintModels {
    using System;
    
    /// <summary>
    /// 商品项目类
    /// </summary>
    [Serializable]
    public class PrnJZDItem : NotificationObject {
        /// <summary>
        /// 序号
        /// </summary>
        public virtual string XuHao {
            get {
                return _XuHao;
            }
            set {
                _XuHao = value;
                // Assigning null is accepted and stored as null, replacing the empty default.
                RaisePropertyChanged("XuHao");
            }
        }
        /// <summary>
        /// The sequence number is text, so ordering by it compares characters: "10" sorts before
        /// "2" unless a caller pads or converts it.
        /// </summary>
        private string _XuHao = "";
        
        /// <summary>
        /// 货物条码
        /// </summary>
        public virtual string ProductBarCode {
            get {
                return _ProductBarCode;
            }
            set {
                _ProductBarCode = value;
                RaisePropertyChanged("ProductBarCode");
            }
        }
        /// <summary>
        /// Because the barcode is kept as a string, leading zeros survive, which a numeric type
        /// would drop.
        /// </summary>
        private string _ProductBarCode = "";
        
        /// <summary>
        /// 货物名称
        /// </summary>
        public virtual string ProductName {
            get {
                return _ProductName;
            }
            set {
                _ProductName = value;
                RaisePropertyChanged("ProductName");
            }
        }
        private string _ProductName = "";
        
        /// <summary>
        /// 单价
        /// </summary>
        public virtual string ProductPrice {
            get {
                return _ProductPrice;
            }
            set {
                _ProductPrice = value;
                RaisePropertyChanged("ProductPrice");
            }
        }
        /// <summary>
        /// The price is stored already formatted, so the number of decimals printed is whatever the
        /// caller put into the string.
        /// </summary>
        private string _ProductPrice = "";
        
        /// <summary>
        /// 数量
        /// </summary>
        public virtual string ProductNums {
            get {
                return _ProductNums;
            }
            set {
                _ProductNums = value;
                RaisePropertyChanged("ProductNums");
            }
        }
        private string _ProductNums = "";
        
        /// <summary>
        /// 总金额
        /// </summary>
        public virtual string ProductAmount {
            get {
                return _ProductAmount;
            }
            set {
                _ProductAmount = value;
                RaisePropertyChanged("ProductAmount");
            }
        }
        private string _ProductAmount = "";
        
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string ProductUnit {
            get {
                return _ProductUnit;
            }
            set {
                _ProductUnit = value;
                RaisePropertyChanged("ProductUnit");
            }
        }
        private string _ProductUnit = "";
        
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string ProductSize {
            get {
                return _ProductSize;
            }
            set {
                _ProductSize = value;
                RaisePropertyChanged("ProductSize");
            }
        }
        private string _ProductSize = "";
        
        /// <summary>
        /// 原价
        /// </summary>
        public virtual string ProductOrgPrice {
            get {
                return _ProductOrgPrice;
            }
            set {
                _ProductOrgPrice = value;
                RaisePropertyChanged("ProductOrgPrice");
            }
        }
        /// <summary>
        /// The original price and original amount are kept beside the current ones. Nothing checks
        /// that the original values are at least the current ones.
        /// </summary>
        private string _ProductOrgPrice = "";
        
        /// <summary>
        /// 原金额
        /// </summary>
        public virtual string ProductOrgAmt {
            get {
                return _ProductOrgAmt;
            }
            set {
                _ProductOrgAmt = value;
                RaisePropertyChanged("ProductOrgAmt");
            }
        }
        private string _ProductOrgAmt = "";
        
        /// <summary>
        /// 优惠
        /// </summary>
        public virtual string ProductDisCount {
            get {
                return _ProductDisCount;
            }
            set {
                _ProductDisCount = value;
                RaisePropertyChanged("ProductDisCount");
            }
        }
        /// <summary>
        /// The discount is a separate string, and the class does not check that it equals the
        /// original amount minus the amount.
        /// </summary>
        private string _ProductDisCount = "";
        
        /// <summary>
        /// 用户自定义
        /// </summary>
        public virtual string userdefine1 {
            get {
                return _userdefine1;
            }
            set {
                _userdefine1 = value;
                RaisePropertyChanged("userdefine1");
            }
        }
        /// <summary>
        /// Free text with no fixed meaning in this class; it is stored and notified like the other
        /// fields.
        /// </summary>
        private string _userdefine1 = "";
        
        /// <summary>
        /// 产品批次
        /// </summary>
        public virtual string ProductBatchNo {
            get {
                return _ProductBatchNo;
            }
            set {
                _ProductBatchNo = value;
                RaisePropertyChanged("ProductBatchNo");
            }
        }
        private string _ProductBatchNo = "";
        
        /// <summary>
        /// 产地
        /// </summary>
        public virtual string ProductHome {
            get {
                return _ProductHome;
            }
            set {
                _ProductHome = value;
                RaisePropertyChanged("ProductHome");
            }
        }
        private string _ProductHome = "";
        
        /// <summary>
        /// 货架号
        /// </summary>
        public virtual string shelves {
            get {
                return _shelves;
            }
            set {
                _shelves = value;
                RaisePropertyChanged("shelves");
            }
        }
        /// <summary>
        /// The shelf number is kept as plain text with no format imposed.
        /// </summary>
        private string _shelves = "";
        
        /// <summary>
        /// 效期
        /// </summary>
        public virtual string vialddate {
            get {
                return _vialddate;
            }
            set {
                _vialddate = value;
                RaisePropertyChanged("vialddate");
            }
        }
        /// <summary>
        /// The expiry date is text, not a DateTime, so any format, or an empty value, is accepted
        /// and printed as given.
        /// </summary>
        private string _vialddate = "";
        
        /// <summary>
        /// 收银员
        /// </summary>
        public virtual string saler {
            get {
                return _saler;
            }
            set {
                _saler = value;
                RaisePropertyChanged("saler");
            }
        }
        /// <summary>
        /// The cashier name defaults to empty, so a line printed before it is assigned shows
        /// nothing in that place.
        /// </summary>
        private string _saler = "";
    }
}
