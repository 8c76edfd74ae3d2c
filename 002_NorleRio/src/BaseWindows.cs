using System.ComponentModel;
using System.Windows;

namespace NorleRio
{
    /// <summary>
    /// 消息框窗口基类：普通窗口加属性通知
    /// </summary>
    public class BaseWindows : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
