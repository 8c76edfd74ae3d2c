/*
 * Holds a header row as a bindable object that owns a list of t_kc_precheck_detail_Model rows.
 * Each notifying setter stores its value and calls RaisePropertyChanged with the property's name.
 * The status setter also announces statusdesc, whose getter is computed from status rather than
 * read from a field, so bound text follows status changes.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
	   [Serializable]
	   public class t_kc_precheck_master_Model : NotificationObject
	   {
		  private long _id;
		  public long id
		  {
			  get { return _id; }
			  set
			  {
				  _id = value; RaisePropertyChanged("id");
			  }
		  }
		  private int _spid;
		  public int spid
		  {
			  get { return _spid; }
			  set
			  {
				  _spid = value; RaisePropertyChanged("spid");
			  }
		  }
		  private int _sid;
		  public int sid
		  {
			  get { return _sid; }
			  set
			  {
				  _sid = value; RaisePropertyChanged("sid");
			  }
		  }
		  private int _bsid;
		  public int bsid
		  {
			  get { return _bsid; }
			  set
			  {
				  _bsid = value; RaisePropertyChanged("bsid");
			  }
		  }
		  private string _billid;
		  public string billid
		  {
			  get { return _billid; }
			  set
			  {
				  _billid = value; RaisePropertyChanged("billid");
			  }
		  }
		  private string _billno;
		  public string billno
		  {
			  get { return _billno; }
			  set
			  {
				  _billno = value; RaisePropertyChanged("billno");
			  }
		  }
		  private string _createid;
		  public string createid
		  {
			  get { return _createid; }
			  set
			  {
				  _createid = value; RaisePropertyChanged("createid");
			  }
		  }
		  private string _createname;
		  public string createname
		  {
			  get { return _createname; }
			  set
			  {
				  _createname = value; RaisePropertyChanged("createname");
			  }
		  }
		  /// <summary>
		  /// createtime and signtime are non-nullable, so an unset value reads DateTime.MinValue
		  /// rather than null; code that tests for a missing time has to compare against that
		  /// value.
		  /// </summary>
		  private DateTime _createtime;
		  public DateTime createtime
		  {
			  get { return _createtime; }
			  set
			  {
				  _createtime = value; RaisePropertyChanged("createtime");
			  }
		  }
		  private string _signid;
		  public string signid
		  {
			  get { return _signid; }
			  set
			  {
				  _signid = value; RaisePropertyChanged("signid");
			  }
		  }
		  private string _signname;
		  public string signname
		  {
			  get { return _signname; }
			  set
			  {
				  _signname = value; RaisePropertyChanged("signname");
			  }
		  }
		  private DateTime _signtime;
		  public DateTime signtime
		  {
			  get { return _signtime; }
			  set
			  {
				  _signtime = value; RaisePropertyChanged("signtime");
			  }
		  }
		  private int _status;
		  public int status
		  {
			  get { return _status; }
			  set
			  {
				  // statusdesc is derived from status, so this second notification is what tells
				  // listeners the derived text changed. Removing it would leave bound status text
				  // stale after a status change.
				  _status = value; RaisePropertyChanged("status"); RaisePropertyChanged("statusdesc");
			  }
		  }
		  private string _statusdesc;
		  public string statusdesc
		  {
			  // Computed on every read: a status of 1 gives the first literal, and any other
			  // value, including the default 0, gives the second.
			  get { return status==1?"有效":"无效"; }
			  set { _statusdesc = value; RaisePropertyChanged("statusdesc"); }
		  }
		  private string _planid;
		  public string planid
		  {
			  get { return _planid; }
			  set
			  {
				  _planid = value; RaisePropertyChanged("planid");
			  }
		  }
		  private string _planname;
		  public string planname
		  {
			  get { return _planname; }
			  set
			  {
				  _planname = value; RaisePropertyChanged("planname");
			  }
		  }
		  private int _billtype;
		  public int billtype
		  {
			  get { return _billtype; }
			  set
			  {
				  _billtype = value; RaisePropertyChanged("billtype");
			  }
		  }
		  private string _typeid;
		  public string typeid
		  {
			  get { return _typeid; }
			  set
			  {
				  _typeid = value; RaisePropertyChanged("typeid");
			  }
		  }
		  private string _brand;
		  public string brand
		  {
			  get { return _brand; }
			  set
			  {
				  _brand = value; RaisePropertyChanged("brand");
			  }
		  }
		  private string _rackno;
		  public string rackno
		  {
			  get { return _rackno; }
			  set
			  {
				  _rackno = value; RaisePropertyChanged("rackno");
			  }
		  }
		  private string _remark;
		  public string remark
		  {
			  get { return _remark; }
			  set
			  {
				  _remark = value; RaisePropertyChanged("remark");
			  }
		  }
		  /// <summary>
		  /// A plain List, so adding or removing detail rows raises nothing. Only assigning a new
		  /// list raises DetailList, and the list is null until it is assigned.
		  /// </summary>
		  private List<t_kc_precheck_detail_Model> _DetailList;
		  public List<t_kc_precheck_detail_Model> DetailList
		  {
			  get { return _DetailList; }
			  set
			  {
				  _DetailList = value; RaisePropertyChanged("DetailList");
			  }
		  }
	}
}
