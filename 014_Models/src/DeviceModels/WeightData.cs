/*
 * Holds the live state of one weighed item: its name, current and stable weight, sell price, and
 * printed unit price and total. It also keeps flags for weighing success and price change, a task
 * flag, special-price data and two discounts. Every setter stores the value and calls
 * RaisePropertyChanged with the property's name. No setter computes one value from another, so
 * ProductsTotal is not updated when the weight or price changes, and the caller must set it.
 */
using System;

namespace Models.DeviceModels
{
    [Serializable]
    public class WeightData : NotificationObject
    {
		private string _productsName = "";
		/// <summary>
		/// Both discount fields start at 100 rather than 0, so a fresh instance reads 100 from
		/// discount and handdiscount until they are assigned. Their backing fields sit here instead
		/// of beside their properties.
		/// </summary>
		private decimal _discount = 100;
        private decimal _handDiscount = 100;

        public string ProductsName
        {
            get { return _productsName; }
            set { _productsName = value; RaisePropertyChanged(nameof(ProductsName)); }
        }

        private decimal _productsWeight;

        /// <summary>
        /// ProductsWeight and ProductsStableWeight are separate fields, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public decimal ProductsWeight
        {
            get { return _productsWeight; }
            set { _productsWeight = value; RaisePropertyChanged(nameof(ProductsWeight)); }
        }

        private decimal _productsStableWeight;

        public decimal ProductsStableWeight
        {
            get { return _productsStableWeight; }
            set { _productsStableWeight = value; RaisePropertyChanged(nameof(ProductsStableWeight)); }
        }

        private decimal _productsSellPrice;

        public decimal ProductsSellPrice
        {
            get { return _productsSellPrice; }
            set { _productsSellPrice = value; RaisePropertyChanged(nameof(ProductsSellPrice)); }
        }

        decimal _productsPrice;
        /// <summary>
        /// 小票输出商品单价
        /// </summary>
        public decimal ProductsPrice
        {
            get { return _productsPrice; }
            set { _productsPrice = value; RaisePropertyChanged(nameof(ProductsPrice)); }
        }

        decimal _productsTotal;
        /// <summary>
        /// 小票输出商品总价
        /// </summary>
        public decimal ProductsTotal
        {
            get { return _productsTotal; }
            set { _productsTotal = value; RaisePropertyChanged(nameof(ProductsTotal)); }
        }

        /// <summary>
        /// Defaults to false, so a new instance reports no successful weighing until the flag is
        /// set.
        /// </summary>
        bool _weightSuccess;
        /// <summary>
        /// 获取重量是否成功
        /// </summary>
        public bool WeightSuccess
        {
            get { return _weightSuccess; }
            set { _weightSuccess = value; RaisePropertyChanged(nameof(WeightSuccess)); }
        }

        bool _changePrice;
        /// <summary>
        /// 是否修改过价格
        /// </summary>
        public bool ChangePrice
        {
            get { return _changePrice; }
            set { _changePrice = value; RaisePropertyChanged(nameof(ChangePrice)); }
        }

        int _monitorFlag = 0;
        /// <summary>
        /// 称重任务执行标识
        /// 0 一直显示当前计算价格
        /// </summary>
        public int monitorflag
        {
            get { return _monitorFlag; }
            set { _monitorFlag = value; RaisePropertyChanged(nameof(monitorflag)); }
        }

        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged(nameof(discount)); }
        }

        /// <summary>
        /// An int flag with no range check, and nothing here links it to handrrprice, which is
        /// stored independently.
        /// </summary>
        int _specPriceFlag;
        /// <summary>
        /// 标签输出：特价商品标识
        /// </summary>
        public int specpriceflag
        {
            get { return _specPriceFlag; }
            set { _specPriceFlag = value; RaisePropertyChanged(nameof(specpriceflag)); }
        }

        decimal _handRrPrice;
        /// <summary>
        /// 标签输出：特价金额
        /// </summary>
        public decimal handrrprice
        {
            get { return _handRrPrice; }
            set { _handRrPrice = value; RaisePropertyChanged(nameof(handrrprice)); }
        }

        /// <summary>
        /// 小票输出：手工折扣
        /// </summary>
        public decimal handdiscount
        {
            get { return _handDiscount; }
            set { _handDiscount = value; RaisePropertyChanged(nameof(handdiscount)); }
        }
    }
}
