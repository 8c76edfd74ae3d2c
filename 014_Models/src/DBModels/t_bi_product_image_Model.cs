/*
 * Represents one product image record for binding: each setter stores its field and then calls
 * RaisePropertyChanged with a string from S1QVT3O1N3g, with no check for an unchanged value. The
 * id setter raises two notifications. isVisibility computes its result from _id instead of from
 * its own field, so setting id is what moves an image between shown and collapsed. status starts
 * at 1 rather than 0.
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
    /// Unlike the hot-sale and memo models, this class carries no [Serializable] attribute.
    /// </summary>
    public  class t_bi_product_image_Model : NotificationObject
    {
          
		private bool _isSelected = false;
		public virtual bool IsSelected 
		{ 
			get { return _isSelected; } 
			set {  _isSelected = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-891806353- -1948619415^1056813620));} 		
		} 
        
		private long _id;
       
		public long id 
		{ 
			get { return _id; } 
			set {  _id = value;
			         // Two notifications per id change. isVisibility is read from _id, so its
			         // value can only change when id is set.
			         RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-352263750-785422128^-1137672210));
			         RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553^491434743^-939219522));} 		
		} 

		private int _spid;
       
		public int spid 
		{ 
			get { return _spid; } 
			set {  _spid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202>>6^-25511656));} 		
		} 

		private int _sid;
        
		public int sid 
		{ 
			get { return _sid; } 
			set {  _sid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-352263750-785422128^-1137685802));} 		
		} 

		private string _productid;
        
		public string  productid 
		{ 
			get { return _productid; } 
			set {  _productid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598^2068761098));} 		
		} 

		private string  _congsign;
        
		public string  congsign 
		{ 
			get { return _congsign; } 
			set {  _congsign = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382^-499232246^-1853238076));} 		
		} 

		private string  _imageurl;
        
		public string  imageurl 
		{ 
			get { return _imageurl; } 
			set {  _imageurl = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531^-301637687^630398320));} 		
		} 

        /// <summary>
        /// A freshly constructed image has status 1 before any value is loaded, while the other
        /// models here start status at 0.
        /// </summary>
        private int _status = 1;
        
		public int status 
		{ 
			get { return _status; } 
			set {  _status = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509^-2042322896));} 		
		} 

		private DateTime _createtime;
        
		public DateTime createtime 
		{ 
			get { return _createtime; } 
			set {  _createtime = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(571566289^-1245395618^-1747604107));} 		
		} 

		private DateTime _updatetime;
        
		public DateTime updatetime 
		{ 
			get { return _updatetime; } 
			set {  _updatetime = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(715874732^715851118));} 		
		} 

		private string  _operid;
        
		public string  operid 
		{ 
			get { return _operid; } 
			set {  _operid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931^-1165071561));} 		
		} 

		private string  _opername;
        
		public string  opername 
		{ 
			get { return _opername; } 
			set {  _opername = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(262705130^262704888));} 		
		} 

        /// <summary>
        /// The isVisibility setter writes this field, but its getter never reads it.
        /// </summary>
        System.Windows.Visibility _isVisibility;
       
		public System.Windows.Visibility isVisibility 
		{ 
			// Visibility follows _id alone: id 7 gives Visible, and id 0 or -3 gives Collapsed.
			// Setting isVisibility stores the value and notifies, yet the next read still follows
			// _id.
			get { if(_id >0) { return  System.Windows.Visibility.Visible;} else return  System.Windows.Visibility.Collapsed; } 
			set {  _isVisibility = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831^364195088));} 		
		} 
        
        /// <summary>
        /// Field initialisers such as _status = 1 and _isSelected = false run before this empty
        /// body, so every new instance starts from those values.
        /// </summary>
        public t_bi_product_image_Model() { }
    }
} 
