/*
 * Holds the settings for one item on a printed form as a serializable record, with each property
 * reporting changes through RaisePropertyChanged. Every property follows the same pattern: a
 * public virtual accessor over a private backing field. The setter stores the new value first and
 * then raises the notification with the property's name, so a listener that reads the property
 * back during the notification sees the new value. Every field except the ID has an initializer,
 * so a newly constructed instance already describes a complete item before any setter is called.
 * No property validates its input or depends on another, so callers may set them in any order.
 */
namespace Models.PrintModels {
    using System;
    
    /// <summary>
    /// 打印项目设置表
    /// </summary>
    [Serializable]
    public class PrnItemSet : NotificationObject {
        /// <summary>
        /// 打印项目设置ID(标识)
        /// </summary>
        public virtual long iPrintItemSetID {
            get {
                // Returns the backing field directly; because that field has no initializer, an
                // instance whose ID was never assigned reports 0, the default for long.
                return _iPrintItemSetID;
            }
            set {
                _iPrintItemSetID = value;
                // Raised after the assignment and without comparing against the old value, so
                // assigning the same ID again still raises a notification.
                RaisePropertyChanged("iPrintItemSetID");
            }
        }
        private long _iPrintItemSetID;
        
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string sStoreID {
            get {
                return _sStorteID;
            }
            set {
                _sStorteID = value;
                // The notification uses the property name sStoreID rather than the backing field's
                // name, so listeners see only the property's spelling and never that of
                // _sStorteID.
                RaisePropertyChanged("sStoreID");
            }
        }
        /// <summary>
        /// Kept as text, so a store number keeps any leading zeros. A fresh instance reports 1000
        /// until a caller assigns another value.
        /// </summary>
        private string _sStorteID = "1000";
        
        /// <summary>
        /// 终端编号
        /// 默认为999
        /// </summary>
        public virtual string sTerminalNo {
            get {
                return _sTerminalNo;
            }
            set {
                _sTerminalNo = value;
                RaisePropertyChanged("sTerminalNo");
            }
        }
        private string _sTerminalNo = "999";
        
        /// <summary>
        /// 绑定单据名
        /// </summary>
        public virtual string sRepName {
            get {
                return _sRepName;
            }
            set {
                // The string passed to RaisePropertyChanged must match the property name exactly;
                // renaming the property without editing this literal makes the notification name a
                // member that does not exist.
                _sRepName = value;
                RaisePropertyChanged("sRepName");
            }
        }
        /// <summary>
        /// Defaults to an empty string rather than null, so string operations on a fresh instance
        /// do not meet a null. A caller can still assign null, since the setter does not check.
        /// </summary>
        private string _sRepName = "";
        
        /// <summary>
        /// 绑定列名
        /// 如w_PGYYSD.dNum
        /// </summary>
        public virtual string sItemName {
            get {
                return _sItemName;
            }
            set {
                _sItemName = value;
                RaisePropertyChanged("sItemName");
            }
        }
        private string _sItemName = "";
        
        /// <summary>
        /// 打印项目的默认值
        /// </summary>
        public virtual string sItemValue {
            get {
                return _sItemValue;
            }
            set {
                _sItemValue = value;
                RaisePropertyChanged("sItemValue");
            }
        }
        /// <summary>
        /// Stored as text even when it is a number, so any parsing or formatting of the default
        /// value happens outside this class.
        /// </summary>
        private string _sItemValue = "";
        
        /// <summary>
        /// 绑定列的数值的整数长度
        /// </summary>
        public virtual Nullable<int> iItemDigits {
            get {
                return _iItemDigits;
            }
            set {
                _iItemDigits = value;
                RaisePropertyChanged("iItemDigits");
            }
        }
        /// <summary>
        /// Defaults to 2. Because the type is nullable, null can also be stored, so code that reads
        /// it must handle the missing case, for example with GetValueOrDefault.
        /// </summary>
        private Nullable<int> _iItemDigits = 2;
        
        /// <summary>
        /// 数值项目的类型
        /// 0-绑定列
        /// 1-界面可输入变量
        /// </summary>
        public virtual Nullable<int> iItemValueType {
            get {
                return _iItemValueType;
            }
            set {
                _iItemValueType = value;
                RaisePropertyChanged("iItemValueType");
            }
        }
        /// <summary>
        /// Starts at 0, the bound-column case in the numbering above. The setter accepts any other
        /// integer or null without checking it against that list.
        /// </summary>
        private Nullable<int> _iItemValueType = 0;
        
        /// <summary>
        /// 绑定列的名是否打印
        /// 0-不打印
        /// 1-打印
        /// </summary>
        public virtual Nullable<int> iItemNamePrnYN {
            get {
                return _iItemNamePrnYN;
            }
            set {
                _iItemNamePrnYN = value;
                RaisePropertyChanged("iItemNamePrnYN");
            }
        }
        /// <summary>
        /// Starts at 0, so a new item prints its value without the column's name.
        /// </summary>
        private Nullable<int> _iItemNamePrnYN = 0;
        
        /// <summary>
        /// 绑定列的额外名称或代码
        /// </summary>
        public virtual string sItemOtherName {
            get {
                return _sItemOtherName;
            }
            set {
                _sItemOtherName = value;
                RaisePropertyChanged("sItemOtherName");
            }
        }
        private string _sItemOtherName = "";
        
        /// <summary>
        /// 用户的额外字符
        /// </summary>
        public virtual string sUserDefStr {
            get {
                return _sUserDefStr;
            }
            set {
                _sUserDefStr = value;
                RaisePropertyChanged("sUserDefStr");
            }
        }
        private string _sUserDefStr = "";
        
        /// <summary>
        /// 打印用途
        /// 枚举PrnTypeEnum
        /// 0-行数
        /// 1-所占字符
        /// 2-整行
        /// 3-表格
        /// 4-框
        /// </summary>
        public virtual Nullable<int> iRepType {
            get {
                return _iRepType;
            }
            set {
                _iRepType = value;
                RaisePropertyChanged("iRepType");
            }
        }
        /// <summary>
        /// Defaults to 3, the table use in the numbering listed above.
        /// </summary>
        private Nullable<int> _iRepType = 3;
        
        /// <summary>
        /// 打印方式
        /// 0-行打印
        /// 1-插入式打印
        /// 2-坐标式打印
        /// </summary>
        public virtual Nullable<int> iPrnType {
            get {
                return _iPrnType;
            }
            set {
                _iPrnType = value;
                RaisePropertyChanged("iPrnType");
            }
        }
        /// <summary>
        /// Defaults to 1, insert-style printing.
        /// </summary>
        private Nullable<int> _iPrnType = 1;
        
        /// <summary>
        /// 允许打印的最大宽度
        /// </summary>
        public virtual Nullable<int> iSumWidth {
            get {
                return _iSumWidth;
            }
            set {
                _iSumWidth = value;
                RaisePropertyChanged("iSumWidth");
            }
        }
        /// <summary>
        /// The width, height and line settings are plain integers with no unit stated or enforced
        /// here. Nothing clamps them, so zero or negative values are kept exactly as given.
        /// </summary>
        private Nullable<int> _iSumWidth = 30;
        
        /// <summary>
        /// 所占宽度
        /// </summary>
        public virtual Nullable<int> iRepWidth {
            get {
                return _iRepWidth;
            }
            set {
                _iRepWidth = value;
                RaisePropertyChanged("iRepWidth");
            }
        }
        /// <summary>
        /// Starts at 40 and is stored independently of iSumWidth; neither setter looks at the
        /// other.
        /// </summary>
        private Nullable<int> _iRepWidth = 40;
        
        /// <summary>
        /// 所占高度
        /// </summary>
        public virtual Nullable<int> iRepHeight {
            get {
                return _iRepHeight;
            }
            set {
                _iRepHeight = value;
                RaisePropertyChanged("iRepHeight");
            }
        }
        private Nullable<int> _iRepHeight = 30;
        
        /// <summary>
        /// 打印排序号
        /// </summary>
        public virtual Nullable<int> iPrnSortNo {
            get {
                return _iPrnSortNo;
            }
            set {
                _iPrnSortNo = value;
                RaisePropertyChanged("iPrnSortNo");
            }
        }
        /// <summary>
        /// Every new instance starts with sort number 1, so items created without assigning this
        /// all tie on it.
        /// </summary>
        private Nullable<int> _iPrnSortNo = 1;
        
        /// <summary>
        /// 项目打印占用的行数
        /// </summary>
        public virtual Nullable<int> iPrnSumLines {
            get {
                return _iPrnSumLines;
            }
            set {
                _iPrnSumLines = value;
                RaisePropertyChanged("iPrnSumLines");
            }
        }
        /// <summary>
        /// Starts at 1 line; together with iPrnSumItems below, a fresh item covers one line by one
        /// column.
        /// </summary>
        private Nullable<int> _iPrnSumLines = 1;
        
        /// <summary>
        /// 项目打印占用的列数
        /// </summary>
        public virtual Nullable<int> iPrnSumItems {
            get {
                return _iPrnSumItems;
            }
            set {
                _iPrnSumItems = value;
                RaisePropertyChanged("iPrnSumItems");
            }
        }
        private Nullable<int> _iPrnSumItems = 1;
        
        /// <summary>
        /// 打印起始行(从0开始)
        /// </summary>
        public virtual Nullable<int> iPrnItemRow {
            get {
                return _iPrnItemRow;
            }
            set {
                _iPrnItemRow = value;
                RaisePropertyChanged("iPrnItemRow");
            }
        }
        /// <summary>
        /// Row and column both start at 1 on a new instance.
        /// </summary>
        private Nullable<int> _iPrnItemRow = 1;
        
        /// <summary>
        /// 打印起始列(从0开始)
        /// </summary>
        public virtual Nullable<int> iPrnItemCol {
            get {
                return _iPrnItemCol;
            }
            set {
                _iPrnItemCol = value;
                RaisePropertyChanged("iPrnItemCol");
            }
        }
        private Nullable<int> _iPrnItemCol = 1;
        
        /// <summary>
        /// 横线的起始位置
        /// </summary>
        public virtual Nullable<int> iLinePosY {
            get {
                return _iLinePosY;
            }
            set {
                _iLinePosY = value;
                RaisePropertyChanged("iLinePosY");
            }
        }
        private Nullable<int> _iLinePosY = 1;
        
        /// <summary>
        /// 横线的高度
        /// </summary>
        public virtual Nullable<int> iLineHeight {
            get {
                return _iLineHeight;
            }
            set {
                _iLineHeight = value;
                RaisePropertyChanged("iLineHeight");
            }
        }
        /// <summary>
        /// Starts at 30; like iLinePosY, it is stored only and not checked against any other size
        /// here.
        /// </summary>
        private Nullable<int> _iLineHeight = 30;
        
        /// <summary>
        /// 打印机字体编号
        /// </summary>
        public virtual Nullable<int> iPrnFontNo {
            get {
                return _iPrnFontNo;
            }
            set {
                _iPrnFontNo = value;
                RaisePropertyChanged("iPrnFontNo");
            }
        }
        /// <summary>
        /// Starts at font number 8. The setter stores any integer or null without checking it
        /// against a list of fonts.
        /// </summary>
        private Nullable<int> _iPrnFontNo = 8;
        
        /// <summary>
        /// 是否加粗打印
        /// 0-否
        /// 1-是
        /// </summary>
        public virtual Nullable<int> iSolid {
            get {
                return _iSolid;
            }
            set {
                _iSolid = value;
                RaisePropertyChanged("iSolid");
            }
        }
        /// <summary>
        /// With the defaults here and in the next two fields (0, 0 and 1), a new item prints not
        /// bold, at single height and at double width.
        /// </summary>
        private Nullable<int> _iSolid = 0;
        
        /// <summary>
        /// 高度倍数
        /// 0-1倍(低)
        /// 1-2倍(高)
        /// </summary>
        public virtual Nullable<int> iHeigtTimes {
            get {
                return _iHeigtTimes;
            }
            set {
                _iHeigtTimes = value;
                // The literal keeps the property's own spelling, iHeigtTimes, so listeners must
                // use that exact name.
                RaisePropertyChanged("iHeigtTimes");
            }
        }
        private Nullable<int> _iHeigtTimes = 0;
        
        /// <summary>
        /// 宽度倍数
        /// 0-1倍(窄)
        /// 1-2倍(宽)
        /// </summary>
        public virtual Nullable<int> iWidthTimes {
            get {
                return _iWidthTimes;
            }
            set {
                _iWidthTimes = value;
                RaisePropertyChanged("iWidthTimes");
            }
        }
        private Nullable<int> _iWidthTimes = 1;
        
        /// <summary>
        /// 打印对齐方式
        /// 0-靠左
        /// 1-右对齐
        /// 2-居中
        /// </summary>
        public virtual Nullable<int> iPrnAlign {
            get {
                return _iPrnAlign;
            }
            set {
                _iPrnAlign = value;
                RaisePropertyChanged("iPrnAlign");
            }
        }
        /// <summary>
        /// Starts at 0, left alignment.
        /// </summary>
        private Nullable<int> _iPrnAlign = 0;
        
        /// <summary>
        /// 打印项目的标题宽度
        /// </summary>
        public virtual Nullable<int> iItemWidth {
            get {
                return _iItemWidth;
            }
            set {
                _iItemWidth = value;
                RaisePropertyChanged("iItemWidth");
            }
        }
        /// <summary>
        /// Starts at 8; this is the title width, separate from iRepWidth, which holds the width the
        /// item occupies.
        /// </summary>
        private Nullable<int> _iItemWidth = 8;
        
        /// <summary>
        /// 各项目超长后，后续项目顺延
        /// 0-否
        /// 1-是
        /// </summary>
        public virtual Nullable<int> iOverWidth {
            get {
                return _iOverWidth;
            }
            set {
                _iOverWidth = value;
                RaisePropertyChanged("iOverWidth");
            }
        }
        /// <summary>
        /// Starts at 1, so by default a too-long item pushes the following items along.
        /// </summary>
        private Nullable<int> _iOverWidth = 1;
        
        /// <summary>
        /// 所在区域
        /// 枚举PrintArea
        /// 0-全部
        /// 1-页眉
        /// 11-页眉基本区
        /// 12-页眉表格区
        /// 2-明细
        /// 21-明细基本区
        /// 211-明细基本区基本区
        /// 212-明细基本区表格区
        /// 23-明细表格区
        /// 3-页脚
        /// 31-页脚基本区
        /// 32-页脚表格区
        /// </summary>
        public virtual Nullable<int> iAreaSort {
            get {
                return _iAreaSort;
            }
            set {
                _iAreaSort = value;
                RaisePropertyChanged("iAreaSort");
            }
        }
        /// <summary>
        /// Starts at 1, the page-header area. The setter accepts any integer, including codes
        /// absent from the list above.
        /// </summary>
        private Nullable<int> _iAreaSort = 1;
        
        /// <summary>
        /// 打印内容超出项目宽度时是否自动换行
        /// 0-不换行
        /// 1-换行
        /// </summary>
        public virtual Nullable<int> iAutoWordrap {
            get {
                return _iAutoWordrap;
            }
            set {
                _iAutoWordrap = value;
                RaisePropertyChanged("iAutoWordrap");
            }
        }
        /// <summary>
        /// Starts at 0, so a new item does not wrap content that exceeds its width.
        /// </summary>
        private Nullable<int> _iAutoWordrap = 0;
        
        /// <summary>
        /// 当前打印至的项目
        /// </summary>
        public virtual Nullable<int> iPrnCurrentItem {
            get {
                return _iPrnCurrentItem;
            }
            set {
                _iPrnCurrentItem = value;
                RaisePropertyChanged("iPrnCurrentItem");
            }
        }
        /// <summary>
        /// Starts at 1 and can be reassigned like any other setting; nothing here advances it.
        /// </summary>
        private Nullable<int> _iPrnCurrentItem = 1;
        
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string sMemo {
            get {
                return _sMemo;
            }
            set {
                _sMemo = value;
                RaisePropertyChanged("sMemo");
            }
        }
        /// <summary>
        /// Free-text note with an empty default; it is stored and notified like every other field.
        /// </summary>
        private string _sMemo = "";
    }
}
