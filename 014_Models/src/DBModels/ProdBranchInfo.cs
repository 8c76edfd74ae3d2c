/*
 * Holds one product record as a set of change-notifying properties, so a caller can fill it field
 * by field or build it in one step from a t_bi_product_Model. Each property keeps its value in a
 * private backing field. On every set it stores the value and then calls the inherited
 * RaisePropertyChanged with the property's own name. The product constructor writes through these
 * setters rather than the fields, so it makes one such call per copied value. Nothing here
 * validates or links values, so any member can be set independently and in any order.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable makes runtime serialization work on the private fields below, not on the
    /// properties, so renaming or retyping a field changes the serialized shape even when the
    /// public property stays the same.
    /// </summary>
    [Serializable]
    public class ProdBranchInfo : NotificationObject
    {
        #region 字段
        /// <summary>
        /// Backing fields start at their type defaults until a setter or the product constructor
        /// assigns them: null for each string, 0 for the Int32 and decimal fields.
        /// </summary>
        private Int32 _rowno;
        private Int32 _Id;
        private string _branch_no;
        private string _partno;
        private string _branchid;
        private string _item_no;
        private string _weighing;
        private string _usedate;
        private string _bartype;
        private string _unit;
        /// <summary>
        /// tare, packweight and sellprice are decimal, whereas importprice is kept as text.
        /// </summary>
        private decimal _tare;
        private string _packtype;
        private decimal _packweight;
        private string _packerror;
        private string _account;
        private string _other1;
        private string _other2;
        private string _other3;
        private string _other4;
        private string _other5;
        private string _other6;
        private string _other7;
        private string _other8;
        private string _name;
        private string _shortname;
        private decimal _sellprice;
        private string _importprice;
        private string _helpcode;
        #endregion
        #region 构造

        /// <summary>
        /// Leaves every field at its default and makes no property-change calls; values are then
        /// set one property at a time.
        /// </summary>
        public ProdBranchInfo()
        {
        }

        /// <summary>
        /// Copies nine product values. Id, rowno, branch_no, partno, branchid, usedate, tare, the
        /// pack fields, account and other1 to other8 keep their defaults. A null products throws
        /// NullReferenceException on the first read of products.code, before anything is assigned.
        /// </summary>
        public ProdBranchInfo(t_bi_product_Model products)
        {
            // The product's code field is stored under the name item_no.
            this.item_no = products.code;
            this.name = products.name;
            this.shortname = products.shortname;
            this.sellprice = products.sellprice;
            this.unit = products.unit;
            // inprice is converted to text with ToString, so importprice holds whatever string
            // that type produces rather than a number, and code reading it back must parse it.
            this.importprice = products.inprice.ToString();
            this.helpcode = products.helpcode;
            // pricetype is likewise stored as its ToString text, in a member named weighing.
            this.weighing = products.pricetype.ToString();
            // bartype is the only member set to a constant instead of a product value; because it
            // goes through the setter, it still makes a change call.
            this.bartype = "";
        }
        #endregion

        #region 属性
        /// <summary>
        /// Each property is virtual, so a derived type can override its getter and setter; an
        /// override that skips the base setter also skips the change call.
        /// </summary>
        public virtual Int32 rowno
        {
            // Stores first and only then calls RaisePropertyChanged, so anything that call reaches
            // which reads rowno back sees the new value. The call is made on every assignment,
            // even when the value is unchanged; the same pattern repeats in every setter below.
            set
            {
                _rowno = value;
                this.RaisePropertyChanged("rowno");
            }
            get
            {
                return _rowno;
            }
        }

        public virtual Int32 Id
        {
            set
            {
                _Id = value;
                this.RaisePropertyChanged("Id");
            }
            get
            {
                return _Id;
            }
        }

        public virtual string branch_no
        {
            set
            {
                _branch_no = value;
                this.RaisePropertyChanged("branch_no");
            }
            get
            {
                return _branch_no;
            }
        }

        public virtual string partno
        {
            set
            {
                _partno = value;
                this.RaisePropertyChanged("partno");
            }
            get
            {
                return _partno;
            }
        }

        public virtual string branchid
        {
            set
            {
                _branchid = value;
                this.RaisePropertyChanged("branchid");
            }
            get
            {
                return _branchid;
            }
        }

        public virtual string item_no
        {
            set
            {
                _item_no = value;
                this.RaisePropertyChanged("item_no");
            }
            get
            {
                return _item_no;
            }
        }

        public virtual string weighing
        {
            set
            {
                _weighing = value;
                this.RaisePropertyChanged("weighing");
            }
            get
            {
                return _weighing;
            }
        }

        public virtual string usedate
        {
            set
            {
                _usedate = value;
                this.RaisePropertyChanged("usedate");
            }
            get
            {
                return _usedate;
            }
        }

        public virtual string bartype
        {
            set
            {
                _bartype = value;
                this.RaisePropertyChanged("bartype");
            }
            get
            {
                return _bartype;
            }
        }

        public virtual string unit
        {
            set
            {
                _unit = value;
                this.RaisePropertyChanged("unit");
            }
            get
            {
                return _unit;
            }
        }

        /// <summary>
        /// The product constructor does not set tare, so it stays 0 on records built from a product
        /// until assigned here.
        /// </summary>
        public virtual decimal tare
        {
            set
            {
                _tare = value;
                this.RaisePropertyChanged("tare");
            }
            get
            {
                return _tare;
            }
        }

        public virtual string packtype
        {
            set
            {
                _packtype = value;
                this.RaisePropertyChanged("packtype");
            }
            get
            {
                return _packtype;
            }
        }

        public virtual decimal packweight
        {
            set
            {
                _packweight = value;
                this.RaisePropertyChanged("packweight");
            }
            get
            {
                return _packweight;
            }
        }

        public virtual string packerror
        {
            set
            {
                _packerror = value;
                this.RaisePropertyChanged("packerror");
            }
            get
            {
                return _packerror;
            }
        }

        public virtual string account
        {
            set
            {
                _account = value;
                this.RaisePropertyChanged("account");
            }
            get
            {
                return _account;
            }
        }

        /// <summary>
        /// other1 to other8 are eight text members with identical accessors; the product
        /// constructor sets none of them, so they stay null unless assigned here.
        /// </summary>
        public virtual string other1
        {
            set
            {
                _other1 = value;
                this.RaisePropertyChanged("other1");
            }
            get
            {
                return _other1;
            }
        }

        public virtual string other2
        {
            set
            {
                _other2 = value;
                this.RaisePropertyChanged("other2");
            }
            get
            {
                return _other2;
            }
        }

        public virtual string other3
        {
            set
            {
                _other3 = value;
                this.RaisePropertyChanged("other3");
            }
            get
            {
                return _other3;
            }
        }

        public virtual string other4
        {
            set
            {
                _other4 = value;
                this.RaisePropertyChanged("other4");
            }
            get
            {
                return _other4;
            }
        }

        public virtual string other5
        {
            set
            {
                _other5 = value;
                this.RaisePropertyChanged("other5");
            }
            get
            {
                return _other5;
            }
        }

        public virtual string other6
        {
            set
            {
                _other6 = value;
                this.RaisePropertyChanged("other6");
            }
            get
            {
                return _other6;
            }
        }

        public virtual string other7
        {
            set
            {
                _other7 = value;
                this.RaisePropertyChanged("other7");
            }
            get
            {
                return _other7;
            }
        }

        public virtual string other8
        {
            set
            {
                _other8 = value;
                this.RaisePropertyChanged("other8");
            }
            get
            {
                return _other8;
            }
        }

        public virtual string name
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

        public virtual string shortname
        {
            set
            {
                _shortname = value;
                this.RaisePropertyChanged("shortname");
            }
            get
            {
                return _shortname;
            }
        }

        /// <summary>
        /// Receives products.sellprice unchanged in the product constructor, so it is the only
        /// copied price kept as a decimal.
        /// </summary>
        public virtual decimal sellprice
        {
            set
            {
                _sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
            get
            {
                return _sellprice;
            }
        }

        /// <summary>
        /// Filled by the product constructor from inprice.ToString(); compare or sum it only after
        /// parsing it back to a number.
        /// </summary>
        public virtual string importprice
        {
            set
            {
                _importprice = value;
                this.RaisePropertyChanged("importprice");
            }
            get
            {
                return _importprice;
            }
        }

        /// <summary>
        /// Copied unchanged from the product; like every other member it passes its own exact name,
        /// here "helpcode", to RaisePropertyChanged, so anything that matches on property names
        /// must use these exact strings.
        /// </summary>
        public virtual string helpcode
        {
            set
            {
                _helpcode = value;
                this.RaisePropertyChanged("helpcode");
            }
            get
            {
                return _helpcode;
            }
        }

        #endregion
    }
}
