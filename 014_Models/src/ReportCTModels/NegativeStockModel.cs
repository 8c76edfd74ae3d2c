/*
 * Describes one product variant row for a negative-stock report: names, ids, barcode, stock and
 * sale quantities, plus a selection flag. Every property stores into its backing field and then
 * raises a change notification whose name is a literal string. A renamed property must have its
 * string renamed too, or bindings stop updating. The model does no checks and no computation, and
 * StoreNums and SaleNums are only held, never compared.
 */
using System;


namespace Models.ReportCTModels
{
    [Serializable]
    public class NegativeStockModel : NotificationObject
    {
        private string _productName = "";

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; RaisePropertyChanged("ProductName"); }
        }
        /// <summary>
        /// Decimal quantities start at zero, and nothing here stops StoreNums from holding a
        /// negative value.
        /// </summary>
        private decimal _storeNums;

        public decimal StoreNums
        {
            get { return _storeNums; }
            set { _storeNums = value; RaisePropertyChanged("StoreNums"); }
        }
        private decimal _saleNums;

        public decimal SaleNums
        {
            get { return _saleNums; }
            set { _saleNums = value; RaisePropertyChanged("SaleNums"); }
        }
        private string _sizename = "";

        public string sizename
        {
            get { return _sizename; }
            set { _sizename = value; RaisePropertyChanged("sizename"); }
        }
        private string _colorname = "";

        public string colorname
        {
            get { return _colorname; }
            set { _colorname = value; RaisePropertyChanged("colorname"); }
        }
        /// <summary>
        /// The name fields start as empty strings, but mbillid, sizeid, colorid, barcode and cscode
        /// start as null, so readers must handle null until these are set.
        /// </summary>
        private string _mbillid;

        public string mbillid
        {
            get { return _mbillid; }
            set { _mbillid = value; RaisePropertyChanged("mbillid"); }
        }
        private string _productid = "";

        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }
        private bool isSelected;

        /// <summary>
        /// Virtual so a derived row type can change how selection is stored or notified. The base
        /// setter raises IsSelected on every assignment, even when the value is unchanged.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        private string _sizeid;

        public string sizeid
        {
            get { return _sizeid; }
            set { _sizeid = value; RaisePropertyChanged("sizeid"); }
        }
        private string _colorid;

        public string colorid
        {
            get { return _colorid; }
            set { _colorid = value; RaisePropertyChanged("colorid"); }
        }
        private string _barcode;

        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; RaisePropertyChanged("barcode"); }
        }
        private string _cscode;

        public string cscode
        {
            get { return _cscode; }
            set { _cscode = value; RaisePropertyChanged("cscode"); }
        }
    }
}
