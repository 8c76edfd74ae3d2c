/*
 * Describes one label product record: category and attribute names, barcode, unit, grade, spec,
 * title, product code, three price values, origin, unit count and promotion text. Every property
 * is virtual and backed by a private field. Each setter stores the value and then calls
 * RaisePropertyChanged with the property's name, with no validation or equality check. All prices
 * are held as strings, so formatting and parsing belong to whoever fills or reads them.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Marked Serializable so serializers that honour this attribute accept the type. The private
    /// backing fields are the state they store.
    /// </summary>
    [Serializable]
    public class ZhiKongLabelDetailInfo : NotificationObject
    {
        /// <summary>
        /// Most fields start empty, but this one and attrName start with fixed literal text, so a
        /// fresh instance already carries non-empty values in these two properties.
        /// </summary>
        private string _attrCategory = "板块";
        /// <summary>
        /// 板块
        /// </summary>
        public virtual string attrCategory
        {
            get { return _attrCategory; }
            set
            {
                _attrCategory = value;
                RaisePropertyChanged("attrCategory");
            }
        }

        /// <summary>
        /// attrName and spec share the same summary text but have separate backing fields, so
        /// setting one never changes the other.
        /// </summary>
        private string _attrName = "规格";
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string attrName
        {
            get { return _attrName; }
            set
            {
                _attrName = value;
                RaisePropertyChanged("attrName");
            }
        }
        /// <summary>
        /// The barcode is kept as text, so leading zeros and non-digit characters are stored
        /// exactly as given.
        /// </summary>
        private string _barCode = "";
        /// <summary>
        /// 条码
        /// </summary>
        public virtual string barCode
        {
            get { return _barCode; }
            set
            {
                _barCode = value;
                RaisePropertyChanged("barCode");
            }
        }

        private string _unit = "";
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                RaisePropertyChanged("unit");
            }
        }

        private string _classLevel = "";
        /// <summary>
        /// 等级
        /// </summary>
        public virtual string classLevel
        {
            get { return _classLevel; }
            set
            {
                _classLevel = value;
                RaisePropertyChanged("classLevel");
            }
        }

        private string _spec = "";
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string spec
        {
            get { return _spec; }
            set
            {
                _spec = value;
                RaisePropertyChanged("spec");
            }
        }

        private string _itemTitle = "";
        /// <summary>
        /// 商品名称
        /// </summary>
        public virtual string itemTitle
        {
            get { return _itemTitle; }
            set
            {
                _itemTitle = value;
                RaisePropertyChanged("itemTitle");
            }
        }

        private string _productCode = "";
        /// <summary>
        /// 产品编号
        /// </summary>
        public virtual string productCode
        {
            get { return _productCode; }
            set
            {
                _productCode = value;
                RaisePropertyChanged("productCode");
            }
        }

        /// <summary>
        /// originalPrice, price and memberPrice are strings, so a value such as "12.50" is stored
        /// as given and never rounded. Each stays empty until assigned.
        /// </summary>
        private string _originalPrice = "";
        /// <summary>
        /// 原价
        /// </summary>
        public virtual string originalPrice
        {
            get { return _originalPrice; }
            set
            {
                _originalPrice = value;
                RaisePropertyChanged("originalPrice");
            }
        }

        private string _price = "";
        /// <summary>
        /// 价格
        /// </summary>
        public virtual string price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("price");
            }
        }

        private string _memberPrice = "";
        /// <summary>
        /// 会员价格
        /// </summary>
        public virtual string memberPrice
        {
            get { return _memberPrice; }
            set
            {
                _memberPrice = value;
                RaisePropertyChanged("memberPrice");
            }
        }

        private string _productArea = "";
        /// <summary>
        /// 原产地
        /// </summary>
        public virtual string productArea
        {
            get { return _productArea; }
            set
            {
                _productArea = value;
                RaisePropertyChanged("productArea");
            }
        }

        /// <summary>
        /// The count is kept as a string like the other fields, so any numeric check or conversion
        /// happens outside this class.
        /// </summary>
        private string _productSku = "";
        /// <summary>
        /// 产品单件数
        /// </summary>
        public virtual string productSku
        {
            get { return _productSku; }
            set
            {
                _productSku = value;
                RaisePropertyChanged("productSku");
            }
        }

        /// <summary>
        /// Like the rest, this setter raises its change after the store, so a listener reading
        /// promotionText in the handler sees the new text.
        /// </summary>
        private string _promotionText = "";
        /// <summary>
        /// 促销文案
        /// </summary>
        public virtual string promotionText
        {
            get { return _promotionText; }
            set
            {
                _promotionText = value;
                RaisePropertyChanged("promotionText");
            }
        }
    }
}
