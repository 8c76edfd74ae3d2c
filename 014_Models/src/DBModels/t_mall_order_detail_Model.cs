/*
 * Holds one order-detail line and raises change notifications so bound views refresh when values
 * change. Most setters store the new value in a backing field and then call RaisePropertyChanged,
 * inherited from NotificationObject, with the property's name. Several read-only display
 * properties (FormatQty, FormatPrice, FormatAmt, showcolorsize, showProductName) compute text from
 * backing fields on every read. For that reason, the setters of the fields they read also raise
 * the display property's name. The field is always assigned before the notification, so a handler
 * that reads the property back sees the new value.
 */
namespace Models.DBModels
{
    using System;
    
    
    [System.SerializableAttribute()]
    public class t_mall_order_detail_Model : NotificationObject
    {
        
        private long idField;

        private int spidField;

        private int sidField;

        private string mbillidField;

        private string productidField;

        private string productnameField;

        /// <summary>
        /// productcode, colorname and sizename start as empty strings rather than null. A freshly
        /// created line therefore reads them as "", and showcolorsize returns "" until one of them
        /// is set to non-blank text.
        /// </summary>
        private string productcodeField = "";

        private string mallproductidField;

        private string mallproductnameField;

        private decimal qtyField;

        private decimal priceField;

        private decimal amtField;

        private decimal sellpriceField;

        private int freetypeField;

        private string coloridField;

        private string colornameField = "";

        private string sizeidField;

        private string sizenameField = "";

        private string productNameField;

        private decimal stockoutqtyField;

        private string typeidField;

        private string memoidsField;

        private string memonamesField;

        private decimal addamtField;

        public long id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
                // The value is stored first and the notification is sent second. Swapping the two
                // lines would let a listener read the old value during the notification.
                this.RaisePropertyChanged("id");
            }
        }

        public int spid
        {
            get
            {
                return this.spidField;
            }
            set
            {
                this.spidField = value;
                this.RaisePropertyChanged("spid");
            }
        }

        public int sid
        {
            get
            {
                return this.sidField;
            }
            set
            {
                this.sidField = value;
                this.RaisePropertyChanged("sid");
            }
        }

        public string mbillid
        {
            get
            {
                return this.mbillidField;
            }
            set
            {
                this.mbillidField = value;
                this.RaisePropertyChanged("mbillid");
            }
        }

        public string productid
        {
            get
            {
                return this.productidField;
            }
            set
            {
                this.productidField = value;
                this.RaisePropertyChanged("productid");
            }
        }

        public string productname
        {
            get
            {
                return this.productnameField;
            }
            set
            {
                this.productnameField = value;
                this.RaisePropertyChanged("productname");
                // showProductName is computed from productname, so its name is raised here as
                // well; without this, bound views would keep showing the old combined name.
                this.RaisePropertyChanged("showProductName");
            }
        }

        public string productcode
        {
            get
            {
                return this.productcodeField;
            }
            set
            {
                this.productcodeField = value;
                this.RaisePropertyChanged("productcode");
            }
        }

        public string mallproductid
        {
            get
            {
                return this.mallproductidField;
            }
            set
            {
                this.mallproductidField = value;
                this.RaisePropertyChanged("mallproductid");
            }
        }

        public string mallproductname
        {
            get
            {
                return this.mallproductnameField;
            }
            set
            {
                this.mallproductnameField = value;
                this.RaisePropertyChanged("mallproductname");
                // mallproductname is the second input of showProductName, so that name is raised
                // here too.
                this.RaisePropertyChanged("showProductName");
            }
        }

        public decimal qty
        {
            get
            {
                return this.qtyField;
            }
            set
            {
                this.qtyField = value;
                this.RaisePropertyChanged("qty");
                // FormatQty is built from qtyField, so it has to be raised with qty for its
                // display to update.
                this.RaisePropertyChanged("FormatQty");
            }
        }

        public virtual string FormatQty
        {
            get
            {
                // decimal.ToString() keeps the value's stored scale. For example, qty 2.50m shows
                // as "Q：2.50" and qty 3m as "Q：3".
                return "Q：" + this.qtyField.ToString();
            }
        }

        public decimal price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
                this.RaisePropertyChanged("price");
                // FormatPrice reads priceField, so it is raised together with price.
                this.RaisePropertyChanged("FormatPrice");
            }
        }

        public virtual string FormatPrice
        {
            get
            {
                // The format string groups digits in thousands and always shows two decimals with
                // at least one integer digit. For example, 1234.5 gives "1,234.50", 0.5 gives
                // "0.50", and -12 gives "-12.00". Separators follow the current culture.
                return "?" + this.priceField.ToString("###,###,###,###,###,##0.00");
            }
        }

        public decimal amt
        {
            get
            {
                return this.amtField;
            }
            // amt is stored exactly as assigned; no code here derives it from qty and price.
            set
            {
                this.amtField = value;
                this.RaisePropertyChanged("amt");
                this.RaisePropertyChanged("FormatAmt");
            }
        }

        public virtual string FormatAmt
        {
            get
            {
                // This uses the same formatting as FormatPrice, but applies it to amtField.
                return "?" + this.amtField.ToString("###,###,###,###,###,##0.00");
            }
        }

        public decimal sellprice
        {
            get
            {
                return this.sellpriceField;
            }
            set
            {
                this.sellpriceField = value;
                this.RaisePropertyChanged("sellprice");
            }
        }

        public int freetype
        {
            get
            {
                return this.freetypeField;
            }
            set
            {
                this.freetypeField = value;
                this.RaisePropertyChanged("freetype");
            }
        }

        public string colorid
        {
            get
            {
                return this.coloridField;
            }
            set
            {
                this.coloridField = value;
                this.RaisePropertyChanged("colorid");
            }
        }

        public string colorname
        {
            get
            {
                return this.colornameField;
            }
            set
            {
                this.colornameField = value;
                this.RaisePropertyChanged("colorname");
                // showcolorsize reads colorname, so it has to be raised with colorname.
                this.RaisePropertyChanged("showcolorsize");
            }
        }

        public string sizeid
        {
            get
            {
                return this.sizeidField;
            }
            set
            {
                this.sizeidField = value;
                this.RaisePropertyChanged("sizeid");
            }
        }

        public string sizename
        {
            get
            {
                return this.sizenameField;
            }
            set
            {
                this.sizenameField = value;
                this.RaisePropertyChanged("sizename");
                // Same as colorname: showcolorsize reads sizename, so it is raised here too.
                this.RaisePropertyChanged("showcolorsize");
            }
        }

        public virtual string showcolorsize
        {
            get
            {
                // A value is shown when either name has visible text, and the two are always
                // joined by ";". For example, colorname "Red" with sizename "" gives "Red;", and
                // "" with "XL" gives ";XL". When both are blank, the result is "".
                if (!string.IsNullOrWhiteSpace(this.colornameField) || !string.IsNullOrWhiteSpace(this.sizenameField))
                {
                    return this.colornameField + ";" + this.sizenameField;
                }

                return "";
            }
        }

        public string showProductName
        {
            get
            {
                // If either name is null, empty or whitespace, productname is returned unchanged.
                // That may be null or whitespace, even when mallproductname has text.
                if (string.IsNullOrWhiteSpace(this.mallproductnameField) ||
                  string.IsNullOrWhiteSpace(this.productnameField))
                {
                    return this.productnameField;
                }
                else
                {
                    // Only productname is trimmed. For example, " Tee " and "Pack A" give
                    // "Tee(Pack A)", while a mallproductname of " Pack A " keeps its spaces inside
                    // the parentheses.
                    return this.productnameField.Trim() + "(" + this.mallproductnameField + ")";
                }
            }
            set
            {
                this.productNameField = value;
                this.RaisePropertyChanged("productName");
            }
        }

        public decimal stockoutqty
        {
            get
            {
                return this.stockoutqtyField;
            }
            set
            {
                this.stockoutqtyField = value;
                // stockoutqty has no display property that depends on it, so only its own name is
                // raised.
                this.RaisePropertyChanged("stockoutqty");
            }
        }

        public string typeid
        {
            get
            {
                return this.typeidField;
            }
            set
            {
                this.typeidField = value;
                this.RaisePropertyChanged("typeid");
            }
        }

        public string memoids
        {
            get
            {
                return this.memoidsField;
            }
            set
            {
                this.memoidsField = value;
            }
        }

        public string memonames
        {
            get
            {
                return this.memonamesField;
            }
            set
            {
                this.memonamesField = value;
                // memonames raises its own name only.
                this.RaisePropertyChanged("memonames");
            }
        }

        public decimal addamt
        {
            get
            {
                return this.addamtField;
            }
            set
            {
                this.addamtField = value;
            }
        }
    }
}
