/*
 * Holds a record of spid, sid, typeid, typeflag, operator fields and a creation time, plus a
 * selection flag; only the selection flag raises a change notification when it is set, so views
 * bound to the other properties do not refresh on their own.
 */
using System;
using Models;

namespace Models.DBModels
{
	public class t_sale_jkd_type_set_Model : NotificationObject
	{
		private bool _isSelected;
		/// <summary>
		/// Virtual so a derived class can override it; every assignment notifies, even an unchanged
		/// value, because there is no equality check.
		/// </summary>
		public virtual bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
				RaisePropertyChanged(StringProtector.Decode(-135734051 ^ -528239072 ^ 392915151));
			}
		}
		private int _spid;
		public int spid
		{
			get
			{
				return _spid;
			}
			set
			{
				_spid = value;
			}
		}
		private int _sid;
		public int sid
		{
			get
			{
				return _sid;
			}
			set
			{
				_sid = value;
			}
		}
		private string _typeid;
		public string typeid
		{
			get
			{
				return _typeid;
			}
			set
			{
				_typeid = value;
			}
		}
		private int _typeflag;
		public int typeflag
		{
			get
			{
				return _typeflag;
			}
			set
			{
				_typeflag = value;
			}
		}
		private string _operid;
		public string operid
		{
			get
			{
				return _operid;
			}
			set
			{
				_operid = value;
			}
		}
		private string _opername;
		public string opername
		{
			get
			{
				return _opername;
			}
			set
			{
				_opername = value;
			}
		}
		/// <summary>
		/// Left unset, this stays at DateTime.MinValue, the struct's default.
		/// </summary>
		private DateTime _createtime;
		public DateTime createtime
		{
			get
			{
				return _createtime;
			}
			set
			{
				_createtime = value;
			}
		}
		public t_sale_jkd_type_set_Model()
		{
		}
	}
}
