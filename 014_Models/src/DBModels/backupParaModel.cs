/*
 * Holds a record of ids, a code, a name, a store name and two share flags, and every setter stores
 * the value and calls RaisePropertyChanged with the property's name. Unlike several other models
 * here, it has no [Serializable] attribute and no initializers, so the ints start at 0 and the
 * strings at null.
 */
using Newtonsoft.Json;

namespace Models.DBModels
{
    public class backupParaModel : NotificationObject
    {
        int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged(nameof(id)); }
        }

        int _spid;

        public int spid
        {
            get { return _spid; }
            set { _spid = value; RaisePropertyChanged(nameof(spid)); }
        }

        int _sid;

        public int sid
        {
            get { return _sid; }
            set { _sid = value; RaisePropertyChanged(nameof(sid)); }
        }

        string _code;

        public string code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged(nameof(code)); }
        }

        string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged(nameof(name)); }
        }

        /// <summary>
        /// shareflag and storeshareflag are plain ints with no range check, so whatever is assigned
        /// is stored and raised.
        /// </summary>
        int _shareFlag;

        public int shareflag
        {
            get { return _shareFlag; }
            set { _shareFlag = value; RaisePropertyChanged(nameof(shareflag)); }
        }

        string _storeName;

        public string storename
        {
            get { return _storeName; }
            set { _storeName = value; RaisePropertyChanged(nameof(storename)); }
        }

        int _storeShareFlag;

        public int storeshareflag
        {
            get { return _storeShareFlag; }
            set { _storeShareFlag = value; RaisePropertyChanged(nameof(storeshareflag)); }
        }
    }
}
