/*
 * Holds one validity option for a paid card type, bindable through the RaisePropertyChanged
 * notifications of its NotificationObject base. Each setter stores its value and then raises a
 * notification with the property's own name, with no check on the value. The validdays setter also
 * raises a notification for validdaystext, because that text is built from validdays on every
 * read.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    [Serializable]
    public class t_vip_paidcard_validset_Model : NotificationObject
    {
        private bool _IsSelected;
        private long _id;
        private int _spid;
        private int _sid;
        private string _typeid;
        private string _typename;
        private string _validcode;
        private string _validname;
        private int _validdays;
        private decimal _payamt;
        private decimal _nowmoney;
        private int _testflag;
        private int _isort;
        /// <summary>
        /// Nullable, so an unset operation time stays null instead of defaulting to
        /// DateTime.MinValue like the non-nullable DateTime fields in the sibling models.
        /// </summary>
        private Nullable<DateTime> _opertime;
        private string _operid;
        private string _opername;

        /// <summary>
        /// Virtual so a derived type can override it; like every other setter here it raises a
        /// notification even when the new value equals the old one.
        /// </summary>
        public virtual bool IsSelected { get { return _IsSelected; } set { _IsSelected = value; RaisePropertyChanged("IsSelected"); } }
        //编号
        public long id { get { return _id; } set { _id = value; RaisePropertyChanged("id"); } }
        //商户ID，商户唯一编码
        public int spid { get { return _spid; } set { _spid = value; RaisePropertyChanged("spid"); } }
        //门店ID，门店唯一编码
        public int sid { get { return _sid; } set { _sid = value; RaisePropertyChanged("sid"); } }
        //类别编号
        public string typeid { get { return _typeid; } set { _typeid = value; RaisePropertyChanged("typeid"); } }
        //类别名称
        public string typename { get { return _typename; } set { _typename = value; RaisePropertyChanged("typename"); } }
        //有效类型编码
        public string validcode { get { return _validcode; } set { _validcode = value; RaisePropertyChanged("validcode"); } }
        //有效类型说明
        public string validname { get { return _validname; } set { _validname = value; RaisePropertyChanged("validname"); } }
        //有效天数
        public int validdays { get { return _validdays; } set { _validdays = value; RaisePropertyChanged("validdays"); RaisePropertyChanged("validdaystext"); } }
        //售价
        public decimal payamt { get { return _payamt; } set { _payamt = value; RaisePropertyChanged("payamt"); } }
        //原价
        public decimal nowmoney { get { return _nowmoney; } set { _nowmoney = value; RaisePropertyChanged("nowmoney"); } }
        //测试标志
        public int testflag { get { return _testflag; } set { _testflag = value; RaisePropertyChanged("testflag"); } }
        //排序
        public int isort { get { return _isort; } set { _isort = value; RaisePropertyChanged("isort"); } }
        //操作时间
        public Nullable<DateTime> opertime { get { return _opertime; } set { _opertime = value; RaisePropertyChanged("opertime"); } }
        //操作人ID
        public string operid { get { return _operid; } set { _operid = value; RaisePropertyChanged("operid"); } }
        //操作人姓名
        public string opername { get { return _opername; } set { _opername = value; RaisePropertyChanged("opername"); } }

        private string _ValidDaysText = "";
        //有效天数
        public string validdaystext
        {
            // Built from validdays on each read: zero gives "永久", any other value gives the number
            // followed by "天", so 30 yields "30天" and a negative count is shown as is, for example
            // "-5天".
            get
            {
                if (validdays == 0)
                {
                    return "永久";
                }
                else return validdays + "天";
            }
            set { _ValidDaysText = value; RaisePropertyChanged("validdaystext"); }   //服务端方法直接传值，properties报错
        }
    }

}
