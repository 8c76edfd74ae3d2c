using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Extensions
{
    public static class ControlExtension
    {
        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_method"></param>
        /// <param name="_para"></param>
        /// <param name="_span"></param>
        public static void AsyncCallWithPointer(this Control _ctl, string _method, object[] _para, int _span = 50)
        {
            // Calls the method named by _method on the control after _span milliseconds.
            UIAssistor.AsyncCall(_ctl, _method, _para, _span);
        }


        /// <summary>
        /// 重置异步调用指针是否调用
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_pointer"></param>
        public static bool GetPointerModifyStatus(this Control _ctl, ref int _pointer, int _callVaue)
        {
            //获取变更状态
            bool isModify = _pointer != _callVaue;

            //变更指针为0
            if (_pointer > 9999999)
            {
                _pointer = 0;
            }

            return isModify;
        }


        /// <summary>
        /// 设置焦点
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_span"></param>
        public static void AsyncSetFocus(this Control _ctl, int _span = 100)
        {
            // A delayed focus lets the current event finish first, so the focus is not taken back
            // right away.
            UIAssistor.AsyncCall(_ctl, "Focus", null, _span);
        }

    }
}
