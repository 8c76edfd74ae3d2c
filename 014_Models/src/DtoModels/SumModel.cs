/*
 * Holds the running totals shown on summary screens for several kinds of stock and sales
 * documents. Each total is a property whose setter stores the value and then calls
 * RaisePropertyChanged with the property's name, so anything listening is told to re-read it.
 * Numeric totals are decimals that start at zero. The cashier-style, detail and member-point
 * totals are strings that stay null until a caller assigns text it has already formatted. Nothing
 * is calculated here: code that computes a total must write it through the property, not the
 * backing field, or no change notice is sent.
 */
namespace Models.DtoModels
{
    /// <summary>
    /// Every public property follows the same store-then-notify pattern, so one instance can back
    /// any of the summary layouts; properties a screen never sets keep their defaults.
    /// </summary>
    public class SumModel : NotificationObject
    {
        /// <summary>
        /// Backing fields for the decimal totals; as decimal fields they start at 0 until a setter
        /// writes them, so an unset total reads as zero rather than blank.
        /// </summary>
        decimal _StockInTotalQty;
        decimal _StockInTotalPresentQty;
        decimal _StockInTotalAmt;
        decimal _KCAdjustTotalQty;
        decimal _KCAdjustTotalModifyQty;
        decimal _KCAdjustTotalStockQty;
        decimal _KCAdjustTotalAmt;
        decimal _PFSellTotalOrderedQty;
        decimal _PFSellTotalQty;
        decimal _PFSellTotalPresentQty;
        decimal _PFSellTotalAmt;
        decimal _ShopAllotTotalQty;
        decimal _ShopAllotTotalAmt;
        decimal _ShopApplyTotalQty;
        decimal _ShopApplyTotalAmt;
        decimal _ShopApplyTotalSellamt;
        decimal _KCModifyTotalQty;
        decimal _KCModifyTotalAmt;
        decimal _KCPreCheckTotalCheckQty;
        decimal _KCPreCheckTotalQty;
        /// <summary>
        /// Backing fields for the text totals; unlike the decimals above they start as null, so a
        /// listener sees nothing for them until a caller assigns already formatted text.
        /// </summary>
        string _TotalCount;
        string _TotalAmt;
        string _TotalDiscountAmt;
        string _PSTotalCount;
        string _PSTotalAmt;
        string _CTTotalCount;
        string _CTCZTotalAmt;
        string _CTZSTotalAmt;
        string _CTSFTotalAmt;
        string _MasterTotalretailamt;
        string _MasterTotalamt;
        string _MasterTotaldiscountamt;
        string _MasterTotalroundamt;
        string _MasterTotalpayment;
        string _MasterTotalchange;
        string _detailTotalamt;
        string _detailTotalCount;
        string _MemberPointExchangeQty;
        string _MemberPointExchangePoints;
        string _MemberPointExchangeAddMoney;
        /// <summary>
        /// Backing fields for addnum and decnum, which, like the other decimals, start at 0.
        /// </summary>
        decimal _addnum;
        decimal _decnum;

        /// <summary>
        /// Title keeps its own backing field, declared after the property and initialised to a
        /// fixed Chinese heading for purchase-sale-stock flow statistics; assigning Title replaces
        /// that heading and notifies "Title".
        /// </summary>
        public string Title { set { title = value; RaisePropertyChanged("Title"); } get { return title; } } string title = "进销存流水统计";
        /// <summary>
        /// Stock-in group: quantity, present quantity and amount. The string passed to
        /// RaisePropertyChanged must equal the property name exactly, so renaming a property
        /// without editing the literal makes its notice name a property that no longer exists.
        /// </summary>
        public decimal StockInTotalQty
        {
            get { return _StockInTotalQty; }
            set
            {
                // The field is written before the notice, so a listener that reads the property
                // while handling the notice already gets the new value.
                _StockInTotalQty = value;
                // The call is made on every assignment, including one that repeats the current
                // value, because the setter does no comparison first.
                RaisePropertyChanged("StockInTotalQty");
            }
        }
        public decimal StockInTotalPresentQty
        {
            get { return _StockInTotalPresentQty; }
            set
            {
                _StockInTotalPresentQty = value;
                RaisePropertyChanged("StockInTotalPresentQty");
            }
        }
        public decimal StockInTotalAmt
        {
            get { return _StockInTotalAmt; }
            set
            {
                _StockInTotalAmt = value;
                RaisePropertyChanged("StockInTotalAmt");
            }
        }

        /// <summary>
        /// KCAdjust group: quantity, modify quantity, stock quantity and amount sit side by side,
        /// but none is derived from another here, so the caller must keep them consistent when it
        /// sets them.
        /// </summary>
        public decimal KCAdjustTotalQty
        {
            get { return _KCAdjustTotalQty; }
            set
            {
                _KCAdjustTotalQty = value;
                RaisePropertyChanged("KCAdjustTotalQty");
            }
        }
        public decimal KCAdjustTotalModifyQty
        {
            get { return _KCAdjustTotalModifyQty; }
            set
            {
                _KCAdjustTotalModifyQty = value;
                RaisePropertyChanged("KCAdjustTotalModifyQty");
            }
        }
        public decimal KCAdjustTotalStockQty
        {
            get { return _KCAdjustTotalStockQty; }
            set
            {
                _KCAdjustTotalStockQty = value;
                RaisePropertyChanged("KCAdjustTotalStockQty");
            }
        }
        public decimal KCAdjustTotalAmt
        {
            get { return _KCAdjustTotalAmt; }
            set
            {
                _KCAdjustTotalAmt = value;
                RaisePropertyChanged("KCAdjustTotalAmt");
            }
        }

        /// <summary>
        /// PFSell group: ordered, actual and present quantities plus the amount, each set on its
        /// own; for example ordered 10 with actual 8 stores both values, and any shortfall of 2
        /// must be worked out by whoever reads them.
        /// </summary>
        public decimal PFSellTotalOrderedQty
        {
            get { return _PFSellTotalOrderedQty; }
            set
            {
                _PFSellTotalOrderedQty = value;
                RaisePropertyChanged("PFSellTotalOrderedQty");
            }
        }
        public decimal PFSellTotalQty
        {
            get { return _PFSellTotalQty; }
            set
            {
                _PFSellTotalQty = value;
                RaisePropertyChanged("PFSellTotalQty");
            }
        }
        public decimal PFSellTotalPresentQty
        {
            get { return _PFSellTotalPresentQty; }
            set
            {
                _PFSellTotalPresentQty = value;
                RaisePropertyChanged("PFSellTotalPresentQty");
            }
        }
        public decimal PFSellTotalAmt
        {
            get { return _PFSellTotalAmt; }
            set
            {
                _PFSellTotalAmt = value;
                RaisePropertyChanged("PFSellTotalAmt");
            }
        }

        /// <summary>
        /// ShopAllot group carries only a quantity and an amount total.
        /// </summary>
        public decimal ShopAllotTotalQty
        {
            get { return _ShopAllotTotalQty; }
            set
            {
                _ShopAllotTotalQty = value;
                RaisePropertyChanged("ShopAllotTotalQty");
            }
        }
        public decimal ShopAllotTotalAmt
        {
            get { return _ShopAllotTotalAmt; }
            set
            {
                _ShopAllotTotalAmt = value;
                RaisePropertyChanged("ShopAllotTotalAmt");
            }
        }

        /// <summary>
        /// ShopApply group holds two separate money totals, ShopApplyTotalAmt and
        /// ShopApplyTotalSellamt, alongside the quantity; note the lowercase "amt" in the second
        /// name, which any name-based lookup or binding must match.
        /// </summary>
        public decimal ShopApplyTotalQty
        {
            get { return _ShopApplyTotalQty; }
            set
            {
                _ShopApplyTotalQty = value;
                RaisePropertyChanged("ShopApplyTotalQty");
            }
        }
        public decimal ShopApplyTotalAmt
        {
            get { return _ShopApplyTotalAmt; }
            set
            {
                _ShopApplyTotalAmt = value;
                RaisePropertyChanged("ShopApplyTotalAmt");
            }
        }
        public decimal ShopApplyTotalSellamt
        {
            get { return _ShopApplyTotalSellamt; }
            set
            {
                _ShopApplyTotalSellamt = value;
                RaisePropertyChanged("ShopApplyTotalSellamt");
            }
        }

        /// <summary>
        /// KCModify group: a quantity total and an amount total, with the same store-then-notify
        /// setters.
        /// </summary>
        public decimal KCModifyTotalQty
        {
            get { return _KCModifyTotalQty; }
            set
            {
                _KCModifyTotalQty = value;
                RaisePropertyChanged("KCModifyTotalQty");
            }
        }
        public decimal KCModifyTotalAmt
        {
            get { return _KCModifyTotalAmt; }
            set
            {
                _KCModifyTotalAmt = value;
                RaisePropertyChanged("KCModifyTotalAmt");
            }
        }
        /// <summary>
        /// KCPreCheck pair: KCPreCheckTotalCheckQty and KCPreCheckTotalQty are stored
        /// independently; a view comparing them, for example 8 checked against 10, has to do the
        /// subtraction itself because no derived property exists.
        /// </summary>
        public decimal KCPreCheckTotalCheckQty
        {
            get { return _KCPreCheckTotalCheckQty; }
            set
            {
                _KCPreCheckTotalCheckQty = value;
                RaisePropertyChanged("KCPreCheckTotalCheckQty");
            }
        }
        public decimal KCPreCheckTotalQty
        {
            get { return _KCPreCheckTotalQty; }
            set
            {
                _KCPreCheckTotalQty = value;
                RaisePropertyChanged("KCPreCheckTotalQty");
            }
        }

        /// <summary>
        /// 总的笔数
        /// </summary>
        public string TotalCount { set { _TotalCount = value; RaisePropertyChanged("TotalCount"); } get { return _TotalCount; } }
        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalAmt { set { _TotalAmt = value; RaisePropertyChanged("TotalAmt"); } get { return _TotalAmt; } }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string TotalDiscountAmt { set { _TotalDiscountAmt = value; RaisePropertyChanged("TotalDiscountAmt"); } get { return _TotalDiscountAmt; } }
        /// <summary>
        /// 批发销售总的笔数
        /// </summary>
        public string PSTotalCount { set { _PSTotalCount = value; RaisePropertyChanged("PSTotalCount"); } get { return _PSTotalCount; } }
        /// <summary>
        /// 批发销售总金额
        /// </summary>
        public string PSTotalAmt { set { _PSTotalAmt = value; RaisePropertyChanged("PSTotalAmt"); } get { return _PSTotalAmt; } }
        /// <summary>
        /// 常态总的笔数
        /// </summary>
        public string CTTotalCount { set { _CTTotalCount = value; RaisePropertyChanged("CTTotalCount"); } get { return _CTTotalCount; } }
        /// <summary>
        /// 常态总承租金额
        /// </summary>
        public string CTCZTotalAmt { set { _CTCZTotalAmt = value; RaisePropertyChanged("CTCZTotalAmt"); } get { return _CTCZTotalAmt; } }
        /// <summary>
        /// 常态总振兴金额
        /// </summary>
        public string CTZSTotalAmt { set { _CTZSTotalAmt = value; RaisePropertyChanged("CTZSTotalAmt"); } get { return _CTZSTotalAmt; } }
        /// <summary>
        /// 常态总散户金额
        /// </summary>
        public string CTSFTotalAmt { set { _CTSFTotalAmt = value; RaisePropertyChanged("CTSFTotalAmt"); } get { return _CTSFTotalAmt; } }

        /// <summary>
        /// 吊牌总额（原价）
        /// </summary>
        public string MasterTotalretailamt { set { _MasterTotalretailamt = value; RaisePropertyChanged("MasterTotalretailamt"); } get { return _MasterTotalretailamt; } }
        /// <summary>
        /// 销售总额（折后价）
        /// </summary>
        public string MasterTotalamt { set { _MasterTotalamt = value; RaisePropertyChanged("MasterTotalamt"); } get { return _MasterTotalamt; } }

        /// <summary>
        /// 优惠总金额
        /// </summary>
        public string MasterTotaldiscountamt { set { _MasterTotaldiscountamt = value; RaisePropertyChanged("MasterTotaldiscountamt"); } get { return _MasterTotaldiscountamt; } }
        /// <summary>
        /// 抹零总金额
        /// </summary>
        public string MasterTotalroundamt { set { _MasterTotalroundamt = value; RaisePropertyChanged("MasterTotalroundamt"); } get { return _MasterTotalroundamt; } }
        /// <summary>
        /// 实收总金额
        /// </summary>
        public string MasterTotalpayment { set { _MasterTotalpayment = value; RaisePropertyChanged("MasterTotalpayment"); } get { return _MasterTotalpayment; } }
        /// <summary>
        /// 找零总金额
        /// </summary>
        public string MasterTotalchange { set { _MasterTotalchange = value; RaisePropertyChanged("MasterTotalchange"); } get { return _MasterTotalchange; } }
        /// <summary>
        /// detailTotalamt and detailTotalCount begin with a lowercase letter, unlike the Master
        /// totals above, and the literal passed on notify uses that same spelling, so listeners
        /// must use it too.
        /// </summary>
        public string detailTotalamt { set { _detailTotalamt = value; RaisePropertyChanged("detailTotalamt"); } get { return _detailTotalamt; } }
        public string detailTotalCount { set { _detailTotalCount = value; RaisePropertyChanged("detailTotalCount"); } get { return _detailTotalCount; } }

        /// <summary>
        /// The member point exchange totals are strings like the cashier totals, so the caller
        /// decides the number format, such as two decimals, before assigning.
        /// </summary>
        public string MemberPointExchangeQty
        {
            get { return _MemberPointExchangeQty; }
            set
            {
                // As in the other setters, the field is stored first and the notice follows with
                // the exact property name.
                _MemberPointExchangeQty = value;
                RaisePropertyChanged("MemberPointExchangeQty");
            }
        }
        public string MemberPointExchangePoints
        {
            get { return _MemberPointExchangePoints; }
            set
            {
                _MemberPointExchangePoints = value;
                RaisePropertyChanged("MemberPointExchangePoints");
            }
        }
        public string MemberPointExchangeAddMoney
        {
            get { return _MemberPointExchangeAddMoney; }
            set
            {
                _MemberPointExchangeAddMoney = value;
                RaisePropertyChanged("MemberPointExchangeAddMoney");
            }
        }

        /// <summary>
        /// addnum and decnum are plain decimal totals with the usual store-then-notify setter;
        /// nothing in this class links them to each other or to any group above.
        /// </summary>
        public decimal addnum
        {
            get { return _addnum; }
            set
            {
                _addnum = value;
                RaisePropertyChanged("addnum");
            }
        }
        /// <summary>
        /// decnum mirrors addnum; a net figure such as 5 added minus 2 removed giving 3 is not
        /// computed here.
        /// </summary>
        public decimal decnum
        {
            get { return _decnum; }
            set
            {
                _decnum = value;
                RaisePropertyChanged("decnum");
            }
        }
    }
}
