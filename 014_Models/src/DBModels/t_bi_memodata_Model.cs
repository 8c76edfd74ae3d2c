/*
 * Holds one memo row as a serializable object that derives from NotificationObject. It adds two
 * members that the colour model lacks: a price and a font size that starts at 15, plus an
 * IsSelected flag. Each setter writes its backing field and then calls RaisePropertyChanged with
 * the property name, and no setter compares the new value with the old one. Fields that are never
 * assigned keep their defaults: false, 0, null or DateTime.MinValue, except memofontsize, which
 * keeps 15.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// 备忘录信息
    /// </summary>
	[Serializable]
    public class t_bi_memodata_Model : NotificationObject
	{
        /// <summary>
        /// Backs IsSelected and starts as false. It holds no column data for the memo; it only
        /// records the selection state.
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// id
        /// </summary>		
        private long _id;

        /// <summary>
        /// spid
        /// </summary>		
        private int _spid;

        /// <summary>
        /// code
        /// </summary>		
        private string _code;

        /// <summary>
        /// name
        /// </summary>		
        private string _name;

        /// <summary>
        /// price
        /// </summary>		
        private decimal _price;

        /// <summary>
        /// status
        /// </summary>		
        private int _status;

        /// <summary>
        /// createtime
        /// </summary>		
        private DateTime _createtime;

        /// <summary>
        /// updatetime
        /// </summary>		
        private DateTime _updatetime;

        /// <summary>
        /// operid
        /// </summary>		
        private string _operid;

        /// <summary>
        /// opername
        /// </summary>		
        private string _opername;

        /// <summary>
        /// 备忘录字体大小
        /// </summary>		
        private int _memofontsize = 15;

        /// <summary>
        /// The only virtual member, so a subclass can override the selection behaviour, for example
        /// to skip or add the notification.
        /// </summary>
        public virtual bool IsSelected
        {
            set
            {
                _IsSelected = value;
                // A derived override that skips calling this setter also skips this notification.
                this.RaisePropertyChanged("IsSelected");
            }
            get
            {
                return _IsSelected;
            }
        }

        /// <summary>
        /// id
        /// </summary>
        public long id
        {
            // id is a long, unlike spid, so it can hold values above int.MaxValue.
            set
            {
                _id = value;
                this.RaisePropertyChanged("id");
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// spid
        /// </summary>
        public int spid
        {
            set
            {
                _spid = value;
                this.RaisePropertyChanged("spid");
            }
            get
            {
                return _spid;
            }
        }

        /// <summary>
        /// code
        /// </summary>
        public string code
        {
            set
            {
                _code = value;
                this.RaisePropertyChanged("code");
            }
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// name
        /// </summary>
        public string name
        {
            set
            {
                _name = value;
                this.RaisePropertyChanged("name");
            }
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// price
        /// </summary>
        public decimal price
        {
            // A decimal that defaults to 0, so an unset price cannot be told apart from a price of
            // zero.
            set
            {
                _price = value;
                this.RaisePropertyChanged("price");
            }
            get
            {
                return _price;
            }
        }

        /// <summary>
        /// status
        /// </summary>
        public int status
        {
            // Stored as any int; this class gives no meaning to particular status values.
            set
            {
                _status = value;
                this.RaisePropertyChanged("status");
            }
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// createtime
        /// </summary>
        public DateTime createtime
        {
            // Neither timestamp is updated automatically when other properties change.
            set
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
            get
            {
                return _createtime;
            }
        }

        /// <summary>
        /// updatetime
        /// </summary>
        public DateTime updatetime
        {
            set
            {
                _updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
            get
            {
                return _updatetime;
            }
        }

        /// <summary>
        /// operid
        /// </summary>
        public string operid
        {
            set
            {
                _operid = value;
                this.RaisePropertyChanged("operid");
            }
            get
            {
                return _operid;
            }
        }

        /// <summary>
        /// opername
        /// </summary>
        public string opername
        {
            set
            {
                _opername = value;
                this.RaisePropertyChanged("opername");
            }
            get
            {
                return _opername;
            }
        }

        /// <summary>
        /// Reads 15 until it is assigned; any int is accepted, including 0 or negative sizes.
        /// </summary>
        public int memofontsize
        {
            set
            {
                // The stored value is returned as is, with no clamping to a valid font range.
                _memofontsize = value;
                this.RaisePropertyChanged("memofontsize");
            }
            get
            {
                return _memofontsize;
            }
        }
	}
}
