/*
 * Describes one hardware device entry: an integer ID, a name, a receipt length, command strings
 * (CutpageCmd, ElcCmd, StartCmd, EndCmd), a DevType, and lists for Ports, OpenCashierBoxCmd, Baud
 * and ExpFormat. Each property follows one pattern: a private field, a getter that returns it, and
 * a setter that assigns it and then calls RaisePropertyChanged with the property's name. No field
 * has an initializer, so a new instance holds 0 for ID and null for every string and list until
 * they are set.
 */
using System;
using System.Collections.Generic;

namespace Models.PrintModels
{
    [Serializable]
    public class hardWareInfo : NotificationObject
    {
        private int id;

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
                RaisePropertyChanged("ID");
            }
        }

        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// ReceiptLength is text rather than a number, so callers must parse it; the setter checks
        /// no range or format.
        /// </summary>
        private string receiptLength;

        public string ReceiptLength
        {
            get
            {
                return this.receiptLength;
            }
            set
            {
                this.receiptLength = value;
                RaisePropertyChanged("ReceiptLength");
            }
        }

        /// <summary>
        /// The list getters hand out the list itself, so adding or removing items through them
        /// changes this object without any notification; only assigning a new list calls
        /// RaisePropertyChanged.
        /// </summary>
        private List<string> ports;

        public List<string> Ports
        {
            get
            {
                return this.ports;
            }
            set
            {
                this.ports = value;
                RaisePropertyChanged("Ports");
            }
        }

        private string cutpageCmd;

        public string CutpageCmd
        {
            get
            {
                return this.cutpageCmd;
            }
            set
            {
                this.cutpageCmd = value;
                RaisePropertyChanged("CutpageCmd");
            }
        }

        private List<string> openCashierBoxCmd;

        public List<string> OpenCashierBoxCmd
        {
            get
            {
                return this.openCashierBoxCmd;
            }
            set
            {
                this.openCashierBoxCmd = value;
                RaisePropertyChanged("OpenCashierBoxCmd");
            }
        }

        private string elcCmd;

        public string ElcCmd
        {
            get
            {
                return this.elcCmd;
            }
            set
            {
                this.elcCmd = value;
                RaisePropertyChanged("ElcCmd");
            }
        }

        private string startCmd;

        public string StartCmd
        {
            get
            {
                return this.startCmd;
            }
            set
            {
                this.startCmd = value;
                RaisePropertyChanged("StartCmd");
            }
        }

        private string endCmd;

        public string EndCmd
        {
            get
            {
                return this.endCmd;
            }
            set
            {
                this.endCmd = value;
                RaisePropertyChanged("EndCmd");
            }
        }

        /// <summary>
        /// Baud values are strings, so a caller needing a number has to convert each one, and must
        /// handle a null list since nothing creates one by default.
        /// </summary>
        private List<string> baud;

        public List<string> Baud
        {
            get
            {
                return this.baud;
            }
            set
            {
                this.baud = value;
                RaisePropertyChanged("Baud");
            }
        }

        private string devType;

        public string DevType
        {
            get
            {
                return this.devType;
            }
            set
            {
                this.devType = value;
                RaisePropertyChanged("DevType");
            }
        }

        private List<string> expFormat;

        public List<string> ExpFormat
        {
            get
            {
                return this.expFormat;
            }
            set
            {
                this.expFormat = value;
                RaisePropertyChanged("ExpFormat");
            }
        }
    }
}
