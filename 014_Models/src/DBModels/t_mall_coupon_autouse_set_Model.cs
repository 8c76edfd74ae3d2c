/*
 * Holds one serializable record of six integer values and one timestamp, with no logic of its own.
 * Each property only reads or writes its private backing field, so the values a caller assigns are
 * exactly what comes back, with no validation, conversion or change notification.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Runtime serialization of this type copies the private backing fields below directly, not the
    /// properties.
    /// </summary>
    [Serializable]
    public class t_mall_coupon_autouse_set_Model
    {
        private int spidField;

        private int sidField;

        private int conditionField;

        private int ruleField;

        private int isortField;

        private int statusField;

        /// <summary>
        /// If never assigned, this holds DateTime.MinValue, because DateTime is a value type with
        /// no null.
        /// </summary>
        private System.DateTime opertimeField;

        public int spid
        {
            get
            {
                return this.spidField;
            }
            set
            {
                this.spidField = value;
            }
        }

        public int sid
        {
            get
            {
                return this.sidField;
            }
            set
            {
                this.sidField = value;
            }
        }

        public int condition
        {
            get
            {
                return this.conditionField;
            }
            set
            {
                this.conditionField = value;
            }
        }

        public int rule
        {
            get
            {
                return this.ruleField;
            }
            set
            {
                this.ruleField = value;
            }
        }

        public int isort
        {
            get
            {
                return this.isortField;
            }
            set
            {
                this.isortField = value;
            }
        }

        public int status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public System.DateTime opertime
        {
            get
            {
                return this.opertimeField;
            }
            set
            {
                this.opertimeField = value;
            }
        }
    }
}
