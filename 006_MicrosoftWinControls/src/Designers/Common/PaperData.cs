/*
 * Holds the serializable description of one design page: its size, background, the elements placed
 * on it, and print settings such as margins, offsets, rotation, printer and border. Width and
 * Height are stored in designer pixels, while mmWidth and mmHeight convert through the shared
 * DesignerEnvironment.PixelScale on every access. Row and column counts, the background and the
 * element list have getters that return a usable value even when the backing field is zero or
 * null.
 */
using RenraFen.Microsoft.WinControls.Designers.Element;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Models.LabelModel;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
namespace Microsoft.WinControls.Designers.Common
{
    [Serializable]
    public class PaperData
    {
        /// <summary>
        /// A stored 0 reads back as 1 through the getter, so code that multiplies or divides by the
        /// count never sees zero; negative values pass through unchanged.
        /// </summary>
        int m_pageRowCount = 1;
        public int PageRowCount
        {
            set { m_pageRowCount = value; }
            get
            {
                if (m_pageRowCount == 0)
                    return 1;
                else
                    return m_pageRowCount;
            }
        }
        int m_pageRowSpan = 0;
        public int PageRowSpan
        {
            set { m_pageRowSpan = value; }
            get { return m_pageRowSpan; }
        }
        /// <summary>
        /// Same rule as m_pageRowCount: 0 reads back as 1.
        /// </summary>
        int m_pageColCount = 1;
        public int PageColCount
        {
            set { m_pageColCount = value; }
            get
            {
                if (m_pageColCount == 0)
                    return 1;
                else
                    return m_pageColCount;
            }
        }
        int m_pageColSpan = 0;
        public int PageColSpan
        {
            set { m_pageColSpan = value; }
            get { return m_pageColSpan; }
        }
        /// <summary>
        /// 缩放比例
        /// </summary>
        public int PixelScale
        {
            // Read live from the shared environment each time, so a change there changes the mm
            // values of every existing PaperData.
            get { return DesignerEnvironment.PixelScale; }
        }
        /// <summary>
        /// 纸张大小毫米
        /// </summary>
        public int mmWidth
        {
            get
            {
                // Integer division truncates: with a scale of 4, a width of 1003 pixels reads as
                // 250 mm, and writing 250 back stores 1000.
                return m_width / PixelScale;
            }
            set { m_width = value * PixelScale; }
        }
        /// <summary>
        /// 纸张大小毫米
        /// </summary>
        public int mmHeight
        {
            get
            {
                return m_height / PixelScale;
            }
            set
            {
                m_height = value * PixelScale;
            }
        }
        /// <summary>
        /// Defaults come from DesignerEnvironment at construction time, in pixels.
        /// </summary>
        int m_width = DesignerEnvironment.PaperDefaultWidth;
        /// <summary>
        /// 纸张宽度
        /// </summary>
        public int Width
        {
            set { m_width = value; }
            get { return m_width; }
        }
        int m_height = DesignerEnvironment.PaperDefaultHeight;
        /// <summary>
        /// 纸张高度
        /// </summary>
        public int Height
        {
            set { m_height = value; }
            get { return m_height; }
        }
        BackgroundData m_background = new BackgroundData();
        /// <summary>
        /// 背景数据
        /// </summary>
        public BackgroundData Background
        {
            // Accepts null; the getter then hands out a fresh BackgroundData on each call without
            // storing it, so changes made to that returned object are not kept.
            set { m_background = value; }
            get
            {
                if (m_background == null)
                {
                    return new BackgroundData();
                }
                else
                {
                    return m_background;
                }
            }
        }
        List<DesignerElementConfig> m_elementList = new List<DesignerElementConfig>();
        /// <summary>
        /// 元素列表
        /// </summary>
        public List<DesignerElementConfig> ElementList
        {
            set { m_elementList = value; }
            get
            {
                // Unlike Background, a null list is replaced and stored, so items added to the
                // returned list persist.
                if (m_elementList == null)
                {
                    m_elementList = new List<DesignerElementConfig>();
                    return m_elementList;
                }
                else
                {
                    return m_elementList;
                }
            }
        }
        /// <summary>
        /// 纸张是否横向打印
        /// </summary>
        public Models.LabelModel.PrintDirectionType PrintDirection { get; set; }
        /// <summary>
        /// 纸张上边距
        /// </summary>
        public int PageMarginTop { get; set; }
        /// <summary>
        /// 纸张下边距
        /// </summary>
        public int PageMarginBottom { get; set; }
        /// <summary>
        /// 纸张左边距
        /// </summary>
        public int PageMarginLeft { get; set; }
        /// <summary>
        /// 纸张右边距
        /// </summary>
        public int PageMarginRight { get; set; }
        /// <summary>
        /// X坐标的偏移量单位毫米
        /// </summary>
        public int OffsetX { get; set; }
        /// <summary>
        /// Y坐标的偏移量单位毫米
        /// </summary>
        public int OffsetY { get; set; }
        /// <summary>
        /// 打印图像顺时针旋转   0，90，180，270
        /// </summary>
        public int Rotating { get; set; }
        /// <summary>
        /// 纸张打印机设置
        /// </summary>
        public string Printer { get; set; }
        /// <summary>
        /// 是否显示边框
        /// </summary>
        public bool IsShowBorder { get; set; }
        /// <summary>
        /// Re-creates the background even though the field initializer already does, so every new
        /// instance starts with its own BackgroundData.
        /// </summary>
        public PaperData()
        {
            m_background = new BackgroundData();
        }
    }
}
