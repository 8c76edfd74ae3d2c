/*
 * Describes one column of the sales screen as bindable properties: whether it is shown and usable,
 * its title, its width and its position. Each setter stores the value and then calls
 * RaisePropertyChanged with the property name as a literal, even when the value is unchanged. When
 * a property is renamed, that literal must be renamed with it.
 */
using System;

namespace Models.DtoModels
{
    /// <summary>
    /// 销售界面显示列绑定
    /// </summary>
    public class ColumnDisplayModel : NotificationObject
    {
        bool _IsSelected;
        /// <summary>
        /// 列是否显示
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        /// <summary>
        /// Only IsEnabled has an initializer, so a new column starts enabled but not selected, with
        /// a null name, width 0 and Index 0.
        /// </summary>
        bool _IsEnabled = true;
        /// <summary>
        /// 列是否可用
        /// </summary>
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; RaisePropertyChanged("IsEnabled"); }
        }

        string _ColumnName;
        /// <summary>
        /// 列显示的名称
        /// </summary>
        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; RaisePropertyChanged("ColumnName"); }
        }
        double _ColumnWidth;
        /// <summary>
        /// 列显示的宽度
        /// </summary>
        public double ColumnWidth
        {
            get { return _ColumnWidth; }
            set { _ColumnWidth = value; RaisePropertyChanged("ColumnWidth"); }
        }

        int _Index;
        /// <summary>
        /// 列显示的顺序
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set { _Index = value; RaisePropertyChanged("Index"); }
        }
    }
}
