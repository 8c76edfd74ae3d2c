/*
 * Holds one shop extension-parameter row as a code/value pair keyed by sid and spid, with type,
 * baktype, memo and operator fields. Only the code and value setters call RaisePropertyChanged;
 * every other setter just stores its field. Two constructors fill sid, spid, code and value, and
 * one also fills type, by writing the backing fields directly.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// 店铺扩展参数信息.
    /// </summary>
    [Serializable]
	public class t_bi_parameter_Model : NotificationObject
	{
		#region Model
		private int _sid;
		private int _spid;
		/// <summary>
		/// Every string field starts as "", so a new instance has no null strings until null is
		/// assigned.
		/// </summary>
		private string _code="";
		private string _value="";
		/// <summary>
		/// Both timestamps are set to the local time at construction, so an instance built and
		/// saved later carries the time it was created, not the time it was saved.
		/// </summary>
		private DateTime _createtime=DateTime.Now;
		private DateTime _updatetime=DateTime.Now;
		private string _operid="";
		private string _opername="";
		private string _type="";
		private string _baktype="";
		private string _memo="";
		/// <summary>
		/// sid
		/// </summary>
		public int sid
		{
			// No notification is raised here; changes to sid and spid go unannounced, unlike
			// changes to code and value.
			set{ _sid=value;}
			get{return _sid;}
		}
		/// <summary>
		/// spid
		/// </summary>
		public int spid
		{
			set{ _spid=value;}
			get{return _spid;}
		}

		/// <summary>
		/// code
		/// </summary>
		public string code
		{
			set { _code = value; this.RaisePropertyChanged("code"); }
			get{return _code;}
		}
		/// <summary>
		/// value
		/// </summary>
		public string value
		{
			// Inside this setter, value is the assigned argument. The property that is also named
			// value is reached only through _value.
			set { _value = value; this.RaisePropertyChanged("value"); }
			get{return _value;}
		}
		/// <summary>
		/// createtime
		/// </summary>
		public DateTime createtime
		{
			// A plain store: unlike the other properties, replacing the constructor-time default
			// raises no notification.
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// updatetime
		/// </summary>
		public DateTime updatetime
		{
            set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// operid
		/// </summary>
		public string operid
		{
			set{ _operid=value;}
			get{return _operid;}
		}
		/// <summary>
		/// opername
		/// </summary>
		public string opername
		{
			set{ _opername=value;}
			get{return _opername;}
		}
		/// <summary>
		/// type
		/// </summary>
		public string type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// baktype
		/// </summary>
		public string baktype
		{
			set{ _baktype=value;}
			get{return _baktype;}
		}
        /// <summary>
        /// memo
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
		#endregion Model

        public t_bi_parameter_Model()
        {

        }

        /// <summary>
        /// The constructors write the private fields directly, so no RaisePropertyChanged fires for
        /// code or value while the object is being built. A null code or value passed in replaces
        /// the "" default with null.
        /// </summary>
        public t_bi_parameter_Model(int sid,int spid, string code, string value,string type)
        {
            this._sid = sid;
            this._spid = spid;
            this._code = code;
            this._value = value;
            this._type = type;
        }

        /// <summary>
        /// type is not set here, so it keeps its "" default. This is the only difference from the
        /// five-argument constructor.
        /// </summary>
        public t_bi_parameter_Model(int sid, int spid, string code, string value)
        {
            this._sid = sid;
            this._spid = spid;
            this._code = code;
            this._value = value;
        }
	}
}
