using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //t_label_print_label_printer
[Serializable]
    public class t_label_print_label_printer_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private long _LabelId;
public long LabelId { get { return _LabelId; } set { _LabelId = value;RaisePropertyChanged("LabelId"); } } 

        private string _Printer;
public string Printer { get { return _Printer; } set { _Printer = value;RaisePropertyChanged("Printer"); } } 

}
}
