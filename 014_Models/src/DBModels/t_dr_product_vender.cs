/*
 * Serializable model with six notifying properties: one int and five strings. Each setter stores
 * the value, then calls RaisePropertyChanged with the property name spelled out as a literal, with
 * no equality check or validation.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_dr_product_vender : NotificationObject
    {
        /// <summary>
        /// Defaults to 0 until assigned; nothing here generates or checks it.
        /// </summary>
        int _id = default(int);
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// Like every string here, starts as null rather than empty.
        /// </summary>
        string _address = default(string);
        public string address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("address");
            }
        }
        /// <summary>
        /// Held as a string, so leading zeros and symbols survive; no format is enforced.
        /// </summary>
        string _phone = default(string);
        public string phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged("phone");
            }
        }
        string _name = default(string);
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }
        string _remark = default(string);
        public string remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("remark");
            }
        }
        string _linkman = default(string);
        public string linkman
        {
            get { return _linkman; }
            set
            {
                _linkman = value;
                RaisePropertyChanged("linkman");
            }
        }
    }
}
