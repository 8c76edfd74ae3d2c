/*
 * Holds one bindable calendar cell for sign-in display, where each setter stores its value and
 * then raises change notifications so bound views refresh. Setting calendertime also announces
 * dayofcalendertime, the day of the month derived from it.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class signCalendarModel : NotificationObject
    {
        /// <summary>
        /// Until set this is the default DateTime, whose Day is 1, so dayofcalendertime reads 1.
        /// </summary>
        private DateTime _calendertime;
        private int _istoday;
        private int _signflag;
        /// <summary>
        /// 签到时间
        /// </summary>
        public DateTime calendertime 
        {
            get
            {
                return _calendertime;
            }
            set
            {
                _calendertime = value;
                this.RaisePropertyChanged("calendertime");
                // dayofcalendertime has no setter of its own, so this raise is what tells bindings
                // it changed; a time on the 31st makes it read 31.
                this.RaisePropertyChanged("dayofcalendertime");
            }
        }
        /// <summary>
        /// 签到时间的日
        /// </summary>
        public virtual int dayofcalendertime { get { return _calendertime.Day; } }
        /// <summary>
        /// 是否今天
        /// </summary>
        public int istoday
        {
            get
            {
                return _istoday;
            }
            set
            {
                _istoday = value;
                this.RaisePropertyChanged("istoday");
            }
        }
        /// <summary>
        /// 签到状态
        /// </summary>
        public int signflag
        {
            get
            {
                return _signflag;
            }
            set
            {
                _signflag = value;
                this.RaisePropertyChanged("signflag");
            }
        }
        /// <summary>
        /// Starts at 1 rather than 0, unlike the other int flags here.
        /// </summary>
        private int _currentMonthFlag = 1;
        /// <summary>
        /// 是否是本月的
        /// </summary>
        public int currentMonthFlag {
            get
            {
                return _currentMonthFlag;
            }
            set
            {
                _currentMonthFlag = value;
                this.RaisePropertyChanged("currentMonthFlag");
            }
        }
    }
}
