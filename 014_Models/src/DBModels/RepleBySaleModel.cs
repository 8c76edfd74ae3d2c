/*
 * Holds one product row for sale-driven automatic replenishment. Each row carries identifying and
 * display text (id, code, name, unit, size), a unit price, and decimal quantities for the
 * requested amount, average sales, current stock and the daily stock ceiling and floor. Every
 * property pairs with a private field, and each setter stores the value and then calls
 * RaisePropertyChanged from the NotificationObject base. No member derives one quantity from
 * another, so whatever fills the row must compute qty, saleqty and saleqtybyday itself and keep
 * them consistent.
 */
namespace Models.DBModels
{
    /// <summary>
    /// 按商品销售自动补货类
    /// </summary>
    public class RepleBySaleModel : NotificationObject
    {
        /// <summary>
        /// 选中
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// Unlike every other property here, this one is virtual, so a subclass can override how
        /// selection is stored or notified.
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // The field is written before the notification, so anything reading IsSelected
                // while handling it already sees the new value.
                _isSelected = value;
                // There is no equality check before this call, so assigning the current value
                // again still notifies; every setter in this class behaves the same way.
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-161309415 ^ -161308885));
            }
        }
        /// <summary>
        /// 商品id
        /// </summary>
        private string _productid;
        /// <summary>
        /// Strings in this row stay null until assigned, and no setter checks for null or empty
        /// text.
        /// </summary>
        public string productid
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529367866));
            }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        private string _productcode;
        public string productcode
        {
            get
            {
                return _productcode;
            }
            set
            {
                _productcode = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831 ^ 364190610));
            }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _productname;
        public string productname
        {
            get
            {
                return _productname;
            }
            set
            {
                _productname = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-353504008 ^ -353503300));
            }
        }
        /// <summary>
        /// 商品单位
        /// </summary>
        private string _productunit;
        public string productunit
        {
            get
            {
                return _productunit;
            }
            set
            {
                _productunit = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-926635990)) ^ 926628304));
            }
        }
        /// <summary>
        /// 商品规格
        /// </summary>
        private string _productsize;
        public string productsize
        {
            get
            {
                return _productsize;
            }
            set
            {
                _productsize = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043589631));
            }
        }
        /// <summary>
        /// 单价
        /// </summary>
        private decimal _price;
        /// <summary>
        /// Unset decimals read 0, so a row that was never filled shows a zero price rather than a
        /// missing one.
        /// </summary>
        public decimal price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-18739990 ^ -18729174));
            }
        }
        /// <summary>
        /// 要货数量=日补量
        /// </summary>
        private decimal _qty; 
        /// <summary>
        /// The value is stored as given; this class does not clamp it between minstockqty and
        /// maxstockqty or check it against stockqty.
        /// </summary>
        public decimal qty
        {
            get
            {
                return _qty;
            }
            set
            {
                _qty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835984592));
            }
        }
        /// <summary>
        /// 日均销售=半月销售/15 = 销售数量/天数/2
        /// </summary>
        private decimal _saleqty;
        /// <summary>
        /// Only the result is stored. For example, 30 units sold over 15 days gives 30 / 15 / 2 = 1
        /// under the summary's formula, but the setter does no division and accepts whatever the
        /// caller computed.
        /// </summary>
        public decimal saleqty
        {
            get
            {
                return _saleqty;
            }
            set
            {
                _saleqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904303280));
            }
        }
        /// <summary>
        /// 目前库存
        /// </summary>
        private decimal _stockqty;
        public decimal stockqty
        {
            get
            {
                return _stockqty;
            }
            set
            {
                _stockqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -421996676));
            }
        }
        /// <summary>
        /// 日库最大量
        /// </summary>
        private decimal _maxstockqty;
        public decimal maxstockqty
        {
            get
            {
                return _maxstockqty;
            }
            set
            {
                _maxstockqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1673856703 ^ 1673881822));
            }
        }
        /// <summary>
        /// 日库最低量
        /// </summary>
        private decimal _minstockqty;
        /// <summary>
        /// Nothing keeps minstockqty at or below maxstockqty, so a row with a minimum of 10 and a
        /// maximum of 5 is accepted.
        /// </summary>
        public decimal minstockqty
        {
            get
            {
                return _minstockqty;
            }
            set
            {
                _minstockqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553313311));
            }
        }
        /// <summary>
        /// 日均销售量
        /// </summary>
        private decimal _saleqtybyday;
        /// <summary>
        /// Kept separately from saleqty, whose summary also describes daily average sales; the two
        /// are set independently and nothing here keeps them equal.
        /// </summary>
        public decimal saleqtybyday
        {
            get
            {
                return _saleqtybyday;
            }
            set
            {
                _saleqtybyday = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2112203083 ^ 2112210911));
            }
        }
    }
}
