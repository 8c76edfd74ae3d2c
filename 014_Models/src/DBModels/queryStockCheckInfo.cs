using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //盘点明细
[Serializable]
    public class queryStockCheckInfo : NotificationObject
    {
        private int _rowno;
public int rowno { get { return _rowno; } set { _rowno = value;RaisePropertyChanged("rowno"); } } 

        private string _barcode;
public string barcode { get { return _barcode; } set { _barcode = value;RaisePropertyChanged("barcode"); } } 

        private string _name;
public string name { get { return _name; } set { _name = value;RaisePropertyChanged("name"); } } 

        private string _unit;
public string unit { get { return _unit; } set { _unit = value;RaisePropertyChanged("unit"); } } 

        private decimal _dckc;
public decimal dckc { get { return _dckc; } set { _dckc = value;RaisePropertyChanged("dckc"); } } 

        private decimal _inprice;
public decimal inprice { get { return _inprice; } set { _inprice = value;RaisePropertyChanged("inprice"); } } 

        private decimal _sellprice;
public decimal sellprice { get { return _sellprice; } set { _sellprice = value;RaisePropertyChanged("sellprice"); } } 

}
}
