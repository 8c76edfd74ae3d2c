/*
 * Holds one printable record as a flat set of string properties. Each property is backed by a
 * private field that starts as "" and passes its name to the inherited RaisePropertyChanged when
 * set. No property computes, parses or validates, so numbers and prices are kept as whatever text
 * the caller assigns, and any formatting has to happen before assignment.
 */
using System;


namespace Models.PrintModels
{
    [Serializable]
    public class PrnBQDItem : NotificationObject
    {
        /// <summary>
        /// A new item returns "" rather than null for every property, but no setter guards against
        /// null, so an assigned null is stored and returned as it is.
        /// </summary>
        private string _TicketTitle = "";
        public virtual string TicketTitle 
        {
            get { return _TicketTitle; }
            set
            {
                // The field is written before the notification, so a handler that reads
                // TicketTitle during it already sees the new text.
                _TicketTitle = value;
                // There is no equality check, so assigning the same text again still notifies. The
                // literal must be renamed along with the property, or listeners that watch this
                // name stop updating.
                RaisePropertyChanged("TicketTitle");
            }
        }

        private string _TableNo = "";
        public virtual string TableNo 
        {
            get { return _TableNo; }
            set
            {
                _TableNo = value;
                RaisePropertyChanged("TableNo");
            }
        }

        private string _TableName = "";
        public virtual string TableName 
        {
            get { return _TableName; }
            set
            {
                _TableName = value;
                RaisePropertyChanged("TableName");
            }
        }

        private string _DishName = "";
        public virtual string DishName 
        {
            get { return _DishName; }
            set
            {
                _DishName = value;
                RaisePropertyChanged("DishName");
            }
        }

        /// <summary>
        /// The quantity stays text, so "2" and "1.5" pass through untouched and nothing checks that
        /// it is numeric.
        /// </summary>
        private string _DishNums = "";
        public virtual string DishNums 
        {
            get { return _DishNums; }
            set
            {
                _DishNums = value;
                RaisePropertyChanged("DishNums");
            }
        }

        private string _DishUnit = "";
        public virtual string DishUnit 
        {
            get { return _DishUnit; }
            set
            {
                _DishUnit = value;
                RaisePropertyChanged("DishUnit");
            }
        }

        private string _DishPrice = "";
        public virtual string DishPrice 
        {
            get { return _DishPrice; }
            set
            {
                _DishPrice = value;
                RaisePropertyChanged("DishPrice");
            }
        }

        /// <summary>
        /// Amount is not derived from DishNums and DishPrice. A caller that changes either of those
        /// must also assign Amount, or the old amount remains.
        /// </summary>
        private string _Amount = "";
        public virtual string Amount 
        {
            get { return _Amount; }
            set
            {
                _Amount = value;
                RaisePropertyChanged("Amount");
            }
        }

        private string _DishMemo = "";
        public virtual string DishMemo 
        {
            get { return _DishMemo; }
            set
            {
                _DishMemo = value;
                RaisePropertyChanged("DishMemo");
            }
        }

        private string _BillNo = "";
        public virtual string BillNo 
        {
            get { return _BillNo; }
            set
            {
                _BillNo = value;
                RaisePropertyChanged("BillNo");
            }
        }

        private string _BillLabelMemo = "";
        public virtual string BillLabelMemo 
        {
            get { return _BillLabelMemo; }
            set
            {
                _BillLabelMemo = value;
                RaisePropertyChanged("BillLabelMemo");
            }
        }

        private string _KaiTaiSJ = "";
        public virtual string KaiTaiSJ
        {
            get { return _KaiTaiSJ; }
            set
            {
                _KaiTaiSJ = value;
                RaisePropertyChanged("KaiTaiSJ");
            }
        }

        /// <summary>
        /// UserDefineH1 to UserDefineH6 behave identically and carry no meaning here; what each
        /// holds is decided by the code that fills it.
        /// </summary>
        private string _UserDefineH1 = "";
        public virtual string UserDefineH1 
        {
            get { return _UserDefineH1; }
            set
            {
                _UserDefineH1 = value;
                RaisePropertyChanged("UserDefineH1");
            }
        }

        private string _UserDefineH2 = "";
        public virtual string UserDefineH2 
        {
            get { return _UserDefineH2; }
            set
            {
                _UserDefineH2 = value;
                RaisePropertyChanged("UserDefineH2");
            }
        }

        private string _UserDefineH3 = "";
        public virtual string UserDefineH3 
        {
            get { return _UserDefineH3; }
            set
            {
                _UserDefineH3 = value;
                RaisePropertyChanged("UserDefineH3");
            }
        }

        private string _UserDefineH4 = "";
        public virtual string UserDefineH4 
        {
            get { return _UserDefineH4; }
            set
            {
                _UserDefineH4 = value;
                RaisePropertyChanged("UserDefineH4");
            }
        }

        private string _UserDefineH5 = "";
        public virtual string UserDefineH5 
        {
            get { return _UserDefineH5; }
            set
            {
                _UserDefineH5 = value;
                RaisePropertyChanged("UserDefineH5");
            }
        }

        private string _UserDefineH6 = "";
        public virtual string UserDefineH6 
        {
            get { return _UserDefineH6; }
            set
            {
                _UserDefineH6 = value;
                RaisePropertyChanged("UserDefineH6");
            }
        }

        /// <summary>
        /// Because this is a string, text the caller supplies, such as "0007", is kept exactly
        /// rather than reduced to 7.
        /// </summary>
        private string _TicketSerialNo = "";
        public virtual string TicketSerialNo 
        {
            get { return _TicketSerialNo; }
            set
            {
                _TicketSerialNo = value;
                RaisePropertyChanged("TicketSerialNo");
            }
        }
    }
}
