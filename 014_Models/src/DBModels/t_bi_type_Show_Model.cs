/*
 * Holds a reduced view of a type row, carrying only selection, sort order, typeid, spid and a type
 * sort number. Each setter stores its field and then raises a notification with the property's
 * name.
 */
using System;
using System.Windows;
using Models;

namespace Models.DBModels
{
    /// <summary>
    /// t_bi_type_Show_Model:实体类
    /// </summary>
    [Serializable]
    public class t_bi_type_Show_Model : NotificationObject
    {
        private bool _IsSelected = false;
        public virtual bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// iSortNo starts at 1 through its initializer. This class has no constructor, so that
        /// initializer is the only place the default is set.
        /// </summary>
        private int _iSortNo = 1;
        public virtual int iSortNo
        {
            get { return this._iSortNo; }
            set
            {
                this._iSortNo = value;
                this.RaisePropertyChanged("iSortNo");
            }
        }
        private string _typeid;
        public string typeid
        {
            get { return this._typeid; }
            set
            {
                this._typeid = value;
                this.RaisePropertyChanged("typeid");
            }
        }
        private int _spid;
        public int spid
        {
            get { return this._spid; }
            set
            {
                this._spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// itypesortno has no initializer and starts at 0. Like IsSelected and iSortNo, it is
        /// virtual, so a derived class can replace its getter and setter.
        /// </summary>
        private int _itypesortno;
        /// <summary>
        /// 部门类型排序码
        /// </summary>
        public virtual int itypesortno
        {
            get { return this._itypesortno; }
            set
            {
                this._itypesortno = value;
                this.RaisePropertyChanged("itypesortno");
            }
        }
    }
}
