using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    /// <summary>
    /// 数据字段（文本呈现）属性；固定文字、条码长度、图片、日期格式隐藏
    /// </summary>
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FieldLabelConfig : FaceElementBase
    {
        [Browsable(false)]
        public override string Text { get; set; }

        [Browsable(false)]
        public override int TextLength { get; set; }

        [Browsable(false)]
        public override System.Drawing.Image Image { get; set; }

        [Browsable(false)]
        public override string TimeFormat { get; set; }
    }
}
