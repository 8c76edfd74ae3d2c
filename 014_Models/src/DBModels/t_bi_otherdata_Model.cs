/*
 * Holds one service-type row (id, spid, sid, a type number, code, name, status, timestamps and
 * operator). Each setter is written on one line: it stores the value and then calls the inherited
 * RaisePropertyChanged with the property's name. Nothing is validated or derived.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// 服务类型信息
    /// </summary>
	[Serializable]
	public class t_bi_otherdata_Model : NotificationObject
	{
		#region Model
		/// <summary>
		/// A long id, while the shop-level keys spid and sid are int.
		/// </summary>
		private long _id;
		private int _spid;
		private int _sid;
		/// <summary>
		/// Any int is stored. Values other than the two listed in the comment are not rejected.
		/// </summary>
		private int _type;//类型 1:培训 2:会议
		private string _code;
		private string _name;
		private int _status;
		private DateTime _createtime;
		private DateTime _updatetime;
		private string _operid;
		private string _opername;
		/// <summary>
		/// id
		/// </summary>
		public long id
		{
			// The store happens before the notification, so handlers read the new id.
			set { _id = value; this.RaisePropertyChanged("id"); }
			get { return _id; }
		}
		/// <summary>
		/// spid
		/// </summary>
		public int spid
		{
			set { _spid = value; this.RaisePropertyChanged("spid"); }
			get { return _spid; }
		}
		/// <summary>
		/// sid
		/// </summary>
		public int sid
		{
			set { _sid = value; this.RaisePropertyChanged("sid"); }
			get { return _sid; }
		}
		/// <summary>
		/// type
		/// </summary>
		public int type
		{
			// Raises "type" even if the same number is assigned again, because no comparison is
			// made.
			set { _type = value; this.RaisePropertyChanged("type"); }
			get { return _type; }
		}
		/// <summary>
		/// code
		/// </summary>
		public string code
		{
			// code has no initializer, so it is null until it is set.
			set { _code = value; this.RaisePropertyChanged("code"); }
			get { return _code; }
		}
		/// <summary>
		/// name
		/// </summary>
		public string name
		{
			set { _name = value; this.RaisePropertyChanged("name"); }
			get { return _name; }
		}
		/// <summary>
		/// status
		/// </summary>
		public int status
		{
			set { _status = value; this.RaisePropertyChanged("status"); }
			get { return _status; }
		}
		/// <summary>
		/// createtime
		/// </summary>
		public DateTime createtime
		{
			// An unset timestamp reads as DateTime.MinValue.
			set { _createtime = value; this.RaisePropertyChanged("createtime"); }
			get { return _createtime; }
		}
		/// <summary>
		/// updatetime
		/// </summary>
		public DateTime updatetime
		{
			set { _updatetime = value; this.RaisePropertyChanged("updatetime"); }
			get { return _updatetime; }
		}
		/// <summary>
		/// operid
		/// </summary>
		public string operid
		{
			set { _operid = value; this.RaisePropertyChanged("operid"); }
			get { return _operid; }
		}
		/// <summary>
		/// opername
		/// </summary>
		public string opername
		{
			set { _opername = value; this.RaisePropertyChanged("opername"); }
			get { return _opername; }
		}
		#endregion Model

	}
}
