using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 异步调用参数数据
    /// </summary>
    public class AsyncCallArgData
    {
        /// <summary>
        /// 指针
        /// </summary>
        public int Pointer { get; set; }

        /// <summary>
        /// 对象来源
        /// </summary>
        public object Source { get; set; }

        /// <summary>
        /// 标识索引
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// 具体行动
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 指定引用
        /// </summary>
        public object Refer;

        /// <summary>
        /// 所有参数
        /// </summary>
        public object[] Parameters;
    }

    /// <summary>
    /// 异步设置焦点参数数据
    /// </summary>
    public class AsyncSetFocusArgData
    {
        /// <summary>
        /// 指定发送对象
        /// </summary>
        public Control Sender { get; set; }

        /// <summary>
        /// 是否选中文本
        /// </summary>
        public bool IsSelectText { get; set; }
    }

    /// <summary>
    /// 异步设置对象值参数数据
    /// </summary>
    public class AsyncSetObjectValueArgData
    {
        /// <summary>
        /// 指定对象
        /// </summary>
        public object Source { get; set; }

        /// <summary>
        /// 对象属性名
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// 对象属性值
        /// </summary>
        public object PropertyValue { get; set; }
    }
}
