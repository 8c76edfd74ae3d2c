using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    /// <summary>
    /// 数据字段（二维码呈现）属性
    /// </summary>
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FieldQRCodeConfig : FaceElementBase
    {
        [Browsable(false)]
        public override string Text { get; set; }

        [Browsable(false)]
        public override int TextLength { get; set; }

        [Browsable(false)]
        public override System.Drawing.Image Image { get; set; }

        [Browsable(false)]
        public override string TimeFormat { get; set; }

        [Browsable(false)]
        public override int DecimalPlace { get; set; }

        [Browsable(false)]
        public override int DecimalFontSize { get; set; }
    }
}
