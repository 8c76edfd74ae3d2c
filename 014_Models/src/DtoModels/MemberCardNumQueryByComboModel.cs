/*
 * Holds one record and its line items for display. MemberCardNumQueryByComboModel keeps header
 * values such as bill number, amounts, member and operator, plus a list of
 * MemberCardNumQueryByComboDetailModel rows. Every property in both classes is backed by a private
 * field, and its setter calls the inherited RaisePropertyChanged with the property's own name. The
 * one exception is opertype, which also announces opertypeText, because that text is computed from
 * the same field and has no setter.
 */
using System;
using System.Collections.Generic;

namespace Models.DtoModels
{
    public class MemberCardNumQueryByComboModel : NotificationObject
    {

        /// <summary>
        /// Every setter in this class assigns and then notifies with no equality check, so
        /// assigning the current value still raises a notification.
        /// </summary>
        private string _billno;

        public string billno
        {
            get
            {
                return _billno;
            }
            set
            {
                _billno = value;
                this.RaisePropertyChanged("billno");

            }
        }


        /// <summary>
        /// DateTime is a value type, so an unset createtime reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _createtime;

        public DateTime createtime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }




        private string _typename;

        public string typename
        {
            get
            {
                return _typename;
            }
            set
            {
                _typename = value;
                this.RaisePropertyChanged("typename");

            }
        }

        /// <summary>
        /// The decimal amounts (price, salemoney, discount, point, nowpoint) all default to 0 and
        /// are stored as given, with no rounding, sign or range checks.
        /// </summary>
        private decimal _price;

        public decimal price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
                this.RaisePropertyChanged("price");
            }
        }

        private decimal _salemoney;

        public decimal salemoney
        {
            get
            {
                return _salemoney;
            }
            set
            {
                _salemoney = value;
                this.RaisePropertyChanged("salemoney");
            }
        }

        private decimal _discount;

        public decimal discount
        {
            get
            {
                return _discount;
            }
            set
            {
                _discount = value;
                this.RaisePropertyChanged("discount");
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
                this.RaisePropertyChanged("opername");
            }
        }

        private string _salename;

        public string salename
        {
            get
            {
                return _salename;
            }
            set
            {
                _salename = value;
                this.RaisePropertyChanged("salename");
            }
        }

        /// <summary>
        /// vipid, vipno, vipname and viptypename are independent strings; setting one does not
        /// update or validate the others.
        /// </summary>
        private string _vipid;

        public string vipid
        {
            get
            {
                return _vipid;
            }
            set
            {
                _vipid = value;
                this.RaisePropertyChanged("vipid");
            }
        }

        private string _vipno;

        public string vipno
        {
            get
            {
                return _vipno;
            }
            set
            {
                _vipno = value;
                this.RaisePropertyChanged("vipno");
            }
        }


        private string _vipname;

        public string vipname
        {
            get
            {
                return _vipname;
            }
            set
            {
                _vipname = value;
                this.RaisePropertyChanged("vipname");
            }
        }


        private string _viptypename;

        public string viptypename
        {
            get
            {
                return _viptypename;
            }
            set
            {
                _viptypename = value;
                this.RaisePropertyChanged("viptypename");
            }
        }


        /// <summary>
        /// The only field here with an initializer: mobile starts as an empty string, while the
        /// other string fields start as null.
        /// </summary>
        private string _mobile = "";

        public string mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
                this.RaisePropertyChanged("mobile");
            }
        }


        private string _payname;

        public string payname
        {
            get
            {
                return _payname;
            }
            set
            {
                _payname = value;
                this.RaisePropertyChanged("payname");
            }
        }

        /// <summary>
        /// 操作类型 必选 1充值 2扣减 3修改 4结存
        /// </summary>
        private int _opertype;
        /// <summary>
        /// Accepts any int without validation; values outside 1 to 4 are kept as they are and only
        /// affect the text that opertypeText shows.
        /// </summary>
        public int opertype
        {
            get
            {
                return _opertype;
            }
            set
            {
                _opertype = value;
                this.RaisePropertyChanged("opertype");
                // opertypeText has no backing field or setter, so it has to be announced here;
                // without this line, anything watching opertypeText would keep showing stale text
                // after opertype changes.
                this.RaisePropertyChanged("opertypeText");

            }
        }

        private decimal _point;

        public decimal point
        {
            get
            {
                return _point;
            }
            set
            {
                _point = value;
                this.RaisePropertyChanged("point");
            }
        }

        private decimal _nowpoint;

        public decimal nowpoint
        {
            get
            {
                return _nowpoint;
            }
            set
            {
                _nowpoint = value;
                this.RaisePropertyChanged("nowpoint");
            }
        }

        /// <summary>
        /// 操作类型文本
        /// </summary>
        public string opertypeText
        {
            get
            {
                // Reads the backing field directly. For example, opertype = 2 gives the deduction
                // text, while 0 or 5 falls to the default and gives an empty string rather than
                // null.
                switch (_opertype)
                {
                    case 1: return "充值";
                    case 2: return "扣减";
                    case 3: return "修改";
                    case 4: return "结存";
                    default: return "";
                }
            }
        }


        /// <summary>
        /// Null until assigned. As with the other setters, only replacing the whole list notifies;
        /// changing its contents in place does not.
        /// </summary>
        private List<MemberCardNumQueryByComboDetailModel> _detaillist;

        public List<MemberCardNumQueryByComboDetailModel> detaillist
        {
            get
            {
                return _detaillist;
            }
            set
            {
                _detaillist = value;
                this.RaisePropertyChanged("detaillist");
            }
        }


    }
    /// <summary>
    /// One line item under MemberCardNumQueryByComboModel. It repeats the same pattern: a private
    /// field, and a setter that notifies with the property's own name on every assignment.
    /// </summary>
    public class MemberCardNumQueryByComboDetailModel : NotificationObject
    {

        private string _productid;

        public string productid
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
                this.RaisePropertyChanged("productid");
            }
        }

        private string _barcode;

        public string barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
                this.RaisePropertyChanged("barcode");
            }
        }


        private string _name;

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                this.RaisePropertyChanged("name");
            }
        }


        /// <summary>
        /// num and endnum are separate decimals with no link in code; setting one neither
        /// recalculates nor notifies for the other.
        /// </summary>
        private decimal _num;

        public decimal num
        {
            get
            {
                return _num;
            }
            set
            {
                _num = value;
                this.RaisePropertyChanged("num");
            }
        }


        private decimal _endnum;

        public decimal endnum
        {
            get
            {
                return _endnum;
            }
            set
            {
                _endnum = value;
                this.RaisePropertyChanged("endnum");
            }
        }



        private string _remark;

        public string remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
                this.RaisePropertyChanged("remark");
            }
        }


        /// <summary>
        /// As in the header class, an unset createtime reads as DateTime.MinValue.
        /// </summary>
        private DateTime _createtime;

        public DateTime createtime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        private string _typename;

        public string typename
        {
            get
            {
                return _typename;
            }
            set
            {
                _typename = value;
                this.RaisePropertyChanged("typename");
            }
        }

        /// <summary>
        /// Last notifying property of the line item. Like the others it defaults to null and stores
        /// whatever string is assigned.
        /// </summary>
        private string _salename;

        public string salename
        {
            get
            {
                return _salename;
            }
            set
            {
                _salename = value;
                this.RaisePropertyChanged("salename");
            }
        }
    }
}
