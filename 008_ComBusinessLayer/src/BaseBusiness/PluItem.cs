/*
 * Native product entry layout holding two string pointers, product code then product name, in that
 * order.
 */
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PluItem
    {
        public System.IntPtr plu_code;		// 商品编码
        public System.IntPtr plu_name;			// 商品名称
    }
}
