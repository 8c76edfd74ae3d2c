/*
 * Holds one row of a card transaction report (bill, product, colour, size, quantity, prices and
 * amounts) as an object that screens can bind to. Every property writes its private backing field
 * and then calls the inherited RaisePropertyChanged with its own name, so listeners are told only
 * after the new value is stored. No value is computed here: rramt is not derived from qty and
 * rrprice, so whoever fills the row must set each one. The colorname, sizename and discount
 * setters also announce a second name, so anything bound to that name is refreshed as well.
 */
using System;

namespace Models.ReportCTModels
{
    public class VIPCardTransModel : NotificationObject
    {
        /// <summary>
        /// Each backing field is read and written only through its matching property, which keeps
        /// every change paired with a notification.
        /// </summary>
        private int _seq;
        private int _spid;
        private int _sid;
        private DateTime _billdate;
        private string _productcode;
        private string _productname;
        private string _unit;
        private decimal _rrprice;
        private decimal _qty;
        private decimal _rramt;
        private string _billno;
        private string _colorname;
        private string _sizename;
        private decimal _sellprice;

        /// <summary>
        /// 序号
        /// </summary>
        public int seq
        {
            get { return _seq; }
            set
            {
                // The setters never compare the old and new values, so assigning the same value
                // again still raises a change notification.
                _seq = value;
                RaisePropertyChanged("seq");
            }
        }

        /// <summary>
        /// 门店
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }

        /// <summary>
        /// 门店
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// 开单日期
        /// </summary>
        public DateTime billdate
        {
            get { return _billdate; }
            set
            {
                _billdate = value;
                RaisePropertyChanged("billdate");
            }
        }

        /// <summary>
        /// 货号
        /// </summary>
        public string productcode
        {
            get { return _productcode; }
            set
            {
                _productcode = value;
                RaisePropertyChanged("productcode");
            }
        }

        /// <summary>
        /// 品名
        /// </summary>
        public string productname
        {
            get { return _productname; }
            set
            {
                _productname = value;
                RaisePropertyChanged("productname");
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                RaisePropertyChanged("unit");
            }
        }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal rrprice
        {
            get { return _rrprice; }
            set
            {
                _rrprice = value;
                RaisePropertyChanged("rrprice");
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty
        {
            get { return _qty; }
            set
            {
                _qty = value;
                RaisePropertyChanged("qty");
            }
        }

        /// <summary>
        /// 零售金额
        /// </summary>
        public decimal rramt
        {
            get { return _rramt; }
            set
            {
                _rramt = value;
                RaisePropertyChanged("rramt");
            }
        }
        /// <summary>
        /// 单据编码
        /// </summary>
        public string billno
        {
            get { return _billno; }
            set
            {
                _billno = value;
                RaisePropertyChanged("billno");
            }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public string colorname
        {
            get { return _colorname; }
            set
            {
                _colorname = value;
                RaisePropertyChanged("colorname");
                // Besides its own name, a colour change also announces CrrName, which is not a
                // property of this class, so any binding to that name re-reads when colorname is
                // set.
                RaisePropertyChanged("CrrName");
            }
        }

        /// <summary>
        /// 尺码
        /// </summary>
        public string sizename
        {
            get { return _sizename; }
            set
            {
                _sizename = value;
                RaisePropertyChanged("sizename");
                // In the same way, a size change also announces SizesName, so a binding to that
                // name is refreshed whenever sizename is assigned.
                RaisePropertyChanged("SizesName");
            }
        }
        /// <summary>
        /// 零售单买价
        /// </summary>
        public decimal sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        /// <summary>
        /// Starts at 100 rather than zero, so a row that never has discount set still reports 100.
        /// </summary>
        private decimal _Discount = 100;

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount
        {
            get { return _Discount; }
            // Raises both discount and CrrDiscount, so a binding to either name updates after a
            // single assignment.
            set { _Discount = value; RaisePropertyChanged("discount"); RaisePropertyChanged("CrrDiscount"); }
        }
    }
}
