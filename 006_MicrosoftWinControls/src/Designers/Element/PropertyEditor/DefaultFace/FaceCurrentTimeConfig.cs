/*
 * Narrows the shared element settings for a current-time element. The grid hides its text, length,
 * image, field and decimal settings, and shows the presentation type as read-only.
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
	public class FaceCurrentTimeConfig : FaceElementBase
    {
        /// <summary>
        /// Both accessors delegate to the base, so the base coercion to 默认 and the switch to manual
        /// sizing for barcodes still run even though the grid won't edit this property.
        /// </summary>
        [ReadOnly(true)]
        public override DesignerElementPresentType PresentType
        {
            get { return base.PresentType; }
            set { base.PresentType = value; }
        }

        [Browsable(false)]
        public override string Text { get; set; }

        [Browsable(false)]
        public override int TextLength { get; set; }

        [Browsable(false)]
        public override System.Drawing.Image Image { get; set; }

        [Browsable(false)]
        public override string FieldName { get; set; }

        [Browsable(false)]
        public override int DecimalPlace { get; set; }

    }
}
