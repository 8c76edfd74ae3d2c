/*
 * Holds one record of ids, a bill number, three decimal amounts, a status and a bill type, member
 * details, several reference ids, a pay id and name, two timestamps and a nowmoney value. Every
 * setter stores the value and calls RaisePropertyChanged with the property's name. No member has
 * an initializer, so strings start null, decimals and ints start at zero, and both DateTime
 * members start at DateTime.MinValue. The class computes nothing, and any relation between its
 * values is left to the caller.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable makes the runtime serializer write the private backing fields, so renaming them
    /// changes the serialized shape.
    /// </summary>
    [Serializable]
    public class wx_pay_recode_Model : NotificationObject
    {
        private int _id;
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
                // Notifications fire on every assignment, even when the new value equals the old
                // one.
                base.RaisePropertyChanged("id");
            }
        }

        private int _spid;
        public int spid
        {
            get
            {
                return this._spid;
            }
            set
            {
                this._spid = value;
                base.RaisePropertyChanged("spid");
            }
        }

        private int _sid;
        public int sid
        {
            get
            {
                return this._sid;
            }
            set
            {
                this._sid = value;
                base.RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// billno defaults to null, so a missing bill number and an empty one are different values.
        /// </summary>
        private string _billno;
        public string billno
        {
            get
            {
                return this._billno;
            }
            set
            {
                this._billno = value;
                base.RaisePropertyChanged("billno");
            }
        }

        /// <summary>
        /// amt, sendamt and payamt are independent, and the setters keep no sum or difference
        /// between them; setting amt to 100 leaves sendamt and payamt at whatever they held.
        /// </summary>
        private decimal _amt;
        public decimal amt
        {
            get
            {
                return this._amt;
            }
            set
            {
                this._amt = value;
                base.RaisePropertyChanged("amt");
            }
        }

        private decimal _sendamt;
        public decimal sendamt
        {
            get
            {
                return this._sendamt;
            }
            set
            {
                this._sendamt = value;
                base.RaisePropertyChanged("sendamt");
            }
        }

        private decimal _payamt;
        public decimal payamt
        {
            get
            {
                return this._payamt;
            }
            set
            {
                this._payamt = value;
                base.RaisePropertyChanged("payamt");
            }
        }

        /// <summary>
        /// status and billtype are bare ints with no range check, and their meanings are not
        /// defined in this class.
        /// </summary>
        private int _status;
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
                base.RaisePropertyChanged("status");
            }
        }

        private int _billtype;
        public int billtype
        {
            get
            {
                return this._billtype;
            }
            set
            {
                this._billtype = value;
                base.RaisePropertyChanged("billtype");
            }
        }

        /// <summary>
        /// vipid, vipname, openid and vipno are separate strings, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        private string _vipid;
        public string vipid
        {
            get
            {
                return this._vipid;
            }
            set
            {
                this._vipid = value;
                base.RaisePropertyChanged("vipid");
            }
        }

        private string _vipname;
        public string vipname
        {
            get
            {
                return this._vipname;
            }
            set
            {
                this._vipname = value;
                base.RaisePropertyChanged("vipname");
            }
        }

        private string _openid;
        public string openid
        {
            get
            {
                return this._openid;
            }
            set
            {
                this._openid = value;
                base.RaisePropertyChanged("openid");
            }
        }

        /// <summary>
        /// memo accepts any text, including null, with no length limit here.
        /// </summary>
        private string _memo;
        public string memo
        {
            get
            {
                return this._memo;
            }
            set
            {
                this._memo = value;
                base.RaisePropertyChanged("memo");
            }
        }

        /// <summary>
        /// updatetime and createtime are non-nullable, so an unset time reads as DateTime.MinValue
        /// rather than null, and changing other properties does not refresh updatetime.
        /// </summary>
        private DateTime _updatetime;
        public DateTime updatetime
        {
            get
            {
                return this._updatetime;
            }
            set
            {
                this._updatetime = value;
                base.RaisePropertyChanged("updatetime");
            }
        }

        private DateTime _createtime;
        public DateTime createtime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
                base.RaisePropertyChanged("createtime");
            }
        }

        /// <summary>
        /// leshua_order_id, mbillid and payid are free-form strings stored as given; no format or
        /// uniqueness is enforced here.
        /// </summary>
        private string _leshua_order_id;
        public string leshua_order_id
        {
            get
            {
                return this._leshua_order_id;
            }
            set
            {
                this._leshua_order_id = value;
                base.RaisePropertyChanged("leshua_order_id");
            }
        }

        private string _mbillid;
        public string mbillid
        {
            get
            {
                return this._mbillid;
            }
            set
            {
                this._mbillid = value;
                base.RaisePropertyChanged("mbillid");
            }
        }

        private string _payid;
        public string payid
        {
            get
            {
                return this._payid;
            }
            set
            {
                this._payid = value;
                base.RaisePropertyChanged("payid");
            }
        }

        /// <summary>
        /// payname is stored apart from payid, so the two can disagree if only one of them is
        /// updated.
        /// </summary>
        private string _payname;
        public string payname
        {
            get
            {
                return this._payname;
            }
            set
            {
                this._payname = value;
                base.RaisePropertyChanged("payname");
            }
        }

        /// <summary>
        /// fid and fno follow the same rules: null until set, and not validated.
        /// </summary>
        private string _fid;
        public string fid
        {
            get
            {
                return this._fid;
            }
            set
            {
                this._fid = value;
                base.RaisePropertyChanged("fid");
            }
        }

        private string _fno;
        public string fno
        {
            get
            {
                return this._fno;
            }
            set
            {
                this._fno = value;
                base.RaisePropertyChanged("fno");
            }
        }

        private string _vipno;
        public string vipno
        {
            get
            {
                return this._vipno;
            }
            set
            {
                this._vipno = value;
                base.RaisePropertyChanged("vipno");
            }
        }

        /// <summary>
        /// nowmoney is a decimal like the amounts but is not derived from them; it holds only what
        /// a caller assigns.
        /// </summary>
        private decimal _nowmoney;
        public decimal nowmoney
        {
            get
            {
                return this._nowmoney;
            }
            set
            {
                this._nowmoney = value;
                base.RaisePropertyChanged("nowmoney");
            }
        }

    }
}
