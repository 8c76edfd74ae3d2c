using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //付款方式（收银时选用，带本次付款信息）
[Serializable]
    public class PaywayinfoModel : t_payway_info_Model
    {
        private bool _IsSelected;
public bool IsSelected { get { return _IsSelected; } set { _IsSelected = value;RaisePropertyChanged("IsSelected"); } } 

        private decimal _payamt;
public decimal payamt { get { return _payamt; } set { _payamt = value;RaisePropertyChanged("payamt"); } } 

        private decimal _rramt;
public decimal rramt { get { return _rramt; } set { _rramt = value;RaisePropertyChanged("rramt"); } } 

        private decimal _faceamt;
public decimal faceamt { get { return _faceamt; } set { _faceamt = value;RaisePropertyChanged("faceamt"); } } 

        private decimal _favpayamt;
public decimal favpayamt { get { return _favpayamt; } set { _favpayamt = value;RaisePropertyChanged("favpayamt"); } } 

        private decimal _favcardnotpay;
public decimal favcardnotpay { get { return _favcardnotpay; } set { _favcardnotpay = value;RaisePropertyChanged("favcardnotpay"); } } 

        private decimal _vipnowmoney;
public decimal vipnowmoney { get { return _vipnowmoney; } set { _vipnowmoney = value;RaisePropertyChanged("vipnowmoney"); } } 

        private string _favid;
public string favid { get { return _favid; } set { _favid = value;RaisePropertyChanged("favid"); } } 

        private string _vipid;
public string vipid { get { return _vipid; } set { _vipid = value;RaisePropertyChanged("vipid"); } } 

        private string _vipname;
public string vipname { get { return _vipname; } set { _vipname = value;RaisePropertyChanged("vipname"); } } 

        private string _vipno;
public string vipno { get { return _vipno; } set { _vipno = value;RaisePropertyChanged("vipno"); } } 

        private string _viptypeid;
public string viptypeid { get { return _viptypeid; } set { _viptypeid = value;RaisePropertyChanged("viptypeid"); } } 

        private string _voucher;
public string voucher { get { return _voucher; } set { _voucher = value;RaisePropertyChanged("voucher"); } } 

        private string _wxclientid;
public string wxclientid { get { return _wxclientid; } set { _wxclientid = value;RaisePropertyChanged("wxclientid"); } } 

        private string _wxrefund;
public string wxrefund { get { return _wxrefund; } set { _wxrefund = value;RaisePropertyChanged("wxrefund"); } } 

        private string _wxtrade;
public string wxtrade { get { return _wxtrade; } set { _wxtrade = value;RaisePropertyChanged("wxtrade"); } } 

}
}
