/*
 * Holds one navigation menu entry: numeric keys, a display name, a sort order and a type, plus
 * view state for selection, visibility and enablement. Only some setters call
 * RaisePropertyChanged. id, spid, sid, isort and type assign without notifying. The tag property
 * is derived from code, so code's setter raises "tag" and "SelectTag" in place of its own name.
 * The class is marked [Serializable] and derives from NotificationObject.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_navi_menu_Model : NotificationObject
    {

        /// <summary>
        /// id
        /// </summary>		
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// spid
        /// </summary>		
        private int _spid;
        public int spid
        {
            get { return _spid; }
            set { _spid = value; }
        }
        /// <summary>
        /// sid
        /// </summary>		
        private int _sid;
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// code
        /// </summary>		
        private int _code;
        public int code
        {
            get { return _code; }
            set
            {
                _code = value;
                // tag has no field of its own and reads code on every get, so raising "tag" here
                // is what refreshes a binding on tag; for example, setting code to 12 makes tag
                // read "12".
                RaisePropertyChanged("tag");
                RaisePropertyChanged("SelectTag");
            }
        }
        /// <summary>
        /// name
        /// </summary>		
        private string _name;
        public string name
        {
            get { return _name; }
            set
            {
                _name = value; 
                RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// isort
        /// </summary>		
        private int _isort;
        public int isort
        {
            get { return _isort; }
            set { _isort = value; }
        }
        /// <summary>
        /// type
        /// </summary>		
        private int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Decimal text of code, rebuilt by int.ToString on each read; there is no setter, so it
        /// only changes through code.
        /// </summary>
        public string tag
        {
            get { return code.ToString(); }
        }
        private bool isSelected = false;
        public virtual bool IsSelected
        {
            get { return isSelected; }

            set
            {
                isSelected = value;
                // Raises "ImgOrder" rather than "IsSelected". Because the property is virtual, a
                // subclass override decides whether this notification still happens.
                RaisePropertyChanged("ImgOrder");
            }
        }

        /// <summary>
        /// 显示标识 1=》是, 其他=》 否
        /// </summary>
        private int m_showflag = 1;
        /// <summary>
        /// Starts at 1, so a new entry counts as shown until some other value is assigned; nothing
        /// here restricts the value to 0 or 1.
        /// </summary>
        public virtual int showflag
        {
            get { return m_showflag; }

            set
            {
                m_showflag = value;
                RaisePropertyChanged("showflag");
            }
        }

        /// <summary>
        /// 菜单集合显示flag
        /// </summary>
        private bool _isEnabled = true;
        /// <summary>
        /// Starts as true, so every new entry is enabled until it is set to false.
        /// </summary>
        public virtual bool isEnabled
        {
            get { return _isEnabled; }

            set
            {
                _isEnabled = value;
                RaisePropertyChanged("isEnabled");
            }
        }
    }
}
