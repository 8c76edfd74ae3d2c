using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //t_label_column
[Serializable]
    public class t_label_column_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _IsDisplay;
public int IsDisplay { get { return _IsDisplay; } set { _IsDisplay = value;RaisePropertyChanged("IsDisplay"); } } 

        private string _Column;
public string Column { get { return _Column; } set { _Column = value;RaisePropertyChanged("Column"); } } 

}
}
