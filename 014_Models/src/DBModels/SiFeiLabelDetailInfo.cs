using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //电子价签商品信息
[Serializable]
    public class SiFeiLabelDetailInfo : NotificationObject
    {
        private string _outerid;
public string outerid { get { return _outerid; } set { _outerid = value;RaisePropertyChanged("outerid"); } } 

        private string _name;
public string name { get { return _name; } set { _name = value;RaisePropertyChanged("name"); } } 

        private string _ean;
public string ean { get { return _ean; } set { _ean = value;RaisePropertyChanged("ean"); } } 

        private string _unit;
public string unit { get { return _unit; } set { _unit = value;RaisePropertyChanged("unit"); } } 

        private string _brand;
public string brand { get { return _brand; } set { _brand = value;RaisePropertyChanged("brand"); } } 

        private string _fac;
public string fac { get { return _fac; } set { _fac = value;RaisePropertyChanged("fac"); } } 

        private string _size;
public string size { get { return _size; } set { _size = value;RaisePropertyChanged("size"); } } 

        private string _supplier;
public string supplier { get { return _supplier; } set { _supplier = value;RaisePropertyChanged("supplier"); } } 

        private string _supprlierCode;
public string supprlierCode { get { return _supprlierCode; } set { _supprlierCode = value;RaisePropertyChanged("supprlierCode"); } } 

        private string _storageLife;
public string storageLife { get { return _storageLife; } set { _storageLife = value;RaisePropertyChanged("storageLife"); } } 

        private decimal _price;
public decimal price { get { return _price; } set { _price = value;RaisePropertyChanged("price"); } } 

        private decimal _price1;
public decimal price1 { get { return _price1; } set { _price1 = value;RaisePropertyChanged("price1"); } } 

        private decimal _price2;
public decimal price2 { get { return _price2; } set { _price2 = value;RaisePropertyChanged("price2"); } } 

        private decimal _price3;
public decimal price3 { get { return _price3; } set { _price3 = value;RaisePropertyChanged("price3"); } } 

        private decimal _Stock;
public decimal Stock { get { return _Stock; } set { _Stock = value;RaisePropertyChanged("Stock"); } } 

        private long _promoDateFrom;
public long promoDateFrom { get { return _promoDateFrom; } set { _promoDateFrom = value;RaisePropertyChanged("promoDateFrom"); } } 

        private long _promoDateTo;
public long promoDateTo { get { return _promoDateTo; } set { _promoDateTo = value;RaisePropertyChanged("promoDateTo"); } } 

}
}
