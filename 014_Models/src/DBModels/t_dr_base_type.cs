/*
 * Serializable one-property model: the name setter stores the value, then calls
 * RaisePropertyChanged with the literal property name.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_dr_base_type : NotificationObject
    {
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
    }
}
