/*
 * Represents one row that pairs a customer id with a product id and two decimal prices, together
 * with who last changed it and when. Every property raises RaisePropertyChanged under its own name
 * whenever it is set, and there are no auto-properties.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 表(t_customer_price)[]数据实体模型类
    /// </summary>
    [Serializable]
    public class t_customer_price_Model : NotificationObject
    {
        #region Model
        /// <summary>
        /// _id is a long, while spid and sid are int, as is the id of the customer model. Copying
        /// an id into an int needs an explicit cast, which in an unchecked context silently wraps
        /// values above int.MaxValue.
        /// </summary>
        private long _id;
        private int _spid;
        private int _sid;
        /// <summary>
        /// custid is a string, as it is in the customer model, so the two are matched by ordinary
        /// string equality, which is case-sensitive.
        /// </summary>
        private string _custid;
        private string _productid;
        /// <summary>
        /// price and firmprice are independent. Nothing here derives one from the other or keeps
        /// them consistent, so callers must set both.
        /// </summary>
        private decimal _price;
        private decimal _firmprice;
        /// <summary>
        /// opertime is not filled in automatically. A new instance holds DateTime.MinValue until a
        /// caller assigns it.
        /// </summary>
        private DateTime _opertime;
        private string _operid;
        private string _opername;
        /// <summary>
        /// 主键
        /// </summary>
        public long id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged("spid"); }
        }
        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged("sid"); }
        }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string custid
        {
            get { return _custid; }
            set { _custid = value; RaisePropertyChanged("custid"); }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            get { return _productid; }
            set { _productid = value; RaisePropertyChanged("productid"); }
        }
        /// <summary>
        /// 核定价格
        /// </summary>
        public decimal price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("price"); }
        }
        /// <summary>
        /// 实际售价
        /// </summary>
        public decimal firmprice
        {
            get { return _firmprice; }
            set { _firmprice = value; RaisePropertyChanged("firmprice"); }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime opertime
        {
            get { return _opertime; }
            set { _opertime = value; RaisePropertyChanged("opertime"); }
        }
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set { _operid = value; RaisePropertyChanged("operid"); }
        }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string opername
        {
            get { return _opername; }
            set { _opername = value; RaisePropertyChanged("opername"); }
        }
        #endregion Model

    }
}
