/*
 * Holds print settings for four report kinds, CDD, JZD, KTD and BQD, each with a report name, a
 * page width and a port type. Every property is backed by a private field that starts with a fixed
 * default, so a new object already has a full set: the report names, "76" for each page width and
 * "Com1" for each port type. Each setter stores the value first and then calls
 * RaisePropertyChanged from the NotificationObject base with the property's own name.
 */
using System;

namespace Models.PrintModels
{
    [Serializable]
    public class DishPrinterParam : NotificationObject
    {
        private string cddRepName = "CDDReport";

        /// <summary>
        /// Every property here is virtual, so a derived class can override it; an override that
        /// does not call the base setter also skips the change notification.
        /// </summary>
        public virtual string CDDRepName
        {
            get
            {
                return this.cddRepName;
            }
            set
            {
                this.cddRepName = value;
                // The string passed here must stay equal to the property name, so renaming the
                // property means changing this literal too.
                RaisePropertyChanged("CDDRepName");
            }
        }

        private string jzdRepName = "JZDReport";

        public virtual string JZDRepName
        {
            get
            {
                return this.jzdRepName;
            }
            set
            {
                this.jzdRepName = value;
                RaisePropertyChanged("JZDRepName");
            }
        }

        private string ktdRepName = "KTDReport";

        public virtual string KTDRepName
        {
            get
            {
                return this.ktdRepName;
            }
            set
            {
                this.ktdRepName = value;
                RaisePropertyChanged("KTDRepName");
            }
        }

        private string bqdRepName = "BQDReport";

        public virtual string BQDRepName
        {
            get
            {
                return this.bqdRepName;
            }
            set
            {
                this.bqdRepName = value;
                RaisePropertyChanged("BQDRepName");
            }
        }

        /// <summary>
        /// Page widths are kept as text, so "76" has to be parsed by whoever uses it; no setter
        /// checks that a value is numeric or positive.
        /// </summary>
        private string jzdPageWidth = "76";

        public virtual string JZDPageWidth
        {
            get
            {
                return this.jzdPageWidth;
            }
            set
            {
                this.jzdPageWidth = value;
                RaisePropertyChanged("JZDPageWidth");
            }
        }

        private string bqdPageWidth = "76";

        public virtual string BQDPageWidth
        {
            get
            {
                return this.bqdPageWidth;
            }
            set
            {
                this.bqdPageWidth = value;
                RaisePropertyChanged("BQDPageWidth");
            }
        }

        private string cddPageWidth = "76";

        public virtual string CDDPageWidth
        {
            get
            {
                return this.cddPageWidth;
            }
            set
            {
                this.cddPageWidth = value;
                RaisePropertyChanged("CDDPageWidth");
            }
        }

        private string ktdPageWidth = "76";

        public virtual string KTDPageWidth
        {
            get
            {
                return this.ktdPageWidth;
            }
            set
            {
                this.ktdPageWidth = value;
                RaisePropertyChanged("KTDPageWidth");
            }
        }

        /// <summary>
        /// All four port types start as the same text "Com1", and no setter checks the value
        /// against any list of ports.
        /// </summary>
        private string jzdRepPortType = "Com1";

        public virtual string JZDRepPortType
        {
            get
            {
                return this.jzdRepPortType;
            }
            set
            {
                this.jzdRepPortType = value;
                // No old-versus-new comparison is made, so assigning the current value still
                // raises the notification.
                RaisePropertyChanged("JZDRepPortType");
            }
        }

        private string bqdRepPortType = "Com1";

        public virtual string BQDRepPortType
        {
            get
            {
                return this.bqdRepPortType;
            }
            set
            {
                this.bqdRepPortType = value;
                RaisePropertyChanged("BQDRepPortType");
            }
        }

        private string cddRepPortType = "Com1";

        public virtual string CDDRepPortType
        {
            get
            {
                return this.cddRepPortType;
            }
            set
            {
                this.cddRepPortType = value;
                RaisePropertyChanged("CDDRepPortType");
            }
        }

        private string ktdRepPortType = "Com1";

        public virtual string KTDRepPortType
        {
            get
            {
                return this.ktdRepPortType;
            }
            set
            {
                this.ktdRepPortType = value;
                RaisePropertyChanged("KTDRepPortType");
            }
        }
    }
}
