using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 列扩展属性数据
    /// </summary>
    public class ColumnPropertyExData
    {
        /// <summary>
        /// 过滤配置
        /// </summary>
        public ColumnFilterConfig FilterConfig { get; set; }

        /// <summary>
        /// 多选串样式
        /// </summary>
        public DataGridViewColumnCheckBoxStyle CheckBoxStyle { get; set; }

        /// <summary>
        /// 装饰数据
        /// </summary>
        public CellDecorateData DecorateData { get; set; }

        /// <summary>
        /// 列脚数据
        /// </summary>
        public CellFooterData Footer { get; set; }

        /// <summary>
        /// 微调附加控件数据
        /// </summary>
        public NumericSpinnerData NumericSpinnerData { get; set; }

        /// <summary>
        /// 业务弹出窗口
        /// </summary>
        public Form FloatDialog { get; set; }

        /// <summary>
        /// 列辅助数据
        /// </summary>
        internal CellAssistData AssistData { get; set; }
    }
}
