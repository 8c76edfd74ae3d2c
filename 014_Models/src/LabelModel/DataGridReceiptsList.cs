using System;
using System.Collections.Generic;

namespace Models.LabelModel
{
    //标签打印的单据行
[Serializable]
    public class DataGridReceiptsList : NotificationObject
    {
        private string _signname;
public string signname { get { return _signname; } set { _signname = value;RaisePropertyChanged("signname"); } } 

        private string _supname;
public string supname { get { return _supname; } set { _supname = value;RaisePropertyChanged("supname"); } } 

        private string _billno;
public string billno { get { return _billno; } set { _billno = value;RaisePropertyChanged("billno"); } } 

        private DateTime _signtime;
public DateTime signtime { get { return _signtime; } set { _signtime = value;RaisePropertyChanged("signtime"); } } 

        private decimal _billamt;
public decimal billamt { get { return _billamt; } set { _billamt = value;RaisePropertyChanged("billamt"); } } 

}
}
