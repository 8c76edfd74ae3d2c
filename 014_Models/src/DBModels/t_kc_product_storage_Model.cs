/*
 * Holds a flat record of ids, a quantity and cost figures, color and size pairs and two timestamps
 * as a bindable object. Every property keeps a private field, and its setter assigns the value and
 * then calls RaisePropertyChanged with the property's own name, with no checks and no derived
 * values.
 */
using System;

namespace Models.DBModels
{
	   [Serializable]
	   public class t_kc_product_storage_Model : NotificationObject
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
		  private int _sid;
		  public int sid
		  {
			  get { return _sid; }
			  set
			  {
				  _sid = value; RaisePropertyChanged("sid");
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
		  private string _storename;
		  public string storename
		  {
			  get { return _storename; }
			  set
			  {
				  _storename = value; RaisePropertyChanged("storename");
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
		  /// <summary>
		  /// qty, costprice and lastinqty are decimals, so fractions stay exact. None of them is
		  /// clamped, so negative figures are stored as given.
		  /// </summary>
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
		  private decimal _lastinqty;
		  public decimal lastinqty
		  {
			  get { return _lastinqty; }
			  set
			  {
				  _lastinqty = value; RaisePropertyChanged("lastinqty");
			  }
		  }
		  /// <summary>
		  /// lastindate and updatetime are non-nullable and read DateTime.MinValue until they are
		  /// assigned.
		  /// </summary>
		  private DateTime _lastindate;
		  public DateTime lastindate
		  {
			  get { return _lastindate; }
			  set
			  {
				  _lastindate = value; RaisePropertyChanged("lastindate");
			  }
		  }
		  /// <summary>
		  /// The id and display name of color, and likewise of size, are separate fields. Setting
		  /// one does not update the other, so callers must keep each pair consistent.
		  /// </summary>
		  private string _colorid;
		  public string colorid
		  {
			  get { return _colorid; }
			  set
			  {
				  _colorid = value; RaisePropertyChanged("colorid");
			  }
		  }
		  private string _color;
		  public string color
		  {
			  get { return _color; }
			  set
			  {
				  _color = value; RaisePropertyChanged("color");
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
		  private string _size;
		  public string size
		  {
			  get { return _size; }
			  set
			  {
				  _size = value; RaisePropertyChanged("size");
			  }
		  }
		  private DateTime _updatetime;
		  public DateTime updatetime
		  {
			  get { return _updatetime; }
			  set
			  {
				  _updatetime = value; RaisePropertyChanged("updatetime");
			  }
		  }
	}
}
