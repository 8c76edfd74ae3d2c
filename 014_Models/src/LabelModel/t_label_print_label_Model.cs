using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //t_label_print_label
[Serializable]
    public class t_label_print_label_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _appupdateflag;
public int appupdateflag { get { return _appupdateflag; } set { _appupdateflag = value;RaisePropertyChanged("appupdateflag"); } } 

        private int _status;
public int status { get { return _status; } set { _status = value;RaisePropertyChanged("status"); } } 

        private int _IsUpload;
public int IsUpload { get { return _IsUpload; } set { _IsUpload = value;RaisePropertyChanged("IsUpload"); } } 

        private int _isshare;
public int isshare { get { return _isshare; } set { _isshare = value;RaisePropertyChanged("isshare"); } } 

        private long _LabelId;
public long LabelId { get { return _LabelId; } set { _LabelId = value;RaisePropertyChanged("LabelId"); } } 

        private string _LabelName;
public string LabelName { get { return _LabelName; } set { _LabelName = value;RaisePropertyChanged("LabelName"); } } 

        private string _Content;
public string Content { get { return _Content; } set { _Content = value;RaisePropertyChanged("Content"); } } 

        private string _CreatorId;
public string CreatorId { get { return _CreatorId; } set { _CreatorId = value;RaisePropertyChanged("CreatorId"); } } 

        private string _CreatorName;
public string CreatorName { get { return _CreatorName; } set { _CreatorName = value;RaisePropertyChanged("CreatorName"); } } 

        private string _UpdatorId;
public string UpdatorId { get { return _UpdatorId; } set { _UpdatorId = value;RaisePropertyChanged("UpdatorId"); } } 

        private string _UpdatorName;
public string UpdatorName { get { return _UpdatorName; } set { _UpdatorName = value;RaisePropertyChanged("UpdatorName"); } } 

        private DateTime _CreateTime;
public DateTime CreateTime { get { return _CreateTime; } set { _CreateTime = value;RaisePropertyChanged("CreateTime"); } } 

        private DateTime _UpdateTime;
public DateTime UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value;RaisePropertyChanged("UpdateTime"); } } 

}
}
