/*
 * Holds one packing-unit row for a product: barcode, size, unit, conversion factor and a set of
 * purchase, member, wholesale, retail and delivery prices. It derives from NotificationObject, and
 * every setter stores the new value first and then calls RaisePropertyChanged with the property's
 * name, so anything listening for property changes sees the updated value when notified. All price
 * fields and packagenum start as the text "0.0000", while barcode, sizename, size, unit and name
 * start as null. Values are strings throughout, so no numeric parsing or range checking happens
 * here. The class is marked Serializable.
 */
using System;

namespace Models.DtoModels.Product
{
    /// <summary>
    /// 商家端包装单位商品数据
    /// </summary>
    [Serializable]
    public class PackingUintDto: NotificationObject
    {
        /// <summary>
        /// 商品条码
        /// </summary>
        private string _barcode;

        /// <summary>
        /// The setter raises the change notification on every assignment, including when the new
        /// value equals the old one.
        /// </summary>
        public string barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
                // The notification uses a literal name that must match the property name exactly;
                // renaming the property without updating this string would leave listeners
                // watching the old name.
                this.RaisePropertyChanged("barcode");
            }
        }

        /// <summary>
        /// 辅单位尺码
        /// </summary>
        private string _sizename;

        public string sizename
        {
            get { return _sizename; }
            set { _sizename = value;
            this.RaisePropertyChanged("sizename");
            }
        }

        /// <summary>
        /// 辅单位尺码编码
        /// </summary>
        private string _size;

        public string size
        {
            get { return _size; }
            set { _size = value;
            this.RaisePropertyChanged("size");
            }
        }

        /// <summary>
        /// 进价
        /// </summary>
        private string _inprice = "0.0000";

        /// <summary>
        /// Starts as the string "0.0000" rather than null, so a new row shows a zero price; any
        /// text may be assigned because nothing parses it.
        /// </summary>
        public string inprice
        {
            get { return _inprice;}
            set { _inprice = value ;
            this.RaisePropertyChanged("inprice");
            }
        }

        /// <summary>
        /// 会员价1
        /// </summary>
        private string _mprice1 = "0.0000";

        /// <summary>
        /// Member prices 1 to 3 follow the same pattern: default "0.0000", then store and notify
        /// under their own name.
        /// </summary>
        public string mprice1
        {
            get { return _mprice1; }
            set
            {
                _mprice1 = value;
                this.RaisePropertyChanged("mprice1");
            }
        }

        /// <summary>
        /// 会员价2
        /// </summary>
        private string _mprice2 = "0.0000";

        public string mprice2
        {
            get { return _mprice2; }
            set { _mprice2 = value;
            this.RaisePropertyChanged("mprice2");
            }
        }

        /// <summary>
        /// 会员价3
        /// </summary>
        private string _mprice3 = "0.0000";

        public string mprice3
        {
            get { return _mprice3; }
            set { _mprice3 = value;
            this.RaisePropertyChanged("mprice3");
            }
        }

        /// <summary>
        /// 批发价1
        /// </summary>
        private string _pfprice1 = "0.0000";

        /// <summary>
        /// Wholesale prices 1 to 3 likewise default to "0.0000" and notify under their own property
        /// name.
        /// </summary>
        public string pfprice1
        {
            get { return _pfprice1; }
            set { _pfprice1 = value;
            this.RaisePropertyChanged("pfprice1");
            }
        }

        /// <summary>
        /// 批发价2
        /// </summary>
        private string _pfprice2 = "0.0000";

        public string pfprice2
        {
            get { return _pfprice2; }
            set { _pfprice2 = value;
            this.RaisePropertyChanged("pfprice2");
            }
        }

        /// <summary>
        /// 批发价3
        /// </summary>
        private string _pfprice3 = "0.0000";

        public string pfprice3
        {
            get { return _pfprice3; }
            set { _pfprice3 = value;
            this.RaisePropertyChanged("pfprice3");
            }
        }

        /// <summary>
        /// 计量系数
        /// </summary>
        private string _packagenum = "0.0000";

        /// <summary>
        /// Conversion factor kept as text with the same "0.0000" default, so an unset factor reads
        /// as zero; callers dividing by its parsed value must allow for that.
        /// </summary>
        public string packagenum
        {
            get { return _packagenum; }
            set
            {
                _packagenum = value;
                this.RaisePropertyChanged("packagenum");
            }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        private string _unit;

        /// <summary>
        /// Unlike the price fields, unit has no default and is null until set.
        /// </summary>
        public string unit
        {
            get { return _unit; }
            set { _unit = value;
            this.RaisePropertyChanged("unit");
            }
        }

        /// <summary>
        /// 零价
        /// </summary>
        private string _sellprice = "0.0000";

        /// <summary>
        /// Retail and delivery prices also start at "0.0000" and notify after storing the new
        /// value.
        /// </summary>
        public string sellprice
        {
            get { return _sellprice; }
            set
            {
                _sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
        }

        /// <summary>
        /// 配送价
        /// </summary>
        private string _psprice = "0.0000";

        public string psprice
        {
            get { return _psprice; }
            set
            {
                _psprice = value;
                this.RaisePropertyChanged("psprice");
            }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value;
            this.RaisePropertyChanged("name");
            }
        }
    }
}
