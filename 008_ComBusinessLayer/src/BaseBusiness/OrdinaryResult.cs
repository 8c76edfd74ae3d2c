/*
 * Minimal native result layout: an integer status code followed by a message pointer.
 */
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness
{
    [StructLayout(LayoutKind.Sequential)]
    public struct OrdinaryResult
    {
        public int code;              //  状态码
        public System.IntPtr err_msg;	             //  信息
    }
}
