using System;
using Microsoft.Common;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    /// <summary>
    /// 標簽設置表明細資料
    /// </summary>
    [Serializable]
    public class PrintSetDetailData
    {
        /// <summary>
        /// 打印標簽設置表id
        /// </summary>
        public long SetId { get; set; }

        /// <summary>
        /// 記錄唯一ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客戶id
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 分店(公司)id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 勾選
        /// </summary>
        public string Checked { get; set; }

        /// <summary>
        /// 打印份數
        /// </summary>
        public int PrintCount { get; set; }

        /// <summary>
        /// 商品貨號
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 多品號
        /// </summary>
        public string Multcode { get; set; }

        /// <summary>
        /// 商品名稱
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 簡稱
        /// </summary>
        public string ItemShortName { get; set; }

        /// <summary>
        /// 產地
        /// </summary>
        public string Producer { get; set; }

        /// <summary>
        /// 規格
        /// </summary>
        public string Specification { get; set; }

        /// <summary>
        /// 單位名稱
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 零售價
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 計量管理
        /// </summary>
        public string MeasureFlag { get; set; }

		/// <summary>
		/// 稱重零售价
		/// </summary>
        private decimal _weighSalePrice { get; set; }
        /// <summary>
        /// Derived on every read from SalePrice and MeasureFlag and has no setter, so changing
        /// either one changes this value too. With flag "Z" a sale price of 130 gives 65; any other
        /// flag, null included, gives 130 unchanged.
        /// </summary>
        public decimal WeighSalePrice
        {
            get
            {
                if (this.MeasureFlag == "Z")
                {
                    // Decimal division keeps the fraction, so 13.5 becomes 6.75 with no rounding
                    // applied here.
                    _weighSalePrice = this.SalePrice / 2;
                }
                else 
                {
                    _weighSalePrice = this.SalePrice;
                }
                return _weighSalePrice;
            }
        }

        /// <summary>
        /// 促销价
        /// </summary>
        public decimal SpecialPrice { get; set; }

        /// <summary>
        /// 稱重促销价
        /// </summary>
        public decimal WeighSpecialPrice { get; set; }

        /// <summary>
        /// 促销开始日
        /// </summary>
        public string SpecialBeginDate { get; set; }

        /// <summary>
        /// 促销截止日
        /// </summary>
        public string SpecialEndDate { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice { get; set; }

		/// <summary>
		/// The backing field only stores the last computed value; the getter always recomputes it
		/// from VipPrice.
		/// </summary>
		private decimal _vipprice2;
        /// <summary>
        /// 稱重會員價
        /// </summary>
        public decimal VipPrice2
        {
            // Follows the same rule as WeighSalePrice: halved only when MeasureFlag is exactly "Z"
            // (the comparison is case-sensitive). For example, VipPrice 99 gives 49.5.
            get
            {
                if (this.MeasureFlag == "Z")
                {
                    _vipprice2 = this.VipPrice / 2;
                }
                else 
                {
                    _vipprice2 = this.VipPrice;
                }
                return _vipprice2;
            }
        }

        /// <summary>
        /// 会员促销价
        /// </summary>
        public decimal VipSpecialPrice { get; set; }

		/// <summary>
		/// Read-only and derived from VipSpecialPrice. Unlike WeighSpecialPrice, it cannot be set
		/// directly.
		/// </summary>
		private decimal _vipspecialprice2;
        /// <summary>
        /// 稱重會員促銷價
        /// </summary>
        public decimal VipSpecialPrice2
        {
            get
            {
                // With flag "Z" a VipSpecialPrice of 80 reads as 40; otherwise it reads as 80.
                if (this.MeasureFlag == "Z")
                {
                    _vipspecialprice2 = this.VipSpecialPrice / 2;
                }
                else 
                {
                    _vipspecialprice2 = this.VipSpecialPrice;
                }
                return _vipspecialprice2;
            }
        }

        /// <summary>
        /// 会员促销开始日
        /// </summary>
        public string VipSpecialBeginDate { get; set; }

        /// <summary>
        /// 会员促销截止日
        /// </summary>
        public string VipSpecialEndDate { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 自编码
        /// </summary>
        public string SelfCode { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public int ValidityDays { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string Mnemonic { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// 尺码
        /// </summary>
        public string Size { get; set; }

        /// <summary>
        /// 供应商货号
        /// </summary>
        public string VendorCode { get; set; }

        /// <summary>
        /// Checked is stored as the string "0" rather than a bool, so code that tests it must
        /// compare strings. ValidityDays starts at 0.
        /// </summary>
        public PrintSetDetailData()
        {
            this.Checked = "0";
            this.ValidityDays = 0;
        }

    }
}
