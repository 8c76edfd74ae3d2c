/*
 * Tracks one image that may be given as a local file path or an uploaded URL, and reports through
 * emptyimage whether neither is present.
 */
namespace Models.DtoModels
{
    using System;

    [Serializable]
    public class UpLoadImageModel : NotificationObject
    {
        /// <summary>
        /// upflag and filename are plain auto-properties that raise no change notice.
        /// </summary>
        public int upflag { get; set; }= 0;

        string _filepath = "";
        /// <summary>
        /// Also notifies emptyimage, since that computed property has no setter and would otherwise
        /// never refresh; upurl does the same.
        /// </summary>
        public string filepath { set { _filepath = value; RaisePropertyChanged("filepath"); RaisePropertyChanged("emptyimage"); } get { return _filepath; } }

        public string filename { set; get; } = "";

        string _upurl = "";
        public string upurl { set { _upurl = value; RaisePropertyChanged("upurl"); RaisePropertyChanged("emptyimage"); } get { return _upurl; } }

        /// <summary>
        /// True only when both filepath and upurl are null, empty or whitespace; for example " "
        /// with "" gives true, while either one non-blank gives false.
        /// </summary>
        public virtual bool emptyimage
        {
            get
            {
                if (string.IsNullOrWhiteSpace(filepath) && string.IsNullOrWhiteSpace(upurl))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
