using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //库存查询条件
[Serializable]
    public class QueryStockProductInfo : NotificationObject
    {
        private string _productid;
public string productid { get { return _productid; } set { _productid = value;RaisePropertyChanged("productid"); } } 

        private string _colorid;
public string colorid { get { return _colorid; } set { _colorid = value;RaisePropertyChanged("colorid"); } } 

        private string _sizeid;
public string sizeid { get { return _sizeid; } set { _sizeid = value;RaisePropertyChanged("sizeid"); } } 

        private string _cscode;
public string cscode { get { return _cscode; } set { _cscode = value;RaisePropertyChanged("cscode"); } } 

        private string _batchno;
public string batchno { get { return _batchno; } set { _batchno = value;RaisePropertyChanged("batchno"); } } 

}
}
