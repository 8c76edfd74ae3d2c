/*
 * Holds one type row for binding and import. Alongside the record columns (id, typeid, code, name,
 * level, typeid1 to typeid4, status and audit fields), it carries view-side state (IsSelected,
 * iSortNo, ImportErrInfo, appupdateflag) and a group of point settings. These cover earning points
 * (pointflag, pointtype, pointbase, point) and spending them (usepointflag, usepoints,
 * usepointtomoney and the usepointlimit fields). Every setter stores its backing field and then
 * calls RaisePropertyChanged with the property's name. The constructor sets the point and view
 * defaults again after the field initializers have run; because it writes the fields directly,
 * building an instance raises no notifications.
 */
using System;
using System.Windows;
using Models;

namespace Models.DBModels
{
    /// <summary>
    /// t_bi_type_Model:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_bi_type_Model : NotificationObject
    {
        /// <summary>
        /// IsSelected, iSortNo, appupdateflag, ImportErrInfo and itypesortno are virtual, so a
        /// derived class may override them. An override that does not call the base setter must
        /// raise its own notification, or bound views stop updating.
        /// </summary>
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
        /// iSortNo starts at 1, not 0, both here and in the constructor.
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
        /// <summary>
        /// The field is named _AppUpdateFlag, but the notification uses the lower-case property
        /// name appupdateflag, which is what listeners match on. Keep the string tied to the
        /// property, not the field.
        /// </summary>
        private int _AppUpdateFlag;
        public virtual int appupdateflag
        {
            get { return this._AppUpdateFlag; }
            set
            {
                this._AppUpdateFlag = value;
                this.RaisePropertyChanged("appupdateflag");
            }
        }
        /// <summary>
        /// ImportErrInfo starts as an empty string rather than null, so code can append to it or
        /// test its length without a null check.
        /// </summary>
        private string _ImportErrInfo = "";

        public virtual string ImportErrInfo
        {
            get { return this._ImportErrInfo; }
            set
            {
                this._ImportErrInfo = value;
                this.RaisePropertyChanged("ImportErrInfo");

            }
        }

        private int _id;
        public int id
        {
            get { return this._id; }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("id");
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
        private string _code;
        public string code
        {
            get { return this._code; }
            set
            {
                this._code = value;
                this.RaisePropertyChanged("code");
            }
        }
        private string _name;
        public string name
        {
            get { return this._name; }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// level is a plain int with no range check, and nothing in this class keeps it consistent
        /// with which of typeid1 to typeid4 are filled.
        /// </summary>
        private int _level;
        public int level
        {
            get { return this._level; }
            set
            {
                this._level = value;
                this.RaisePropertyChanged("level");
            }
        }
        private string _typeid1;
        public string typeid1
        {
            get { return this._typeid1; }
            set
            {
                this._typeid1 = value;
                this.RaisePropertyChanged("typeid1");
            }
        }
        private string _typeid2;
        public string typeid2
        {
            get { return this._typeid2; }
            set
            {
                this._typeid2 = value;
                this.RaisePropertyChanged("typeid2");
            }
        }
        private string _typeid3;
        public string typeid3
        {
            get { return this._typeid3; }
            set
            {
                this._typeid3 = value;
                this.RaisePropertyChanged("typeid3");
            }
        }
        private string _typeid4;
        public string typeid4
        {
            get { return this._typeid4; }
            set
            {
                this._typeid4 = value;
                this.RaisePropertyChanged("typeid4");
            }
        }
        private int _status;
        public int status
        {
            get { return this._status; }
            set
            {
                this._status = value;
                this.RaisePropertyChanged("status");
            }
        }
        private DateTime _createtime;
        public DateTime createtime
        {
            get { return this._createtime; }
            set
            {
                this._createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }
        private DateTime _updatetime;
        public DateTime updatetime
        {
            get { return this._updatetime; }
            set
            {
                this._updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
        private string _operid;
        public string operid
        {
            get { return this._operid; }
            set
            {
                this._operid = value;
                this.RaisePropertyChanged("operid");
            }
        }
        private string _opername;
        public string opername
        {
            get { return this._opername; }
            set
            {
                this._opername = value;
                this.RaisePropertyChanged("opername");
            }
        }
        /// <summary>
        /// pointflag and usepointflag default to 1 in both the initializer and the constructor, so
        /// a new instance starts with both flags at 1 even when no row has been loaded.
        /// </summary>
        private int _pointflag = 1;
        public int pointflag
        {
            get { return this._pointflag; }
            set
            {
                this._pointflag = value;
                this.RaisePropertyChanged("pointflag");
            }
        }
        /// <summary>
        /// pointtype, pointbase and point are nullable but start at 0, not null. Null appears only
        /// when a caller assigns it, so readers must handle both null and 0.
        /// </summary>
        private int? _pointtype = 0;
        public int? pointtype
        {
            get { return this._pointtype; }
            set
            {
                this._pointtype = value;
                this.RaisePropertyChanged("pointtype");
            }
        }
        private int? _pointbase = 0;
        public int? pointbase
        {
            get { return this._pointbase; }
            set
            {
                this._pointbase = value;
                this.RaisePropertyChanged("pointbase");
            }
        }
        /// <summary>
        /// point is a decimal?, so the int literal 0 converts implicitly to 0m.
        /// </summary>
        private decimal? _point = 0;
        public decimal? point
        {
            get { return this._point; }
            set
            {
                this._point = value;
                this.RaisePropertyChanged("point");
            }
        }
        private int _usepointflag = 1;
        public int usepointflag
        {
            get { return this._usepointflag; }
            set
            {
                this._usepointflag = value;
                this.RaisePropertyChanged("usepointflag");
            }
        }
        /// <summary>
        /// usepoints and usepointtomoney have no initializer and start at 0m. The class never
        /// derives one from the other, so callers must keep them consistent.
        /// </summary>
        private decimal _usepoints;
        public decimal usepoints
        {
            get { return this._usepoints; }
            set
            {
                this._usepoints = value;
                this.RaisePropertyChanged("usepoints");
            }
        }
        private decimal _usepointtomoney;
        public decimal usepointtomoney
        {
            get { return this._usepointtomoney; }
            set
            {
                this._usepointtomoney = value;
                this.RaisePropertyChanged("usepointtomoney");
            }
        }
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
        private int _usepointlimittype;
        /// <summary>
        /// 限制类型
        /// </summary>
        public int usepointlimittype
        {
            get { return this._usepointlimittype; }
            set
            {
                this._usepointlimittype = value;
                this.RaisePropertyChanged("usepointlimittype");
            }
        }
        private decimal _usepointlimitamt;
        /// <summary>
        /// 限制金额
        /// </summary>
        public decimal usepointlimitamt
        {
            get { return this._usepointlimitamt; }
            set
            {
                this._usepointlimitamt = value;
                this.RaisePropertyChanged("usepointlimitamt");
            }
        }
        /// <summary>
        /// usepointlimitset and usepointlimitamt are stored as given with no bounds check, so a
        /// percentage above 100 or a negative amount is kept unchanged.
        /// </summary>
        private decimal _usepointlimitset;
        /// <summary>
        /// 限制比例(%)
        /// </summary>
        public decimal usepointlimitset
        {
            get { return this._usepointlimitset; }
            set
            {
                this._usepointlimitset = value;
                this.RaisePropertyChanged("usepointlimitset");
            }
        }
        /// <summary>
        /// The field is named _StopFlag, but the property and the notification name are stopflag.
        /// </summary>
        private int _StopFlag;
        public int stopflag
        {
            get { return this._StopFlag; }
            set
            {
                this._StopFlag = value;
                this.RaisePropertyChanged("stopflag");
            }
        }
        /// <summary>
        /// Runs after the field initializers and reassigns seven fields to the same values they
        /// already hold. It writes fields rather than properties, so no change notification fires
        /// while the object is being built.
        /// </summary>
        public t_bi_type_Model()
        {
            _iSortNo = 1;
            _ImportErrInfo = "";
            _pointflag = 1;
            _pointtype = 0;
            _pointbase = 0;
            _point = 0;
            _usepointflag = 1;
        }
    }
}
