/*
 * Holds one row of a sale-due record as bindable properties, where nearly every setter stores its
 * value and then calls the inherited RaisePropertyChanged with the property's name. Several
 * setters also name a second, dependent property, so readers of a derived label or of the
 * outstanding amount are told to re-read it when its source changes. The record also carries lists
 * of detail and payment-method rows, which are plain fields without those calls.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //t_sale_due_master
[Serializable]
    public class t_sale_due_master_Model : NotificationObject
    {
        private int _id;
public int id { get { return _id; } set { _id = value;RaisePropertyChanged("id"); } } 

        private int _spid;
public int spid { get { return _spid; } set { _spid = value;RaisePropertyChanged("spid"); } } 

        private int _sid;
public int sid { get { return _sid; } set { _sid = value;RaisePropertyChanged("sid"); } } 

        private bool _isSelected;
public virtual bool IsSelected { get { return _isSelected; } set { _isSelected = value; RaisePropertyChanged("IsSelected"); } }

        private string _saleid;
public string saleid { get { return _saleid; } set { _saleid = value;RaisePropertyChanged("saleid"); } } 

        private string _billno;
public string billno { get { return _billno; } set { _billno = value;RaisePropertyChanged("billno"); } } 

        private System.DateTime _billdate;
/// <summary>
/// Besides its own name, this setter also names "credate", which is not a property declared in this
/// class.
/// </summary>
public System.DateTime billdate { get { return _billdate; } set { _billdate = value;RaisePropertyChanged("billdate"); RaisePropertyChanged("credate"); } } 

        /// <summary>
        /// Starts as an empty string rather than null, unlike the other string fields here.
        /// </summary>
        private string _cashid = "";
public string cashid { get { return _cashid; } set { _cashid = value;RaisePropertyChanged("cashid"); } } 

        private string _cashname;
public string cashname { get { return _cashname; } set { _cashname = value;RaisePropertyChanged("cashname"); } } 

        private string _vipid;
public string vipid { get { return _vipid; } set { _vipid = value;RaisePropertyChanged("vipid"); } } 

        private string _vipno;
public string vipno { get { return _vipno; } set { _vipno = value;RaisePropertyChanged("vipno"); } } 

        private string _vipname;
public string vipname { get { return _vipname; } set { _vipname = value;RaisePropertyChanged("vipname"); } } 

        private string _vipmobile;
public string vipmobile { get { return _vipmobile; } set { _vipmobile = value;RaisePropertyChanged("vipmobile"); } } 

        private string _viprequest;
public string viprequest { get { return _viprequest; } set { _viprequest = value;RaisePropertyChanged("viprequest"); } } 

        private string _deliveryaddr;
public string deliveryaddr { get { return _deliveryaddr; } set { _deliveryaddr = value;RaisePropertyChanged("deliveryaddr"); } } 

        private DateTime? _predeliverytime;
public DateTime? predeliverytime { get { return _predeliverytime; } set { _predeliverytime = value;RaisePropertyChanged("predeliverytime"); } } 

        private int _deliverytype;
/// <summary>
/// The setter also names deliverytypeText, because that label is computed from this value on every
/// read.
/// </summary>
public int deliverytype { get { return _deliverytype; } set { _deliverytype = value;RaisePropertyChanged("deliverytype"); RaisePropertyChanged("deliverytypeText"); } } 

/// <summary>
/// Maps ExpressType.Factory and ExpressType.External to their own labels, and any other value,
/// including 0 or an undefined number, falls through to the third label.
/// </summary>
public virtual string deliverytypeText { get { if (deliverytype == (int)ExpressType.Factory) return "自提"; if (deliverytype == (int)ExpressType.External) return "第三方物流"; return "送货"; }}

        private int _status;
/// <summary>
/// The setter also names statusText, because that text is computed from this value.
/// </summary>
public int status { get { return _status; } set { _status = value;RaisePropertyChanged("status"); RaisePropertyChanged("statusText"); } } 

/// <summary>
/// Only the New, InService and Complete values of OrderStatus get a label, and any other status
/// yields an empty string.
/// </summary>
public virtual string statusText { get { switch (status) {           case (int)OrderStatus.New: return "新建";case (int)OrderStatus.InService: return "配送中";case (int)OrderStatus.Complete: return "已完成"; } return ""; }}

        private string _deliveryman;
public string deliveryman { get { return _deliveryman; } set { _deliveryman = value;RaisePropertyChanged("deliveryman"); } } 

        private string _deliverymanname;
public string deliverymanname { get { return _deliverymanname; } set { _deliverymanname = value;RaisePropertyChanged("deliverymanname"); } } 

        private DateTime? _deliverytime;
public DateTime? deliverytime { get { return _deliverytime; } set { _deliverytime = value;RaisePropertyChanged("deliverytime"); } } 

        private decimal _qty;
public decimal qty { get { return _qty; } set { _qty = value;RaisePropertyChanged("qty"); } } 

        private decimal _amt;
/// <summary>
/// Changing amt also names restamt, because restamt is derived from amt.
/// </summary>
public decimal amt { get { return _amt; } set { _amt = value;RaisePropertyChanged("amt"); RaisePropertyChanged("restamt"); } } 

        private decimal _dueamt;
/// <summary>
/// Like amt, this setter names restamt so that the derived remainder is re-read.
/// </summary>
public decimal dueamt { get { return _dueamt; } set { _dueamt = value;RaisePropertyChanged("dueamt"); RaisePropertyChanged("restamt"); } } 

        private decimal _restamt;
/// <summary>
/// The getter ignores _restamt and always returns amt minus dueamt, for example 100 minus 30 gives
/// 70, or 100 minus 120 gives -20. A value assigned here is stored and reported as a change, but it
/// does not affect what the getter returns.
/// </summary>
public decimal restamt { get { return amt - dueamt; } set { _restamt = value; RaisePropertyChanged("restamt"); }}

        private string _duesaleid;
public string duesaleid { get { return _duesaleid; } set { _duesaleid = value;RaisePropertyChanged("duesaleid"); } } 

        private string _memo;
public string memo { get { return _memo; } set { _memo = value;RaisePropertyChanged("memo"); } } 

        private System.DateTime _createtime;
public System.DateTime createtime { get { return _createtime; } set { _createtime = value;RaisePropertyChanged("createtime"); } } 

        private System.DateTime _updatetime;
public System.DateTime updatetime { get { return _updatetime; } set { _updatetime = value;RaisePropertyChanged("updatetime"); } } 

        private string _machno;
/// <summary>
/// Unlike most properties, this setter makes no RaisePropertyChanged call.
/// </summary>
public string machno { get { return _machno; } set { _machno = value; } } 

        /// <summary>
        /// Neither this list nor paywayList calls RaisePropertyChanged when replaced. Both start as
        /// null until they are assigned.
        /// </summary>
        private List<t_sale_due_detail_Model> _detailList;
public List<t_sale_due_detail_Model> detailList { get { return _detailList; } set { _detailList = value; } } 

        private List<t_sale_due_payway_Model> _paywayList;
public List<t_sale_due_payway_Model> paywayList { get { return _paywayList; } set { _paywayList = value; } } 
}
}
