using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 快捷键枚举值
    /// </summary>
    public enum ShortCutKeyType
    {
        /// <summary>
        /// 主界面快捷键
        /// </summary>
        ZMmain,
        /// <summary>
        /// 主界面快捷键（收银界面使用的名称）
        /// </summary>
        主菜单 = ZMmain,
        /// <summary>
        /// 付款界面快捷键
        /// </summary>
        Pay
    }
}
