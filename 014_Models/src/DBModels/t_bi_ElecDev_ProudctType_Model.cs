using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_bi_ElecDev_ProudctType
[Serializable]
    public class t_bi_ElecDev_ProudctType_Model : NotificationObject
    {
        private int _Id;
public int Id { get { return _Id; } set { _Id = value;RaisePropertyChanged("Id"); } } 

        private int _typelevel;
public int typelevel { get { return _typelevel; } set { _typelevel = value;RaisePropertyChanged("typelevel"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private string _weigher_no;
public string weigher_no { get { return _weigher_no; } set { _weigher_no = value;RaisePropertyChanged("weigher_no"); } } 

        private string _weigher_name;
public string weigher_name { get { return _weigher_name; } set { _weigher_name = value;RaisePropertyChanged("weigher_name"); } } 

        private string _ipaddress;
public string ipaddress { get { return _ipaddress; } set { _ipaddress = value;RaisePropertyChanged("ipaddress"); } } 

        private string _port;
public string port { get { return _port; } set { _port = value;RaisePropertyChanged("port"); } } 

        private string _des;
public string des { get { return _des; } set { _des = value;RaisePropertyChanged("des"); } } 

        private string _model;
public string model { get { return _model; } set { _model = value;RaisePropertyChanged("model"); } } 

        private string _subtype;
public string subtype { get { return _subtype; } set { _subtype = value;RaisePropertyChanged("subtype"); } } 

        private string _part;
public string part { get { return _part; } set { _part = value;RaisePropertyChanged("part"); } } 

        private string _groupno;
public string groupno { get { return _groupno; } set { _groupno = value;RaisePropertyChanged("groupno"); } } 

        private string _logpath;
public string logpath { get { return _logpath; } set { _logpath = value;RaisePropertyChanged("logpath"); } } 

        private string _producttypeid;
public string producttypeid { get { return _producttypeid; } set { _producttypeid = value;RaisePropertyChanged("producttypeid"); } } 

        private string _producttypename;
public string producttypename { get { return _producttypename; } set { _producttypename = value;RaisePropertyChanged("producttypename"); } } 

        private string _subelecformat;
public string subelecformat { get { return _subelecformat; } set { _subelecformat = value;RaisePropertyChanged("subelecformat"); } } 

        private string _elecsignname;
public string elecsignname { get { return _elecsignname; } set { _elecsignname = value;RaisePropertyChanged("elecsignname"); } } 

        private string _shopname;
public string shopname { get { return _shopname; } set { _shopname = value;RaisePropertyChanged("shopname"); } } 

        private string _transremark;
public string transremark { get { return _transremark; } set { _transremark = value;RaisePropertyChanged("transremark"); } } 

        private bool _downhotkey;
public bool downhotkey { get { return _downhotkey; } set { _downhotkey = value;RaisePropertyChanged("downhotkey"); } } 

        private bool _autodownload;
public bool autodownload { get { return _autodownload; } set { _autodownload = value;RaisePropertyChanged("autodownload"); } } 

}
}
