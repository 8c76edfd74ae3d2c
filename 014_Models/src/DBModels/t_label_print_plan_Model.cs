/*
 * Holds one label print setting as a code, a name, a content string and an update flag, each
 * raising change notification under its own name when set.
 */
using System;

namespace Models.DBModels
{
    /// <summary>  
    /// 标签打印设置  
    /// </summary> 
    [Serializable]
    public class t_label_print_plan_Model : NotificationObject
    {
        #region 成员

        private string _code = "";
        public string code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
                RaisePropertyChanged("code");
            }
        }

        private string _name = "";
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged("name");
            }
        }

        /// <summary>
        /// content is kept as a single string, with no parsing or validation here; it starts as "".
        /// </summary>
        private string _content = "";
        public string content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
                RaisePropertyChanged("content");
            }
        }      
        
        /// <summary>
        /// appupdateflag is a virtual int starting at 0; this class defines no meaning for its
        /// values.
        /// </summary>
        private int _appupdateflag=0;
        public virtual int appupdateflag
        {
            get
            {
                return _appupdateflag;
            }
            set
            {
                _appupdateflag = value;
                RaisePropertyChanged("appupdateflag");
            }
        }
        #endregion

        #region 构造函数
        
        public t_label_print_plan_Model()
		{
		}

		#endregion   
    }
}
