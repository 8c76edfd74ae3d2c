/*
 * Holds a VIP item name with its sold and remaining counts for data binding, raising a change
 * notification from every setter so bound views refresh.
 */
using System;

namespace Models.DBModels
{
	[Serializable]
	public class PrnVipTimes : NotificationObject
	{
		private int _vipSaleTimes;

		private int _vipRemainTimes;

		public virtual string VipItemName
		{
			get
			{
				return _vipItemName;
			}
			set
			{
				_vipItemName = value;
				// Raised after the value is stored, with no equality check, so assigning the same
				// value still notifies listeners.
				RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-664690580 ^ -664680140));
			}
		}

		public virtual int VipSaleTimes
		{
			get
			{
				return _vipSaleTimes;
			}
			set
			{
				_vipSaleTimes = value;
				RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(2074909191)) ^ -2074932085));
			}
		}

		public virtual int VipRemainTimes
		{
			get
			{
				return _vipRemainTimes;
			}
			set
			{
				_vipRemainTimes = value;
				RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1264852962 ^ 1264875116));
			}
		}

		private string _vipItemName = "";
	}
}
