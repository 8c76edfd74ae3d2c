/*
 * Holds label values entirely as strings, including price, price1, price2 and stock. Each value
 * starts empty and raises a change notification named after its property on every assignment.
 * Because nothing is numeric, any text is accepted, and converting or formatting values is left to
 * the code that reads or writes them. Every member is virtual, so a subclass can override it.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable makes the runtime serializer write the private backing fields, so their names
    /// are part of the serialized shape.
    /// </summary>
    [Serializable]
    public class YiJieTongLabelDetailInfo : NotificationObject
    {
        private string _bar_code = "";
        public virtual string bar_code
        {
            get
            {
                return this._bar_code;
            }
            set
            {
                this._bar_code = value;
                base.RaisePropertyChanged("bar_code");
            }
        }

        private string _name = "";
        public virtual string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                base.RaisePropertyChanged("name");
            }
        }

        private string _sku = "";
        public virtual string sku
        {
            get
            {
                return this._sku;
            }
            set
            {
                this._sku = value;
                base.RaisePropertyChanged("sku");
            }
        }

        /// <summary>
        /// price is text, so a value such as 12.50 is stored exactly as typed, and an empty string
        /// means no price was assigned, not a price of zero.
        /// </summary>
        private string _price = "";
        public virtual string price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
                base.RaisePropertyChanged("price");
            }
        }

        /// <summary>
        /// price1 and price2 sit beside price under the same rules, and nothing here relates the
        /// three values to each other.
        /// </summary>
        private string _price1 = "";
        public virtual string price1
        {
            get
            {
                return this._price1;
            }
            set
            {
                this._price1 = value;
                base.RaisePropertyChanged("price1");
            }
        }

        private string _price2 = "";
        public virtual string price2
        {
            get
            {
                return this._price2;
            }
            set
            {
                this._price2 = value;
                base.RaisePropertyChanged("price2");
            }
        }

        /// <summary>
        /// start and end are free-form strings, with no check that start comes before end.
        /// </summary>
        private string _start = "";
        public virtual string start
        {
            get
            {
                return this._start;
            }
            set
            {
                this._start = value;
                base.RaisePropertyChanged("start");
            }
        }

        private string _end = "";
        public virtual string end
        {
            get
            {
                return this._end;
            }
            set
            {
                this._end = value;
                base.RaisePropertyChanged("end");
            }
        }

        private string _unit = "";
        public virtual string unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                this._unit = value;
                base.RaisePropertyChanged("unit");
            }
        }

        /// <summary>
        /// stock is a string, so empty text or non-digit text is stored without complaint.
        /// </summary>
        private string _stock = "";
        public virtual string stock
        {
            get
            {
                return this._stock;
            }
            set
            {
                this._stock = value;
                base.RaisePropertyChanged("stock");
            }
        }

    }
}
