using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //t_label_product_group
[Serializable]
    public class t_label_product_group_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _datatype;
public int datatype { get { return _datatype; } set { _datatype = value;RaisePropertyChanged("datatype"); } } 

        private int _subtype;
public int subtype { get { return _subtype; } set { _subtype = value;RaisePropertyChanged("subtype"); } } 

        private int _isort;
public int isort { get { return _isort; } set { _isort = value;RaisePropertyChanged("isort"); } } 

        private int _status;
public int status { get { return _status; } set { _status = value;RaisePropertyChanged("status"); } } 

        private string _groupid;
public string groupid { get { return _groupid; } set { _groupid = value;RaisePropertyChanged("groupid"); } } 

        private string _groupname;
public string groupname { get { return _groupname; } set { _groupname = value;RaisePropertyChanged("groupname"); } } 

        private string _operid;
public string operid { get { return _operid; } set { _operid = value;RaisePropertyChanged("operid"); } } 

        private string _opername;
public string opername { get { return _opername; } set { _opername = value;RaisePropertyChanged("opername"); } } 

        private DateTime _starttime;
public DateTime starttime { get { return _starttime; } set { _starttime = value;RaisePropertyChanged("starttime"); } } 

        private DateTime _endtime;
public DateTime endtime { get { return _endtime; } set { _endtime = value;RaisePropertyChanged("endtime"); } } 

        private DateTime _createtime;
public DateTime createtime { get { return _createtime; } set { _createtime = value;RaisePropertyChanged("createtime"); } } 

        private DateTime _updatetime;
public DateTime updatetime { get { return _updatetime; } set { _updatetime = value;RaisePropertyChanged("updatetime"); } } 

}
}
