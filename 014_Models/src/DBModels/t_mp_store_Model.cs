/*
 * Holds one store record as a bindable object. Each setter stores the value and then calls
 * RaisePropertyChanged with the property's own name, so bound views refresh after every
 * assignment.
 */
using System;

namespace Models.DBModels {
    [Serializable]
    public class t_mp_store_Model:NotificationObject {
        private int id0 = 0;
        public int id {
            get { return id0; }
            set {
                id0=value;
                RaisePropertyChanged("id");
            }
        }
        private int sid0 = 0;
        public int sid {
            get { return sid0; }
            set {
                sid0=value;
                RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// sbillid and billflag start as null rather than empty strings, so readers see null until
        /// they are assigned. The integer fields id, sid and setflag start at 0.
        /// </summary>
        private string sbillid0;
        public string sbillid {
            get { return sbillid0; }
            set {
                sbillid0=value;
                RaisePropertyChanged("sbillid");
            }
        }

        private int setflag0 = 0;
        public int setflag {
            get { return setflag0; }
            set {
                setflag0=value;
                RaisePropertyChanged("setflag");
            }
        }

        private string billflag0;
        public string billflag {
            get { return billflag0; }
            set {
                billflag0=value;
                RaisePropertyChanged("billflag");
            }
        }

    }
} //  t_mp_store_Model
