/*
 * Holds the editable settings of one label designer element for a PropertyGrid, where each
 * property carries category, display name, order and description attributes and PropertySorter
 * orders them. Setters clamp sizes and positions. The presentation type and the sizing mode keep
 * each other consistent: barcode or QR presentation forces manual sizing, and automatic sizing
 * forces the default presentation. Derived face classes override the virtual members to hide those
 * that don't apply to their element kind.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.WinControls.Designers.PropertyGrid;
using Models.LabelModel;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FaceElementBase
    {
        /// <summary>
        /// 需要展示的属性组(次面是默认的)
        /// </summary>
        private List<string> m_categorys = new List<string>() { "类型", "尺寸", "位置", "内容" };
        protected virtual List<string> Categorys { get { return m_categorys; } set { m_categorys = value; } }

        /// <summary>
        /// Starts as default_ and is read by the PresentType getter to decide whether the
        /// presentation is locked to 默认.
        /// </summary>
        private DesignerElementType m_elementType = DesignerElementType.default_;
        [Browsable(false)]
        public DesignerElementType ElementType { get { return m_elementType; } set { m_elementType = value; } }

        private DesignerElementPresentType m_presentType;
        [Category("\t呈现设置"), ReadOnly(false), DisplayName("呈现方式"), PropertyOrder(34), Description("可以设置为默认、条码、二维码之一")]
        public virtual DesignerElementPresentType PresentType
        {
            get
            {
                // For 文本片段 and 时间格式 elements the getter overwrites and stores 默认, so whatever was
                // set before reads back as the default.
                if (ElementType == DesignerElementType.文本片段 || ElementType == DesignerElementType.时间格式)
                {
                    m_presentType = DesignerElementPresentType.默认;
                }
                return m_presentType;
            }
            set
            {
                if (ElementType == DesignerElementType.文本片段 || ElementType == DesignerElementType.时间格式)
                {
                    m_presentType = DesignerElementPresentType.默认;
                }
                // Choosing 条码 or 二维码 switches sizing to 手工调整; since that value isn't 自动计算, the
                // AutoSize setter doesn't call back here, so the two setters don't recurse.
                if (value == DesignerElementPresentType.条码 || value == DesignerElementPresentType.二维码)
                {
                    AutoSize = EnumBoolSize.手工调整;
                }
                m_presentType = value;
            }
        }

        private EnumBoolSize m_autoSize;
        [Category("\t尺寸"), DisplayName("大小"), PropertyOrder(11)]
        public virtual EnumBoolSize AutoSize
        {
            get
            {
                return m_autoSize;
            }
            set
            {
                // Automatic sizing resets the presentation to 默认; 默认 is neither 条码 nor 二维码, so
                // PresentType won't change AutoSize back, and 自动计算 is then stored.
                if (value == EnumBoolSize.自动计算)
                {
                    PresentType = DesignerElementPresentType.默认;
                }
                m_autoSize = value;
            }
        }

        private int m_width;
        [Category("\t尺寸"), DisplayName("宽度"), PropertyOrder(12), Description("单位为“像素”，自动计算"), ReadOnly(false)]
        public virtual int Width
        {
            get { return m_width; }
            // Sizes below 10 are raised to 10, e.g. setting 4 stores 10 while 25 is kept as is.
            set { if (value < 10) value = 10; m_width = value; }
        }

        private int m_height;
        [Category("\t尺寸"), DisplayName("高度"), PropertyOrder(13), Description("单位为“像素”，自动计算"), ReadOnly(false)]
        public virtual int Height
        {
            get { return m_height; }
            set { if (value < 10) value = 10; m_height = value; }
        }

        private int m_left;
        [Category("\t位置"), DisplayName("X坐标"), PropertyOrder(21), Description("单位为“像素”")]
        public int Left
        {
            get { return m_left; }
            // Negative coordinates are clamped to 0, e.g. setting -5 stores 0.
            set { if (value < 0) value = 0;  m_left = value; }
        }
        private int m_top;
        [Category("\t位置"), DisplayName("Y坐标"), PropertyOrder(22), Description("单位为“像素”")]
        public int Top
        {
            get { return m_top; }
            set { if (value < 0) value = 0; m_top = value; }
        }

        private string m_text = "";
        [Category("\t内容"), DisplayName("文字"), PropertyOrder(30), Description("显示的固定“文字”")]
        public virtual string Text
        {
            get {
                // The two marker strings read back as empty while the field still holds them; any
                // other value, including null set by a caller, is returned unchanged.
                if (m_text == "未设置" || m_text == "未绑定")
                {
                    return string.Empty;
                }
                return m_text; 
            }
            set { m_text = value; }
        }

        private string m_fieldName;
        [Category("\t内容"), DisplayName("关联数据"), PropertyOrder(31), ReadOnly(true), DefaultValue("否")]
        public virtual string FieldName { get { return m_fieldName; } set { m_fieldName = value; } }

        private int m_fontSize = 12;

        private Color _fontColor = Color.Black;
        [Category("\t内容"), DisplayName("字体颜色"), PropertyOrder(32), Description("文字颜色")]
        public Color FontColor { get { return _fontColor; } set { _fontColor = value; } }

        private int m_textLength = 13;
        /// <summary>
        /// Starts at 13 digits as a default only; nothing here checks it against Text.
        /// </summary>
        [Category("\t内容"), DisplayName("条码长度"), PropertyOrder(34), ReadOnly(false), Description("条码包含的“数字”个数")]
        public virtual int TextLength { get { return m_textLength; } set { m_textLength = value; } }

        /// <summary>
        /// Starts as a time-only .NET custom format pattern.
        /// </summary>
        private string m_timeFormat = "HH:mm:ss";
        [Category("\t内容"), DisplayName("日期格式"), PropertyOrder(33), Description("全写格式：yyyy-MM-dd HH:mm:ss"), TypeConverter(typeof(ListStringConverter))]
        public virtual string TimeFormat
        {
            get
            {
                return m_timeFormat;
            }
            set { m_timeFormat = value; }
        }

        [Category("\t内容"), DisplayName("小数位数"), PropertyOrder(34), Description("小数位数(仅对数值生效)")]
        public virtual int DecimalPlace { get; set; }

        private int m_decimalFontSize;
        [Category("\t内容"), DisplayName("小数字号"), PropertyOrder(35), Description("小数字号(仅对数值生效)")]
        public virtual int DecimalFontSize
        {
            get {
                // Zero, which is the field's initial value, or any negative value is replaced by
                // 12 and stored on read, e.g. after setting -3 the getter returns 12.
                if (m_decimalFontSize < 1) { m_decimalFontSize = 12; }
                return m_decimalFontSize; 
            }
            set { m_decimalFontSize = value; }
        }

        [Category("\t内容"), DisplayName("对齐方式"), PropertyOrder(36), Description("注：文本对齐方式"), ReadOnly(false)]
        public TextAlign TextAlign { get; set; }

        [Category("\t内容"), DisplayName("冗长显示"), PropertyOrder(32), ReadOnly(false), Description(
            "单行显示:当商品名称超出文本标签宽度的内容，以省略号展示\n折行显示:" +
            "当商品名称超出文本框宽度后，最多显示两行，超出两行的内容，以省略号展示\n自动减少字号:" +
            "当商品名称超出文本标签宽度的内容，自动压缩文字字号")]
        public virtual EnumBoolEx LineFeed { get; set; }

        private Image m_image;

        [Category("\t内容"), DisplayName("字体"), PropertyOrder(32), Description("字体")]
        public virtual Font Font { get; set; }

        /// <summary>
        /// The image is stored exactly as given; ImagePropertyConverter is attached for its
        /// handling in the grid.
        /// </summary>
        [Category("\t内容"), DisplayName("图片"), PropertyOrder(31), TypeConverter(typeof(ImagePropertyConverter))]
        public virtual Image Image { get{return m_image; } set {m_image = value; } }

        [Category("\t呈现设置"), DisplayName("显示文本"), PropertyOrder(35), Description("是否显示条码文本"), ReadOnly(false)]
        public IsDisplayText IsDisplayText { get; set; }

        [Category("\t呈现设置"), DisplayName("旋转"), PropertyOrder(36), Description("注：单个标签项旋转后可能影响整体纵向打印"), ReadOnly(false)]
        public AngleType Angle { get; set; }

        /// <summary>
        /// IsSJJ and Discount are hidden from the grid but are still kept as element settings.
        /// </summary>
        [Browsable(false)]
        public virtual IsTrueOrFalseType IsSJJ { get; set; }

        [Browsable(false)]
        public virtual DiscountsType Discount { get; set; }
    }
}
