/*
 * Holds one record with an id, a product id, an item name and an old and new value as a bindable
 * object; each setter stores the value and calls RaisePropertyChanged with the property's name.
 */
using System;

namespace Models.DBModels
{
   [Serializable]
   public class t_labelchange_info_Model : NotificationObject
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
       /// <summary>
       /// Every string field has an initial value, so a fresh instance returns non-null strings
       /// until a caller assigns null; id alone starts at its default of 0.
       /// </summary>
       private string _productid = "";
       public string productid
       {
           get { return _productid; }
           set
           {
               _productid = value; RaisePropertyChanged("productid");
           }
       }
       private string _ssendflagid = "";
       public string ssendflagid
       {
           get { return _ssendflagid; }
           set
           {
               _ssendflagid = value; RaisePropertyChanged("ssendflagid");
           }
       }
       private string _itemname = "";
       public string itemname
       {
           get { return _itemname; }
           set
           {
               _itemname = value; RaisePropertyChanged("itemname");
           }
       }
       private string _oldvalue = "";
       public string oldvalue
       {
           get { return _oldvalue; }
           set
           {
               _oldvalue = value; RaisePropertyChanged("oldvalue");
           }
       }
       private string _newvalue = "";
       public string newvalue
       {
           get { return _newvalue; }
           set
           {
               _newvalue = value; RaisePropertyChanged("newvalue");
           }
       }
   }
}
