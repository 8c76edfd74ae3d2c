/*
 * Holds one row of detail data as a bindable object. Each notifying property keeps a private
 * backing field, and its setter stores the value and then calls the inherited RaisePropertyChanged
 * with the property's own name. DisplayPrecheckqty is the only setter that also writes a second
 * property: it parses its text into precheckqty. The class is marked serializable, and the two
 * auto-properties at the end sit outside the notification scheme.
 */
using System;
using System.Collections.ObjectModel;

namespace Models.DBModels
{
	   [Serializable]
	   public class t_kc_precheck_detail_Model : NotificationObject
	   {		
		  private long _id;
		  public long id
		  {
			  get { return _id; }
			  set
			  {
				  // No equality check comes before the call, so assigning the current value again
				  // still raises a change for "id"; every other notifying setter in this class
				  // follows the same pattern.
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
		  private string _mbillid;
		  public string mbillid
		  {
			  get { return _mbillid; }
			  set
			  {
				  _mbillid = value; RaisePropertyChanged("mbillid");
			  }
		  }
		  private string _productid;
		  public string productid
		  {
			  get { return _productid; }
			  set
			  {
				  _productid = value; RaisePropertyChanged("productid");
			  }
		  }
		  private decimal _stockqty;
		  public decimal stockqty
		  {
			  get { return _stockqty; }
			  set
			  {
				  _stockqty = value; RaisePropertyChanged("stockqty");
			  }
		  }
		  /// <summary>
		  /// precheckqty is written both directly and through DisplayPrecheckqty. A direct write
		  /// does not touch the display string, so the two can differ after a direct assignment.
		  /// </summary>
		  private decimal _precheckqty;
		  public decimal precheckqty
		  {
			  get { return _precheckqty; }
			  set
			  {
				  _precheckqty = value; RaisePropertyChanged("precheckqty");
			  }
		  }
		  private decimal _qty;
		  public decimal qty
		  {
			  get { return _qty; }
			  set
			  {
				  _qty = value; RaisePropertyChanged("qty");
			  }
		  }
		  private decimal _costprice;
		  public decimal costprice
		  {
			  get { return _costprice; }
			  set
			  {
				  _costprice = value; RaisePropertyChanged("costprice");
			  }
		  }
		  private decimal _saleprice;
		  public decimal saleprice
		  {
			  get { return _saleprice; }
			  set
			  {
				  _saleprice = value; RaisePropertyChanged("saleprice");
			  }
		  }
		  private int _isort;
		  public int isort
		  {
			  get { return _isort; }
			  set
			  {
				  _isort = value; RaisePropertyChanged("isort");
			  }
		  }
		  private string _batchno;
		  public string batchno
		  {
			  get { return _batchno; }
			  set
			  {
				  _batchno = value; RaisePropertyChanged("batchno");
			  }
		  }
		  /// <summary>
		  /// birthdate and validdate are nullable, so null marks an unset date rather than
		  /// DateTime.MinValue.
		  /// </summary>
		  private DateTime? _birthdate;
		  public DateTime? birthdate
		  {
			  get { return _birthdate; }
			  set
			  {
				  _birthdate = value; RaisePropertyChanged("birthdate");
			  }
		  }
		  private DateTime? _validdate;
		  public DateTime? validdate
		  {
			  get { return _validdate; }
			  set
			  {
				  _validdate = value; RaisePropertyChanged("validdate");
			  }
		  }
		  private string _colorid;
		  public string colorid
		  {
			  get { return _colorid; }
			  set
			  {
				  _colorid = value; RaisePropertyChanged("colorid");
			  }
		  }
		  private string _colorname;
		  public string colorname
		  {
			  get { return _colorname; }
			  set
			  {
				  _colorname = value; RaisePropertyChanged("colorname");
			  }
		  }
		  private string _sizeid;
		  public string sizeid
		  {
			  get { return _sizeid; }
			  set
			  {
				  _sizeid = value; RaisePropertyChanged("sizeid");
			  }
		  }
		  private string _sizename;
		  public string sizename
		  {
			  get { return _sizename; }
			  set
			  {
				  _sizename = value; RaisePropertyChanged("sizename");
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
		  private string _productcode;
		  public string productcode
		  {
			  get { return _productcode; }
			  set
			  {
				  _productcode = value; RaisePropertyChanged("productcode");
			  }
		  }
		  private string _productname;
		  public string productname
		  {
			  get { return _productname; }
			  set
			  {
				  _productname = value; RaisePropertyChanged("productname");
			  }
		  }
		  private string _productunit;
		  public string productunit
		  {
			  get { return _productunit; }
			  set
			  {
				  _productunit = value; RaisePropertyChanged("productunit");
			  }
		  }
		  private string _productsize;
		  public string productsize
		  {
			  get { return _productsize; }
			  set
			  {
				  _productsize = value; RaisePropertyChanged("productsize");
			  }
		  }
		  private string _producttypeid;
		  public string producttypeid
		  {
			  get { return _producttypeid; }
			  set
			  {
				  _producttypeid = value; RaisePropertyChanged("producttypeid");
			  }
		  }
		  /// <summary>
		  /// Virtual, so a derived class can replace this getter and setter. The base version only
		  /// stores the value and notifies, like the other setters.
		  /// </summary>
		  private bool _IsSelected;
		  public virtual bool IsSelected
		  {
			  get { return _IsSelected; }
			  set
			  {
				  _IsSelected = value; RaisePropertyChanged("IsSelected");
			  }
		  }
		  private int? _itemtype;
		  public int? itemtype
		  {
			  get { return _itemtype; }
			  set
			  {
				  _itemtype = value; RaisePropertyChanged("itemtype");
			  }
		  }
		  private decimal? _packagenum;
		  public decimal? packagenum
		  {
			  get { return _packagenum; }
			  set
			  {
				  _packagenum = value; RaisePropertyChanged("packagenum");
			  }
		  }
		  private string _packageid;
		  public string packageid
		  {
			  get { return _packageid; }
			  set
			  {
				  _packageid = value; RaisePropertyChanged("packageid");
			  }
		  }
		  /// <summary>
		  /// Keeps the text exactly as entered, so a binding to this property shows what was typed
		  /// even when the text is not a number.
		  /// </summary>
		  private string _DisplayPrecheckqty;
		  public string DisplayPrecheckqty
		  {
			  get { return _DisplayPrecheckqty; }
			  set
			  {
				  _DisplayPrecheckqty = value;
				  decimal temp;
				  // TryParse uses the current culture and leaves temp at 0 when parsing fails. So
				  // "12.5" sets precheckqty to 12.5, while "abc" or null sets it to 0, and the
				  // failure is not reported to the caller.
				  decimal.TryParse(value,out temp);
				  // precheckqty is assigned before the DisplayPrecheckqty notification is raised,
				  // so listeners receive the precheckqty change first.
				  precheckqty = temp;
				  RaisePropertyChanged("DisplayPrecheckqty");
			  }
		  }
		  private int? _pricetype;
		  public int? pricetype
		  {
			  get { return _pricetype; }
			  set
			  {
				  _pricetype = value; RaisePropertyChanged("pricetype");
			  }
		  }

		  /// <summary>
		  /// Replacing the collection raises snitems. Adding or removing entries inside it relies
		  /// on the ObservableCollection's own change events, not on this class, and the collection
		  /// is null until assigned.
		  /// </summary>
		  private ObservableCollection<serialNoModel> _snitems;
		  public ObservableCollection<serialNoModel> snitems
		  {
			  get { return _snitems; }
			  set
			  {
				  _snitems = value; RaisePropertyChanged("snitems");
			  }
		  }
		  private bool _IsSerialIsEnabled;
		  public bool IsSerialIsEnabled
		  {
			  get { return _IsSerialIsEnabled; }
			  set
			  {
				  _IsSerialIsEnabled = value; RaisePropertyChanged("IsSerialIsEnabled");
			  }
		  }
		  private string _code;
		  public string code
		  {
			  get { return _code; }
			  set
			  {
				  _code = value; RaisePropertyChanged("code");
			  }
		  }
		  /// <summary>
		  /// typename and opertime are plain auto-properties, so changing them raises no
		  /// notification. opertime is non-nullable and reads DateTime.MinValue until it is set.
		  /// </summary>
		  public string typename { get; set; }

		  public DateTime opertime { get; set; }
		  }
}
