/*
 * Holds the whole sales-screen column layout in one object: a width and a
 * System.Windows.Visibility for each of twelve columns, plus two bool flags. Every setter stores
 * the value and then calls RaisePropertyChanged with the property's name as a literal, even when
 * the value hasn't changed. No property reads or updates another, so widths, visibilities and
 * IsDisplay change only when each one is set. ColumnDisplayModel describes a single column, but
 * this type fixes the set of columns in code.
 */
namespace Models.DtoModels
{
    /// <summary>
    /// 销售界面显示列绑定
    /// </summary>
    public class ColumnSettingModel : NotificationObject
    {
        /// <summary>
        /// IsDisplay starts false and is not tied to any of the Visibility properties below, so
        /// changing it does not hide or show anything by itself.
        /// </summary>
        bool _IsDisplay;
        /// <summary>
        /// 列是否显示
        /// </summary>
        public bool IsDisplay
        {
            get { return _IsDisplay; }
            set { _IsDisplay = value; RaisePropertyChanged("IsDisplay"); }
        }

        bool _ColumnName;
        /// <summary>
        /// 列显示的名称
        /// </summary>
        public bool ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; RaisePropertyChanged("ColumnName"); }
        }
        /// <summary>
        /// Widths are decimal and start at 0, and nothing here rejects negative values or sets an
        /// upper limit.
        /// </summary>
        decimal _SerialWidth;
        /// <summary>
        /// 序列号列显示的宽度
        /// </summary>
        public decimal SerialWidth
        {
            get { return _SerialWidth; }
            set { _SerialWidth = value; RaisePropertyChanged("SerialWidth"); }
        }
        /// <summary>
        /// Each width property pairs with the Visibility property of the same prefix further down,
        /// for example BarCodeWidth with BarCodeVisibility. Setting one never changes the other.
        /// </summary>
        decimal _BarCodeWidth;
        /// <summary>
        /// 条码列显示的宽度
        /// </summary>
        public decimal BarCodeWidth
        {
            get { return _BarCodeWidth; }
            set { _BarCodeWidth = value; RaisePropertyChanged("BarCodeWidth"); }
        }

        decimal _NameWidth;
        /// <summary>
        /// 名称列显示的宽度
        /// </summary>
        public decimal NameWidth
        {
            get { return _NameWidth; }
            set { _NameWidth = value; RaisePropertyChanged("NameWidth"); }
        }
        decimal _UnitWidth;
        /// <summary>
        /// 单位列显示的宽度
        /// </summary>
        public decimal UnitWidth
        {
            get { return _UnitWidth; }
            set { _UnitWidth = value; RaisePropertyChanged("UnitWidth"); }
        }
        /// <summary>
        /// PriceWidth and UnitPriceWidth belong to separate columns, each with its own width and
        /// visibility pair, so each must be set on its own.
        /// </summary>
        decimal _PriceWidth;
        /// <summary>
        /// 售价列显示的宽度
        /// </summary>
        public decimal PriceWidth
        {
            get { return _PriceWidth; }
            set { _PriceWidth = value; RaisePropertyChanged("PriceWidth"); }
        }
        decimal _UnitPriceWidth;
        /// <summary>
        /// 单价列显示的宽度
        /// </summary>
        public decimal UnitPriceWidth
        {
            get { return _UnitPriceWidth; }
            set { _UnitPriceWidth = value; RaisePropertyChanged("UnitPriceWidth"); }
        }
        decimal _QtyWidth;
        /// <summary>
        /// 数量列显示的宽度
        /// </summary>
        public decimal QtyWidth
        {
            get { return _QtyWidth; }
            set { _QtyWidth = value; RaisePropertyChanged("QtyWidth"); }
        }
        decimal _SubtotalWidth;
        /// <summary>
        /// 小计列显示的宽度
        /// </summary>
        public decimal SubtotalWidth
        {
            get { return _SubtotalWidth; }
            set { _SubtotalWidth = value; RaisePropertyChanged("SubtotalWidth"); }
        }
        decimal _DiscountWidth;
        /// <summary>
        /// 优惠列显示的宽度
        /// </summary>
        public decimal DiscountWidth
        {
            get { return _DiscountWidth; }
            set { _DiscountWidth = value; RaisePropertyChanged("DiscountWidth"); }
        }
        decimal _CashierWidth;
        /// <summary>
        /// 收银员列显示的宽度
        /// </summary>
        public decimal CashierWidth
        {
            get { return _CashierWidth; }
            set { _CashierWidth = value; RaisePropertyChanged("CashierWidth"); }
        }
        decimal _MPriceWidth;
        /// <summary>
        /// 会员价列显示的宽度
        /// </summary>
        public decimal MPriceWidth
        {
            get { return _MPriceWidth; }
            set { _MPriceWidth = value; RaisePropertyChanged("MPriceWidth"); }
        }
        /// <summary>
        /// Inventory is the last of the twelve width properties. Adding a column means adding a
        /// backing field and property here and a matching Visibility pair below, with the literal
        /// passed to RaisePropertyChanged written to match the new property name.
        /// </summary>
        decimal _InventoryWidth;
        /// <summary>
        /// 库存列显示的宽度
        /// </summary>
        public decimal InventoryWidth
        {
            get { return _InventoryWidth; }
            set { _InventoryWidth = value; RaisePropertyChanged("InventoryWidth"); }
        }

        /// <summary>
        /// The Visibility fields have no initializer, so they take the enum's default value 0,
        /// which is Visibility.Visible. A fresh instance therefore shows all twelve columns at
        /// width 0 until the widths are set.
        /// </summary>
        System.Windows.Visibility _SerialVisibility;

        public System.Windows.Visibility SerialVisibility
        {
            get { return _SerialVisibility; }
            set { _SerialVisibility = value; RaisePropertyChanged("SerialVisibility"); }
        }
        System.Windows.Visibility _BarCodeVisibility;

        public System.Windows.Visibility BarCodeVisibility
        {
            get { return _BarCodeVisibility; }
            set { _BarCodeVisibility = value; RaisePropertyChanged("BarCodeVisibility"); }
        }
        System.Windows.Visibility _NameVisibility;
        public System.Windows.Visibility NameVisibility
        {
            get { return _NameVisibility; }
            set { _NameVisibility = value; RaisePropertyChanged("NameVisibility"); }
        }
        System.Windows.Visibility _UnitVisibility;
        public System.Windows.Visibility UnitVisibility
        {
            get { return _UnitVisibility; }
            set { _UnitVisibility = value; RaisePropertyChanged("UnitVisibility"); }
        }
        System.Windows.Visibility _PriceVisibility;
        public System.Windows.Visibility PriceVisibility
        {
            get { return _PriceVisibility; }
            set { _PriceVisibility = value; RaisePropertyChanged("PriceVisibility"); }
        }
        System.Windows.Visibility _UnitPriceVisibility;
        public System.Windows.Visibility UnitPriceVisibility
        {
            get { return _UnitPriceVisibility; }
            set { _UnitPriceVisibility = value; RaisePropertyChanged("UnitPriceVisibility"); }
        }
        /// <summary>
        /// WPF layout treats the two hiding values differently: Collapsed gives up the column's
        /// space, while Hidden keeps it. This class accepts any Visibility value without checking.
        /// </summary>
        System.Windows.Visibility _QtyVisibility;
        public System.Windows.Visibility QtyVisibility
        {
            get { return _QtyVisibility; }
            set { _QtyVisibility = value; RaisePropertyChanged("QtyVisibility"); }
        }
        System.Windows.Visibility _SubtotalVisibility;
        public System.Windows.Visibility SubtotalVisibility
        {
            get { return _SubtotalVisibility; }
            set { _SubtotalVisibility = value; RaisePropertyChanged("SubtotalVisibility"); }
        }
        System.Windows.Visibility _DiscountVisibility;
        public System.Windows.Visibility DiscountVisibility
        {
            get { return _DiscountVisibility; }
            set { _DiscountVisibility = value; RaisePropertyChanged("DiscountVisibility"); }
        }
        System.Windows.Visibility _CashierVisibility;
        public System.Windows.Visibility CashierVisibility
        {
            get { return _CashierVisibility; }
            set { _CashierVisibility = value; RaisePropertyChanged("CashierVisibility"); }
        }
        /// <summary>
        /// MPriceVisibility is independent of MPriceWidth, so a column hidden here still keeps its
        /// stored MPriceWidth value.
        /// </summary>
        System.Windows.Visibility _MPriceVisibility;
        public System.Windows.Visibility MPriceVisibility
        {
            get { return _MPriceVisibility; }
            set { _MPriceVisibility = value; RaisePropertyChanged("MPriceVisibility"); }
        }
        /// <summary>
        /// Because each setter raises its own notification, setting all twelve visibilities makes
        /// twelve separate RaisePropertyChanged calls rather than one batch.
        /// </summary>
        System.Windows.Visibility _InventoryVisibility;
        public System.Windows.Visibility InventoryVisibility
        {
            get { return _InventoryVisibility; }
            set { _InventoryVisibility = value; RaisePropertyChanged("InventoryVisibility"); }
        }
    }
}
