/*
 * Holds the display fields of one labelled item as strings, and BaoZiLabelInfo keeps a list of
 * these in goodsInfos. Every setter stores the value and then calls RaisePropertyChanged with
 * nameof the property. Using nameof keeps the raised name in step with the property if it is
 * renamed. The [Serializable] attribute lets serializers that require it write this type.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class BaoZiLabelDetailInfo : NotificationObject
    {
        /// <summary>
        /// The "" initializers mean a fresh instance returns empty strings rather than null, though
        /// a setter can still store null if given one.
        /// </summary>
        string _name = "";
        /// <summary>
        /// The properties are virtual, so a subclass may override them, and an override that does
        /// not call the base setter skips the RaisePropertyChanged call.
        /// </summary>
        public virtual string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged(nameof(name)); }
        }

        string _sku = "";
        public virtual string sku
        {
            get { return _sku; }
            set { _sku = value; RaisePropertyChanged(nameof(sku)); }
        }

        string _originalPrice = "";
        public virtual string originalPrice
        {
            get { return _originalPrice; }
            set { _originalPrice = value; RaisePropertyChanged(nameof(originalPrice)); }
        }

        string _promotionPrice = "";
        public virtual string promotionPrice
        {
            get { return _promotionPrice; }
            set { _promotionPrice = value; RaisePropertyChanged(nameof(promotionPrice)); }
        }

        string _barcode = "";
        public virtual string barcode
        {
            get { return _barcode; }
            set { _barcode = value; RaisePropertyChanged(nameof(barcode)); }
        }

        string _place = "";

        public virtual string place
        {
            get { return _place; }
            set { _place = value; RaisePropertyChanged(nameof(place)); }
        }

        string _qrcode = "";
        public virtual string qrcode
        {
            get { return _qrcode; }
            set { _qrcode = value; RaisePropertyChanged(nameof(qrcode)); }
        }

        string _description = "";
        public virtual string description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged(nameof(description)); }
        }

        string _unit = "";
        public virtual string unit
        {
            get { return _unit; }
            set { _unit = value; RaisePropertyChanged(nameof(unit)); }
        }

        string _stock = "";
        public virtual string stock
        {
            get { return _stock; }
            set { _stock = value; RaisePropertyChanged(nameof(stock)); }
        }
    }
}
