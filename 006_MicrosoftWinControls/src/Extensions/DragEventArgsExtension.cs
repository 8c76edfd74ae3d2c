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
            // Reaches into private fields of the data object by name; a data object with a
            // different internal layout makes this fail.
            var complexData = _args.Data.GetComplexProperty("innerData.data");
            var hashData = complexData as System.Collections.Hashtable;
            // Only the first entry of the format table is used, so one payload per drag is
            // assumed.
            object innerData = hashData.GetFirst();
            return innerData.GetProperty("data");
        }



        /// <summary>
        /// DragEventArgs 获取数据标记
        /// </summary>
        /// <param name="_args"></param>
        /// <returns></returns>
        public static object GetData(this DragEventArgs _args)
        {
            var complexData = _args.Data.GetComplexProperty("innerData.data");
            var hashData = complexData as System.Collections.Hashtable;
            object innerData = hashData.GetFirst();
            return innerData.GetProperty("data.Tag");
        }
    }
}
