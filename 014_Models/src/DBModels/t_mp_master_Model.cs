using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_mp_master
[Serializable]
    public class t_mp_master_Model : NotificationObject
    {
        private string _billno;
public string billno { get { return _billno; } set { _billno = value;RaisePropertyChanged("billno"); } } 

        private string _createname;
public string createname { get { return _createname; } set { _createname = value;RaisePropertyChanged("createname"); } } 

        private string _supname;
public string supname { get { return _supname; } set { _supname = value;RaisePropertyChanged("supname"); } } 

        private DateTime _createtime;
public DateTime createtime { get { return _createtime; } set { _createtime = value;RaisePropertyChanged("createtime"); } } 

}
}
