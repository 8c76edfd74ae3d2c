/*
 * Holds four label values: a weight, an amount, a spec string and a spec price. Each setter stores
 * the value and then calls RaisePropertyChanged with that property's name.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class Weight_Label_Model : NotificationObject
    {
        private decimal _productweight;
        public decimal productweight
        {
            get
            {
                return this._productweight;
            }
            set
            {
                this._productweight = value;
                // The compiler does not tie this string to the property, so renaming the property
                // means updating the literal by hand.
                base.RaisePropertyChanged("productweight");
            }
        }

        private decimal _productamt;
        public decimal productamt
        {
            get
            {
                return this._productamt;
            }
            set
            {
                this._productamt = value;
                base.RaisePropertyChanged("productamt");
            }
        }

        /// <summary>
        /// Starts as an empty string, while the three decimals start at zero; a null assignment is
        /// still stored as given.
        /// </summary>
        private string _weightspec = "";
        public string weightspec
        {
            get
            {
                return this._weightspec;
            }
            set
            {
                this._weightspec = value;
                base.RaisePropertyChanged("weightspec");
            }
        }

        private decimal _specprice;
        public decimal specprice
        {
            get
            {
                return this._specprice;
            }
            set
            {
                this._specprice = value;
                base.RaisePropertyChanged("specprice");
            }
        }

    }
}
