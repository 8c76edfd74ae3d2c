/*
 * Bridges the designer model and a property grid. RefreshData turns the selected Paper, or the
 * first element of a selection list, into an editable face object (FacePaperConfig or a
 * FaceElementBase subtype) and shows it in the grid. When the grid reports a change,
 * SetDesignerData copies the whole face object back into the PaperData or DesignerElementConfig
 * and then raises PropertyChanged. m_curObject records which model object the face object came
 * from, so RefreshData must run before an edit can be written back. Paper size and background
 * margins appear in millimetres but are stored in pixels, and angles appear as AngleType values
 * but are stored in degrees.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.WinControls.Designers.Element;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace;
using System.Drawing.Text;
using RenraFen.Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace;
using Models.LabelModel;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 属性编辑器
    /// </summary>
    public partial class PropertyEditor : UserControl
    {
        /// <summary>
        /// 是否在初始化数据
        /// </summary>
        public bool IsProcessing
        {
            // Passed straight through from the grid control, which keeps the flag.
            get { return this.property.IsProcessing; }
        }
        float oldangle = -1;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertyEditor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The Paper or DesignerElementBase whose face object the grid is editing; SetDesignerData
        /// casts it back to choose which write-back to run.
        /// </summary>
        object m_curObject; // 当前对象
        /// <summary>
        /// 属性改变时
        /// </summary>
        public EventHandler PropertyChanged;
        /// <summary>
        /// Edits in the grid change only the face object; the model is updated only here, and only
        /// when a PropertyChanged handler is attached.
        /// </summary>
        private void property_propertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                // Write-back runs before listeners are notified, so handlers already see the
                // updated model.
                SetDesignerData();
                PropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {


        }
        /// <summary>
        /// 尺寸变化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Undocks the grid and positions it one pixel up and left, two pixels larger than the
            // panel, so that a one-pixel strip on each side lies outside the panel's client area.
            property.Dock = DockStyle.None;
            property.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.property.Left = -1;
            this.property.Top = -1;
            this.property.Height
                = this.icc.Height + 2 ;
            this.property.Width =
                  this.icc.Width + 2;
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="_designerObject"></param>
        public void RefreshData(object _designerObject)
        {
            // Clears the grid before the new face object is built, so the old object is not left
            // on screen while conversion runs.
            this.property.SelectedObject = null;
            if (_designerObject is Paper)
            {
                this.RefreshData(_designerObject as Paper);
            }
            else
            {
                // Any non-Paper argument is cast to a list of elements; the same cast happens for
                // a null argument.
                this.RefreshData(_designerObject as List<DesignerElementBase>);
            }
        }

        /// <summary>
        /// Keeps the grid's enabled state in step with this control and greys its text when
        /// disabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            property.Enabled = Enabled;
            property.ForeColor = Enabled ? Color.Black : Color.Silver;
        }

        /// <summary>
        /// 刷新纸张数据
        /// </summary>
        /// <param name="_paper"></param>
        private void RefreshData(Paper _paper)
        {
            // Recorded before the grid is filled, so a later change event writes back to this
            // paper.
            m_curObject = _paper; // 当前对象
            object faceData = GetFaceData_Paper(_paper);    // 纸张展示数据
            this.property.SelectedObject = faceData;
            this.property.Refresh();
        }
        /// <summary>
        /// 刷新元素数据
        /// </summary>
        /// <param name="_elements"></param>
        private void RefreshData(List<DesignerElementBase> _elements)
        {
            object selObject = null;
            // Only the first selected element is edited; with an empty list the grid shows nothing
            // and m_curObject keeps its previous value.
            if (_elements.Count >= 1)
            {
                selObject = GetFaceData_Element(_elements[0]);
                m_curObject = _elements[0]; // 当前对象
            }

            this.property.SelectedObject = selObject;
            FaceElementBase faceBase = selObject as FaceElementBase;
            if (faceBase != null)
            {
                // Automatic width forces single-line text and locks the four layout properties in
                // the grid; manual width unlocks them. SetDesignerData_Element repeats this after
                // every edit.
                if (faceBase.AutoSize == EnumBoolSize.系统计算宽度)
                {
                    faceBase.LineFeed = EnumBoolEx.单行显示;

                    SetPropertyReadOnly(property.SelectedObject, "Width", true);
                    SetPropertyReadOnly(property.SelectedObject, "Height", true);
                    SetPropertyReadOnly(property.SelectedObject, "LineFeed", true);
                    SetPropertyReadOnly(property.SelectedObject, "TextAlign", true);
                }
                else
                {
                    SetPropertyReadOnly(property.SelectedObject, "Width", false);
                    SetPropertyReadOnly(property.SelectedObject, "Height", false);
                    SetPropertyReadOnly(property.SelectedObject, "LineFeed", false);
                    SetPropertyReadOnly(property.SelectedObject, "TextAlign", false);
                }
            }
            this.property.Refresh();
        }
        /// <summary>
        /// 设置属性只读
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="readOnly"></param>
        private void SetPropertyReadOnly(object obj, string propertyName, bool readOnly)
        {
            // Sets the private isReadOnly field (Mono: the IsReadOnly backing field) of ReadOnlyAttribute through reflection so a field
            // can be locked at run time.
            Type t = typeof(ReadOnlyAttribute);
            // Property descriptors come from the object's runtime type, so the name must match a
            // public property of the face class shown in the grid.
            AttributeCollection attrColection = System.ComponentModel.TypeDescriptor.GetProperties(obj)[propertyName].Attributes;
            // Tries the field name used by the .NET Framework first, then falls back to the
            // compiler-generated backing field name.
            var isReadOnlyField = t.GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance)
                ?? t.GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);

            // Changes the ReadOnlyAttribute instance found in that property's attribute
            // collection, which the grid reads the next time it refreshes.
            isReadOnlyField.SetValue(attrColection[t], readOnly);
        }
        /// <summary>
        /// 取纸张属性编辑数据
        /// </summary>
        /// <param name="_paper"></param>
        /// <returns></returns>
        private object GetFaceData_Paper(Paper _paper)
        {
            // Returns null when the paper has no data, and the grid then shows nothing.
            PaperData paperData = _paper.PaperData;
            if (paperData == null) return null;

            FacePaperConfig faceData_Paper = new FacePaperConfig();

            #region 处理数据 

            // Background margins are stored in pixels and shown in millimetres, so each is divided
            // by the scale and truncated. With a scale of 4, a stored left margin of 10 is shown
            // as 2.
            int pixelScale = DesignerEnvironment.PixelScale;
            faceData_Paper.PageRowCount = paperData.PageRowCount;
            faceData_Paper.PageRowSpan = paperData.PageRowSpan;

            faceData_Paper.PageColCount = paperData.PageColCount;
            faceData_Paper.PageColSpan = paperData.PageColSpan;


            // mmWidth and mmHeight already do the pixel-to-millimetre conversion.
            faceData_Paper.Width = paperData.mmWidth;
            faceData_Paper.Height = paperData.mmHeight;
            // 上下左右
            faceData_Paper.BackgroundImageMarginLeft = paperData.Background.Margin.Left / pixelScale;
            faceData_Paper.BackgroundImageMarginTop = paperData.Background.Margin.Top / pixelScale;
            faceData_Paper.BackgroundImageMarginRight = paperData.Background.Margin.Right / pixelScale;
            faceData_Paper.BackgroundImageMarginBottom = paperData.Background.Margin.Bottom / pixelScale;
            // 背景图
            faceData_Paper.BackgroundImage = paperData.Background.Image;
            // 是否横向打印
            faceData_Paper.PrintDirection = paperData.PrintDirection;
            //上下左右边距 
            faceData_Paper.PageMarginLeft = paperData.PageMarginLeft;
            faceData_Paper.PageMarginRight = paperData.PageMarginRight;
            faceData_Paper.PageMarginTop = paperData.PageMarginTop;
            faceData_Paper.PageMarginBottom = paperData.PageMarginBottom;

            faceData_Paper.Printer = paperData.Printer;
            // Converts the bool into the grid's yes/no enum; SetDesignerData_Paper reverses this.
            faceData_Paper.IsShowBorder = paperData.IsShowBorder == true ? IsTrueOrFalseType.是 : IsTrueOrFalseType.否;
            // Only 0, 90, 180 and 270 map to an enum value; any other stored angle leaves Rotating
            // at the FacePaperConfig default.
            switch (paperData.Rotating)
            {
                case 0:
                    faceData_Paper.Rotating = AngleType.O度;
                    break;
                case 90:
                    faceData_Paper.Rotating = AngleType.九O度;
                    break;
                case 180:
                    faceData_Paper.Rotating = AngleType.一百八十度;
                    break;
                case 270:
                    faceData_Paper.Rotating = AngleType.二百七十度;
                    break;
            }

            #endregion

            return faceData_Paper;
        }

        /// <summary>
        /// 取元素属性编辑数据
        /// </summary>
        /// <param name="_element"></param>
        /// <returns></returns>
        private object GetFaceData_Element(DesignerElementBase _element)
        {
            // Chooses the face class from ElementType and, for fields, from PresentType and
            // FieldName, then copies the values common to all elements.
            DesignerElementConfig elementData = _element.Config;
            if (elementData == null) return null;

            FaceElementBase faceElement = null;

            switch (elementData.ElementType)
            {
                case DesignerElementType.Label:
                    faceElement = new FaceLabelConfig();
                    break;
                case DesignerElementType.CurrentTime:
                    faceElement = new FaceCurrentTimeConfig();
                    break;
                case DesignerElementType.Image:
                    faceElement = new FacePictureConfig();
                    break;
                // Field elements split three ways: labels for the listed price fields get the
                // price editor, labels for the discounts field get the discount editor, and other
                // labels get the plain field editor; barcodes and QR codes have their own editors.
                case DesignerElementType.Field:
                    //取页面元素类型
                    if (elementData.PresentType == DesignerElementPresentType.Label)
                    {
                        //根据元素字段来创建具体字段编辑器
                        if ((elementData.FieldName == "sellprice" || elementData.FieldName == "mprice1" || elementData.FieldName == "promotionprice" || elementData.FieldName == "specialPrice" || elementData.FieldName == "mprice2" || elementData.FieldName == "mprice3"))
                        {
                            // IsSJJ and Discount are set only on their specific subtypes; the
                            // common copy below does not set them.
                            faceElement = new JinPriceConfig();
                            (faceElement as JinPriceConfig).IsSJJ = elementData.IsSJJ;
                        }
                        else if (elementData.PresentType == DesignerElementPresentType.Label && elementData.FieldName == "discounts")
                        {
                            faceElement = new DiscountsConfig();
                            (faceElement as DiscountsConfig).Discount = elementData.Discount;
                        }
                        else
                        {
                            faceElement = new FieldLabelConfig();
                        }
                    }
                    else if (elementData.PresentType == DesignerElementPresentType.Barcode)
                    {
                        // The stored format int is cast straight to the ZXing enum without range
                        // checks.
                        faceElement = new FieldBarCodeConfig();
                        (faceElement as FieldBarCodeConfig).Format = (ZXing.BarcodeFormat)elementData.DefaultBarCodeFormat;
                    }
                    else if (elementData.PresentType == DesignerElementPresentType.QRCode)
                    {
                        faceElement = new FieldQRCodeConfig();
                    }
                    break;
            }

            // Converts the stored bool into the grid's enum: true means automatic width.
            faceElement.AutoSize = elementData.AutoSize == true ? EnumBoolSize.系统计算宽度 : EnumBoolSize.手工调整;
            faceElement.Top = elementData.Top;
            faceElement.Left = elementData.Left;
            faceElement.Width = elementData.Width;
            faceElement.Height = elementData.Height;
            faceElement.Text = elementData.Text;
            // Converts the stored int to an enum by parsing its text form, which accepts any
            // number, including values with no named member.
            faceElement.LineFeed = (EnumBoolEx)Enum.Parse(typeof(EnumBoolEx), elementData.LineFeed.ToString());
            // Strikeout and underline come first, then italic and bold are OR-ed on. For example,
            // Underline with Bold gives Underline | Bold, and Italic alone gives Italic, which is
            // set twice without harm.
            FontStyle fontStyle;
            //下划线时不可删除
            if (elementData.Strikeout && elementData.Underline)
                fontStyle = FontStyle.Underline | FontStyle.Strikeout;
            else if (elementData.Strikeout)
                fontStyle = FontStyle.Strikeout;
            else if (elementData.Underline)
                fontStyle = FontStyle.Underline;
            else if (elementData.Italic)
                fontStyle=FontStyle.Italic;
            else
                fontStyle = FontStyle.Regular;

            if (elementData.Italic)
                fontStyle |= FontStyle.Italic;
            if (elementData.Bold)
            {
                fontStyle |= FontStyle.Bold;
            }
            // The size is rounded to a whole number, so a stored 10.5 is shown as 10 (Math.Round
            // rounds halves to even) and is saved back at that size after the next edit.
            faceElement.Font = new System.Drawing.Font(elementData.Font.Name.ToString(), (float)Math.Round(elementData.Font.Size,0), fontStyle, elementData.Font.Unit);
            faceElement.TextLength = elementData.TextLength;
            faceElement.Image = elementData.Image;
            faceElement.FieldName = elementData.FieldName;
            faceElement.TimeFormat = elementData.TimeFormat;
            faceElement.DecimalPlace = elementData.DecimalPlace;
            faceElement.DecimalFontSize = elementData.DecimalFontSize;
            faceElement.PresentType = elementData.PresentType;
            faceElement.IsDisplayText = elementData.IsDisplayText;
            faceElement.TextAlign = elementData.TextAlign;
            faceElement.PresentType = elementData.PresentType;
            switch (elementData.Angle)
            {
                case 0:
                    faceElement.Angle = AngleType.O度;
                    break;
                case 90:
                    faceElement.Angle = AngleType.九O度;
                    break;
                case 180:
                    faceElement.Angle = AngleType.一百八十度;
                    break;
                case 270:
                    faceElement.Angle = AngleType.二百七十度;
                    break;
            }
            // The colour is rebuilt from its packed ARGB int.
            faceElement.FontColor = Color.FromArgb(elementData.ColorARBGA);
            return faceElement;
        }

        /// <summary>
        /// 设置设计器数据
        /// </summary>
        private void SetDesignerData()
        {
            // Anything other than a Paper is treated as an element.
            if (m_curObject is Paper)
            {
                SetDesignerData_Paper();
            }
            else
            {
                SetDesignerData_Element();
            }
        }

        /// <summary>
        /// 设置纸张设计器数据
        /// </summary>
        private void SetDesignerData_Paper()
        {
            // Assumes the grid still holds the FacePaperConfig built by GetFaceData_Paper for the
            // same paper.
            FacePaperConfig fliData = this.property.SelectedObject as FacePaperConfig;
            Paper paper = m_curObject as Paper;
            PaperData paperData = paper.PaperData;

            int pixelScale = DesignerEnvironment.PixelScale;

            #region 处理数据

            paperData.PageRowCount = fliData.PageRowCount;
            paperData.PageRowSpan = fliData.PageRowSpan;

            paperData.PageColCount = fliData.PageColCount;
            paperData.PageColSpan = fliData.PageColSpan;

            // Turns the enum back into degrees, the inverse of the switch in GetFaceData_Paper.
            switch (fliData.Rotating)
            {
                case AngleType.O度:
                    paperData.Rotating = 0;
                    break;
                case AngleType.九O度:
                    paperData.Rotating = 90;
                    break;
                case AngleType.一百八十度:
                    paperData.Rotating = 180;
                    break;
                case AngleType.二百七十度:
                    paperData.Rotating = 270;
                    break;
            }

            // Millimetres are multiplied back to pixels. With a scale of 4, a width of 100 mm
            // becomes 400 pixels.
            paperData.mmWidth = fliData.Width;
            paperData.mmHeight = fliData.Height;
            paperData.Printer = fliData.Printer;
            // Anything other than the explicit "no" value counts as true.
            paperData.IsShowBorder = fliData.IsShowBorder == IsTrueOrFalseType.否 ? false : true;

            // The names do not follow the margin order: t3 holds Top and t2 holds Right. They are
            // passed to Padding in its (left, top, right, bottom) order.
            int t1 = fliData.BackgroundImageMarginLeft;
            int t3 = fliData.BackgroundImageMarginTop;
            int t2 = fliData.BackgroundImageMarginRight;
            int t4 = fliData.BackgroundImageMarginBottom;

            // A new Padding replaces the old one; the margins are multiplied by the scale, the
            // inverse of the truncating division in GetFaceData_Paper.
            paperData.Background.Margin = new Padding(t1 * pixelScale, t3 * pixelScale, t2 * pixelScale, t4 * pixelScale);
            paperData.Background.Image = fliData.BackgroundImage;
            // 背景是否横向打印
            paperData.PrintDirection = fliData.PrintDirection;
            //上下左右边距 
            paperData.PageMarginLeft = fliData.PageMarginLeft;
            paperData.PageMarginRight = fliData.PageMarginRight;
            paperData.PageMarginTop = fliData.PageMarginTop;
            paperData.PageMarginBottom = fliData.PageMarginBottom;
            // 图像旋转方式
            switch (fliData.Rotating)
            {
                case AngleType.O度:
                    paperData.Rotating = 0;
                    break;
                case AngleType.九O度:
                    paperData.Rotating = 90;
                    break;
                case AngleType.一百八十度:
                    paperData.Rotating = 180;
                    break;
                case AngleType.二百七十度:
                    paperData.Rotating = 270;
                    break;
            }


            #endregion
        }
        /// <summary>
        /// 设置元素设计器数据
        /// </summary>
        private void SetDesignerData_Element()
        {
            // The face object and model element must be the pair stored by RefreshData; both casts
            // assume that.
            FaceElementBase faceElement = this.property.SelectedObject as FaceElementBase;
            DesignerElementBase element = m_curObject as DesignerElementBase;
            DesignerElementConfig elementData = element.Config;
            // Read before the conversion so the AutoSize choice made in the grid is kept even
            // though faceElement is changed below.
            Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace.EnumBoolSize size = faceElement.AutoSize;

            var type = elementData.PresentType;

            #region 处理数据
            // For barcodes and images, a turn of 90 or 270 degrees from the element's current
            // angle swaps width and height on the face object before it is copied into the config.
            // For example, going from 0 to 90 gives a difference of 90 and a 200 x 50 barcode
            // becomes 50 x 200; going from 90 to 270 gives 180 and the size is kept. The element's
            // own Angle is updated in every case.
            switch (faceElement.Angle)
            {
                case AngleType.O度:
                    if (type == DesignerElementPresentType.Barcode || elementData.ElementType==DesignerElementType.Image)
                    {
                        // Compared against element.Angle, not elementData.Angle, because the
                        // element holds the angle in use before this edit.
                        var aa = Math.Abs(element.Angle - (0));
                        // 如果当前为竖条码则要把主体也要修改为竖条码
                        if (aa == 90 || aa == 270)
                        {
                            faceElement.Width = element.Height;
                            faceElement.Height = element.Width;
                        }
                    }
                    element.Angle = 0;
                    break;
                case AngleType.九O度:
                    if (type == DesignerElementPresentType.Barcode || elementData.ElementType == DesignerElementType.Image)
                    {
                        var aa = Math.Abs(element.Angle - (90));
                        // 如果当前为竖条码则要把主体也要修改为竖条码
                        if (aa == 90 || aa == 270)
                        {
                            faceElement.Width = element.Height;
                            faceElement.Height = element.Width;
                        }
                    }
                    element.Angle = 90;
                    break;
                case AngleType.一百八十度:
                    if (type == DesignerElementPresentType.Barcode || elementData.ElementType == DesignerElementType.Image)
                    {
                        var aa = Math.Abs(element.Angle - (180));
                        // 如果当前为竖条码则要把主体也要修改为竖条码
                        if (aa == 90||aa==270)
                        {
                            faceElement.Width = element.Height;
                            faceElement.Height = element.Width;
                        }
                    }
                    element.Angle = 180;
                    break;
                case AngleType.二百七十度:
                    if (type == DesignerElementPresentType.Barcode || elementData.ElementType == DesignerElementType.Image)
                    {
                        var aa = Math.Abs(element.Angle - (270));
                        // 如果当前为竖条码则要把主体也要修改为竖条码
                        if (aa == 90 || aa == 270)
                        {
                            faceElement.Width = element.Height;
                            faceElement.Height = element.Width;
                        }
                    }
                    element.Angle = 270;
                    break;
            }

            // Unlike GetFaceData_Element, the last branch keeps the font's existing style, and
            // italic and bold are then added to it.
            FontStyle fontStyle;

            //下划线时不可删除
            if (faceElement.Font.Strikeout && faceElement.Font.Underline)
                fontStyle = FontStyle.Underline | FontStyle.Strikeout;
            else if (faceElement.Font.Strikeout)
                fontStyle = FontStyle.Strikeout;
            else if (faceElement.Font.Underline)
                fontStyle = FontStyle.Underline;
            else
                fontStyle = faceElement.Font.Style;

            if (faceElement.Font.Italic)
                fontStyle |= FontStyle.Italic;
            if (faceElement.Font.Bold)
            {
                fontStyle |= FontStyle.Bold;
            }
            // The font is rebuilt with a whole-number size, so the grid and the model agree after
            // rounding.
            faceElement.Font = new System.Drawing.Font(faceElement.Font.Name.ToString(), (float)Math.Round(faceElement.Font.Size, 0), fontStyle, faceElement.Font.Unit);

            // The style flags are read from the rebuilt font, so they match the font stored a few
            // lines below.
            elementData.Strikeout = faceElement.Font.Strikeout;
            elementData.Underline = faceElement.Font.Underline;
            elementData.Italic = faceElement.Font.Italic;
            elementData.Bold = faceElement.Font.Bold;
            // Only manual adjustment maps to false; any other enum value turns automatic width on.
            elementData.AutoSize = size == EnumBoolSize.手工调整 ? false : true;
            elementData.Top = faceElement.Top;
            elementData.Left = faceElement.Left;
            elementData.Width = faceElement.Width;
            elementData.Height = faceElement.Height;
            elementData.Text = faceElement.Text;
            // Stored as the enum's numeric value, which GetFaceData_Element parses back.
            elementData.LineFeed = (int)faceElement.LineFeed;
            elementData.Font = faceElement.Font;
            elementData.TextLength = faceElement.TextLength;
            elementData.Image = faceElement.Image;
            elementData.FieldName = faceElement.FieldName;
            elementData.TimeFormat = faceElement.TimeFormat;
            elementData.DecimalPlace = faceElement.DecimalPlace;
            elementData.DecimalFontSize = faceElement.DecimalFontSize;
            elementData.PresentType = faceElement.PresentType;
            elementData.IsDisplayText = faceElement.IsDisplayText;
            elementData.IsSJJ = faceElement.IsSJJ;
            elementData.Discount = faceElement.Discount;
            elementData.TextAlign = faceElement.TextAlign;
            element.TextAlign = faceElement.TextAlign;
            elementData.PresentType = faceElement.PresentType;
            // Degrees are written to the config as well as to element.Angle above.
            switch (faceElement.Angle)
            {
                case AngleType.O度:
                    elementData.Angle = 0;
                    break;
                case AngleType.九O度:
                    elementData.Angle = 90;
                    break;
                case AngleType.一百八十度:
                    elementData.Angle = 180;
                    break;
                case AngleType.二百七十度:
                    elementData.Angle = 270;
                    break;
            }

            // The face colour is rebuilt from its packed ARGB value before it is stored.
            elementData.FontColor = Color.FromArgb(faceElement.FontColor.ToArgb());

            // For barcodes, the chosen format is stored both as the default and as the applied
            // format.
            if (faceElement is FieldBarCodeConfig)
            {
                FieldBarCodeConfig codeConfig = faceElement as FieldBarCodeConfig;
                elementData.DefaultBarCodeFormat = (int)codeConfig.Format;
                elementData.ApplyBarCodeFormat = (int)codeConfig.Format;
            }
            #endregion

            // Applies the same locking rule as RefreshData, since an edit may have switched
            // AutoSize.
            if (faceElement.AutoSize == EnumBoolSize.系统计算宽度)
            {
                faceElement.LineFeed = EnumBoolEx.单行显示;

                SetPropertyReadOnly(property.SelectedObject, "Width", true);
                SetPropertyReadOnly(property.SelectedObject, "Height", true);
                SetPropertyReadOnly(property.SelectedObject, "LineFeed", true);
                SetPropertyReadOnly(property.SelectedObject, "TextAlign", true);
                // Cleared before Refresh, probably so the grid sorts the properties again with the
                // new read-only states; what the flag does depends on PropertyGridEx.
                property.m_isSorted = false;
                this.property.Refresh();
            }
            else
            {
                SetPropertyReadOnly(property.SelectedObject, "Width", false);
                SetPropertyReadOnly(property.SelectedObject, "Height", false);
                SetPropertyReadOnly(property.SelectedObject, "LineFeed", false);
                SetPropertyReadOnly(property.SelectedObject, "TextAlign", false);
                property.m_isSorted = false;
                this.property.Refresh();
            }
        }
    }

    partial class PropertyEditor
    {
        /// <summary>
        /// The designer's component container; Dispose releases it only when disposing is true and
        /// it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new System.Windows.Forms.Panel();
            this.property = new Microsoft.WinControls.Designers.PropertyGrid.PropertyGridEx();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.Controls.Add(this.property);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(319, 556);
            this.icc.TabIndex = 1;
            // 
            // property
            // 
            this.property.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.property.IsProcessing = false;
            this.property.Location = new System.Drawing.Point(-2, 0);
            this.property.Name = "property";
            this.property.Size = new System.Drawing.Size(322, 663);
            this.property.TabIndex = 0;
            this.property.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.property_propertyValueChanged);
            // 
            // PropertyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "PropertyEditor";
            this.Size = new System.Drawing.Size(319, 556);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Host panel that fills the control; OnSizeChanged sizes the grid from this panel's size.
        /// </summary>
        private System.Windows.Forms.Panel icc;
        /// <summary>
        /// Public, so outside code can reach the grid directly, for example for IsProcessing.
        /// </summary>
        public Microsoft.WinControls.Designers.PropertyGrid.PropertyGridEx property;
    }
}
