using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //电子价签商品信息
[Serializable]
    public class PangYouLabelDetailInfo : NotificationObject
    {
        private string _shopCode;
public string shopCode { get { return _shopCode; } set { _shopCode = value;RaisePropertyChanged("shopCode"); } } 

        private string _goodsPlu;
public string goodsPlu { get { return _goodsPlu; } set { _goodsPlu = value;RaisePropertyChanged("goodsPlu"); } } 

        private string _goodsName;
public string goodsName { get { return _goodsName; } set { _goodsName = value;RaisePropertyChanged("goodsName"); } } 

        private string _unitName;
public string unitName { get { return _unitName; } set { _unitName = value;RaisePropertyChanged("unitName"); } } 

        private string _barCode;
public string barCode { get { return _barCode; } set { _barCode = value;RaisePropertyChanged("barCode"); } } 

        private string _priceModel;
public string priceModel { get { return _priceModel; } set { _priceModel = value;RaisePropertyChanged("priceModel"); } } 

        private string _discBeginTime;
public string discBeginTime { get { return _discBeginTime; } set { _discBeginTime = value;RaisePropertyChanged("discBeginTime"); } } 

        private string _discEndTime;
public string discEndTime { get { return _discEndTime; } set { _discEndTime = value;RaisePropertyChanged("discEndTime"); } } 

        private decimal _price;
public decimal price { get { return _price; } set { _price = value;RaisePropertyChanged("price"); } } 

        private decimal _memberPrice;
public decimal memberPrice { get { return _memberPrice; } set { _memberPrice = value;RaisePropertyChanged("memberPrice"); } } 

        private decimal _discPrice;
public decimal discPrice { get { return _discPrice; } set { _discPrice = value;RaisePropertyChanged("discPrice"); } } 

        private DateTime _discBeginTimestamp;
public DateTime discBeginTimestamp { get { return _discBeginTimestamp; } set { _discBeginTimestamp = value;RaisePropertyChanged("discBeginTimestamp"); } } 

        private DateTime _discEndTimestamp;
public DateTime discEndTimestamp { get { return _discEndTimestamp; } set { _discEndTimestamp = value;RaisePropertyChanged("discEndTimestamp"); } } 

}
}
