/*
 * Sets up a property-grid face for a label field that exposes only IsSJJ, a yes/no choice shown
 * under the category for printing a per-jin price on weighed and non-fixed-quantity goods. Text,
 * TextLength, Image and TimeFormat are hidden from the grid.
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
    public class JinPriceConfig : FaceElementBase
    {
        [Category("称重和不定量商品打印市斤价")]
        [Browsable(true)]
        [DisplayName("是否按市斤价")]
        public override IsTrueOrFalseType IsSJJ { get; set; }
        /// <summary>
        /// Each hidden override is there only to hold Browsable(false).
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
