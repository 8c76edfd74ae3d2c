using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_mp_pt_detail
[Serializable]
    public class t_mp_pt_detail_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _stopflag;
public int stopflag { get { return _stopflag; } set { _stopflag = value;RaisePropertyChanged("stopflag"); } } 

        private int _upqtytype;
public int upqtytype { get { return _upqtytype; } set { _upqtytype = value;RaisePropertyChanged("upqtytype"); } } 

        private int _specialtype;
public int specialtype { get { return _specialtype; } set { _specialtype = value;RaisePropertyChanged("specialtype"); } } 

        private string _mbillid;
public string mbillid { get { return _mbillid; } set { _mbillid = value;RaisePropertyChanged("mbillid"); } } 

        private string _productid;
public string productid { get { return _productid; } set { _productid = value;RaisePropertyChanged("productid"); } } 

        private string _productcode;
public string productcode { get { return _productcode; } set { _productcode = value;RaisePropertyChanged("productcode"); } } 

        private string _productname;
public string productname { get { return _productname; } set { _productname = value;RaisePropertyChanged("productname"); } } 

        private string _presentspid;
public string presentspid { get { return _presentspid; } set { _presentspid = value;RaisePropertyChanged("presentspid"); } } 

        private string _presentspcode;
public string presentspcode { get { return _presentspcode; } set { _presentspcode = value;RaisePropertyChanged("presentspcode"); } } 

        private string _presentspname;
public string presentspname { get { return _presentspname; } set { _presentspname = value;RaisePropertyChanged("presentspname"); } } 

        private decimal _dcprice;
public decimal dcprice { get { return _dcprice; } set { _dcprice = value;RaisePropertyChanged("dcprice"); } } 

        private decimal _discount;
public decimal discount { get { return _discount; } set { _discount = value;RaisePropertyChanged("discount"); } } 

        private decimal _beginnum;
public decimal beginnum { get { return _beginnum; } set { _beginnum = value;RaisePropertyChanged("beginnum"); } } 

        private decimal _limitnum;
public decimal limitnum { get { return _limitnum; } set { _limitnum = value;RaisePropertyChanged("limitnum"); } } 

        private decimal _daylimitnum;
public decimal daylimitnum { get { return _daylimitnum; } set { _daylimitnum = value;RaisePropertyChanged("daylimitnum"); } } 

        private decimal _alllimitnum;
public decimal alllimitnum { get { return _alllimitnum; } set { _alllimitnum = value;RaisePropertyChanged("alllimitnum"); } } 

        private decimal _presentnum;
public decimal presentnum { get { return _presentnum; } set { _presentnum = value;RaisePropertyChanged("presentnum"); } } 

        private decimal _addmoney;
public decimal addmoney { get { return _addmoney; } set { _addmoney = value;RaisePropertyChanged("addmoney"); } } 

}
}
