/*
 * Holds one memo record keyed by productid, with a memocode, a sort position, a status and audit
 * fields, all as bindable properties. Each setter stores its field and then calls
 * RaisePropertyChanged with a string from S1QVT3O1N3g. No setter checks for an unchanged value,
 * and no property depends on another, so properties can be set in any order. Unlike the hot-sale
 * and image models, it has no IsSelected flag.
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
     /// [Serializable] lets formatters that rely on it persist this record through its private
     /// fields, bypassing the setters, so no notifications fire during such a restore.
     /// </summary>
     [Serializable]
     public  class t_bi_product_memodata_Model : NotificationObject
    {
          
		private long _id;
       
		public long id 
		{ 
			get { return _id; } 
			set {  _id = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(314927963^-1095058349^-1400905108));} 		
		} 

		private int _spid;
       
		public int spid 
		{ 
			get { return _spid; } 
			set {  _spid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964^-1768421068));} 		
		} 

		private int _sid;
        
		public int sid 
		{ 
			get { return _sid; } 
			set {  _sid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(745126308^745126392));} 		
		} 

		private string  _productid;
        
		public string  productid 
		{ 
			get { return _productid; } 
			set {  _productid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1850597520^-1850598036));} 		
		} 

		private string  _memocode;
        
		public string  memocode 
		{ 
			get { return _memocode; } 
			set {  _memocode = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1834666449^-1834644329));} 		
		} 

		/// <summary>
		/// The class never sorts by isort or validates it, so negative or duplicate values are
		/// accepted as given.
		/// </summary>
		private int _isort;
        
		public int isort 
		{ 
			get { return _isort; } 
			set {  _isort = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(148952824<<4^-1911749754));} 		
		} 

		/// <summary>
		/// Defaults to 0 until assigned, unlike the image model, whose status starts at 1.
		/// </summary>
		private int _status;
        
		public int status 
		{ 
			get { return _status; } 
			set {  _status = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962^1088756320));} 		
		} 

		/// <summary>
		/// createtime and updatetime hold DateTime.MinValue until assigned, since nothing here sets
		/// a default.
		/// </summary>
		private DateTime _createtime;
        
		public DateTime createtime 
		{ 
			get { return _createtime; } 
			set {  _createtime = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(132383682^132383544));} 		
		} 

		private DateTime _updatetime;
        
		public DateTime updatetime 
		{ 
			get { return _updatetime; } 
			set {  _updatetime = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-948582162^-948589524));} 		
		} 

		private string  _operid;
        
		public string  operid 
		{ 
			get { return _operid; } 
			set {  _operid = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342^-1172387264));} 		
		} 

		private string  _opername;
        
		public string  opername 
		{ 
			get { return _opername; } 
			set {  _opername = value;
			RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1106834681^1106834923));} 		
		} 
        
    }
} 
