/*
 * Holds one login record as a serializable, bindable object: spid and sid, operator id, name and
 * code, a login time, a duty flag and amount, and a sales id. Every property setter stores the
 * value first and then raises a change notification, so anything bound to an instance sees each
 * assignment.
 */
using System;

namespace Models.DBModels
{
	/// <summary>
	/// Serialization copies the private backing fields, so adding or renaming a field changes what
	/// gets written and read back.
	/// </summary>
	[Serializable]
	public class t_sale_login_Model : NotificationObject
	{
		private int _id;
		public int id
		{
			get
			{
				return _id;
			}
			set
			{
				// The notification fires after the store, so a handler reading the property sees
				// the new value; with no equality check, reassigning the same id still notifies.
				_id = value;
				RaisePropertyChanged(StringProtector.Decode(-529380418 ^ -529367334));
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
				RaisePropertyChanged(StringProtector.Decode(1717477431 ^ ~-1717477484));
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
				RaisePropertyChanged(StringProtector.Decode(571566289 ^ -1245395618 ^ -1747605185));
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
				RaisePropertyChanged(StringProtector.Decode(-595129738 ^ -595104084));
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
				RaisePropertyChanged(StringProtector.Decode(215629187 ^ unchecked(1640900522 - 1425271577)));
			}
		}
		private DateTime _logintime;
		public DateTime logintime
		{
			get
			{
				return _logintime;
			}
			set
			{
				_logintime = value;
				RaisePropertyChanged(StringProtector.Decode(-1904234042 ^ -1904261900));
			}
		}
		private int _dutyflag;
		public int dutyflag
		{
			get
			{
				return _dutyflag;
			}
			set
			{
				_dutyflag = value;
				RaisePropertyChanged(StringProtector.Decode(1094388933 << 5 ^ 660696618));
			}
		}
		private string _opercode;
		public string opercode
		{
			get
			{
				return _opercode;
			}
			set
			{
				_opercode = value;
				RaisePropertyChanged(StringProtector.Decode(-948618224 ^ -948582162));
			}
		}
		/// <summary>
		/// Decimal keeps amounts exact in base ten, so a value such as 0.1 does not pick up the
		/// rounding error a double would give.
		/// </summary>
		private decimal _dutyamt;
		public decimal dutyamt
		{
			get
			{
				return _dutyamt;
			}
			set
			{
				_dutyamt = value;
				RaisePropertyChanged(StringProtector.Decode(715888556 ^ 715874732));
			}
		}
		private string _salesid;
		public string salesid
		{
			get
			{
				return _salesid;
			}
			set
			{
				_salesid = value;
				RaisePropertyChanged(StringProtector.Decode(-2510723 ^ -2531929));
			}
		}
		public t_sale_login_Model()
		{
		}
	}
}
