/*
 * Holds one row of a money report grid as five text values, each starting as an empty string.
 * Every setter stores the value and then raises a change notification named after the property, so
 * bound views refresh.
 */
using System;


namespace Models.ReportCTModels
{
  [Serializable]
  public class GetMoneyGridModel : NotificationObject
  {
    private string _code = "";
    private string _name = "";
    private string _showtypename = "";
    private string _payname = "";
    private string _rramt = "";

    public string code
    {
      get { return _code; }
      set { _code = value; RaisePropertyChanged("code"); }
    }
    public string name
    {
      get { return _name; }
      set { _name = value; RaisePropertyChanged("name"); }
    }
    public string showtypename
    {
      get { return _showtypename; }
      set { _showtypename = value; RaisePropertyChanged("showtypename"); }
    }
    public string payname
    {
      get { return _payname; }
      set { _payname = value; RaisePropertyChanged("payname"); }
    }
    public string rramt
    {
      get { return _rramt; }
      // rramt is kept as text, so the model does no numeric parsing, rounding or arithmetic on it.
      set { _rramt = value; RaisePropertyChanged("rramt");    }
    }
  }
}
