/*
 * Narrows the shared element settings for a plain label element by hiding barcode length, image,
 * data field, time format and decimal settings from the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using Microsoft.WinControls.Designers.PropertyGrid;
using Models.LabelModel;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FaceLabelConfig : FaceElementBase
    {
        [Browsable(false)]
        public override int TextLength { get;set; }

        [Browsable(false)]
        public override System.Drawing.Image Image { get;set; }

        [Browsable(false)]
        public override string FieldName { get;set; }

        /// <summary>
        /// These auto-property overrides replace the base storage, so TimeFormat starts null and
        /// DecimalFontSize loses the base fallback to 12 and starts at 0.
        /// </summary>
        [Browsable(false)]
        public override string TimeFormat { get;set; }

        [Browsable(false)]
        public override int DecimalPlace { get; set; }

        [Browsable(false)]
        public override int DecimalFontSize { get; set; }

    }
}
