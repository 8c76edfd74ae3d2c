using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_sale_detail
[Serializable]
    public class t_sale_detail_Model : NotificationObject
    {
        private long _id;
public long id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _saleno;
public int saleno { get { return _saleno; } set { _saleno = value;RaisePropertyChanged("saleno"); } } 

        private int _index;
public int index { get { return _index; } set { _index = value;RaisePropertyChanged("index"); } } 

        private int _bxxpxxflag;
public int bxxpxxflag { get { return _bxxpxxflag; } set { _bxxpxxflag = value;RaisePropertyChanged("bxxpxxflag"); } } 

        private int _daylimitnumflag;
public int daylimitnumflag { get { return _daylimitnumflag; } set { _daylimitnumflag = value;RaisePropertyChanged("daylimitnumflag"); } } 

        private int _hasprnflag;
public int hasprnflag { get { return _hasprnflag; } set { _hasprnflag = value;RaisePropertyChanged("hasprnflag"); } } 

        private int _iscanproductflag;
public int iscanproductflag { get { return _iscanproductflag; } set { _iscanproductflag = value;RaisePropertyChanged("iscanproductflag"); } } 

        private int _itemtype;
public int itemtype { get { return _itemtype; } set { _itemtype = value;RaisePropertyChanged("itemtype"); } } 

        private int _justgetpriceflag;
public int justgetpriceflag { get { return _justgetpriceflag; } set { _justgetpriceflag = value;RaisePropertyChanged("justgetpriceflag"); } } 

        private int _monitorflag;
public int monitorflag { get { return _monitorflag; } set { _monitorflag = value;RaisePropertyChanged("monitorflag"); } } 

        private int _mpdetailid;
public int mpdetailid { get { return _mpdetailid; } set { _mpdetailid = value;RaisePropertyChanged("mpdetailid"); } } 

        private int _presentflag;
public int presentflag { get { return _presentflag; } set { _presentflag = value;RaisePropertyChanged("presentflag"); } } 

        private int _pricetype;
public int pricetype { get { return _pricetype; } set { _pricetype = value;RaisePropertyChanged("pricetype"); } } 

        private int _promotionflag;
public int promotionflag { get { return _promotionflag; } set { _promotionflag = value;RaisePropertyChanged("promotionflag"); } } 

        private int _snflag;
public int snflag { get { return _snflag; } set { _snflag = value;RaisePropertyChanged("snflag"); } } 

        private int _specpriceflag;
public int specpriceflag { get { return _specpriceflag; } set { _specpriceflag = value;RaisePropertyChanged("specpriceflag"); } } 

        private string _saleid;
public string saleid { get { return _saleid; } set { _saleid = value;RaisePropertyChanged("saleid"); } } 

        private string _productid;
public string productid { get { return _productid; } set { _productid = value;RaisePropertyChanged("productid"); } } 

        private string _productcode;
public string productcode { get { return _productcode; } set { _productcode = value;RaisePropertyChanged("productcode"); } } 

        private string _productname;
public string productname { get { return _productname; } set { _productname = value;RaisePropertyChanged("productname"); } } 

        private string _productno;
public string productno { get { return _productno; } set { _productno = value;RaisePropertyChanged("productno"); } } 

        private string _bagtype;
public string bagtype { get { return _bagtype; } set { _bagtype = value;RaisePropertyChanged("bagtype"); } } 

        private string _bigtypeid;
public string bigtypeid { get { return _bigtypeid; } set { _bigtypeid = value;RaisePropertyChanged("bigtypeid"); } } 

        private string _brand;
public string brand { get { return _brand; } set { _brand = value;RaisePropertyChanged("brand"); } } 

        private string _colorid;
public string colorid { get { return _colorid; } set { _colorid = value;RaisePropertyChanged("colorid"); } } 

        private string _colorname;
public string colorname { get { return _colorname; } set { _colorname = value;RaisePropertyChanged("colorname"); } } 

        private string _sizeid;
public string sizeid { get { return _sizeid; } set { _sizeid = value;RaisePropertyChanged("sizeid"); } } 

        private string _sizename;
public string sizename { get { return _sizename; } set { _sizename = value;RaisePropertyChanged("sizename"); } } 

        private string _groupname;
public string groupname { get { return _groupname; } set { _groupname = value;RaisePropertyChanged("groupname"); } } 

        private string _memodata;
public string memodata { get { return _memodata; } set { _memodata = value;RaisePropertyChanged("memodata"); } } 

        private string _mpbillid;
public string mpbillid { get { return _mpbillid; } set { _mpbillid = value;RaisePropertyChanged("mpbillid"); } } 

        private string _operid;
public string operid { get { return _operid; } set { _operid = value;RaisePropertyChanged("operid"); } } 

        private string _opername;
public string opername { get { return _opername; } set { _opername = value;RaisePropertyChanged("opername"); } } 

        private string _spec;
public string spec { get { return _spec; } set { _spec = value;RaisePropertyChanged("spec"); } } 

        private string _specid;
public string specid { get { return _specid; } set { _specid = value;RaisePropertyChanged("specid"); } } 

        private string _supid;
public string supid { get { return _supid; } set { _supid = value;RaisePropertyChanged("supid"); } } 

        private string _typeid;
public string typeid { get { return _typeid; } set { _typeid = value;RaisePropertyChanged("typeid"); } } 

        private string _typename;
public string typename { get { return _typename; } set { _typename = value;RaisePropertyChanged("typename"); } } 

        private string _unit;
public string unit { get { return _unit; } set { _unit = value;RaisePropertyChanged("unit"); } } 

        private string _usepointtypeid;
public string usepointtypeid { get { return _usepointtypeid; } set { _usepointtypeid = value;RaisePropertyChanged("usepointtypeid"); } } 

        private string _scanelecbarcode;
public string scanelecbarcode { get { return _scanelecbarcode; } set { _scanelecbarcode = value;RaisePropertyChanged("scanelecbarcode"); } } 

        private string _ProductSpecInfo;
public string ProductSpecInfo { get { return _ProductSpecInfo; } set { _ProductSpecInfo = value;RaisePropertyChanged("ProductSpecInfo"); } } 

        private string _batchno;
public string batchno { get { return _batchno; } set { _batchno = value;RaisePropertyChanged("batchno"); } } 

        private string _cscode;
public string cscode { get { return _cscode; } set { _cscode = value;RaisePropertyChanged("cscode"); } } 

        private string _salercode;
public string salercode { get { return _salercode; } set { _salercode = value;RaisePropertyChanged("salercode"); } } 

        private string _salesid;
public string salesid { get { return _salesid; } set { _salesid = value;RaisePropertyChanged("salesid"); } } 

        private string _salesname;
public string salesname { get { return _salesname; } set { _salesname = value;RaisePropertyChanged("salesname"); } } 

        private string _showbarcolvalue;
public string showbarcolvalue { get { return _showbarcolvalue; } set { _showbarcolvalue = value;RaisePropertyChanged("showbarcolvalue"); } } 

        private string _promproductid;
public string promproductid { get { return _promproductid; } set { _promproductid = value;RaisePropertyChanged("promproductid"); } } 

        private string _serialno;
public string serialno { get { return _serialno; } set { _serialno = value;RaisePropertyChanged("serialno"); } } 

        private string _remark;
public string remark { get { return _remark; } set { _remark = value;RaisePropertyChanged("remark"); } } 

        private string _leavememo;
public string leavememo { get { return _leavememo; } set { _leavememo = value;RaisePropertyChanged("leavememo"); } } 

        private string _fid;
public string fid { get { return _fid; } set { _fid = value;RaisePropertyChanged("fid"); } } 

        private int? _cookflag;
public int? cookflag { get { return _cookflag; } set { _cookflag = value;RaisePropertyChanged("cookflag"); } } 

        private int? _labelflag;
public int? labelflag { get { return _labelflag; } set { _labelflag = value;RaisePropertyChanged("labelflag"); } } 

        private decimal _qty;
public decimal qty { get { return _qty; } set { _qty = value;RaisePropertyChanged("qty"); } } 

        private decimal _rrprice;
public decimal rrprice { get { return _rrprice; } set { _rrprice = value;RaisePropertyChanged("rrprice"); } } 

        private decimal _rramt;
public decimal rramt { get { return _rramt; } set { _rramt = value;RaisePropertyChanged("rramt"); } } 

        private decimal _rramt_db;
public decimal rramt_db { get { return _rramt_db; } set { _rramt_db = value;RaisePropertyChanged("rramt_db"); } } 

        private decimal _sellprice;
public decimal sellprice { get { return _sellprice; } set { _sellprice = value;RaisePropertyChanged("sellprice"); } } 

        private decimal _sellamt;
public decimal sellamt { get { return _sellamt; } set { _sellamt = value;RaisePropertyChanged("sellamt"); } } 

        private decimal _discount;
public decimal discount { get { return _discount; } set { _discount = value;RaisePropertyChanged("discount"); } } 

        private decimal _handdiscount;
public decimal handdiscount { get { return _handdiscount; } set { _handdiscount = value;RaisePropertyChanged("handdiscount"); } } 

        private decimal _handrrprice;
public decimal handrrprice { get { return _handrrprice; } set { _handrrprice = value;RaisePropertyChanged("handrrprice"); } } 

        private decimal _prnbarcodeamt;
public decimal prnbarcodeamt { get { return _prnbarcodeamt; } set { _prnbarcodeamt = value;RaisePropertyChanged("prnbarcodeamt"); } } 

        private decimal _productspecprice;
public decimal productspecprice { get { return _productspecprice; } set { _productspecprice = value;RaisePropertyChanged("productspecprice"); } } 

        private decimal _rptsellamt;
public decimal rptsellamt { get { return _rptsellamt; } set { _rptsellamt = value;RaisePropertyChanged("rptsellamt"); } } 

        private decimal _saleductamt;
public decimal saleductamt { get { return _saleductamt; } set { _saleductamt = value;RaisePropertyChanged("saleductamt"); } } 

        private decimal _usepointratio;
public decimal usepointratio { get { return _usepointratio; } set { _usepointratio = value;RaisePropertyChanged("usepointratio"); } } 

        private decimal _usepoints;
public decimal usepoints { get { return _usepoints; } set { _usepoints = value;RaisePropertyChanged("usepoints"); } } 

        private decimal _usepointtomoney;
public decimal usepointtomoney { get { return _usepointtomoney; } set { _usepointtomoney = value;RaisePropertyChanged("usepointtomoney"); } } 

        private decimal _addpoint;
public decimal addpoint { get { return _addpoint; } set { _addpoint = value;RaisePropertyChanged("addpoint"); } } 

        private decimal _currentrtnqty;
public decimal currentrtnqty { get { return _currentrtnqty; } set { _currentrtnqty = value;RaisePropertyChanged("currentrtnqty"); } } 

        private decimal _orderqty;
public decimal orderqty { get { return _orderqty; } set { _orderqty = value;RaisePropertyChanged("orderqty"); } } 

        private decimal _roundamt;
public decimal roundamt { get { return _roundamt; } set { _roundamt = value;RaisePropertyChanged("roundamt"); } } 

        private decimal _rtnqty;
public decimal rtnqty { get { return _rtnqty; } set { _rtnqty = value;RaisePropertyChanged("rtnqty"); } } 

        private decimal _leaveqty;
public decimal leaveqty { get { return _leaveqty; } set { _leaveqty = value;RaisePropertyChanged("leaveqty"); } } 

        private decimal _stockoutqty;
public decimal stockoutqty { get { return _stockoutqty; } set { _stockoutqty = value;RaisePropertyChanged("stockoutqty"); } } 

        private decimal _mprice;
public decimal mprice { get { return _mprice; } set { _mprice = value;RaisePropertyChanged("mprice"); } } 

        private decimal _memoaddprice;
public decimal memoaddprice { get { return _memoaddprice; } set { _memoaddprice = value;RaisePropertyChanged("memoaddprice"); } } 

        private decimal _beforesendamt;
public decimal beforesendamt { get { return _beforesendamt; } set { _beforesendamt = value;RaisePropertyChanged("beforesendamt"); } } 

        private decimal _outtaxrate;
public decimal outtaxrate { get { return _outtaxrate; } set { _outtaxrate = value;RaisePropertyChanged("outtaxrate"); } } 

        private decimal _rrpricebak;
public decimal rrpricebak { get { return _rrpricebak; } set { _rrpricebak = value;RaisePropertyChanged("rrpricebak"); } } 

        private DateTime _createtime;
public DateTime createtime { get { return _createtime; } set { _createtime = value;RaisePropertyChanged("createtime"); } } 

        private DateTime _updatetime;
public DateTime updatetime { get { return _updatetime; } set { _updatetime = value;RaisePropertyChanged("updatetime"); } } 

        private bool _IsSelected;
public bool IsSelected { get { return _IsSelected; } set { _IsSelected = value;RaisePropertyChanged("IsSelected"); } } 

        private bool _newdetailflag;
public bool newdetailflag { get { return _newdetailflag; } set { _newdetailflag = value;RaisePropertyChanged("newdetailflag"); } } 

        private t_bi_product_Model _ProductInfo;
public t_bi_product_Model ProductInfo { get { return _ProductInfo; } set { _ProductInfo = value;RaisePropertyChanged("ProductInfo"); } } 

}
}
