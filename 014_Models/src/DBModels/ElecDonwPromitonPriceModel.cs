using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //下发电子秤的促销价
[Serializable]
    public class ElecDonwPromitonPriceModel : NotificationObject
    {
        private decimal _promPrice;
public decimal promPrice { get { return _promPrice; } set { _promPrice = value;RaisePropertyChanged("promPrice"); } } 

        private DateTime? _promBeginTime;
public DateTime? promBeginTime { get { return _promBeginTime; } set { _promBeginTime = value;RaisePropertyChanged("promBeginTime"); } } 

        private DateTime? _PromEndTime;
public DateTime? PromEndTime { get { return _PromEndTime; } set { _PromEndTime = value;RaisePropertyChanged("PromEndTime"); } } 

}
}
