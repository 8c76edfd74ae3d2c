/*
 * Holds one count-card setting for a product: how many counts the card gives, its validity rule,
 * its order, status and prices, and operator data. Each settable property stores its backing field
 * and then passes its name to RaisePropertyChanged. validdate is the one property with logic,
 * because its getter rebuilds the stored string from the current date and validday whenever
 * validflag is 1. For that reason the setters of validflag and validday also raise validdate, so
 * anything bound to the date reads it again after either input changes.
 */
using System;
using Models;
using Models.DBModels;

namespace Models.DBModels
{
    /// <summary>
    /// 次卡设置表
    /// </summary>
    [Serializable]
    public class t_vip_cardnum_set_Model : NotificationObject
    {
        /// <summary>
        /// Does nothing, so status starts at 1 from its field initializer and every other field
        /// starts at its type default.
        /// </summary>
        public t_vip_cardnum_set_Model()
        {

        }

        private int _id;
        /// <summary>
        /// 次卡设置表
        /// </summary>		
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }
        private int _spid;
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }
        private int _sid;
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
        private string _typeid;
        /// <summary>
        /// 类型
        /// </summary>		
        public string typeid
        {
            get { return _typeid; }
            set
            {
                _typeid = value;
                RaisePropertyChanged("typeid");
            }
        }
        private string _productid;
        /// <summary>
        /// 产品ID
        /// </summary>		
        public string productid
        {
            get { return _productid; }
            set
            {
                _productid = value;
                RaisePropertyChanged("productid");
            }
        }
        /// <summary>
        /// cardnum and cardnumorg are independent decimals. Nothing here copies one into the other
        /// or keeps cardnum within cardnumorg.
        /// </summary>
        private decimal _cardnum;
        /// <summary>
        /// 卡次数
        /// </summary>		
        public decimal cardnum
        {
            get { return _cardnum; }
            set
            {
                _cardnum = value;
                RaisePropertyChanged("cardnum");
            }
        }
        private int _validflag;
        /// <summary>
        /// 是否限制有效期0、不限制，1限制有效期
        /// </summary>		
        public int validflag
        {
            get { return _validflag; }
            set
            {
                _validflag = value;
                RaisePropertyChanged("validflag");
                // Raised because validdate depends on validflag. Switching validflag from 1 to 0
                // leaves the last computed date in _validdate, and the getter then returns that
                // string unchanged.
                RaisePropertyChanged("validdate");
            }
        }
        private int _validday;
        /// <summary>
        /// 有效天数
        /// </summary>		
        public int validday
        {
            get { return _validday; }
            set
            {
                _validday = value;
                RaisePropertyChanged("validday");
                // The date is computed from validday at the time it is read. validday 0 gives
                // today's date, and a negative value gives a past date.
                RaisePropertyChanged("validdate");
            }
        }
        private int _isort;
        /// <summary>
        /// 卡排序号
        /// </summary>		
        public int isort
        {
            get { return _isort; }
            set
            {
                _isort = value;
                RaisePropertyChanged("isort");
            }
        }
  
        /// <summary>
        /// Defaults to 1, so a new setting starts in the first listed state, and 0 is not one of
        /// the listed values.
        /// </summary>
        private int _status = 1;
        /// <summary>
        /// 状态，1可用，2禁用，3删除
        /// </summary>		
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建日期
        /// </summary>		
        public DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        private DateTime _updatetime;
        /// <summary>
        /// 更新日期
        /// </summary>		
        public DateTime updatetime
        {
            get { return _updatetime; }
            set
            {
                _updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }
        private string _operid;
        /// <summary>
        /// 操作员ID
        /// </summary>		
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                RaisePropertyChanged("operid");
            }
        }
        private string _opername;
        /// <summary>
        /// 操作员名称
        /// </summary>		
        public string opername
        {
            get { return _opername; }
            set
            {
                _opername = value;
                RaisePropertyChanged("opername");
            }
        }
        private string _productname;
        /// <summary>
        /// 产品名称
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
		
		private string _validdate;
        /// <summary>
        /// 卡有效期
        /// </summary>		
        public string validdate
        {
			// Each read may overwrite the stored value, so a date assigned through the setter is
			// kept only while validflag is not 1.
			get 
			{
				// Only a limited validity (validflag 1) produces a computed date; validday 30 with
				// validflag 0 does not.
				if (this.validflag==1)
				{
					// DateTime.Now is local time and the format keeps only the day, so two reads
					// on either side of local midnight give different strings. For example,
					// validday 7 gives the date seven days after today in yyyy-MM-dd form. This
					// overwrite inside the getter calls no RaisePropertyChanged.
					_validdate=DateTime.Now.AddDays(validday).ToString("yyyy-MM-dd");
				}
				// When validflag is not 1, this returns whatever was last set, which is null
				// if never set.
				return _validdate; 
			}
            set
            {
                _validdate = value;
                RaisePropertyChanged("validdate");
            }
        }

        private decimal _cardnumorg;
        /// <summary>
        /// 原次数
        /// </summary>		
        public decimal cardnumorg
        {
            get { return _cardnumorg; }
            set
            {
                _cardnumorg = value;
                RaisePropertyChanged("cardnumorg");
            }
        }

        /// <summary>
        /// sellprice starts at 0, and nothing here checks its range.
        /// </summary>
        private decimal _sellprice;
        /// <summary>
        /// 销售价格
        /// </summary>		
        public decimal sellprice
        {
            get { return _sellprice; }
            set
            {
                _sellprice = value;
                RaisePropertyChanged("sellprice");
            }
        }

    }
}
