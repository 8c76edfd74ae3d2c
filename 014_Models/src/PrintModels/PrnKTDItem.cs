/*
 * Holds one print row's data as text properties, each backed by a private field and a setter that
 * stores the value and then reports the property's name through the inherited
 * RaisePropertyChanged, so anything bound to the item can pick up the current values. Every value,
 * including prices, counts, amounts and times, is kept as a string with no parsing or validation,
 * so formatting is up to whoever assigns it. The class is marked serializable, and all properties
 * are virtual so a subclass can override them.
 */
namespace Models.PrintModels
{
    using System;

    /// <summary>
    /// The attribute covers the private fields below; binary serialization of an instance also
    /// requires the NotificationObject base type to be serializable.
    /// </summary>
    [Serializable]
    public class PrnKTDItem : NotificationObject
    {
        /// <summary>
        /// Every field but two starts as an empty string, so reading an unassigned property returns
        /// "" rather than null; a setter given null stores null, since none of them checks its
        /// input.
        /// </summary>
        private string userDefineE2 = "";
        private string userDefineE3 = "";
        private string dishPrice = "";
        private string dishNums = "";
        private string regTime = "";
        private string waiterName = "";
        private string sumNums = "";
        private string dishName = "";
        private string userDefineH3 = "";
        private string billNo = "";
        private string userDefineH1 = "";
        private string userDefineH2 = "";
        private string sumAmount = "";
        private string dianCaiYuanNo = "";
        private string userDefineH4 = "";
        private string ticketTitle = "";
        private string dianCaiYuanName = "";
        private string xuHao = "";
        private string biaoTou = "";
        /// <summary>
        /// PersonNum starts as "-98" rather than empty, so a caller that treats an empty value as
        /// unset will see this one as already set.
        /// </summary>
        private string personNum = "-98";
        private string dishMemo = "";
        private string currNums = "";
        private string userDefineE4 = "";
        private string dishUnit = "";
        private string tableName = "";
        private string userDefineE1 = "";
        private string currAmount = "";
        private string dishAmount = "";
        /// <summary>
        /// TableNo likewise starts as "18", so a new item already reports a table number unless
        /// another is assigned.
        /// </summary>
        private string tableNo = "18";
        /// <summary>
        /// Each setter assigns the field before raising, so a listener that reads the property
        /// inside the notification sees the new value; the notification fires even when the new
        /// value equals the old one.
        /// </summary>
        public virtual string BiaoTou
        {
            get => 
                this.biaoTou;
            set
            {
                this.biaoTou = value;
                // The name string must match the property name exactly; renaming the property
                // without changing this literal would make listeners keyed on the name miss the
                // change.
                base.RaisePropertyChanged("BiaoTou");
            }
        }

        public virtual string BillNo
        {
            get => 
                this.billNo;
            set
            {
                this.billNo = value;
                base.RaisePropertyChanged("BillNo");
            }
        }

        public virtual string CurrAmount
        {
            get => 
                this.currAmount;
            set
            {
                this.currAmount = value;
                base.RaisePropertyChanged("CurrAmount");
            }
        }

        public virtual string CurrNums
        {
            get => 
                this.currNums;
            set
            {
                this.currNums = value;
                base.RaisePropertyChanged("CurrNums");
            }
        }

        public virtual string DianCaiYuanName
        {
            get => 
                this.dianCaiYuanName;
            set
            {
                this.dianCaiYuanName = value;
                base.RaisePropertyChanged("DianCaiYuanName");
            }
        }

        public virtual string DianCaiYuanNo
        {
            get => 
                this.dianCaiYuanNo;
            set
            {
                this.dianCaiYuanNo = value;
                base.RaisePropertyChanged("DianCaiYuanNo");
            }
        }

        /// <summary>
        /// Price, count and amount properties hold whatever text was assigned; nothing here keeps
        /// DishAmount consistent with DishPrice and DishNums, so callers must compute and format it
        /// themselves.
        /// </summary>
        public virtual string DishAmount
        {
            get => 
                this.dishAmount;
            set
            {
                this.dishAmount = value;
                base.RaisePropertyChanged("DishAmount");
            }
        }

        public virtual string DishMemo
        {
            get => 
                this.dishMemo;
            set
            {
                this.dishMemo = value;
                base.RaisePropertyChanged("DishMemo");
            }
        }

        public virtual string DishName
        {
            get => 
                this.dishName;
            set
            {
                this.dishName = value;
                base.RaisePropertyChanged("DishName");
            }
        }

        public virtual string DishNums
        {
            get => 
                this.dishNums;
            set
            {
                this.dishNums = value;
                base.RaisePropertyChanged("DishNums");
            }
        }

        public virtual string DishPrice
        {
            get => 
                this.dishPrice;
            set
            {
                this.dishPrice = value;
                base.RaisePropertyChanged("DishPrice");
            }
        }

        public virtual string DishUnit
        {
            get => 
                this.dishUnit;
            set
            {
                this.dishUnit = value;
                base.RaisePropertyChanged("DishUnit");
            }
        }

        /// <summary>
        /// A subclass overriding this virtual property can change what is returned without touching
        /// personNum; the base setter still raises "PersonNum".
        /// </summary>
        public virtual string PersonNum
        {
            get => 
                this.personNum;
            set
            {
                this.personNum = value;
                base.RaisePropertyChanged("PersonNum");
            }
        }

        /// <summary>
        /// RegTime is stored as text, not a DateTime, so its format is whatever the assigning code
        /// produced, and no ordering or comparison by time happens here.
        /// </summary>
        public virtual string RegTime
        {
            get => 
                this.regTime;
            set
            {
                this.regTime = value;
                base.RaisePropertyChanged("RegTime");
            }
        }

        /// <summary>
        /// SumAmount and SumNums are independent of the per-dish fields; setting a dish's amount
        /// neither updates them nor raises their notifications.
        /// </summary>
        public virtual string SumAmount
        {
            get => 
                this.sumAmount;
            set
            {
                this.sumAmount = value;
                base.RaisePropertyChanged("SumAmount");
            }
        }

        public virtual string SumNums
        {
            get => 
                this.sumNums;
            set
            {
                this.sumNums = value;
                base.RaisePropertyChanged("SumNums");
            }
        }

        public virtual string TableName
        {
            get => 
                this.tableName;
            set
            {
                this.tableName = value;
                base.RaisePropertyChanged("TableName");
            }
        }

        /// <summary>
        /// Setting TableNo does not touch TableName; the two stay in step only if callers set both.
        /// </summary>
        public virtual string TableNo
        {
            get => 
                this.tableNo;
            set
            {
                this.tableNo = value;
                base.RaisePropertyChanged("TableNo");
            }
        }

        public virtual string TicketTitle
        {
            get => 
                this.ticketTitle;
            set
            {
                this.ticketTitle = value;
                base.RaisePropertyChanged("TicketTitle");
            }
        }

        /// <summary>
        /// The eight UserDefine properties, E1 to E4 and H1 to H4, follow the same
        /// store-then-notify pattern and carry no meaning of their own in this class.
        /// </summary>
        public virtual string UserDefineE1
        {
            get => 
                this.userDefineE1;
            set
            {
                this.userDefineE1 = value;
                base.RaisePropertyChanged("UserDefineE1");
            }
        }

        public virtual string UserDefineE2
        {
            get => 
                this.userDefineE2;
            set
            {
                this.userDefineE2 = value;
                base.RaisePropertyChanged("UserDefineE2");
            }
        }

        public virtual string UserDefineE3
        {
            get => 
                this.userDefineE3;
            set
            {
                this.userDefineE3 = value;
                base.RaisePropertyChanged("UserDefineE3");
            }
        }

        public virtual string UserDefineE4
        {
            get => 
                this.userDefineE4;
            set
            {
                this.userDefineE4 = value;
                base.RaisePropertyChanged("UserDefineE4");
            }
        }

        public virtual string UserDefineH1
        {
            get => 
                this.userDefineH1;
            set
            {
                this.userDefineH1 = value;
                base.RaisePropertyChanged("UserDefineH1");
            }
        }

        public virtual string UserDefineH2
        {
            get => 
                this.userDefineH2;
            set
            {
                this.userDefineH2 = value;
                base.RaisePropertyChanged("UserDefineH2");
            }
        }

        public virtual string UserDefineH3
        {
            get => 
                this.userDefineH3;
            set
            {
                this.userDefineH3 = value;
                base.RaisePropertyChanged("UserDefineH3");
            }
        }

        public virtual string UserDefineH4
        {
            get => 
                this.userDefineH4;
            set
            {
                this.userDefineH4 = value;
                base.RaisePropertyChanged("UserDefineH4");
            }
        }

        /// <summary>
        /// WaiterName, DianCaiYuanName and DianCaiYuanNo are separate fields; nothing here fills
        /// one from another.
        /// </summary>
        public virtual string WaiterName
        {
            get => 
                this.waiterName;
            set
            {
                this.waiterName = value;
                base.RaisePropertyChanged("WaiterName");
            }
        }

        /// <summary>
        /// Any property added after this one needs its own backing field and a matching name string
        /// passed to RaisePropertyChanged.
        /// </summary>
        public virtual string XuHao
        {
            get => 
                this.xuHao;
            set
            {
                this.xuHao = value;
                base.RaisePropertyChanged("XuHao");
            }
        }
    }
}
