/*
 * Carries a list of expired promotion products together with a separately supplied count.
 * ExpiredPromotionProductResultData wraps the rows, and each ExpiredPromotionProduct is a plain
 * property bag whose getters and setters only read and write a backing field, with no validation
 * or conversion. Prices, discount, start and end times and the day difference are kept as strings.
 * createtime, startdate, enddate and signtime are DateTime values. Nothing in these classes keeps
 * the string and DateTime forms of a time, or the count and the list, consistent with each other,
 * so whoever fills the object has to do that.
 */
using System;
using System.Collections.Generic;

namespace Models.DtoModels.APIResult
{
    /// <summary>
    /// 到期的促销商品返回结果
    /// </summary>
    public class ExpiredPromotionProductResultData
    {
        /// <summary>
        /// 获取不在任务中的到期促销商品数
        /// </summary>
        private int _count;

        /// <summary>
        /// Set independently of data, so it is not recomputed from data.Count and can differ from
        /// the list length if a caller fills only one of them.
        /// </summary>
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// 不在任务中的到期促销商品
        /// </summary>
        private List<ExpiredPromotionProduct> _data;

        /// <summary>
        /// No list is created here, so this is null until assigned; readers should handle null as
        /// well as an empty list.
        /// </summary>
        public List<ExpiredPromotionProduct> data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// 不在任务中的到期促销商品数据
    /// </summary>
    public class ExpiredPromotionProduct
    {
        /// <summary>
        /// 行选状态
        /// </summary>
        private bool _IsChecked;

        /// <summary>
        /// Row selection flag; a new instance starts unselected because bool defaults to false.
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; }
        }

        
        /// <summary>
        /// 单据名称
        /// </summary>
        private string _billname;

        public string billname
        {
            get { return _billname; }
            set { _billname = value; }
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        private string _productcode;

        public string productcode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }

        /// <summary>
        /// 创建商品单据时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// A DateTime cannot be null, so an unset value reads as DateTime.MinValue rather than
        /// "missing".
        /// </summary>
        public DateTime createtime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        private string _productid;

        public string productid
        {
            get { return _productid; }
            set { _productid = value; }
        }

        /// <summary>
        /// 商品成本价
        /// </summary>
        private string _inprice;

        /// <summary>
        /// Stored as text with no parsing, so any numeric formatting or rounding is up to the code
        /// that sets and reads it.
        /// </summary>
        public string inprice
        {
            get { return _inprice; }
            set { _inprice = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private string _endtime;

        /// <summary>
        /// String form of the end time; it is not derived from or synchronised with the DateTime
        /// enddate property below.
        /// </summary>
        public string endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// 状态名称
        /// </summary>
        private string _statusname;

        public string statusname
        {
            get { return _statusname; }
            set { _statusname = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private string _starttime;

        public string starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        /// <summary>
        /// 开始时间天
        /// </summary>
        private DateTime _startdate;

        /// <summary>
        /// DateTime counterpart of starttime; the two are set separately and nothing here checks
        /// that they agree.
        /// </summary>
        public DateTime startdate
        {
            get { return _startdate; }
            set { _startdate = value; }
        }

        /// <summary>
        /// 创建时间天
        /// </summary>
        private string _daydiff;

        /// <summary>
        /// Kept as a string and not computed from startdate or enddate in this class; whatever
        /// value the producer supplies is passed through unchanged.
        /// </summary>
        public string daydiff
        {
            get { return _daydiff; }
            set { _daydiff = value; }
        }

        /// <summary>
        /// 创建人名字
        /// </summary>
        private string _createname;

        public string createname
        {
            get { return _createname; }
            set { _createname = value; }
        }

        /// <summary>
        /// 促销价
        /// </summary>
        private string _promotioninprice;

        public string promotioninprice
        {
            get { return _promotioninprice; }
            set { _promotioninprice = value; }
        }

        /// <summary>
        /// 结束时间天
        /// </summary>
        private DateTime _enddate;

        /// <summary>
        /// DateTime counterpart of endtime; it defaults to DateTime.MinValue when not set.
        /// </summary>
        public DateTime enddate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }

        /// <summary>
        /// 促销折扣
        /// </summary>
        private string _dcprice;

        public string dcprice
        {
            get { return _dcprice; }
            set { _dcprice = value; }
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        private string _size;

        public string size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// 创建人ID
        /// </summary>
        private string _createid;

        public string createid
        {
            get { return _createid; }
            set { _createid = value; }
        }

        /// <summary>
        /// 单据ID
        /// </summary>
        private string _billid;

        public string billid
        {
            get { return _billid; }
            set { _billid = value; }
        }

        /// <summary>
        /// 商品零售价
        /// </summary>
        private string _sellprice;

        public string sellprice
        {
            get { return _sellprice; }
            set { _sellprice = value; }
        }

        /// <summary>
        /// 核实时间
        /// </summary>
        private DateTime _signtime;

        /// <summary>
        /// Defaults to DateTime.MinValue when the source supplies no value, as with the other
        /// DateTime fields.
        /// </summary>
        public DateTime signtime
        {
            get { return _signtime; }
            set { _signtime = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _productname;

        public string productname
        {
            get { return _productname; }
            set { _productname = value; }
        }

        /// <summary>
        /// 单据号
        /// </summary>
        private string _billno;

        public string billno
        {
            get { return _billno; }
            set { _billno = value; }
        }

        /// <summary>
        /// 商品状态
        /// </summary>
        private int _status;

        /// <summary>
        /// Numeric status code; statusname is a separate string and is not derived from this value.
        /// </summary>
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 商品产地
        /// </summary>
        private string _home;

        public string home
        {
            get { return _home; }
            set { _home = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        private string _storename;

        public string storename
        {
            get { return _storename; }
            set { _storename = value; }
        }

        /// <summary>
        /// 商品单位
        /// </summary>
        private string _productunit;

        public string productunit
        {
            get { return _productunit; }
            set { _productunit = value; }
        }

        /// <summary>
        /// 单据数量
        /// </summary>
        public string qty
        {
            // There is no setter and no backing field, so qty cannot be assigned and every
            // instance reports "1" whatever its other fields hold.
            get { return "1"; }
        }

    }
}
