using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //打印的会员卡信息
[Serializable]
    public class PrnVipInfo : NotificationObject
    {
        private string _VipCardNo;
public string VipCardNo { get { return _VipCardNo; } set { _VipCardNo = value;RaisePropertyChanged("VipCardNo"); } } 

        private decimal _VipCardYe;
public decimal VipCardYe { get { return _VipCardYe; } set { _VipCardYe = value;RaisePropertyChanged("VipCardYe"); } } 

}
}
