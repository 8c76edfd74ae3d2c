/*
 * Summarises stock-count records for one product number as a list of queryStockCheckInfo detail
 * rows plus decimal totals for counted quantity and amount, sales quantity and amount, and batch
 * quantity and amount. Each setter stores its value and then calls RaisePropertyChanged, with no
 * equality check. The totals are plain stored values that nothing here adds up from detailList, so
 * whatever builds the summary must fill both and keep them in step.
 */
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// 盘点按品号统计类
    /// </summary>
    public class queryStockCheckSummaryInfo : NotificationObject
    {
        /// <summary>
        /// 记录明细
        /// </summary>
        private List<queryStockCheckInfo> _detailList = new List<queryStockCheckInfo>();
        /// <summary>
        /// The list starts empty, so it can be iterated without a null check unless null is
        /// assigned. Only replacing the whole list raises a notification; Add, Remove or Clear on
        /// the existing list bypass the setter.
        /// </summary>
        public List<queryStockCheckInfo> detailList
        {
            get
            {
                return _detailList;
            }
            set
            {
                _detailList = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(419413421 - -2130015187) ^ -1745527592));
            }
        }
        /// <summary>
        /// 数量合计
        /// </summary>
        private decimal _sumqty;
        /// <summary>
        /// This total is not recomputed from detailList: adding a detail row leaves sumqty as it
        /// was until the property is set again.
        /// </summary>
        public decimal sumqty
        {
            get
            {
                return _sumqty;
            }
            set
            {
                _sumqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043588783));
            }
        }
        /// <summary>
        /// 金额合计
        /// </summary>
        private decimal _sumamt;
        public decimal sumamt
        {
            get
            {
                return _sumamt;
            }
            set
            {
                _sumamt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1580800966 ^ -1580824134));
            }
        }
        /// <summary>
        /// 销售数量合计
        /// </summary>
        private decimal _sumsaleqty;
        public decimal sumsaleqty
        {
            get
            {
                return _sumsaleqty;
            }
            set
            {
                _sumsaleqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964 ^ -1768398828));
            }
        }
        /// <summary>
        /// 销售金额合计
        /// </summary>
        private decimal _sumsaleamt;
        public decimal sumsaleamt
        {
            get
            {
                return _sumsaleamt;
            }
            set
            {
                _sumsaleamt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(132383682 ^ 132410986));
            }
        }
        private decimal _sumbatchqty;
        /// <summary>
        /// Set independently of sumbatchamt and the detail rows, so neither batch total is derived
        /// from the other.
        /// </summary>
        public decimal sumbatchqty
        {
            get
            {
                return _sumbatchqty;
            }
            set
            {
                _sumbatchqty = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-334764020 ^ -334789172));
            }
        }
        
        /// <summary>
        /// 现保合计
        /// </summary>
        private decimal _sumbatchamt;
        public decimal sumbatchamt
        {
            get
            {
                return _sumbatchamt;
            }
            set
            {
                _sumbatchamt = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951551312));
            }
        }
    }
}
