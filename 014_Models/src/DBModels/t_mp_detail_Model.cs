using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_mp_detail
[Serializable]
    public class t_mp_detail_Model : NotificationObject
    {
        private string _productid;
public string productid { get { return _productid; } set { _productid = value;RaisePropertyChanged("productid"); } } 

        private decimal _newinprice;
public decimal newinprice { get { return _newinprice; } set { _newinprice = value;RaisePropertyChanged("newinprice"); } } 

        private string _productcode;
public string productcode { get { return _productcode; } set { _productcode = value;RaisePropertyChanged("productcode"); } } 

        private string _productname;
public string productname { get { return _productname; } set { _productname = value;RaisePropertyChanged("productname"); } } 

        private decimal _sellprice;
public decimal sellprice { get { return _sellprice; } set { _sellprice = value;RaisePropertyChanged("sellprice"); } } 

        private decimal _newsellprice;
public decimal newsellprice { get { return _newsellprice; } set { _newsellprice = value;RaisePropertyChanged("newsellprice"); } } 

        private decimal _vipprice1;
public decimal vipprice1 { get { return _vipprice1; } set { _vipprice1 = value;RaisePropertyChanged("vipprice1"); } } 

        private decimal _newvipprice1;
public decimal newvipprice1 { get { return _newvipprice1; } set { _newvipprice1 = value;RaisePropertyChanged("newvipprice1"); } } 

}
}
