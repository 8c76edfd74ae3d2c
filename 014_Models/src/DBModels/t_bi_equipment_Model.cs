/*
 * Holds a plain equipment row with an id, serial number, balance number, IP address and creation
 * time. Unlike the other models here, it neither derives from NotificationObject nor carries the
 * Serializable attribute. Its setters only store values, so changes raise no notification.
 */
using System;

namespace Models.DBModels
{

    /// <summary>
    /// t_bi_equipment:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
	public class t_bi_equipment_Model
	{
        /// <summary>
        /// id
        /// </summary>		
        private int _id;

        /// <summary>
        /// serialnumber
        /// </summary>		
        private string _serialnumber;

        /// <summary>
        /// balanceno
        /// </summary>		
        private string _balanceno;

        /// <summary>
        /// ipaddress
        /// </summary>		
        private string _ipaddress;

        /// <summary>
        /// createtime
        /// </summary>		
        private DateTime _createtime;

        /// <summary>
        /// id
        /// </summary>
        public int id
        {
            // The value is stored with no range check, so 0 or negative ids are kept as given.
            set
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// serialnumber
        /// </summary>
        public string serialnumber
        {
            set
            {
                _serialnumber = value;
            }
            get
            {
                return _serialnumber;
            }
        }

        /// <summary>
        /// balanceno
        /// </summary>
        public string balanceno
        {
            set
            {
                _balanceno = value;
            }
            get
            {
                return _balanceno;
            }
        }

        /// <summary>
        /// ipaddress
        /// </summary>
        public string ipaddress
        {
            // The IP address is kept as an unparsed string, so both malformed text and null are
            // accepted.
            set
            {
                _ipaddress = value;
            }
            get
            {
                return _ipaddress;
            }
        }

        /// <summary>
        /// createtime
        /// </summary>
        public DateTime createtime
        {
            // createtime is not filled in automatically: it reads DateTime.MinValue until a caller
            // sets it.
            set
            {
                _createtime = value;
            }
            get
            {
                return _createtime;
            }
        }

	}
}
