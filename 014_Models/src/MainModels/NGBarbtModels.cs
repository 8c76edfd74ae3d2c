/*
 * Bindable model for one function-bar button, holding selection, enum code, page path, visibility
 * flags, caption, permission code and a click command. Most setters raise a change notification
 * named after the property; PermissionCode and NGBarbtClickCommand are the exceptions. The three
 * constructors differ only in defaults and in whether a click command is built.
 */
using System;
using System.Windows;

namespace Models.MainModels
{
    #region 功能模块model
    [Serializable]
    public class NGBarbtModels : NotificationObject
    {
        private bool _IsSelected;
        private int _code;
        public virtual bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public int code //枚举值
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("code");
            }
        }
        private string _PagePath;
        public string PagePath      //界面路径
        {
            get { return _PagePath; }
            set
            {
                _PagePath = value;
                RaisePropertyChanged("PagePath");
            }
        }
        private string _isMiniVer = "1";//功能收缩标识
        public string isMiniVer  //是否小窗口可见
        {
            get { return _isMiniVer; }
            set
            {
                _isMiniVer = value;
                RaisePropertyChanged("isMiniVer");
            }
        }

        /// <summary>
        /// Defaults to Visible; uses the WPF Visibility type, so it can bind directly to element
        /// visibility.
        /// </summary>
        private Visibility _isVisibility = Visibility.Visible;
        public Visibility isVisibility  //是否可见
        {
            get { return _isVisibility; }
            set
            {
                _isVisibility = value;
                RaisePropertyChanged("isVisibility");
            }
        }
        /// <summary>
        /// Starts at -1 under every constructor.
        /// </summary>
        private int _PermissionCode = -1;
        public int PermissionCode  //控制权限
        {
            get { return _PermissionCode; }
            set
            {
                _PermissionCode = value;
            }
        }
        private string _ButtonText;
        public string ButtonText//自定义按钮文字属性
        {
            get { return _ButtonText; }
            set { _ButtonText = value; RaisePropertyChanged("ButtonText"); }
        }
        
        #region Command

        /// <summary>
        /// Leaves the click command null and isMiniVer at its initializer value "1".
        /// </summary>
        public NGBarbtModels()
        {
        }

        /// <summary>
        /// Wraps the given action in a DelegateCommand; the resets of isMiniVer and PermissionCode
        /// repeat the field initializers.
        /// </summary>
        public NGBarbtModels(Action<object> _ExecuteAction)//单击事件
        {
            _isMiniVer = "1";
            _PermissionCode = -1;
            NGBarbtClickCommand = new Commands.DelegateCommand(_ExecuteAction);
        }

        /// <summary>
        /// Writes backing fields directly, so construction raises no notifications; isMiniVer
        /// becomes "0" and the click command stays null.
        /// </summary>
        public NGBarbtModels(int code, bool select)
        {
            _isMiniVer = "0";
            _PermissionCode = -1;
            this._code = code;
            this._IsSelected = select;
        }

        private Commands.DelegateCommand _NGBarbtClickCommand;
        public Commands.DelegateCommand NGBarbtClickCommand //单击事件
        {
            get { return _NGBarbtClickCommand; }
            set
            {
                _NGBarbtClickCommand = value;
            }
        }
        #endregion
    }
    #endregion
}
