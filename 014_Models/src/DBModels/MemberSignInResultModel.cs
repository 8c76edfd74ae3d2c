/*
 * Carries the outcome of a member sign-in: the date plus the points and stored-value amount
 * awarded, each setter raising a change notification under its own property name.
 */
using System;


namespace Models.DBModels
{
    [Serializable]
    public class MemberSignInResultModel : NotificationObject
    {
        private DateTime _date;
        private decimal _point;
        private decimal _givemoney;

        public DateTime date { get { return _date; } set { _date = value; RaisePropertyChanged("date"); } }//签到日期
        public decimal point { get { return _point; } set { _point = value; RaisePropertyChanged("point"); } }//签到赠送积分
        public decimal givemoney { get { return _givemoney; } set { _givemoney = value; RaisePropertyChanged("givemoney"); } }//签到赠送储值卡金额
    }
}
