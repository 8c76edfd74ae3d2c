/*
 * Holds one receipt line with its bold, underline and font size settings, plus a height factor
 * derived from the size; SplitStrData pairs a result string with a length. Every setter raises a
 * change notification for its property, and changing the size also notifies the height factor so
 * bindings reread it. DriverPrintHandle casts these nullable settings to int, so a null there ends
 * that page's printing.
 */
using System;
using Models;
using Models.Global;
using Models.MainModels;

namespace Models.PrintModels
{
    [Serializable]
    public class PrnTicketInfo : NotificationObject
    {
        #region NotificationObject虚拟属性
        private string _sPrnLineStr = "";
        private Nullable<int> _iSolid = 0;      //粗体
        private Nullable<int> _iUnderLine = 0;      //下划线
        private Nullable<int> _iPrnFontNo = 9;     //字体大小
        public virtual string sPrnLineStr
        {
            get
            {
                return _sPrnLineStr;
            }
            set { _sPrnLineStr = value; RaisePropertyChanged("sPrnLineStr"); }
        }
        public virtual Nullable<int> iSolid
        {
            get
            {
                return _iSolid;
            }
            set { _iSolid = value; RaisePropertyChanged("iSolid"); }
        }
        public virtual Nullable<int> iUnderLine
        {
            get
            {
                return _iUnderLine;
            }
            set { _iUnderLine = value; RaisePropertyChanged("iUnderLine"); }
        }

        public virtual Nullable<int> iPrnFontNo
        {
            get
            {
                return _iPrnFontNo;
            }
            set { _iPrnFontNo = value; RaisePropertyChanged("iPrnFontNo"); RaisePropertyChanged("iHeigtTimes"); }
        }

        private Nullable<int> _iHeigtTimes = 0;
        public virtual Nullable<int> iHeigtTimes
        {
            get
            {
                // Recomputed on every read: sizes up to 15 give 0, larger sizes 2, and a null size
                // also gives 2 because the lifted comparison is false. A value set through the
                // setter is overwritten on the next read.
                if (iPrnFontNo <= 15)
                {
                    _iHeigtTimes = 0;
                }
                else
                {
                    _iHeigtTimes = 2;
                }
                return _iHeigtTimes;
            }
            set { _iHeigtTimes = value; RaisePropertyChanged("iHeigtTimes"); }
        }
        #endregion
    }

    [Serializable]
    public class SplitStrData : NotificationObject
    {
        #region NotificationObject虚拟属性
        /// <summary>
        /// Only the two values are stored; no rule ties iretlen to the length of sret.
        /// </summary>
        private string _sret = "";
        public virtual string sret
        {
            get
            {
                return _sret;
            }
            set { _sret = value; RaisePropertyChanged("sret"); }
        }
        private int _iretlen;
        public virtual int iretlen
        {
            get
            {
                return _iretlen;
            }
            set { _iretlen = value; RaisePropertyChanged("iretlen"); }
        }
        #endregion
    }
}
