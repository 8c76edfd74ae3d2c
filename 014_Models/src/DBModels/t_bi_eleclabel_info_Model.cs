/*
 * Holds the goods data shown on one electronic shelf label: item number, name, unit, three prices,
 * size, a custom category field, a link, a validity window, the label name, a style number and
 * notes. Every string field starts as "", so a fresh instance reads empty strings instead of null.
 * The decimal fields start at 0 and the dates at DateTime.MinValue. Each setter writes its field
 * and then calls the inherited RaisePropertyChanged with the property name. No setter validates,
 * trims or compares, so null, negative prices or a begin time later than the end time are stored
 * as given.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// 电子标签对应商品下设置的信息..
    /// </summary>
	[Serializable]
    public class t_bi_eleclabel_info_Model : NotificationObject
	{
        /// <summary>
        /// 货号
        /// </summary>		
        private string _item_no = "";

        /// <summary>
        /// 商品大中文名称
        /// </summary>		
        private string _item_name = "";

        /// <summary>
        /// 单位编码
        /// </summary>		
        private string _unit_no = "";

        /// <summary>
        /// 零售价
        /// </summary>		
        private decimal _sale_price;

        /// <summary>
        /// vip价
        /// </summary>		
        private decimal _vip_price;

        /// <summary>
        /// 特价
        /// </summary>		
        private decimal _spec_price;

        /// <summary>
        /// 尺寸
        /// </summary>		
        private string _item_size = "";

        /// <summary>
        /// 大类自定义项-4
        /// </summary>		
        private string _product_area = "";

        /// <summary>
        /// 价签连接
        /// </summary>		
        private string _url = "";

        /// <summary>
        /// 生效日期
        /// </summary>		
        private DateTime _begin_time;

        /// <summary>
        /// 失效日期
        /// </summary>		
        private DateTime _end_time;

        /// <summary>
        /// 价签名称
        /// </summary>		
        private string _price_method = "";

        /// <summary>
        /// 款式编码
        /// </summary>		
        private string _style_no = "";

        /// <summary>
        /// 备注
        /// </summary>		
        private string _item_notes = "";

        /// <summary>
        /// 货号
        /// </summary>
        public string item_no
        {
            set
            {
                // Writing the field first means that handlers reacting to "item_no" already read
                // the new value.
                _item_no = value;
                this.RaisePropertyChanged("item_no");
            }
            get
            {
                return _item_no;
            }
        }

        /// <summary>
        /// 商品大中文名称
        /// </summary>
        public string item_name
        {
            set
            {
                _item_name = value;
                this.RaisePropertyChanged("item_name");
            }
            get
            {
                return _item_name;
            }
        }

        /// <summary>
        /// 单位编码
        /// </summary>
        public string unit_no
        {
            set
            {
                _unit_no = value;
                this.RaisePropertyChanged("unit_no");
            }
            get
            {
                return _unit_no;
            }
        }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal sale_price
        {
            set
            {
                // No rounding or scale is applied, so a value such as 12.345m is kept with all
                // three decimals.
                _sale_price = value;
                this.RaisePropertyChanged("sale_price");
            }
            get
            {
                return _sale_price;
            }
        }

        /// <summary>
        /// vip价
        /// </summary>
        public decimal vip_price
        {
            set
            {
                _vip_price = value;
                this.RaisePropertyChanged("vip_price");
            }
            get
            {
                return _vip_price;
            }
        }

        /// <summary>
        /// 特价
        /// </summary>
        public decimal spec_price
        {
            // Setting spec_price to 0 cannot be told apart from never setting it, because 0 is
            // also the default.
            set
            {
                _spec_price = value;
                this.RaisePropertyChanged("spec_price");
            }
            get
            {
                return _spec_price;
            }
        }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string item_size
        {
            set
            {
                _item_size = value;
                this.RaisePropertyChanged("item_size");
            }
            get
            {
                return _item_size;
            }

        }

        /// <summary>
        /// 大类自定义项-4
        /// </summary>
        public string product_area
        {
            set
            {
                _product_area = value;
                this.RaisePropertyChanged("product_area");
            }
            get
            {
                return _product_area;
            }
        }

        /// <summary>
        /// 价签连接
        /// </summary>
        public string url
        {
            set
            {
                _url = value;
                this.RaisePropertyChanged("url");
            }
            get
            {
                return _url;
            }
        }

        /// <summary>
        /// 生效日期
        /// </summary>
        public DateTime begin_time
        {
            // No order is enforced between the two dates, so end_time may be set before
            // begin_time.
            set
            {
                _begin_time = value;
                this.RaisePropertyChanged("begin_time");
            }
            get
            {
                return _begin_time;
            }
        }

        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime end_time
        {
            set
            {
                _end_time = value;
                this.RaisePropertyChanged("end_time");
            }
            get
            {
                return _end_time;
            }
        }

        /// <summary>
        /// 价签名称
        /// </summary>
        public string price_method
        {
            // Named price_method, though the existing summary calls it the label name; it is
            // stored as free text.
            set
            {
                _price_method = value;
                this.RaisePropertyChanged("price_method");
            }
            get
            {
                return _price_method;
            }
        }

        /// <summary>
        /// 款式编码
        /// </summary>
        public string style_no
        {
            set
            {
                _style_no = value;
                this.RaisePropertyChanged("style_no");
            }
            get
            {
                return _style_no;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string item_notes
        {
            set
            {
                _item_notes = value;
                this.RaisePropertyChanged("item_notes");
            }
            // Returns whatever was last assigned, or "" if the property was never set.
            get
            {   
                return _item_notes;
            }
        }
	}
}
