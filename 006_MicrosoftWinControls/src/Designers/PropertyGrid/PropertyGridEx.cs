using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 属性表：按分类显示，分类内按 PropertyOrder 排序（由 PropertySorter 给出）
    /// </summary>
    public class PropertyGridEx : System.Windows.Forms.PropertyGrid
    {
        /// <summary>
        /// 是否在初始化数据
        /// </summary>
        public bool IsProcessing { get; set; }

        /// <summary>
        /// 已排序标记；置 false 后 Refresh 重新生成各行
        /// </summary>
        public bool m_isSorted;

        public PropertyGridEx()
        {
            this.PropertySort = PropertySort.Categorized;
        }

        public override void Refresh()
        {
            if (!m_isSorted)
            {
                object selected = this.SelectedObject;
                this.SelectedObject = null;
                this.SelectedObject = selected;
                m_isSorted = true;
            }
            base.Refresh();
        }
    }
}
