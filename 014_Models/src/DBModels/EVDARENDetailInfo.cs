/*
 * Holds one product record for a single lookup: code, name, several integer price fields, shelf
 * and label numbers, shelf life, a trace code, four template text slots and a pin_yin string.
 * Every property is a virtual wrapper over a private field. Each setter stores the value and then
 * calls RaisePropertyChanged with the property's name as a string literal, so listeners hear of
 * every assignment. No setter checks or converts its value, so any range rules are up to the
 * callers.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 单笔查询
    /// </summary>
    [Serializable]
    public class EVDARENDetailInfo : NotificationObject
    {
        /// <summary>
        /// 商品编码--（PLU码）
        /// </summary>
        private string _plu_code = string.Empty;
        /// <summary>
        /// 商品编码--（PLU码）
        /// </summary>
        public virtual string plu_code
        {
            get { return _plu_code; }
            set
            {
                // The field is written before the notification, so a handler that reads plu_code
                // inside the change callback already sees the new value. The notification is
                // raised even when the same value is assigned again, because there is no equality
                // check.
                _plu_code = value;
                // This literal must stay identical to the property name. If a rename leaves the
                // string behind, bindings will listen for a name that is never raised.
                RaisePropertyChanged("plu_code");
            }
        }

        private string _plu_name = string.Empty;
        /// <summary>
        /// 商品名称
        /// </summary>
        public virtual string plu_name
        {
            get { return _plu_name; }
            set
            {
                _plu_name = value;
                RaisePropertyChanged("plu_name");
            }
        }

        /// <summary>
        /// An unset price stays at the int default of 0, unlike price_vip, which starts at -1.
        /// </summary>
        private int _price ;
        /// <summary>
        /// 价格-普通会员价
        /// </summary>
        public virtual int price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("price");
            }
        }

        /// <summary>
        /// Starts at -1 rather than 0, so an unassigned VIP price reads differently from a real
        /// price of 0.
        /// </summary>
        private int _price_vip = -1;
        /// <summary>
        /// VIP价
        /// </summary>
        public virtual int price_vip
        {
            get { return _price_vip; }
            set
            {
                _price_vip = value;
                RaisePropertyChanged("price_vip");
            }
        }

        /// <summary>
        /// As an int this holds no fractional part, and an unassigned value reads 0.
        /// </summary>
        private int _price_unit ;
        /// <summary>
        /// 单价（单位：元）--计数商品无值，为0
        /// </summary>
        public virtual int price_unit
        {
            get { return _price_unit; }
            set
            {
                _price_unit = value;
                RaisePropertyChanged("price_unit");
            }
        }

        /// <summary>
        /// As an int, an unassigned value here reads 0.
        /// </summary>
        private int _weight_unit ;
        /// <summary>
        /// 单价——计量商品无值、为null
        /// </summary>
        public virtual int weight_unit
        {
            get { return _weight_unit; }
            set
            {
                _weight_unit = value;
                RaisePropertyChanged("weight_unit");
            }
        }

        /// <summary>
        /// An unset field and an explicit 0 both read 0, the value the summary ties to showing no
        /// shelf hint.
        /// </summary>
        private int _item_no ;
        /// <summary>
        /// 商品货架编号——空值、0 则无提示
        /// </summary>
        public virtual int item_no
        {
            get { return _item_no; }
            set
            {
                _item_no = value;
                RaisePropertyChanged("item_no");
            }
        }

        private int _label_no ;
        /// <summary>
        /// 标签号——第四代标签传了则打
        /// </summary>
        public virtual int label_no
        {
            get { return _label_no; }
            set
            {
                _label_no = value;
                RaisePropertyChanged("label_no");
            }
        }

        private int _et_no ;
        /// <summary>
        /// 电子标签号——第四代商品传了则打
        /// </summary>
        public virtual int et_no
        {
            get { return _et_no; }
            set
            {
                _et_no = value;
                RaisePropertyChanged("et_no");
            }
        }

        /// <summary>
        /// Defaults to 30 instead of 0, so a record whose shelf life is never set still carries 30.
        /// </summary>
        private int _save_days = 30;
        /// <summary>
        ///  保质期
        /// </summary>
        public virtual int save_days
        {
            get { return _save_days; }
            set
            {
                _save_days = value;
                RaisePropertyChanged("save_days");
            }
        }

        private string _traceCode = string.Empty;
        /// <summary>
        /// 商品追溯码
        /// </summary>
        public virtual string traceCode
        {
            get { return _traceCode; }
            set
            {
                _traceCode = value;
                RaisePropertyChanged("traceCode");
            }
        }

        /// <summary>
        /// TextA through TextD are four parallel free-text slots for template fields. Each starts
        /// as an empty string and notifies under its own name.
        /// </summary>
        private string _TextA = string.Empty;
        /// <summary>
        /// 模板对应的数据字段
        /// </summary>
        public virtual string TextA
        {
            get { return _TextA; }
            set
            {
                _TextA = value;
                RaisePropertyChanged("TextA");
            }
        }

        private string _TextB = string.Empty;
        /// <summary>
        /// 模板对应的数据字段
        /// </summary>
        public virtual string TextB
        {
            get { return _TextB; }
            set
            {
                _TextB = value;
                RaisePropertyChanged("TextB");
            }
        }

        private string _TextC = string.Empty;
        /// <summary>
        /// 模板对应的数据字段
        /// </summary>
        public virtual string TextC
        {
            get { return _TextC; }
            set
            {
                _TextC = value;
                RaisePropertyChanged("TextC");
            }
        }

        private string _TextD = string.Empty;
        /// <summary>
        /// 模板对应的数据字段
        /// </summary>
        public virtual string TextD
        {
            get { return _TextD; }
            set
            {
                _TextD = value;
                RaisePropertyChanged("TextD");
            }
        }

        /// <summary>
        /// The only property here with no summary. It follows the same store-then-notify pattern
        /// and starts empty.
        /// </summary>
        private string _pin_yin = string.Empty;
        public virtual string pin_yin
        {
            get { return _pin_yin; }
            set
            {
                _pin_yin = value;
                RaisePropertyChanged("pin_yin");
            }
        }
    }
}
