/*
 * Holds the same service-type row as the coded variant, but without the code and sid fields. The
 * remaining members behave the same way: each setter stores its value and then calls
 * RaisePropertyChanged with the property's name, and no input is checked.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// 服务类型信息
    /// </summary>
    [Serializable]
	public class t_bi_otherdata_nocode_Model : NotificationObject
	{
		#region Model
		private long _id;
		private int _spid;
		/// <summary>
		/// The same type numbering as the coded model is noted, and any int is accepted.
		/// </summary>
		private int _type;//类型 1:培训 2:会议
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
			// The field is stored first so that notification handlers see the updated id.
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
		/// type
		/// </summary>
		public int type
		{
			// Any int is stored without a range check.
			set { _type = value; this.RaisePropertyChanged("type"); }
			get { return _type; }
		}

		/// <summary>
		/// name
		/// </summary>
		public string name
		{
			// name can be null and has no default.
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
			// createtime and updatetime keep DateTime.MinValue until assigned.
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
			// operid and opername are free strings and null until set.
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
