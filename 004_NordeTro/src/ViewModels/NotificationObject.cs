/*
 * Base class for bindable objects. RaisePropertyChanged raises PropertyChanged when it has
 * subscribers, and the event field is excluded from serialization.
 */
using System;
using System.ComponentModel;

namespace NordeTro.ViewModels
{
    [Serializable]
    public class NotificationObject : INotifyPropertyChanged
    {

        [field: NonSerialized]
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
