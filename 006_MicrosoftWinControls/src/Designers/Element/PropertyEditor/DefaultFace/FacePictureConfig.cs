/*
 * Narrows FaceElementBase for picture elements. The size properties are regrouped under one
 * category, made read only in the grid and floored at 10. The text, field, time and decimal
 * properties are hidden from the grid. Those hidden members are overridden as auto-properties, so
 * they keep their own storage and do not call the base getters or setters.
 */
using System;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.PropertyGrid;
using Models.LabelModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FacePictureConfig : FaceElementBase
    {
        #region ================================= 设计项类型 =================================

        /// <summary>
        /// 设计项类型
        /// </summary>
        [ReadOnly(true)]
        public override DesignerElementPresentType PresentType
        {
            // This pass-through override only adds ReadOnly for the grid; the value is still
            // stored in the base class.
            get { return base.PresentType; }
            set { base.PresentType = value; }
        }
        #endregion

        #region ================================= 宽度【尺寸】 =================================

        /// <summary>
        /// 宽度大小可调【尺寸】
        /// </summary>
        [Category("尺寸")]
        [DisplayName("大小")]
        [PropertyOrder(11)]
        [ReadOnly(true)]
        [Description("以“象素”为单位")]
        public override EnumBoolSize AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
        #endregion

        #region ================================= 宽度【尺寸】 =================================

        /// <summary>
        /// 宽度【尺寸】
        /// </summary>
        [Category("尺寸")]
        [DisplayName("宽度")]
        [PropertyOrder(12)]
        [Description("以“象素”为单位")]
        [ReadOnly(true)]
        public override int Width
        {
            get { return base.Width; }
            // Values below 10 are raised to 10 before they reach the base, so 4 becomes 10 while
            // 25 passes unchanged. ReadOnly only blocks grid edits, so code can still set the
            // width.
            set { if (value < 10) value = 10; base.Width = value; }
        }
        #endregion

        #region ================================= 高度【尺寸】 =================================

        /// <summary>
        /// 高度【尺寸】
        /// </summary>
        [Category("尺寸")]
        [DisplayName("高度")]
        [PropertyOrder(13)]
        [Description("单位为“像素”")]
        [ReadOnly(true)]
        public override int Height
        {
            get { return base.Height; }
            // Height has the same floor as Width: anything under 10, including zero or negative
            // values, is stored as 10.
            set { if (value < 10) value = 10; base.Height = value; }
        }
        #endregion


        [Browsable(false)]
        public override string Text
        {
            // This auto-implemented override reads and writes this class's own field, so any logic
            // in the base Text accessors is bypassed.
            get;
            set;
        }

        [Browsable(false)]
        public override int TextLength
        {
            get;
            set;
        }
        [Browsable(false)]
        public override string FieldName
        {
            get;
            set;
        }
        [Browsable(false)]
        public override string TimeFormat
        {
            get;
            set;
        }
        [Browsable(false)]
        public override int DecimalPlace
        {
            get;
            set;
        }
        [Browsable(false)]
        public override int DecimalFontSize
        {
            get;
            set;
        }
    }
}
