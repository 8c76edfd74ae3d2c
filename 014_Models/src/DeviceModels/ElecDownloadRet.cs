/*
 * Carries the outcome of sending data to a scale: a success flag plus a message string that starts
 * empty. The two are set independently, so nothing here keeps the message consistent with the
 * flag.
 */
namespace Models.DeviceModels
{
    /// <summary>
    /// 电子秤下发返回结果
    /// </summary>
    [System.Serializable]
    public class ElecDownloadRet : NotificationObject
    {
        private string _DownloadRetStr = "";
        public string DownloadRetStr
        {
            get { return _DownloadRetStr; }
            set { _DownloadRetStr = value; RaisePropertyChanged("DownloadRetStr"); }
        }
        /// <summary>
        /// 下发结果
        /// </summary>
        private bool _DownloadSuccess;
        public bool DownloadSuccess
        {
            get { return _DownloadSuccess; }
            set { _DownloadSuccess = value; RaisePropertyChanged("DownloadSuccess"); }
        }

    }
}
