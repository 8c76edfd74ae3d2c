using System.ComponentModel;
using System.Windows;

namespace ElecGetWeight
{
    /// <summary>
    /// 电子秤窗体基类：提供属性变更通知
    /// </summary>
    public class ElecBaseWindows : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
