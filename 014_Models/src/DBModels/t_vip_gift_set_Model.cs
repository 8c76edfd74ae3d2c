/*
 * A bindable record in which nearly every property writes a private backing field and then calls
 * RaisePropertyChanged, inherited from NotificationObject, with the property's own name so that
 * bound views refresh. One value is computed rather than stored: the point getter returns qty
 * multiplied by decpoint, rounded to two decimals. Because of that, the qty setter also announces
 * a change to point. Fields start at zero, null, an empty string or DateTime(1,1,1), except qty,
 * which starts at one. startpoint is the only property whose setter sends no notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Models.DBModels
{
    /// <summary>
    /// The Serializable attribute marks instances for runtime serialization; the public fields and
    /// private backing fields are what get serialized.
    /// </summary>
    [Serializable()]
    public class t_vip_gift_set_Model : NotificationObject
    {
		/// <summary>
		/// The field has no initializer, so a new record's id reads 0 until it is assigned.
		/// </summary>
		private System.Int64 _id;
		public System.Int64 id
		{
			set
			{
                _id = value;
                RaisePropertyChanged("id");
			}
			get
			{
                return _id;
			}
		}
		private System.Int32 _spid = 0;
		public System.Int32 spid
		{
			set
            {
                _spid = value;
                RaisePropertyChanged("spid");
			}
			get
			{
				return _spid;
			}
		}
		private System.Int32 _sid = 0;
		public System.Int32 sid
		{
			set
			{
                _sid = value;
                RaisePropertyChanged("sid");
            }
			get
			{
				return _sid;
			}
		}
		private System.String _productid;
		public System.String productid
		{
			set
			{
                _productid = value;
                RaisePropertyChanged("productid");
			}
			get
			{
				return _productid;
			}
		}
		/// <summary>
		/// This is the per-unit figure that the point getter multiplies by qty, so it is points per
		/// single unit of qty.
		/// </summary>
		private System.Decimal _decpoint = 0m;
		public System.Decimal decpoint
		{
			set
			{
                _decpoint = value;
                RaisePropertyChanged("decpoint");
			}
			get
			{
				return _decpoint;
			}
		}
		private System.Decimal _addmoney = 0m;
		/// <summary>
		/// 抵抻金额
		/// </summary>
		public System.Decimal addmoney
		{
			set
			{
                _addmoney = value;
                RaisePropertyChanged("addmoney");
            }
			get
			{
				return _addmoney;
			}
		}
		/// <summary>
		/// Nullable, so null stands for "no start time given" rather than a default date.
		/// </summary>
		private System.Nullable<System.DateTime> _starttime = null;
		/// <summary>
		/// 开始时间
		/// </summary>
		public System.Nullable<System.DateTime> starttime
		{
			set
			{
                _starttime = value;
                RaisePropertyChanged("starttime");
			}
			get
			{
				return _starttime;
			}
		}
		/// <summary>
		/// Nullable like starttime; null means no end time has been set.
		/// </summary>
		private System.Nullable<System.DateTime> _endtime = null;
		/// <summary>
		/// 截止时间
		/// </summary>
		public System.Nullable<System.DateTime> endtime
		{
			set
			{
                _endtime = value;
                RaisePropertyChanged("endtime");
			}
			get
			{
				return _endtime;
			}
		}
		private System.String _operid;
		/// <summary>
		/// 创建人ID
		/// </summary>
		public System.String operid
		{
			set
			{
                _operid = value;
                RaisePropertyChanged("operid");
			}
			get
			{
				return _operid;
			}
		}
		private System.String _opername;
		/// <summary>
		/// 操作人
		/// </summary>
		public System.String opername
		{
			set
			{
                _opername = value;
                RaisePropertyChanged("opername");
			}
			get
			{
				return _opername;
			}
		}
		/// <summary>
		/// A plain int starting at 0; this class does not define what each code means.
		/// </summary>
		private System.Int32 _status = 0;
		/// <summary>
		/// 状态
		/// </summary>
		public System.Int32 status
		{
			set
			{
                _status = value;
                RaisePropertyChanged("status");
			}
			get
			{
				return _status;
			}
		}
		/// <summary>
		/// DateTime(1,1,1) is DateTime.MinValue, so an unset createtime reads as that minimum
		/// instead of null.
		/// </summary>
		private System.DateTime _createtime = new System.DateTime(1, 1, 1);
		/// <summary>
		/// 创建时间
		/// </summary>
		public System.DateTime createtime
		{
			set
			{
                _createtime = value;
                RaisePropertyChanged("createtime");
			}
			get
			{
				return _createtime;
			}
		}
		/// <summary>
		/// Uses the same minimum-date default as createtime, so an unset updatetime reads as that
		/// minimum.
		/// </summary>
		private System.DateTime _updatetime = new System.DateTime(1, 1, 1);
		/// <summary>
		/// 更新时间
		/// </summary>
		public System.DateTime updatetime
		{
			set
			{
                _updatetime = value;
                RaisePropertyChanged("updatetime");
			}
			get
			{
				return _updatetime;
			}
		}
		private System.String _productcode;
		/// <summary>
		/// 商品
		/// </summary>
		public System.String productcode
		{
			set
			{
                _productcode = value;
                RaisePropertyChanged("productcode");
			}
			get
			{
				return _productcode;
			}
		}
		private System.String _productname;
		/// <summary>
		/// 商品
		/// </summary>
		public System.String productname
		{
			set
			{
                _productname = value;
                RaisePropertyChanged("productname");
			}
			get
			{
				return _productname;
			}
		}
		/// <summary>
		/// Starting at one means a fresh record's point equals decpoint rounded to two places.
		/// </summary>
		private decimal _qty = decimal.One;
        public decimal qty
        {
            set
            {
                // The setter raises qty and then point, because point's getter depends on qty and
                // a bound total would otherwise show a stale value.
                _qty = value;
                RaisePropertyChanged("qty");
                // 设置总点数
                RaisePropertyChanged("point");

            }
            get
            {
                return _qty;
            }
        }
		private System.Decimal _point = 0m;
        public System.Decimal point
        {
            set
            {
                _point = value;
                RaisePropertyChanged("point");
            }
            get
            {
                // The total is rebuilt from qty and decpoint on every read. Math.Round on a
                // decimal with two digits uses banker's rounding: qty 3 with decpoint 1.115 gives
                // 3.345, which becomes 3.34.
                return System.Math.Round(qty * decpoint, 2);
            }
        }
		private System.Boolean _isSelected = false;
        /// <summary>
        /// Declared virtual, so a derived model can override how selection is stored or signalled.
        /// </summary>
        public virtual System.Boolean IsSelected
        {
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
            get
            {
                return _isSelected;
            }
        }
        /// <summary>
        /// Defaults to an empty string rather than null, so readers can use it without a null check
        /// until someone assigns null.
        /// </summary>
        private string _expressno = "";
        public string expressno
        {
            get
            {
                return _expressno;
            }
            set
            {
                _expressno = value;
                RaisePropertyChanged("expressno");
            }
        }

        private decimal _sellprice = 0m;
        /// <summary>
        /// 售价
        /// </summary>
        public decimal sellprice
        {
            set
            {
                _sellprice = value;
                RaisePropertyChanged("sellprice");
            }
            get
            {
                return _sellprice;
            }
        }

        /// <summary>
        /// Nullable int starting at 0; per its summary, 1 means a colour and size combination
        /// exists.
        /// </summary>
        private int? _colorsizeflag = 0;
        /// <summary>
        /// 0无颜色尺码组合 1 有组合
        /// </summary>
        public int? colorsizeflag
        {
            set
            {
                _colorsizeflag = value;
                RaisePropertyChanged("colorsizeflag");
            }
            get
            {
                return _colorsizeflag;
            }
        }

        /// <summary>
        /// Starts at 0; the setter stores any int without checking its range.
        /// </summary>
        private int _snflag = 0;
        /// <summary>
        /// 序列号 flag
        /// </summary>
        public int snflag
        {
            set
            {
                _snflag = value;
                RaisePropertyChanged("snflag");
            }
            get
            {
                return _snflag;
            }
        }

        /// <summary>
        /// A public field rather than a property, so assigning it raises no change notification; it
        /// starts null.
        /// </summary>
        public List<ProductColorSizeModel> productColorSizeList;

		private System.String _batchno;
		public System.String batchno
		{
			set
			{
                _batchno = value;
                RaisePropertyChanged("batchno");
			}
			get
			{
				return _batchno;
			}
		}
		/// <summary>
		/// birthdate and validdate are both nullable and start null, so an absent date stays
		/// distinct from any real date.
		/// </summary>
		private System.Nullable<System.DateTime> _birthdate = null;
		public System.Nullable<System.DateTime> birthdate
		{
			set
			{
                _birthdate = value;
                RaisePropertyChanged("birthdate");
			}
			get
			{
				return _birthdate;
			}
		}
		private System.Nullable<System.DateTime> _validdate = null;
		public System.Nullable<System.DateTime> validdate
		{
			set
			{
                _validdate = value;
                RaisePropertyChanged("validdate");
			}
			get
			{
				return _validdate;
			}
		}
		/// <summary>
		/// Starts null. Replacing the whole collection raises snitems, while adding or removing
		/// items is reported by the ObservableCollection itself.
		/// </summary>
		private ObservableCollection<serialNoModel> _snitems;
		/// <summary>
		/// 序列号 
		/// </summary>
		public ObservableCollection<serialNoModel> snitems
		{
			set
			{
                _snitems = value;
                RaisePropertyChanged("snitems");
			}
			get
			{
				return _snitems;
			}
		}
		private System.String _colorid;
		/// <summary>
		/// 颜色id
		/// </summary>
		public System.String colorid
		{
			set
			{
                _colorid = value;
                RaisePropertyChanged("colorid");
			}
			get
			{
				return _colorid;
			}
		}
		private System.String _colorname;
		/// <summary>
		/// 颜色
		/// </summary>
		public System.String colorname
		{
			set
			{
                _colorname = value;
                RaisePropertyChanged("colorname");
			}
			get
			{
				return _colorname;
			}
		}
		private System.String _sizeid;
		/// <summary>
		/// 尺码id
		/// </summary>
		public System.String sizeid
		{
			set
			{
                _sizeid = value;
                RaisePropertyChanged("sizeid");
			}
			get
			{
				return _sizeid;
			}
		}
		private System.String _sizename;
		/// <summary>
		/// 尺码
		/// </summary>
		public System.String sizename
		{
			set
			{
                _sizename = value;
                RaisePropertyChanged("sizename");
			}
			get
			{
				return _sizename;
			}
		}
		/// <summary>
		/// Starts as String.Empty rather than null, so comparisons and length checks on an
		/// untouched record work.
		/// </summary>
		private System.String _serialno = String.Empty;
		/// <summary>
		/// 序列号
		/// </summary>
		public System.String serialno
		{
			set
			{
                _serialno = value;
                RaisePropertyChanged("serialno");
			}
			get
			{
				return _serialno;
			}
		}
		/// <summary>
		/// Has no initializer, so it starts at 0. Its setter only stores the value and raises
		/// nothing, so bound views do not refresh when it changes.
		/// </summary>
		private System.Decimal _startpoint;
		public System.Decimal startpoint
		{
			set
			{
                _startpoint = value;
			}
			get
			{
				return _startpoint;
			}
		}
    }
}
