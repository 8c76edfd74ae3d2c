using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 树：可按展开的节点数调整高度
    /// </summary>
    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// 按可见节点调整到正好显示全部的高度，返回该高度
        /// </summary>
        public int ResetToFitHeight()
        {
            int count = 0;
            for (TreeNode node = this.Nodes.Count > 0 ? this.Nodes[0] : null; node != null; node = node.NextVisibleNode)
            {
                count++;
            }
            int height = count * this.ItemHeight + (this.Height - this.ClientSize.Height);
            this.Height = height;
            return height;
        }
    }
}
