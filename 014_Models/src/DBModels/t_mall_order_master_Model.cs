using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_mall_order_master
[Serializable]
    public class t_mall_order_master_Model : NotificationObject
    {
        private string _billno;
public string billno { get { return _billno; } set { _billno = value;RaisePropertyChanged("billno"); } } 

        private string _billid;
public string billid { get { return _billid; } set { _billid = value;RaisePropertyChanged("billid"); } } 

        private string _vipid;
public string vipid { get { return _vipid; } set { _vipid = value;RaisePropertyChanged("vipid"); } } 

        private string _vipno;
public string vipno { get { return _vipno; } set { _vipno = value;RaisePropertyChanged("vipno"); } } 

        private string _vipname;
public string vipname { get { return _vipname; } set { _vipname = value;RaisePropertyChanged("vipname"); } } 

        private string _consigneename;
public string consigneename { get { return _consigneename; } set { _consigneename = value;RaisePropertyChanged("consigneename"); } } 

        private string _consigneemobile;
public string consigneemobile { get { return _consigneemobile; } set { _consigneemobile = value;RaisePropertyChanged("consigneemobile"); } } 

        private string _consigneeaddress;
public string consigneeaddress { get { return _consigneeaddress; } set { _consigneeaddress = value;RaisePropertyChanged("consigneeaddress"); } } 

        private string _addressNew;
public string addressNew { get { return _addressNew; } set { _addressNew = value;RaisePropertyChanged("addressNew"); } } 

        private string _remark;
public string remark { get { return _remark; } set { _remark = value;RaisePropertyChanged("remark"); } } 

        private string _message;
public string message { get { return _message; } set { _message = value;RaisePropertyChanged("message"); } } 

        private string _takecode;
public string takecode { get { return _takecode; } set { _takecode = value;RaisePropertyChanged("takecode"); } } 

        private string _takecodeText;
public string takecodeText { get { return _takecodeText; } set { _takecodeText = value;RaisePropertyChanged("takecodeText"); } } 

        private string _expressname;
public string expressname { get { return _expressname; } set { _expressname = value;RaisePropertyChanged("expressname"); } } 

        private string _expressno;
public string expressno { get { return _expressno; } set { _expressno = value;RaisePropertyChanged("expressno"); } } 

        private string _coupons;
public string coupons { get { return _coupons; } set { _coupons = value;RaisePropertyChanged("coupons"); } } 

        private string _ordertype;
public string ordertype { get { return _ordertype; } set { _ordertype = value;RaisePropertyChanged("ordertype"); } } 

        private string _sendtime;
public string sendtime { get { return _sendtime; } set { _sendtime = value;RaisePropertyChanged("sendtime"); } } 

        private string _sendTimeText;
public string sendTimeText { get { return _sendTimeText; } set { _sendTimeText = value;RaisePropertyChanged("sendTimeText"); } } 

        private string _flownoFormat;
public string flownoFormat { get { return _flownoFormat; } set { _flownoFormat = value;RaisePropertyChanged("flownoFormat"); } } 

        private string _deliverytypeText;
public string deliverytypeText { get { return _deliverytypeText; } set { _deliverytypeText = value;RaisePropertyChanged("deliverytypeText"); } } 

        private string _orderstatusText;
public string orderstatusText { get { return _orderstatusText; } set { _orderstatusText = value;RaisePropertyChanged("orderstatusText"); } } 

        private string _riderstatusText;
public string riderstatusText { get { return _riderstatusText; } set { _riderstatusText = value;RaisePropertyChanged("riderstatusText"); } } 

        private string _errandbillid;
public string errandbillid { get { return _errandbillid; } set { _errandbillid = value;RaisePropertyChanged("errandbillid"); } } 

        private string _errandcancelflag;
public string errandcancelflag { get { return _errandcancelflag; } set { _errandcancelflag = value;RaisePropertyChanged("errandcancelflag"); } } 

        private string _source_id;
public string source_id { get { return _source_id; } set { _source_id = value;RaisePropertyChanged("source_id"); } } 

        private string _sid;
public string sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private int _orderstatus;
public int orderstatus { get { return _orderstatus; } set { _orderstatus = value;RaisePropertyChanged("orderstatus"); } } 

        private int _deliverytype;
public int deliverytype { get { return _deliverytype; } set { _deliverytype = value;RaisePropertyChanged("deliverytype"); } } 

        private int _payoption;
public int payoption { get { return _payoption; } set { _payoption = value;RaisePropertyChanged("payoption"); } } 

        private int _autogenedflag;
public int autogenedflag { get { return _autogenedflag; } set { _autogenedflag = value;RaisePropertyChanged("autogenedflag"); } } 

        private int _returnflag;
public int returnflag { get { return _returnflag; } set { _returnflag = value;RaisePropertyChanged("returnflag"); } } 

        private int _isprint;
public int isprint { get { return _isprint; } set { _isprint = value;RaisePropertyChanged("isprint"); } } 

        private int _errandflag;
public int errandflag { get { return _errandflag; } set { _errandflag = value;RaisePropertyChanged("errandflag"); } } 

        private int _riderstatus;
public int riderstatus { get { return _riderstatus; } set { _riderstatus = value;RaisePropertyChanged("riderstatus"); } } 

        private int _urgentstatus;
public int urgentstatus { get { return _urgentstatus; } set { _urgentstatus = value;RaisePropertyChanged("urgentstatus"); } } 

        private decimal _goodsamt;
public decimal goodsamt { get { return _goodsamt; } set { _goodsamt = value;RaisePropertyChanged("goodsamt"); } } 

        private decimal _payableamt;
public decimal payableamt { get { return _payableamt; } set { _payableamt = value;RaisePropertyChanged("payableamt"); } } 

        private decimal _deliveryfee;
public decimal deliveryfee { get { return _deliveryfee; } set { _deliveryfee = value;RaisePropertyChanged("deliveryfee"); } } 

        private decimal _DiscountAmt;
public decimal DiscountAmt { get { return _DiscountAmt; } set { _DiscountAmt = value;RaisePropertyChanged("DiscountAmt"); } } 

        private decimal _paidamt;
public decimal paidamt { get { return _paidamt; } set { _paidamt = value;RaisePropertyChanged("paidamt"); } } 

        private decimal _subtracted;
public decimal subtracted { get { return _subtracted; } set { _subtracted = value;RaisePropertyChanged("subtracted"); } } 

        private DateTime _createtime;
public DateTime createtime { get { return _createtime; } set { _createtime = value;RaisePropertyChanged("createtime"); } } 

        private DateTime _oktime;
public DateTime oktime { get { return _oktime; } set { _oktime = value;RaisePropertyChanged("oktime"); } } 

        private bool _IsSelected;
public bool IsSelected { get { return _IsSelected; } set { _IsSelected = value;RaisePropertyChanged("IsSelected"); } } 

        private List<t_mall_order_detail_Model> _detailList;
public List<t_mall_order_detail_Model> detailList { get { return _detailList; } set { _detailList = value;RaisePropertyChanged("detailList"); } } 

        private List<wx_pay_recode_Model> _payList;
public List<wx_pay_recode_Model> payList { get { return _payList; } set { _payList = value;RaisePropertyChanged("payList"); } } 

       /// <summary>
       /// 用 newMaster 的各项值覆盖本单（经属性赋值，绑定的界面随之刷新；界面勾选状态 IsSelected 不变）
       /// </summary>
       public void CopyValue(t_mall_order_master_Model newMaster)
       {
           billno = newMaster.billno;
           billid = newMaster.billid;
           vipid = newMaster.vipid;
           vipno = newMaster.vipno;
           vipname = newMaster.vipname;
           consigneename = newMaster.consigneename;
           consigneemobile = newMaster.consigneemobile;
           consigneeaddress = newMaster.consigneeaddress;
           addressNew = newMaster.addressNew;
           remark = newMaster.remark;
           message = newMaster.message;
           takecode = newMaster.takecode;
           takecodeText = newMaster.takecodeText;
           expressname = newMaster.expressname;
           expressno = newMaster.expressno;
           coupons = newMaster.coupons;
           ordertype = newMaster.ordertype;
           sendtime = newMaster.sendtime;
           sendTimeText = newMaster.sendTimeText;
           flownoFormat = newMaster.flownoFormat;
           deliverytypeText = newMaster.deliverytypeText;
           orderstatusText = newMaster.orderstatusText;
           riderstatusText = newMaster.riderstatusText;
           errandbillid = newMaster.errandbillid;
           errandcancelflag = newMaster.errandcancelflag;
           source_id = newMaster.source_id;
           sid = newMaster.sid;
           orderstatus = newMaster.orderstatus;
           deliverytype = newMaster.deliverytype;
           payoption = newMaster.payoption;
           autogenedflag = newMaster.autogenedflag;
           returnflag = newMaster.returnflag;
           isprint = newMaster.isprint;
           errandflag = newMaster.errandflag;
           riderstatus = newMaster.riderstatus;
           urgentstatus = newMaster.urgentstatus;
           goodsamt = newMaster.goodsamt;
           payableamt = newMaster.payableamt;
           deliveryfee = newMaster.deliveryfee;
           DiscountAmt = newMaster.DiscountAmt;
           paidamt = newMaster.paidamt;
           subtracted = newMaster.subtracted;
           createtime = newMaster.createtime;
           oktime = newMaster.oktime;
           detailList = newMaster.detailList;
           payList = newMaster.payList;
       }
}
}
