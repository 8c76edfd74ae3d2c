/*
 * Pairs an item text with a data string for a combo box entry. The setters call
 * RaisePropertyChanged, while the constructors write the fields directly and raise nothing.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class ComboxItemModel : NotificationObject
    {
        /// <summary>
        /// Has no initializer, so item and data are null after the parameterless constructor.
        /// </summary>
        private string _item;

        public string item
        {
            get { return _item; }
            set { _item = value; RaisePropertyChanged(nameof(item)); }
        }

        private string _data;

        public string data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged(nameof(data)); }
        }
        public ComboxItemModel() { }
        public ComboxItemModel(string text)
        {
            _item = text;
        }
        public ComboxItemModel(string text, string data)
        {
            _item = text;
            _data = data;
        }
    }
}
