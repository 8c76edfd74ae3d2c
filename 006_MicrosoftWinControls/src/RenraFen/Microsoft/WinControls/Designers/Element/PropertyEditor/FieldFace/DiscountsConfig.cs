/*
 * Sets up a property-grid face for a label field that shows only the discount-rate option. The
 * inherited Text, TextLength, Image and TimeFormat properties are hidden, and PropertySorter is
 * the type converter.
 */
using Microsoft.WinControls.Designers.Element.PropertyEditor;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.PropertyGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Models.LabelModel;

namespace RenraFen.Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class DiscountsConfig : FaceElementBase
    {
        /// <summary>
        /// The grid shows the formula as help text: rate = (sale price − special or member price) /
        /// sale price × 100. For example, a sale price of 10 and a special price of 8 give a rate
        /// of 20.
        /// </summary>
        [Category("优惠率")]
        [Browsable(true)]
        [DisplayName("优惠率选项")]
        [Description("根据特价计算：优惠率=（销售价-特价）/销售价*100  根据会员价计算：优惠率=（销售价-会员价1）/销售价*100 ")]
        public override DiscountsType Discount { get; set; }
        /// <summary>
        /// These overrides exist only to carry Browsable(false), which hides the inherited
        /// properties from the grid.
        /// </summary>
        [Browsable(false)]
        public override string Text { get; set; }
        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override Image Image { get; set; }
        [Browsable(false)]
        public override string TimeFormat { get; set; }
    }
}
