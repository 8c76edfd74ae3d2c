using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;

namespace Microsoft.WinControls.Extensions
{
    public static class DragEventArgsExtension
    {
        /// <summary>
        ///  DragEventArgs 获取数据源
        /// </summary>
        /// <param name="_args"></param>
        /// <returns></returns>
        public static object GetSource(this DragEventArgs _args)
        {
            // Only the first format of the data object is used, so one payload per drag is
            // assumed.
            return _args.Data.GetData(_args.Data.GetFormats()[0]);
        }



        /// <summary>
        /// DragEventArgs 获取数据标记
        /// </summary>
        /// <param name="_args"></param>
        /// <returns></returns>
        public static object GetData(this DragEventArgs _args)
        {
            return _args.GetSource().GetProperty("Tag");
        }
    }
}
