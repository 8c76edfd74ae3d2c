/*
 * Holds one rule record, made of the keys id, spid, sid and rbillid, two decimal amounts and the
 * integer isort, as plain properties. Although the class derives from NotificationObject, none of
 * its setters raise change notifications, so bound views do not refresh on assignment.
 */
using System;

namespace Models.DBModels {
    [Serializable]
    public class t_mp_pt_rules_Model:NotificationObject {
        private int id0 = 0;
        public int id {
            get { return id0; }
            set { id0=value; }
        }
        private int spid0 = 0;
        public int spid {
            get { return spid0; }
            set { spid0=value; }
        }

        private int sid0 = 0;
        public int sid {
            get { return sid0; }
            set { sid0=value; }
        }

        /// <summary>
        /// Starts as null, while the two decimal amounts start at 0.
        /// </summary>
        private string rbillid0;
        public string rbillid {
            get { return rbillid0; }
            set { rbillid0=value; }
        }

        private Decimal fullamt0 = 0;
        public Decimal fullamt {
            get { return fullamt0; }
            set { fullamt0=value; }
        }

        private Decimal reducedamt0 = 0;
        public Decimal reducedamt {
            get { return reducedamt0; }
            set { reducedamt0=value; }
        }

        private int isort0 = 0;
        public int isort {
            get { return isort0; }
            set { isort0=value; }
        }

    }
} //  t_mp_pt_rules_Model
