/*
 * Holds one row of label print data: keys, product code, name, colour and size, a print flag,
 * quantity, audit times and creator, bill reference, sort order, and text fields for wholesale,
 * stock-in and shop allotment figures. Every setter writes its backing field and then raises
 * change notification under its own name, with no equality check, so repeated assignments notify
 * each time. Many properties are virtual so a derived model can override them, while others, such
 * as createtime, pfbillno and custid, cannot be overridden. t_label_Product_Model holds one of
 * these as LabelData.
 */
using System;

namespace Models.DBModels
{
    /// <summary>  
    /// 条码打印统计表  
    /// </summary> 
    [Serializable]
    public class t_label_print_flow_Model : NotificationObject
    {
        #region 成员

        /// <summary>
        /// id, spid and sid start at 0 because ints default there; nothing here distinguishes an
        /// unsaved row from one whose key is 0.
        /// </summary>
        private int _id;
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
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
                RaisePropertyChanged("spid");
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
                RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// Starts false and, being virtual, can be overridden by a derived row type.
        /// </summary>
        private bool _isSelected = false;
        public virtual bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Notification is raised after the field is written, so a handler reading
                // IsSelected already sees the new value.
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// productid and the string fields after it start as "", so they can be compared or
        /// concatenated without a null check on a fresh row.
        /// </summary>
        private string _productid = "";
        public virtual string productid
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
                RaisePropertyChanged("productid");
            }
        }

        /// <summary>
        /// productcode and elecproductcode are separate fields with no link between them here;
        /// setting one leaves the other unchanged.
        /// </summary>
        private string _productcode = "";
        public virtual string productcode
        {
            get
            {
                return _productcode;
            }
            set
            {
                _productcode = value;
                RaisePropertyChanged("productcode");
            }
        }

        private string _elecproductcode = "";
        public virtual string elecproductcode
        {
            get
            {
                return _elecproductcode;
            }
            set
            {
                _elecproductcode = value;
                RaisePropertyChanged("elecproductcode");
            }
        }

        private string _productname = "";
        public virtual string productname
        {
            get
            {
                return _productname;
            }
            set
            {
                _productname = value;
                RaisePropertyChanged("productname");
            }
        }

        private string _colorid = "";
        public virtual string colorid
        {
            get
            {
                return _colorid;
            }
            set
            {
                _colorid = value;
                RaisePropertyChanged("colorid");
            }
        }

        private string _colorname = "";
        public virtual string colorname
        {
            get
            {
                return _colorname;
            }
            set
            {
                _colorname = value;
                RaisePropertyChanged("colorname");
            }
        }

        /// <summary>
        /// sizeid alone starts as "0" rather than "", so an untouched row carries a nonempty size
        /// id, and a test for an empty sizeid fails on a fresh row.
        /// </summary>
        private string _sizeid = "0";
        public virtual string sizeid
        {
            get
            {
                return _sizeid;
            }
            set
            {
                _sizeid = value;
                RaisePropertyChanged("sizeid");
            }
        }

        private string _sizename = "";
        public virtual string sizename
        {
            get
            {
                return _sizename;
            }
            set
            {
                _sizename = value;
                RaisePropertyChanged("sizename");
            }
        }

        /// <summary>
        /// printflag is a decimal starting at 0; this class defines no values for it.
        /// </summary>
        private decimal _printflag = 0;
        public virtual decimal printflag
        {
            get
            {
                return _printflag;
            }
            set
            {
                _printflag = value;
                RaisePropertyChanged("printflag");
            }
        }

        /// <summary>
        /// qty defaults to 1, unlike t_label_Product_Model.qty, which defaults to 0, so a freshly
        /// made row counts as one unit.
        /// </summary>
        private decimal _qty = 1;
        public virtual decimal qty
        {
            get
            {
                return _qty;
            }
            set
            {
                _qty = value;
                RaisePropertyChanged("qty");
            }
        }

        /// <summary>
        /// createtime and updatetime have no initialiser, so on a new row they hold
        /// DateTime.MinValue until set.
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
                RaisePropertyChanged("createtime");
            }
        }

        private DateTime _updatetime;
        public DateTime updatetime
        {
            get
            {
                return _updatetime;
            }
            set
            {
                _updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }

        private string _createid = "";
        public virtual string createid
        {
            get
            {
                return _createid;
            }
            set
            {
                _createid = value;
                RaisePropertyChanged("createid");
            }
        }

        private string _createname = "";
        public virtual string createname
        {
            get
            {
                return _createname;
            }
            set
            {
                _createname = value;
                RaisePropertyChanged("createname");
            }
        }

        private string _billid = "";
        public virtual string billid
        {
            get
            {
                return _billid;
            }
            set
            {
                _billid = value;
                RaisePropertyChanged("billid");
            }
        }

        /// <summary>
        /// isort is a long starting at 0, so rows never given an order all share the same sort key.
        /// </summary>
        private long _isort = 0;
        public virtual long isort
        {
            get
            {
                return _isort;
            }
            set
            {
                _isort = value;
                RaisePropertyChanged("isort");
            }
        }

        /// <summary>
        /// The pf, stockin and shopallot fields hold quantities and amounts as strings, so any
        /// arithmetic on them needs parsing first, and "" is their unset value.
        /// </summary>
        private string _pfbillno = "";
        public string pfbillno
        {
            get
            {
                return _pfbillno;
            }
            set
            {
                _pfbillno = value;
                RaisePropertyChanged("pfbillno");
            }
        }

        private string _pfcustname = "";
        public string pfcustname
        {
            get
            {
                return _pfcustname;
            }
            set
            {
                _pfcustname = value;
                RaisePropertyChanged("pfcustname");
            }
        }

        private string _pforderedqty = "";
        public string pforderedqty
        {
            get
            {
                return _pforderedqty;
            }
            set
            {
                _pforderedqty = value;
                RaisePropertyChanged("pforderedqty");
            }
        }

        private string _pfqty = "";
        public string pfqty
        {
            get
            {
                return _pfqty;
            }
            set
            {
                _pfqty = value;
                RaisePropertyChanged("pfqty");
            }
        }
        private string _pfamt = "";
        public string pfamt
        {
            get
            {
                return _pfamt;
            }
            set
            {
                _pfamt = value;
                RaisePropertyChanged("pfamt");
            }
        }
        /// <summary>
        /// productamt is a string here but a decimal on t_label_Product_Model, so the two cannot be
        /// assigned to each other without conversion.
        /// </summary>
        private string _productamt = "";
        public string productamt
        {
            get
            {
                return _productamt;
            }
            set
            {
                _productamt = value;
                RaisePropertyChanged("productamt");
            }
        }

        private string _stockinqty = "";
        public string stockinqty
        {
            get
            {
                return _stockinqty;
            }
            set
            {
                _stockinqty = value;
                RaisePropertyChanged("stockinqty");
            }
        }
        private string _shopallotstore = "";
        public string shopallotstore
        {
            get
            {
                return _shopallotstore;
            }
            set
            {
                _shopallotstore = value;
                RaisePropertyChanged("shopallotstore");
            }
        }
        private string _shopallotorderqty = "";
        public string shopallotorderqty
        {
            get
            {
                return _shopallotorderqty;
            }
            set
            {
                _shopallotorderqty = value;
                RaisePropertyChanged("shopallotorderqty");
            }
        }
        private string _shopallotqty = "";
        public string shopallotqty
        {
            get
            {
                return _shopallotqty;
            }
            set
            {
                _shopallotqty = value;
                RaisePropertyChanged("shopallotqty");
            }
        }
        /// <summary>
        /// pricetype is nullable but starts at 0, so it is null only after a caller sets it to
        /// null; readers must handle both null and 0.
        /// </summary>
        private int? _pricetype=0;
        public int? pricetype
        {
            get
            {
                return _pricetype;
            }
            set
            {
                _pricetype = value;
                RaisePropertyChanged("pricetype");
            }
        }

        private string _custid = "";
        public string custid
        {
            get
            {
                return _custid;
            }
            set
            {
                _custid = value;
                RaisePropertyChanged("custid");
            }
        }
        #endregion
        #region 构造函数
        
        /// <summary>
        /// Empty parameterless constructor, so every property keeps the initialiser shown on its
        /// backing field.
        /// </summary>
        public t_label_print_flow_Model()
		{
		}

		#endregion   
    }
}
