/*
 * Holds the serializable settings for one designer element: its kind, present type, position and
 * size, text and font, barcode and time formats, image, background, colour and display flags. Most
 * members are plain stored values. A few derive or couple data: Width and Height report a square
 * for the 二维码 present type, Typeface rebuilds Font, and FontColor keeps ColorARBGA in step.
 * ElementTypeName turns the element type into a display string.
 */
using Microsoft.WinControls.ComModel;
using Models.LabelModel;
using System;
using System.Drawing;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 元素配置
    /// </summary>
    [Serializable]
    public class DesignerElementConfig
    {
        /// <summary>
        /// 元素类型
        /// </summary>
        private DesignerElementType m_elementType = DesignerElementType.数据字段;

        /// <summary>
        /// Starts as the 数据字段 member through the field initializer.
        /// </summary>
        public DesignerElementType ElementType
        {
            get
            {
                return m_elementType;
            }
            set
            {
                m_elementType = value;
            }
        }

        /// <summary>
        /// Returns the matching name string for the four element types listed; any other value
        /// yields an empty string.
        /// </summary>
        public string ElementTypeName
        {
            get
            {
                var name = "";
                switch (m_elementType)
                {
                    case DesignerElementType.固定文本:
                        name = "固定文本";
                        break;
                    case DesignerElementType.固定图片:
                        name = "固定图片";
                        break;
                    case DesignerElementType.当前时间:
                        name = "当前时间";
                        break;
                    case DesignerElementType.数据字段:
                        name = "数据字段";
                        break;
                }
                return name;
            }
        }

        /// <summary>
        /// 类型  文本 二维码 条码
        /// </summary>
        private DesignerElementPresentType m_presentType;

        public DesignerElementPresentType PresentType
        {
            get
            {
                // Reading forces the stored value to the 文本 member for the 固定图片 and 当前时间 element
                // types, so those kinds report that present type however it was set.
                if (this.ElementType == DesignerElementType.固定图片
                    || this.ElementType == DesignerElementType.当前时间)
                {
                    m_presentType = DesignerElementPresentType.文本;
                }
                return m_presentType;
            }
            set
            {
                if (this.ElementType == DesignerElementType.固定图片
                    || this.ElementType == DesignerElementType.当前时间)
                {
                    m_presentType = DesignerElementPresentType.文本;
                }
                m_presentType = value;
            }
        }
        /// <summary>
        /// 自动调整尺寸
        /// </summary>
        public bool AutoSize { get; set; }

        /// <summary>
        /// x坐标
        /// </summary>
        private int m_left;

        public int Left
        {
            get
            {
                return m_left;
            }
            set
            {
                m_left = value;
            }
        }

        /// <summary>
        /// y坐标
        /// </summary>
        private int m_top;

        public int Top
        {
            get
            {
                return m_top;
            }
            set
            {
                m_top = value;
            }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        private int m_width;

        /// <summary>
        /// For the 二维码 present type, both Width and Height return the larger of the two stored
        /// sides, so a stored 80 by 60 reads as 80 by 80; the fields themselves are not changed.
        /// This reads m_presentType directly, so it does not see the override that the PresentType
        /// getter applies.
        /// </summary>
        public int Width
        {
            get
            {
                if (m_presentType == DesignerElementPresentType.二维码 && m_width < m_height)
                {
                    return m_height;
                }
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }
        /// <summary>
        /// 高度
        /// </summary>
        private int m_height;

        /// <summary>
        /// Mirrors Width: with a stored width of 80 and height of 60 under 二维码, Height reads 80.
        /// </summary>
        public int Height
        {
            get
            {
                if (m_presentType == DesignerElementPresentType.二维码 && m_height < m_width)
                {
                    return m_width;
                }
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }
        /// <summary>
        /// 文本
        /// </summary>
        private string m_text;

        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }
        /// <summary>
        /// 不足补空格长度
        /// </summary>
        private Int32 m_textLength;

        public Int32 TextLength
        {
            get
            {
                return m_textLength;
            }
            set
            {
                m_textLength = value;
            }
        }
        /// <summary>
        /// 字段名称
        /// </summary>
        private string m_fieldName;

        public string FieldName
        {
            get
            {
                return m_fieldName;
            }
            set
            {
                m_fieldName = value;
            }
        }
        /// <summary>
        /// 加粗
        /// </summary>
        private Boolean m_bold;

        public Boolean Bold
        {
            get
            {
                return m_bold;
            }
            set
            {
                m_bold = value;
            }
        }

        /// <summary>
        /// Default font of size 9 in pixel units; Typeface rebuilds it and keeps its size, style,
        /// unit and charset.
        /// </summary>
        private Font m_font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Pixel, 134);

        public Font Font
        {
            get
            {
                return m_font;
            }
            set
            {
                m_font = value;
            }
        }

        /// <summary>
        /// 字体样式
        /// </summary>
        private Typeface m_typeface;

        /// <summary>
        /// Choosing a face rebuilds Font from the enum member's name and keeps the current size.
        /// Style, unit and charset are kept from the current font. The "无" value leaves
        /// the font untouched.
        /// </summary>
        public Typeface Typeface
        {
            get
            {
                return m_typeface;
            }
            set
            {
                m_typeface = value;
                if (value != Typeface.无)
                {
                    // Font must be non-null here, because its size, style, unit and charset are
                    // read to build the replacement.
                    this.Font = new Font(value.ToString(), Font.Size, Font.Style, Font.Unit, Font.GdiCharSet);
                }
            }
        }

        /// <summary>
        /// 默认条码格式
        /// </summary>
        private int m_defaultBarCodeFormat = 16;

        /// <summary>
        /// Stored separately from ApplyBarCodeFormat; both start at the same value, and nothing in
        /// this class links them afterwards.
        /// </summary>
        public int DefaultBarCodeFormat
        {
            get
            {
                return m_defaultBarCodeFormat;
            }
            set
            {
                m_defaultBarCodeFormat = value;
            }
        }

        private int m_linefeed;

        public int LineFeed
        {
            get
            {
                return m_linefeed;
            }
            set
            {
                m_linefeed = value;
            }
        }

        /// <summary>
        /// 使用的条码格式
        /// </summary>
        private int m_applyBarCodeFormat = 16;

        public int ApplyBarCodeFormat
        {
            get
            {
                return m_applyBarCodeFormat;
            }
            set
            {
                m_applyBarCodeFormat = value;
            }
        }

        /// <summary>
        /// 时间格式
        /// </summary>
        private string m_timeFormat = "yyyy-MM-dd";

        public string TimeFormat
        {
            get
            {
                return m_timeFormat;
            }
            set
            {
                m_timeFormat = value;
            }
        }
        /// <summary>
        /// 小数点位数
        /// </summary>
        public int DecimalPlace { get; set; }
        /// <summary>
        /// 小数点字体大小
        /// </summary>
        public int DecimalFontSize { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        private Image m_image;

        public Image Image
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
            }
        }

        /// <summary>
        /// 背景
        /// </summary>
        private BackgroundData m_background=new BackgroundData();
        /// <summary>
        /// Never returns null: when the field is null, the getter hands out a fresh BackgroundData
        /// without storing it. Changes made to that fresh object are lost unless it is assigned
        /// back.
        /// </summary>
        public BackgroundData Background
        {
            get
            {
                if (m_background == null)
                {
                    return new BackgroundData();
                }
                return m_background;
            }
            set
            {
                m_background = value;
            }
        }        /// <summary>
        /// 是否显示文本
        /// </summary>
        public IsDisplayText IsDisplayText{ get; set; }
        /// <summary>
        /// 是否使用默认格式
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// 是否显示市价
        /// </summary>
        public IsTrueOrFalseType IsSJJ { get; set; }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                _fontColor = value;
                // Also stores the colour's Color.ToArgb value, so ColorARBGA matches FontColor as
                // long as ColorARBGA is not set on its own.
                this.ColorARBGA = value.ToArgb();
            }
        }

        /// <summary>
        /// 字体颜色对应的颜色值
        /// </summary>
        private int _colorARBGA = -16777216;
        /// <summary>
        /// Integer form of the font colour, written by the FontColor setter; setting it directly
        /// does not change FontColor.
        /// </summary>
        public int ColorARBGA
        {
            get
            {
                return _colorARBGA;
            }
            set
            {
                _colorARBGA = value;
            }
        }

        /// <summary>
        /// 文本旋转0，90，180，270
        /// </summary>
        public int Angle { get; set; }
        /// <summary>
        /// 文本对齐
        /// </summary>
        public TextAlign TextAlign { get; set; }


        /// <summary>
        /// The element's double-click handler passes this to the hosting form's UpdateLabelField.
        /// </summary>
        public int LabelFieldId { get; set; }

        /// <summary>
        /// 画出被横线划过的文字（作废）
        /// </summary>
        public bool Strikeout { get; set; }

        /// <summary>
        /// Backing field for FontColor, declared after its property; FontColor starts as
        /// Color.Black through this initializer.
        /// </summary>
        private Color _fontColor = Color.Black;

        /// <summary>
        /// 画出带下划线的文字
        /// </summary>
        public bool Underline { get; set; }

        /// <summary>
        /// 斜体
        /// </summary>
        public bool Italic { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public DiscountsType Discount { get; set; }
    }
}
