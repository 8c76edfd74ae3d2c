/*
 * Serializable model of fifteen values, each wrapped in a property over a private field. Every
 * setter first stores the value and then calls RaisePropertyChanged, inherited from
 * NotificationObject, passing the property name as a literal string. No property checks or
 * converts its input, and none is computed from another, so callers must keep related values
 * consistent themselves.
 */
using System;
using Models;

namespace Models.DBModels
{
    [Serializable]
    public class t_dr_member_info : NotificationObject
    {
        int _id = default(int);
        public int id
        {
            get { return _id; }
            // No equality check comes before the assignment, so setting the same value again still
            // calls RaisePropertyChanged.
            set
            {
                _id = value;
                // The string must stay spelled like the property; renaming id without it leaves
                // the two out of step.
                RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// Defaults to null, as do the other string fields, until a caller assigns them.
        /// </summary>
        string _code = default(string);
        public string code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("code");
            }
        }
        string _name = default(string);
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// Starts at DateTime.MinValue, which cannot be told apart from a deliberately stored
        /// minimum date.
        /// </summary>
        DateTime _birthday = default(DateTime);
        public DateTime birthday
        {
            get { return _birthday; }
            set
            {
                _birthday = value;
                RaisePropertyChanged("birthday");
            }
        }
        int _level = default(int);
        public int level
        {
            get { return _level; }
            set
            {
                _level = value;
                RaisePropertyChanged("level");
            }
        }
        int _paycount = default(int);
        public int paycount
        {
            get { return _paycount; }
            set
            {
                _paycount = value;
                RaisePropertyChanged("paycount");
            }
        }
        /// <summary>
        /// Stored as free text; the setter accepts any string, including null and empty.
        /// </summary>
        string _sex = default(string);
        public string sex
        {
            get { return _sex; }
            set
            {
                _sex = value;
                RaisePropertyChanged("sex");
            }
        }
        string _mobile = default(string);
        public string mobile
        {
            get { return _mobile; }
            set
            {
                _mobile = value;
                RaisePropertyChanged("mobile");
            }
        }
        /// <summary>
        /// levelName is set apart from level; nothing here keeps the two consistent, so a caller
        /// that changes one must also set the other.
        /// </summary>
        string _levelName = default(string);
        public string levelName
        {
            get { return _levelName; }
            set
            {
                _levelName = value;
                RaisePropertyChanged("levelName");
            }
        }
        string _storename = default(string);
        public string storename
        {
            get { return _storename; }
            set
            {
                _storename = value;
                RaisePropertyChanged("storename");
            }
        }
        string _bak = default(string);
        public string bak
        {
            get { return _bak; }
            set
            {
                _bak = value;
                RaisePropertyChanged("bak");
            }
        }
        /// <summary>
        /// The four amounts below are decimal, so 0.1 plus 0.2 sums to exactly 0.3 without binary
        /// rounding; each defaults to 0, and negatives are not rejected.
        /// </summary>
        decimal _totalpoint = default(decimal);
        public decimal totalpoint
        {
            get { return _totalpoint; }
            set
            {
                _totalpoint = value;
                RaisePropertyChanged("totalpoint");
            }
        }
        decimal _useablepoint = default(decimal);
        public decimal useablepoint
        {
            get { return _useablepoint; }
            set
            {
                _useablepoint = value;
                RaisePropertyChanged("useablepoint");
            }
        }
        decimal _nowmoney = default(decimal);
        public decimal nowmoney
        {
            get { return _nowmoney; }
            set
            {
                _nowmoney = value;
                RaisePropertyChanged("nowmoney");
            }
        }
        decimal _paymoney = default(decimal);
        public decimal paymoney
        {
            get { return _paymoney; }
            set
            {
                _paymoney = value;
                RaisePropertyChanged("paymoney");
            }
        }
    }
}
