/*
 * Carries the result of an export from a scale: a success flag, three text payloads and a
 * DataTable, each raising a change notification when set. The strings start empty and the table
 * starts as a new empty DataTable, so readers get empty values rather than null unless null is
 * assigned.
 */
using System.Data;

namespace Models.DeviceModels
{
    /// <summary>
    /// 电子秤导出返回结果
    /// </summary>
    [System.Serializable]
    public class ElecExportStrRet : NotificationObject
    {
        private string _ExportStr = "";
        public string ExportStr
        {
            get { return _ExportStr; }
            set { _ExportStr = value; RaisePropertyChanged("ExportStr"); }
        }
        private string _ExportHotKeyStr = "";
        public string ExportHotKeyStr
        {
            get { return _ExportHotKeyStr; }
            set { _ExportHotKeyStr = value; RaisePropertyChanged("ExportHotKeyStr"); }
        }
        /// <summary>
        /// Each instance creates its own DataTable; assigning another table replaces the reference
        /// rather than copying rows into this one.
        /// </summary>
        private DataTable _ExportTable = new DataTable();
        public DataTable ExportTable
        {
            get { return _ExportTable; }
            set { _ExportTable = value; RaisePropertyChanged("ExportTable"); }
        }
        /// <summary>
        /// 导出结果
        /// </summary>
        private bool _ExportSuccess;
        public bool ExportSuccess
        {
            get { return _ExportSuccess; }
            set { _ExportSuccess = value; RaisePropertyChanged("ExportSuccess"); }
        }
        /// <summary>
        /// 商品备注
        /// </summary>
        private string _ExportProductCommentStr = "";
        public string ExportProductCommentStr
        {
            get { return _ExportProductCommentStr; }
            set { _ExportProductCommentStr = value; RaisePropertyChanged("ExportProductCommentStr"); }
        }
    }
}
