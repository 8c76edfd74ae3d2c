/*
 * Bindable id/name pair for a dropdown; setting either property raises a change notification under
 * its name.
 */
namespace Models.MainModels
{
    #region 下拉选择类
    public class ComboxtextModel : NotificationObject
    {
        /// <summary>
        /// Plain field, not a property, so changes to it raise no notification.
        /// </summary>
        public string ComboxShowTypeName = "id";
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
    }
    #endregion
}
