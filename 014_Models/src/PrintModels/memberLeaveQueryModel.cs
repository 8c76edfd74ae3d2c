/*
 * Holds one row of query results: a sequence number, an operation type with a derived text label,
 * a bill number, store name, quantity, operator name, creation time, color, size and remark. The
 * public properties have all-lowercase names that differ from their backing fields. Each setter
 * stores the value and then calls base.RaisePropertyChanged with the property name string, so that
 * string, not the field name, is what listeners receive. Only opertypeText computes its value; the
 * rest return their fields as stored.
 */
using System;
namespace Models.PrintModels
{
    public class memberLeaveQueryModel : NotificationObject
    {
        /// <summary>
        /// Backing fields use different casing from the properties below, for example quantity
        /// backs qty and remarkText backs remark.
        /// </summary>
        private int seqNo;
        private string operType;
        private string operTypeText;
        private string operBillNo;
        private string storeName;
        private decimal quantity;
        private string operName;
        private DateTime createTime;
        private string colorName;
        private string sizeName;
        private string remarkText;

        public int seqno
        {
            get
            {
                return this.seqNo;
            }
            set
            {
                this.seqNo = value;
                base.RaisePropertyChanged("seqno");
            }
        }

        public string opertype
        {
            get
            {
                return this.operType;
            }
            set
            {
                this.operType = value;
                base.RaisePropertyChanged("opertype");
            }
        }

        public string opertypeText
        {
            get
            {
                // The label is chosen by an exact string comparison: opertype "20" gives the first
                // label, while any other value, such as "21", an empty string or null, gives the
                // second.
                if (this.operType == "20")
                {
                    return "挂账";
                }
                return "消费";
            }
            set
            {
                this.operTypeText = value;
                base.RaisePropertyChanged("opertypeText");
            }
        }

        public string operbillno
        {
            get
            {
                return this.operBillNo;
            }
            set
            {
                this.operBillNo = value;
                base.RaisePropertyChanged("operbillno");
            }
        }

        public string storename
        {
            get
            {
                return this.storeName;
            }
            set
            {
                this.storeName = value;
                base.RaisePropertyChanged("storename");
            }
        }

        /// <summary>
        /// Quantity is decimal, so a fractional value such as 1.5 is kept exactly rather than
        /// rounded to a whole number.
        /// </summary>
        public decimal qty
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
                base.RaisePropertyChanged("qty");
                base.RaisePropertyChanged("qty");
            }
        }

        public string opername
        {
            get
            {
                return this.operName;
            }
            set
            {
                this.operName = value;
                base.RaisePropertyChanged("opername");
            }
        }

        /// <summary>
        /// DateTime is a value type, so createtime holds DateTime.MinValue until set and is never
        /// null.
        /// </summary>
        public DateTime createtime
        {
            get
            {
                return this.createTime;
            }
            set
            {
                this.createTime = value;
                base.RaisePropertyChanged("createtime");
            }
        }

        public string colorname
        {
            get
            {
                return this.colorName;
            }
            set
            {
                this.colorName = value;
                base.RaisePropertyChanged("colorname");
            }
        }

        public string sizename
        {
            get
            {
                return this.sizeName;
            }
            set
            {
                this.sizeName = value;
                base.RaisePropertyChanged("sizename");
            }
        }

        public string remark
        {
            get
            {
                return this.remarkText;
            }
            set
            {
                this.remarkText = value;
                base.RaisePropertyChanged("remark");
            }
        }
    }
}
