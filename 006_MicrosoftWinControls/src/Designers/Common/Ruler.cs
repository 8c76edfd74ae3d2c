/*
 * Draws millimetre-style rulers along the top and left edges of a designer control by rendering
 * into a bitmap and setting that bitmap as the designer's BackgroundImage. Ruler is a Control, but
 * it paints onto the designer passed to its constructor, placing the axes just inside the
 * designer's Padding. Ticks are m_pixelScale pixels apart starting m_offset pixels along each
 * axis, with every fifth tick longer and every tenth tick longest and labelled with a running
 * count. DrawFace must be called again whenever the designer's size, padding, enabled state,
 * offset or scale changes.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 标尺
    /// </summary>
    public class Ruler : Control
    {
        /// <summary>
        /// The control that is measured and that receives the drawn bitmap; this ruler never paints
        /// itself.
        /// </summary>
        Control Designer;
        /// <summary>
        /// 初始化标尺
        /// </summary>
        /// <param name="_designer">设计器</param>
        public Ruler(Control _designer)
        {
            Designer = _designer;
        }
        /// <summary>
        /// 标尺轴的颜色
        /// </summary>
        private Color m_axisColor = Color.Black;
        /// <summary>
        /// 刻度标记的长度
        /// </summary>
        private int m_markLen = 6;
        /// <summary>
        /// 标尺刻度文本的字体
        /// </summary>
        private Font m_font = new Font("Arial", 7.5f, FontStyle.Regular
            , System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// 标尺与主题区的偏移量
        /// </summary>
        private int m_offset = DesignerEnvironment.PaperOfffset;
        /// <summary>
        /// Copied from the environment once at construction; later changes there are not seen
        /// unless PixelScale is set.
        /// </summary>
        private int m_pixelScale = DesignerEnvironment.PixelScale;
        public int Offset
        {
            set { m_offset = value; }
            get { return m_offset; }
        }

        public int PixelScale
        {
            set { m_pixelScale = value; }
            get { return m_pixelScale; }
        }
        /// <summary>
        /// The public entry point; it redraws both axes together.
        /// </summary>
        public void DrawFace()
        {
            DrawRule();
        }


        /// <summary>
        /// 绘制规则
        /// </summary>
        private void DrawRule()
        {
            // Any failure, such as a designer with zero width or height when the Bitmap is
            // created, is swallowed and the previous background stays.
            try
            {
                Bitmap bitmap = new Bitmap(Designer.Width, Designer.Height);
                Graphics g = Graphics.FromImage(bitmap);
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                Rectangle rect = new Rectangle(0, 0, Designer.Width, Designer.Height);
                PaintEventArgs pe = new PaintEventArgs(g, rect);
                DrawHorizontalRule(pe);
                DrawVerticalRule(pe);
                // Assigning the image replaces the background without disposing the previous
                // bitmap.
                Designer.BackgroundImage = bitmap;

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 刻度事件
        /// </summary>
        public EventHandler AfterSelect;

        /// <summary>
        /// 绘制横向规则
        /// </summary>
        public void DrawHorizontalRule(PaintEventArgs e)
        {
            Control designer = Designer;
            Graphics g = e.Graphics;
            Pen pen = new Pen(Designer.Enabled ? m_axisColor : Color.Silver);
            SolidBrush br = new SolidBrush(Designer.Enabled ? m_axisColor : Color.Silver);
            // One tick per scale step, so the tick spacing equals the scale value in pixels.
            int spacingMark = m_pixelScale;// 刻度间隔
                                           // 绘制横轴
            int x0 = designer.Padding.Left;
            // The axis sits one pixel above the top padding; ticks then rise upward from it into
            // the padding area.
            int y0 = designer.Padding.Top - 1;
            int DrawWidth = designer.Width - designer.Padding.Left - designer.Padding.Right;
            Point startPoint = new Point(x0, y0);
            Point endPoint = new Point(x0 + DrawWidth, y0);
            g.DrawLine(pen, startPoint, endPoint);
            // 绘制刻度
            x0 = designer.Padding.Left + m_offset;
            // Ticks start m_offset pixels to the right of the left padding. tenIndex counts every
            // tick, and tenCount numbers only the labelled ones: 0, 1, 2 and so on.
            int tenIndex = 0;
            int tenCount = 0;
            for (int drawIndex = 0; drawIndex < DrawWidth; drawIndex += spacingMark)
            {
                bool isTenMark = false;
                int markLen = m_markLen;
                // The tenth-tick test comes first, so tick 0 and tick 10 are long and labelled.
                // With m_markLen 6, long ticks are 15 pixels and every fifth tick is (int)10.8 =
                // 10 pixels.
                if (tenIndex % 10 == 0)
                {
                    markLen = (int)(m_markLen * 2.5);
                    isTenMark = true;
                }
                else if (tenIndex % 5 == 0)
                {
                    markLen = (int)(m_markLen * 1.8);
                }
                int x1 = x0 + drawIndex;
                int y1 = designer.Padding.Top - markLen - 1;

                Point p1 = new Point(x1, y1);
                Point p2 = new Point(x1, y1 + markLen);
                g.DrawLine(pen, p1, p2);
                if (isTenMark)
                {
                    // 绘制刻度文本
                    float textWidth = g.MeasureString(tenCount.ToString(), m_font).Width;
                    // The label is right-aligned to the tick, so its text ends at the tick's x
                    // position.
                    float textX = x1 - textWidth;
                    float textY = y1 - 3;
                    g.DrawString(tenCount.ToString(), m_font, br, textX, textY);
                    tenCount++;
                }
                tenIndex++;
            }


        }

    
        /// <summary>
        /// 绘制竖向规则
        /// </summary>
        /// <param name="e">绘制</param>
        public void DrawVerticalRule(PaintEventArgs e)
        {
            Control designer = Designer;
            Graphics g = e.Graphics;
            Pen pen = new Pen(Designer.Enabled ? m_axisColor : Color.Silver);
            SolidBrush br = new SolidBrush(Designer.Enabled ? m_axisColor : Color.Silver);
            // Mirrors DrawHorizontalRule, but with the axis one pixel left of the left padding and
            // ticks extending leftward.
            int spacingMark = m_pixelScale;// 刻度间隔
                                           // 绘制竖轴
            int x0 = designer.Padding.Left - 1;
            int y0 = designer.Padding.Top - 1;
            int DrawHeight = designer.Height - designer.Padding.Top - designer.Padding.Bottom;
            Point startPoint = new Point(x0, y0);
            Point endPoint = new Point(x0, y0 + DrawHeight);
            g.DrawLine(pen, startPoint, endPoint);
            // 绘制刻度
            y0 = m_offset + designer.Padding.Top - 1;
            // Ticks start m_offset pixels below the top padding, so both rulers share the same
            // origin offset.
            int tenIndex = 0;
            int tenCount = 0;
            for (int drawIndex = 0; drawIndex < DrawHeight; drawIndex += spacingMark)
            {
                bool isTenMark = false;
                int markLen = m_markLen;
                if (tenIndex % 10 == 0)
                {
                    // Vertical long ticks are 15 - 2 = 13 pixels, two shorter than on the
                    // horizontal ruler.
                    markLen = (int)(m_markLen * 2.5) - 2;
                    isTenMark = true;
                }
                else if (tenIndex % 5 == 0)
                {
                    markLen = (int)(m_markLen * 1.8);
                }
                // Each tick runs from markLen pixels left of the axis back to the axis.
                int x1 = x0 - markLen;
                int y1 = y0 + drawIndex;
                int x2 = x1 + markLen;
                int y2 = y1;

                g.DrawLine(pen, x1, y1, x2, y2);
                if (isTenMark)
                {
                    // 绘制刻度文本

                    float textWidth = g.MeasureString(tenCount.ToString(), m_font).Width;
                    // The label starts 5 pixels left of the tick's outer end, at the tick's y
                    // position.
                    float textX = x1 - 5;
                    float textY = y1;
                    g.DrawString(tenCount.ToString(), m_font, br, textX, textY);
                    tenCount++;
                }

                tenIndex++;
            }
        }

    }
}
