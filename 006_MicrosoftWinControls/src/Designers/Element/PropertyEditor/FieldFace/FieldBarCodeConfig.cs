using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    /// <summary>
    /// 数据字段（条码呈现）属性：可选条码格式
    /// </summary>
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FieldBarCodeConfig : FaceElementBase
    {
        [Category("\t呈现设置"), DisplayName("条码格式"), PropertyOrder(37), Description("条码的编码格式")]
        public ZXing.BarcodeFormat Format { get; set; }

        [Browsable(false)]
        public override string Text { get; set; }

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
