using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_mp_pt_item
[Serializable]
    public class t_mp_pt_item_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _isort;
public int isort { get { return _isort; } set { _isort = value;RaisePropertyChanged("isort"); } } 

        private int _status;
public int status { get { return _status; } set { _status = value;RaisePropertyChanged("status"); } } 

        private int _protype;
public int protype { get { return _protype; } set { _protype = value;RaisePropertyChanged("protype"); } } 

        private string _productid;
public string productid { get { return _productid; } set { _productid = value;RaisePropertyChanged("productid"); } } 

        private string _productcode;
public string productcode { get { return _productcode; } set { _productcode = value;RaisePropertyChanged("productcode"); } } 

        private string _productname;
public string productname { get { return _productname; } set { _productname = value;RaisePropertyChanged("productname"); } } 

        private string _memo;
public string memo { get { return _memo; } set { _memo = value;RaisePropertyChanged("memo"); } } 

        private string _operid;
public string operid { get { return _operid; } set { _operid = value;RaisePropertyChanged("operid"); } } 

        private string _opername;
public string opername { get { return _opername; } set { _opername = value;RaisePropertyChanged("opername"); } } 

        private DateTime _createtime;
public DateTime createtime { get { return _createtime; } set { _createtime = value;RaisePropertyChanged("createtime"); } } 

        private DateTime _updatetime;
public DateTime updatetime { get { return _updatetime; } set { _updatetime = value;RaisePropertyChanged("updatetime"); } } 

}
}
