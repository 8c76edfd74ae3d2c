using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 选择对话框基类
    /// </summary>
    public class SelectDialogBase : FlatPopupBase
    {
        /// <summary>
        /// 配置
        /// </summary>
        public object Config { get; set; }

        /// <summary>
        /// 选择结果
        /// </summary>
        public object ReturnObject { get; set; }
    }
}
