/*
 * A small label that acts as a drag handle in the label designer. It sizes itself from its
 * AnchorData and shows the anchor image. On a left press it records the press offset when it is
 * linked to a designer element, asks its LabelDesigner to show the cross pointer, and starts a
 * move drag with itself as the data. Designer must therefore be set before the user clicks.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Properties;
using System.Drawing;

namespace Microsoft.WinControls.Designers.Common
{
    public class DesignerAnchor : Label
    {
        #region =============================== 属性列表 =========================
        /// <summary>
        /// 标签设计器
        /// </summary>
        public LabelDesigner Designer { get; set; }
        /// <summary>
        /// 链接的控件
        /// </summary>
        public Control LinkElement { get; set; }
        /// <summary>
        /// 鼠标按下时的坐标偏移量
        /// </summary>
        public OffsetData MouseOffset { get; set; }

        /// <summary>
        /// Shared by all anchors and used as the fallback width and height, for example 7 by 7
        /// pixels when the config gives no positive size.
        /// </summary>
        private static int m_anchorSize = 7;
        private AnchorData m_config;
        public AnchorData Config
        {
            get { return m_config; }
            set { m_config = value; }
        }

        /// <summary>
        /// 控制器图标大小
        /// </summary>
        public static int IconSize
        {
            get { return m_anchorSize; }
        }
        #endregion

        public DesignerAnchor(AnchorData _cfg)
        {
            InitFace(_cfg);
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                //因为有些元素的平移实现不一样，当前节点为实际元素时，将元素的平移偏移量记录下来
                if (this.LinkElement != null && (this.LinkElement is DesignerElementBase))
                {
                    // The offset is updated only for designer elements; for other linked controls
                    // MouseOffset keeps its previous value, which is null if it was never set.
                    MouseOffset = new OffsetData() { OffsetX = e.X, OffsetY = e.Y };
                }
                Designer.ShowCrossPointer(this);

                // When the handle sits directly in the control named workcc, the designer paper is
                // disabled before the drag starts.
                if (this.Parent.Name == "workcc")
                {
                    Designer.paper.Enabled = false;
                }
                // DoDragDrop does not return until the drag ends, and the drop target receives
                // this anchor as the dragged data.
                this.DoDragDrop(this, DragDropEffects.Move);
            }
        }

        #region ================================= 私有函数 =================================

        /// <summary>
        /// 控制柄初始化
        /// </summary>
        /// <param name="_cfg"></param>
        private void InitFace(AnchorData _cfg)
        {
            m_config = _cfg;
            // Turning off AutoSize keeps the Label from resizing itself to its content, so the
            // size set below stays in place.
            this.AutoSize = false;
            // Both sizes must be positive to be used; for example, Width 10 with Height 0 falls
            // back to 7 by 7.
            if (_cfg.Width > 0 && _cfg.Height > 0)
            {
                this.Width = _cfg.Width;
                this.Height = _cfg.Height;
            }
            else
            {
                this.Width = m_anchorSize;
                this.Height = m_anchorSize;
            }

            this.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.anchor);
            this.ImageAlign = ContentAlignment.MiddleCenter;
            // Tag and Config refer to the same AnchorData instance.
            this.Tag = _cfg;
        }

        #endregion
    }
}
