/*
 * Holds a set of label detail values: names and codes, three prices, a unit, a QR code address and
 * a photo, plus descriptive text such as spec, grade, origin and dates. Every property is virtual,
 * and every setter stores the value and then raises a change notification named after the
 * property. None of the setters compares old and new values, so assigning an unchanged value still
 * notifies. Strings start empty and numbers start at zero. Nothing here validates or converts a
 * value, and the date-like members are kept as raw strings.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable makes the runtime serializer write the private backing fields, so renaming them
    /// changes the serialized shape.
    /// </summary>
    [Serializable]
    public class XuLongLabelDetailInfo : NotificationObject
    {
        private string _goodsName = "";
        /// <summary>
        /// Because the property is virtual, a subclass can override it, and an override that does
        /// not call this setter also skips its change notification.
        /// </summary>
        public virtual string goodsName
        {
            get
            {
                return this._goodsName;
            }
            // Null is stored as given, so the empty-string default holds only until a caller
            // assigns null.
            set
            {
                this._goodsName = value;
                base.RaisePropertyChanged("goodsName");
            }
        }

        private string _barCode = "";
        public virtual string barCode
        {
            get
            {
                return this._barCode;
            }
            set
            {
                this._barCode = value;
                base.RaisePropertyChanged("barCode");
            }
        }

        /// <summary>
        /// retailPrice, memberPrice and salePrice are independent decimals; none is computed from
        /// another, so a caller must set each price it needs.
        /// </summary>
        private decimal _retailPrice;
        public virtual decimal retailPrice
        {
            get
            {
                return this._retailPrice;
            }
            set
            {
                this._retailPrice = value;
                base.RaisePropertyChanged("retailPrice");
            }
        }

        private decimal _memberPrice;
        public virtual decimal memberPrice
        {
            get
            {
                return this._memberPrice;
            }
            set
            {
                this._memberPrice = value;
                base.RaisePropertyChanged("memberPrice");
            }
        }

        private decimal _salePrice;
        public virtual decimal salePrice
        {
            get
            {
                return this._salePrice;
            }
            set
            {
                this._salePrice = value;
                base.RaisePropertyChanged("salePrice");
            }
        }

        private string _salesUnit = "";
        public virtual string salesUnit
        {
            get
            {
                return this._salesUnit;
            }
            set
            {
                this._salesUnit = value;
                base.RaisePropertyChanged("salesUnit");
            }
        }

        /// <summary>
        /// qrcodeUrl and goodsPhoto hold text only; nothing here loads, fetches or checks what they
        /// point to.
        /// </summary>
        private string _qrcodeUrl = "";
        public virtual string qrcodeUrl
        {
            get
            {
                return this._qrcodeUrl;
            }
            set
            {
                this._qrcodeUrl = value;
                base.RaisePropertyChanged("qrcodeUrl");
            }
        }

        private string _goodsPhoto = "";
        public virtual string goodsPhoto
        {
            get
            {
                return this._goodsPhoto;
            }
            set
            {
                this._goodsPhoto = value;
                base.RaisePropertyChanged("goodsPhoto");
            }
        }

        /// <summary>
        /// sku, specif, grade, origin, model and itemNo all follow the same pattern: an
        /// empty-string default, with no trimming and no length limit.
        /// </summary>
        private string _sku = "";
        public virtual string sku
        {
            get
            {
                return this._sku;
            }
            set
            {
                this._sku = value;
                base.RaisePropertyChanged("sku");
            }
        }

        private string _specif = "";
        public virtual string specif
        {
            get
            {
                return this._specif;
            }
            set
            {
                this._specif = value;
                base.RaisePropertyChanged("specif");
            }
        }

        private string _grade = "";
        public virtual string grade
        {
            get
            {
                return this._grade;
            }
            set
            {
                this._grade = value;
                base.RaisePropertyChanged("grade");
            }
        }

        private string _origin = "";
        public virtual string origin
        {
            get
            {
                return this._origin;
            }
            set
            {
                this._origin = value;
                base.RaisePropertyChanged("origin");
            }
        }

        /// <summary>
        /// stock is the only integer member and starts at zero, so an unset stock cannot be told
        /// apart from a real zero.
        /// </summary>
        private int _stock;
        public virtual int stock
        {
            get
            {
                return this._stock;
            }
            set
            {
                this._stock = value;
                base.RaisePropertyChanged("stock");
            }
        }

        private string _model = "";
        public virtual string model
        {
            get
            {
                return this._model;
            }
            set
            {
                this._model = value;
                base.RaisePropertyChanged("model");
            }
        }

        private string _itemNo = "";
        public virtual string itemNo
        {
            get
            {
                return this._itemNo;
            }
            set
            {
                this._itemNo = value;
                base.RaisePropertyChanged("itemNo");
            }
        }

        /// <summary>
        /// promotionBegin and promotionEnd are plain strings, so their format, and whether begin
        /// comes before end, are left to whoever fills them.
        /// </summary>
        private string _promotionBegin = "";
        public virtual string promotionBegin
        {
            get
            {
                return this._promotionBegin;
            }
            set
            {
                this._promotionBegin = value;
                base.RaisePropertyChanged("promotionBegin");
            }
        }

        private string _promotionEnd = "";
        public virtual string promotionEnd
        {
            get
            {
                return this._promotionEnd;
            }
            set
            {
                this._promotionEnd = value;
                base.RaisePropertyChanged("promotionEnd");
            }
        }

        /// <summary>
        /// productionDate and shelfLife are also strings with no parsing or date arithmetic here;
        /// an empty value means either never assigned or assigned empty.
        /// </summary>
        private string _productionDate = "";
        public virtual string productionDate
        {
            get
            {
                return this._productionDate;
            }
            set
            {
                this._productionDate = value;
                base.RaisePropertyChanged("productionDate");
            }
        }

        private string _shelfLife = "";
        public virtual string shelfLife
        {
            get
            {
                return this._shelfLife;
            }
            set
            {
                this._shelfLife = value;
                base.RaisePropertyChanged("shelfLife");
            }
        }

    }
}
