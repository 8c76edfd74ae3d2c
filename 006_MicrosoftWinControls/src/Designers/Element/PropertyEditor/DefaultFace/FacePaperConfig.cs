/*
 * Backs the property grid page for paper and print defaults. It covers the label size in
 * millimetres, rows and columns per page with their spacing, print direction and rotation, the
 * default printer, a border flag, a background image with its margins, and page margins. Most
 * members are plain get/set pairs. The exception is PrintDirection and Rotating, whose setters
 * keep each other in step so that Vertical pairs with Angle0 and Horizontal pairs with Angle270.
 * PropertySorter, set as the type converter, orders the properties by PropertyOrder within each
 * category, and the display attributes only affect how the grid shows and edits them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.PropertyGrid;
using Models.LabelModel;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    /// <summary>
    /// Because the class is serializable, binary serialization stores the private fields, including
    /// the background image, rather than the properties.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FacePaperConfig
    {
        #region ================================= 集合 =================================

        protected List<string> Categorys
        {
            get { return m_categorys; }
            set { m_categorys = value; }
        }

        /// <summary>
        /// 设计器控件类型
        /// </summary>
        [Browsable(false)]
        public DesignerElementPresentType PresentType { get; set; }

        #endregion

        #region ================== 每页打印行数 =================================
        /// <summary>
        /// 每页打印行数
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("每页打印行数")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageRowCount
        {
            // The row count starts at 1 and has no range check, so zero or negative values are
            // stored as given. The leading tabs in the category name make this group sort ahead of
            // categories without tabs, because the grid orders categories by name.
            get { return m_pageRowCount; }
            set { m_pageRowCount = value; }
        }
        #endregion
        #region ================== 标签行距 =================================
        /// <summary>
        /// 标签行距
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("标签行距")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageRowSpan
        {
            // The row spacing starts at 0 and is stored as given, with no unit conversion in this
            // class.
            get { return m_pageRowSpan; }
            set { m_pageRowSpan = value; }
        }
        #endregion

        #region ================== 每行打印标签数 =================================
        /// <summary>
        /// 每行打印标签数
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("每行打印标签数")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageColCount
        {
            // The column count starts at 1, like the row count, and is stored without any check.
            get { return m_pageColCount; }
            set { m_pageColCount = value; }
        }
        #endregion
        #region ================== 标签列距 =================================
        /// <summary>
        /// 标签列距
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("标签列距")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageColSpan
        {
            // The column spacing starts at 0 and is stored without any check.
            get { return m_pageColSpan; }
            set { m_pageColSpan = value; }
        }
        #endregion

        #region ================================= 设置打印方向 =================================
        /// <summary>
        /// 设置打印方向
        /// <remarks>0--纵向，1--横向</remarks>
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("打印方向")]
        [PropertyOrder(11)]
        [Description("")]
        public PrintDirectionType PrintDirection
        {
            // The direction defaults to Vertical, which matches the default Rotating of Angle0, so
            // a new object starts as a matched pair.
            get { return printDirection; }
            set
            {
                // This equality check ends the mutual update with Rotating. Setting Horizontal
                // stores it and sets Rotating to Angle270. Rotating's setter then sets
                // PrintDirection to Horizontal again, and that call sees no change and returns.
                if (!printDirection.Equals(value))
                {
                    // The field must be assigned before Rotating is touched; otherwise the call
                    // back from Rotating would see a change and recurse without end.
                    printDirection = value;
                    // Only the two named directions map to an angle; any other value leaves
                    // Rotating as it was.
                    if (printDirection == PrintDirectionType.Vertical)//0
                    {
                        // Vertical pairs with no rotation. This set runs Rotating's setter, which
                        // sets PrintDirection back to Vertical and stops at the equality check.
                        Rotating = AngleType.Angle0;
                    }
                    else if (printDirection == PrintDirectionType.Horizontal)//1
                    {
                        // For example, switching from Vertical stores Horizontal, rotating becomes
                        // Angle270, and the nested call back leaves PrintDirection as Horizontal.
                        Rotating = AngleType.Angle270;
                    }

                }
            }
        }
        #endregion

        #region ================================= 设置打印旋转角度 =================================
        /// <summary>
        /// 设置打印角度
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("打印旋转")]
        [PropertyOrder(12)]
        [Description("")]
        public AngleType Rotating
        {
            // The rotation defaults to Angle0. Setting it can also change PrintDirection, as the
            // setter below shows.
            get { return rotating; }
            set
            {
                // This is the same guard as in PrintDirection: a repeat of the stored angle
                // returns at once, which stops the call back from PrintDirection.
                if (!rotating.Equals(value))
                {
                    // The angle is stored first so that the nested PrintDirection set, which sets
                    // Rotating back, finds no change.
                    rotating = value;
                    // Only Angle0 and Angle270 map to a direction; any other angle is stored while
                    // PrintDirection keeps its previous value.
                    if (rotating == AngleType.Angle0)//0
                    {
                        // Angle0 sets the direction to Vertical; that setter then sets Rotating to
                        // Angle0, which is already stored, so the chain ends.
                        PrintDirection = PrintDirectionType.Vertical;
                    }
                    else if (rotating == AngleType.Angle270)
                    {
                        // Angle270 sets the direction to Horizontal, and the nested call back
                        // finds Angle270 already stored.
                        PrintDirection = PrintDirectionType.Horizontal;
                    }
                }
            }
        }
        #endregion

        #region ================================= 打印机 =================================
        /// <summary>
        /// 打印机
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("默认打印机")]
        [PropertyOrder(13)]
        [Description("")]
        [TypeConverter(typeof(Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace.PrinterListConverter))]
        public string Printer { get; set; }
        #endregion
        #region ================== 正在显示边框 显示边框 =================================
        /// <summary>
        /// 正在显示边框 显示边框
        /// </summary>
        [Category("\t\t打印默认设置")]
        [DisplayName("显示边框")]
        [PropertyOrder(14)]
        [Description("")]
        public IsTrueOrFalseType IsShowBorder { get; set; }
        #endregion

        #region ================================= 宽度大小可调【尺寸】 =================================

        /// <summary>
        /// 宽度大小可调【尺寸】
        /// </summary>
        [Category("\t\t标签尺寸")]
        [DisplayName("大小可调")]
        [PropertyOrder(11)]
        [ReadOnly(true)]
        [DefaultValue(true)]
        [Description("以“毫米(mm)”为单位")]
        public EnumBoolSize AutoSize
        {
            // The ReadOnly attribute makes this read only in the grid, but code can still set it;
            // it starts as EnumBoolSize.手工调整.
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }
        #endregion

        #region ================================= 宽度【尺寸】 =================================

        /// <summary>
        /// 宽度【尺寸】
        /// </summary>
        [Category("\t\t标签尺寸")]
        [DisplayName("宽度(mm)")]
        [PropertyOrder(12)]
        [Description("以“毫米(mm)”为单位")]
        public int Width
        {
            // Label width in millimetres, per its description, starting at 0; nothing keeps it
            // positive.
            get { return m_width; }
            set { m_width = value; }
        }
        #endregion

        #region ================================= 高度【尺寸】 =================================

        /// <summary>
        /// 高度【尺寸】
        /// </summary>
        [Category("\t\t标签尺寸")]
        [DisplayName("高度(mm)")]
        [PropertyOrder(13)]
        [Description("以“毫米(mm)”为单位")]
        public int Height
        {
            // Height, like Width, starts at 0 in millimetres and is stored without any check.
            get { return m_height; }
            set { m_height = value; }
        }
        #endregion

        #region =============================== 背景：上边距 ============================
        /// <summary>
        /// 背景：上边距
        /// </summary>
        [Category("背景设置")]
        [DisplayName("上边距(mm)")]
        [PropertyOrder(21)]
        [Description("【价签】上白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginTop
        {
            // Top white border of the background image in millimetres, starting at 0. The four
            // background margins are independent of the page margins below.
            get { return m_backgroundImageMarginTop; }
            set { m_backgroundImageMarginTop = value; }
        }
        #endregion
        #region =============================== 背景：下边距 ============================
        /// <summary>
        /// 背景：下边距
        /// </summary>
        [Category("背景设置")]
        [DisplayName("下边距(mm)")]
        [PropertyOrder(22)]
        [Description("【价签】下白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginBottom
        {
            // The bottom background margin starts at 0 and is stored as given.
            get { return m_backgroundImageMarginBottom; }
            set { m_backgroundImageMarginBottom = value; }
        }
        #endregion
        #region =============================== 背景：左边距 ============================
        /// <summary>
        /// 背景：左边距
        /// </summary>
        [Category("背景设置")]
        [DisplayName("左边距(mm)")]
        [PropertyOrder(23)]
        [Description("【价签】左白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginLeft
        {
            // The left background margin starts at 0 and is stored as given.
            get { return m_backgroundImageMarginLeft; }
            set { m_backgroundImageMarginLeft = value; }
        }
        #endregion
        #region =============================== 背景：右边距 ============================
        /// <summary>
        /// 背景：右边距
        /// </summary>
        [Category("背景设置")]
        [DisplayName("右边距(mm)")]
        [PropertyOrder(24)]
        [Description("【价签】右白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginRight
        {
            // The right background margin starts at 0 and is stored as given.
            get { return m_backgroundImageMarginRight; }
            set { m_backgroundImageMarginRight = value; }
        }
        #endregion

        #region =============================== 背景：图片 ============================
        /// <summary>
        /// 图片
        /// </summary>
        [Category("背景设置")]
        [DisplayName("背景图片")]
        [PropertyOrder(25)]
        [TypeConverter(typeof(ImagePropertyConverter))]
        [Description("背景图是“价签”照片，截图时最好不要留“白边”，通过【边距】调整白边")]
        public Image BackgroundImage
        {
            // The image starts null and the grid edits it through ImagePropertyConverter. The
            // setter keeps the given Image reference as is and does nothing with the previous
            // image.
            get { return m_backgroundImage; }
            set { m_backgroundImage = value; }
        }
        #endregion

        #region =============================== 打印平纸纸张边距：上边距 ============================
        /// <summary>
        /// 打印平纸纸张边距：上边距
        /// </summary>
        [Category("打印边距设置")]
        [DisplayName("上边距(mm)")]
        [PropertyOrder(26)]
        [Description("打印纸张上边距")]
        public int PageMarginTop
        {
            // Page margins are auto-properties that start at 0 and, per their descriptions, are in
            // millimetres. Unlike the background margins, they have no named backing field.
            get;
            set;
        }
        #endregion
        #region =============================== 打印平纸纸张边距：下边距 ============================
        /// <summary>
        /// 打印平纸纸张边距：下边距
        /// </summary>
        [Category("打印边距设置")]
        [DisplayName("下边距(mm)")]
        [PropertyOrder(27)]
        [Description("打印纸张下边距")]
        public int PageMarginBottom
        {
            // The bottom page margin starts at 0 and is not checked.
            get;
            set;
        }
        #endregion
        #region =============================== 打印平纸纸张边距：左边距 ============================
        /// <summary>
        /// 打印平纸纸张边距：左边距
        /// </summary>
        [Category("打印边距设置")]
        [DisplayName("左边距(mm)")]
        [PropertyOrder(28)]
        [Description("打印纸张左边距")]
        public int PageMarginLeft
        {
            // The left page margin starts at 0 and is not checked.
            get;
            set;
        }
        #endregion
        #region =============================== 打印平纸纸张边距：右边距 ============================
        /// <summary>
        /// 打印平纸纸张边距：右边距
        /// </summary>
        [Category("打印边距设置")]
        [DisplayName("右边距(mm)")]
        [PropertyOrder(29)]
        [Description("打印纸张右边距")]
        public int PageMarginRight
        {
            // The right page margin starts at 0 and is not checked.
            get;
            set;
        }
        #endregion




        #region ================================= 私有字段 =================================

        /// <summary>
        /// 集合
        /// </summary>
        private List<string> m_categorys = new List<string>
                           {
                                    "打印纸张默认设置",
                                    "打印默认设置",
                                    "标签尺寸",
                                    "背景设置"
                           };

        /// <summary>
        /// 纸张上边距
        /// </summary>
        private int m_paperMarginTop;
        /// <summary>
        /// 纸张下边距
        /// </summary>
        private int m_paperMarginBottom;
        /// <summary>
        /// 纸张左边距
        /// </summary>
        private int m_paperMarginLeft;
        /// <summary>
        /// 纸张右边距
        /// </summary>
        private int m_paperMarginRight;
        /// <summary>
        /// 纸张宽度
        /// </summary>
        private int m_paperWidth = 210;
        /// <summary>
        /// 纸张高度
        /// </summary>
        private int m_paperHeight = 297;

        /// <summary>
        /// 页面打印行数
        /// </summary>
        private int m_pageRowCount = 1;
        /// <summary>
        /// 页面打印列数
        /// </summary>
        private int m_pageColCount = 1;
        /// <summary>
        /// 页面打印行距
        /// </summary>
        private int m_pageRowSpan = 0;
        /// <summary>
        /// 页面打印列距
        /// </summary>
        private int m_pageColSpan = 0;

        /// <summary>
        /// 页面打印方向
        /// </summary>
        private PrintDirectionType printDirection = PrintDirectionType.Vertical;

        /// <summary>
        /// 页面旋转角
        /// </summary>
        private AngleType rotating = AngleType.Angle0;

        /// <summary>
        /// 宽度【大小可调】
        /// </summary>
        private EnumBoolSize m_autoSize = EnumBoolSize.手工调整;
        /// <summary>
        /// 宽度【尺寸】
        /// </summary>
        private int m_width = 0;
        /// <summary>
        /// 高度【尺寸】
        /// </summary>
        private int m_height = 0;

        /// <summary>
        /// 背景：上边距
        /// </summary>
        private int m_backgroundImageMarginTop = 0;
        /// <summary>
        /// 背景：下边距
        /// </summary>
        private int m_backgroundImageMarginBottom = 0;
        /// <summary>
        /// 背景：左边距
        /// </summary>
        private int m_backgroundImageMarginLeft = 0;
        /// <summary>
        /// 背景：右边距
        /// </summary>
        private int m_backgroundImageMarginRight = 0;
        /// <summary>
        /// 背景：图片
        /// </summary>
        private Image m_backgroundImage = null;

        #endregion
    }
}
