/*
 * Sequential layouts for two native SDK query results: version details, and device and shop
 * information. Every text field is an IntPtr that the caller must convert. Field order must match
 * the native definition, because a Sequential layout places fields exactly as declared.
 */
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SdkVersionOutput
    {
        public int code;              //  状态码
        public System.IntPtr err_msg;            // 错误信息
        public System.IntPtr sdk_version;         // SDK版本 
        public System.IntPtr camera_version;      // 摄像头版本
        public System.IntPtr machine_version;     // 设备版本 
        public System.IntPtr matching_version;    // 模型版本
        public System.IntPtr identify_version;    // 结算机制版本
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SdkInfoOutput
    {
        public int code;              //  状态码
        /// <summary>
        /// Unlike SdkVersionOutput, this layout has a second int before err_msg, so the two structs
        /// are not interchangeable.
        /// </summary>
        public int is_demo;           // 应用场景 
        public System.IntPtr err_msg;			       // 信息
        public System.IntPtr sn;				       // 设备序列号
        public System.IntPtr cd_key;						// 授权文件
        public System.IntPtr shop_code;						// 门店编码
        public System.IntPtr shop_name;						// 门店名称
        public System.IntPtr shop_contact;				  // 联系人 
        public System.IntPtr shop_contact_phone;		   // 联系人电话
    }
}
