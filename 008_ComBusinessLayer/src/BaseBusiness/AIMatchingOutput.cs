/*
 * Sequential layout of a native matching result: status code, message pointer, item count and a
 * pointer to the item list.
 */
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct AIMatchingOutput
    {
        public int code;               //  状态码
        public System.IntPtr err_msg;             //  信息
        public int plu_total;         //  查询结果数量
        public System.IntPtr plu_list;            //  查询结果
    }
}
