using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_mp_pt_free
[Serializable]
    public class t_mp_pt_free_Model : NotificationObject
    {
        private string _fbillid;
public string fbillid { get { return _fbillid; } set { _fbillid = value;RaisePropertyChanged("fbillid"); } } 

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

        private string _colorid;
public string colorid { get { return _colorid; } set { _colorid = value;RaisePropertyChanged("colorid"); } } 

        private string _colorname;
public string colorname { get { return _colorname; } set { _colorname = value;RaisePropertyChanged("colorname"); } } 

        private string _sizeid;
public string sizeid { get { return _sizeid; } set { _sizeid = value;RaisePropertyChanged("sizeid"); } } 

        private string _sizename;
public string sizename { get { return _sizename; } set { _sizename = value;RaisePropertyChanged("sizename"); } } 

        private decimal _presentnum;
public decimal presentnum { get { return _presentnum; } set { _presentnum = value;RaisePropertyChanged("presentnum"); } } 

        private decimal _beginnum;
public decimal beginnum { get { return _beginnum; } set { _beginnum = value;RaisePropertyChanged("beginnum"); } } 

        private decimal _addmoney;
public decimal addmoney { get { return _addmoney; } set { _addmoney = value;RaisePropertyChanged("addmoney"); } } 

        private decimal _CalcQty;
public decimal CalcQty { get { return _CalcQty; } set { _CalcQty = value;RaisePropertyChanged("CalcQty"); } } 

        private decimal _PresentQty;
public decimal PresentQty { get { return _PresentQty; } set { _PresentQty = value;RaisePropertyChanged("PresentQty"); } } 

        private decimal _TotalPresentQty;
public decimal TotalPresentQty { get { return _TotalPresentQty; } set { _TotalPresentQty = value;RaisePropertyChanged("TotalPresentQty"); } } 

        private bool _IsSelected;
public bool IsSelected { get { return _IsSelected; } set { _IsSelected = value;RaisePropertyChanged("IsSelected"); } } 

}
}
