/*
 * Holds one hot-sale product row as a bindable object. Each property keeps its value in a private
 * field, and its setter then calls RaisePropertyChanged, inherited from NotificationObject,
 * passing the string that S1QVT3O1N3g returns for a constant integer expression. No setter
 * compares the old and new values, so assigning the same value again still raises a notification.
 * No setter reads another field, so properties can be filled in any order. sellprice also feeds
 * the read-only sellpricetext, and its setter raises two notifications.
 */
using Newtonsoft.Json;
using System;
using System.Windows;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using ZXing;
using Models.DBModels;

namespace Models.DBModels
{
     /// <summary>
     /// [Serializable] lets formatters that rely on it, such as BinaryFormatter, persist this row
     /// through its private fields like _sellprice and _unit rather than through the setters, so
     /// restoring a row that way raises no notifications.
     /// </summary>
     [Serializable]
     public  class t_bi_product_hotsale_Model : NotificationObject
    {
          
		/// <summary>
		/// Starts false. It is virtual, so a derived model can change how selection is stored or
		/// announced.
		/// </summary>
		private bool _isSelected = false;
		public virtual bool IsSelected 
		{ 
			get { return _isSelected; } 
			set {  _isSelected = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-7760240))^7760706));} 		
		} 

		private long _id;
       
		public long id 
		{ 
			get { return _id; } 
			set {  _id = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-7760240))^7756820));} 		
		} 

		private int _spid;
        
		public int spid 
		{ 
			get { return _spid; } 
			set {  _spid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1230823240^1230822392));} 		
		} 

		private int _sid;
        
		public int sid 
		{ 
			get { return _sid; } 
			set {  _sid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(779841804<<1^1559683652));} 		
		} 

		private string  _productid;
        
		public string  productid 
		{ 
			get { return _productid; } 
			set {  _productid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333^-1893513638^-1031215029));} 		
		} 

		/// <summary>
		/// Decimal holds fractional quantities such as 1.5 exactly rather than as binary floating
		/// point.
		/// </summary>
		private decimal _saleqty;
        
		public decimal saleqty 
		{ 
			get { return _saleqty; } 
			set {  _saleqty = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592^1121530858^-904303280));} 		
		} 

		private int _isort;
        
		public int isort 
		{ 
			get { return _isort; } 
			set {  _isort = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-516232103>>6^-8091721));} 		
		} 

		private string  _macno;
        
		public string  macno 
		{ 
			get { return _macno; } 
			set {  _macno = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142257146));} 		
		} 

		private string  _memo;
        
		public string  memo 
		{ 
			get { return _memo; } 
			set {  _memo = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351^-2043600121));} 		
		} 

		private int _status;
        
		public int status 
		{ 
			get { return _status; } 
			set {  _status = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908^1845086022));} 		
		} 

		/// <summary>
		/// createtime and updatetime stay at DateTime.MinValue until assigned, since nothing here
		/// initialises them.
		/// </summary>
		private DateTime _createtime;
        
		public DateTime createtime 
		{ 
			get { return _createtime; } 
			set {  _createtime = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962^1088781936));} 		
		} 

		private DateTime _updatetime;
        
		public DateTime updatetime 
		{ 
			get { return _updatetime; } 
			set {  _updatetime = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274)^-1683552593));} 		
		} 

		private string  _operid;
        
		public string  operid 
		{ 
			get { return _operid; } 
			set {  _operid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782^1990356292));} 		
		} 

		private string  _opername;
        
		public string  opername 
		{ 
			get { return _opername; } 
			set {  _opername = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964^-1768420202));} 		
		} 

        private string _name;
        
		public string name 
		{ 
			get { return _name; } 
			set {  _name = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341^553290269));} 		
		} 

		private decimal _sellprice;
        
		public decimal sellprice 
		{ 
			get { return _sellprice; } 
			// A price change raises two notifications. sellpricetext has no field or setter and
			// rebuilds its text from _sellprice on every read, so a binding to it sees a new price
			// only when a notification such as these is raised.
			set {  _sellprice = value;
			         RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962^1088781042));
			         RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2531929^-2496611));} 		
		} 

		/// <summary>
		/// Computed on each read: a prefix string from S1QVT3O1N3g followed by _sellprice formatted
		/// through decimal.ToString with a format string obtained the same way. With no
		/// IFormatProvider the current culture picks the decimal separator, so 12.5 can appear as
		/// 12,5 on some machines.
		/// </summary>
		public virtual string sellpricetext
		{
		       get { return n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831^364225246)+_sellprice.ToString(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333^-1893513638^-1031254007)); }        
		}
        
        /// <summary>
        /// Virtual like IsSelected and sellpricetext, so an override can replace both the field
        /// access and the notification.
        /// </summary>
        private int _appupdateflag;
		public virtual int appupdateflag 
		{ 
			get { return _appupdateflag; } 
			set {  _appupdateflag = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831^364225268));} 		
		} 

		private decimal _mprice1;
        
        public decimal mprice1 
		{ 
			get { return _mprice1; } 
			set {  _mprice1 = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827^1573000181));} 		
		} 

        /// <summary>
        /// unit and spec start as empty strings, while the other string fields stay null until set.
        /// Code that reads them without a null check depends on no caller assigning null.
        /// </summary>
        private string _unit = "";
		public string unit 
		{ 
			get { return _unit; } 
			set {  _unit = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517^-1829577855));} 		
		} 

        private string _spec = "";
		public string spec 
		{ 
			get { return _spec; } 
			set {  _spec = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1193204012^-1193204342));} 		
		} 

		private string  _barcode;
        
		public string  barcode 
		{ 
			get { return _barcode; } 
			set {  _barcode = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1963179369))^1963179781));} 		
		} 

    }
} 
