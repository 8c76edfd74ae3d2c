/*
 * Holds one row of supplier area and region settings as properties; each setter stores its value
 * and then calls the inherited RaisePropertyChanged with that property's name. Unlike the message
 * model, the string fields here have no initializer, so they stay null until assigned, and the
 * DateTime fields stay at DateTime.MinValue. No setter checks its value or touches another
 * property. Codes such as type, level and the parent code in typeid1 are therefore kept consistent
 * only by whoever fills the object. IsSelected comes after the columns as a separate selection
 * flag.
 */
using System;


using System.Windows;

namespace Models.DBModels
{
    /// <summary>
    /// 供应商区域地区档案设置 表对象
    /// </summary>
    [Serializable]
    public class t_supplier_area_set_Model : NotificationObject
    {
        private int _id;
        /// <summary>
        /// Unlike the other columns, it has no doc comment; it is an int key, and the setter calls
        /// RaisePropertyChanged even when the same number is assigned again.
        /// </summary>
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }

        private int _spid;
        /// <summary>
        /// 单位(ID)
        /// </summary>
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }

        private int _sid;
        /// <summary>
        /// 仓库(ID)
        /// </summary>
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// With no initializer it is null until set; typeid1, typeid2 and typeid3 are also plain
        /// strings, and nothing here checks that they match an existing typeid.
        /// </summary>
        private string _typeid;
        /// <summary>
        /// 类型代码
        /// </summary>
        public string typeid
        {
            get { return _typeid; }
            set
            {
                _typeid = value;
                RaisePropertyChanged("typeid");
            }
        }

        private string _code;
        /// <summary>
        /// 代码
        /// </summary>
        public string code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("code");
            }
        }

        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }

        private int _type;
        /// <summary>
        /// 类别：1、类型，2、供应商片区，3、供应商地区，4、客户片区，5、客户地区
        /// </summary>
        public int type
        {
            // Any int is stored: a value outside the documented 1 to 5 is accepted without error,
            // so the caller is responsible for choosing a valid category.
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("type");
            }
        }

        private int _level;
        /// <summary>
        /// 等级
        /// </summary>
        public int level
        {
            // Not derived from typeid1 or from the depth of any parent chain; whatever number is
            // assigned is kept.
            get { return _level; }
            set
            {
                _level = value;
                RaisePropertyChanged("level");
            }
        }

        private string _typeid1;
        /// <summary>
        /// 父级区域类型代码
        /// </summary>
        public string typeid1
        {
            get { return _typeid1; }
            set
            {
                _typeid1 = value;
                RaisePropertyChanged("typeid1");
            }
        }

        private string _typeid2;
        /// <summary>
        /// 供应商类型代码
        /// </summary>
        public string typeid2
        {
            get { return _typeid2; }
            set
            {
                _typeid2 = value;
                RaisePropertyChanged("typeid2");
            }
        }

        private string _typeid3;
        /// <summary>
        /// 客户主体所有制性质代码
        /// </summary>
        public string typeid3
        {
            get { return _typeid3; }
            set
            {
                _typeid3 = value;
                RaisePropertyChanged("typeid3");
            }
        }

        private int _status;
        /// <summary>
        /// 状态标志（1正常,-1停用,0删除）
        /// </summary>
        public int status
        {
            // Because status is a plain int, a row marked deleted (0) and a row whose status was
            // never set read the same.
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime
        {
            // Never filled in automatically: an object built without assigning it reports
            // DateTime.MinValue.
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

        private DateTime _udpatetime;
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime udpatetime
        {
            // Not refreshed when other properties change; it holds only what is assigned to it.
            get { return _udpatetime; }
            set
            {
                _udpatetime = value;
                RaisePropertyChanged("udpatetime");
            }
        }

        private string _createid;
        /// <summary>
        /// 创建人ID
        /// </summary>
        public string createid
        {
            get { return _createid; }
            set
            {
                _createid = value;
                RaisePropertyChanged("createid");
            }
        }

        private string _operid;
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                RaisePropertyChanged("operid");
            }
        }



        private bool _selected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public virtual bool IsSelected
        {
            // Not tied to any column property: changing the selection leaves status and every
            // other field as they were.
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
