/*
 * Names three presentation kinds. Hidden aliases map Label and 文本 to 默认, and both barcode
 * spellings to 条码.
 */
using System.ComponentModel;

namespace Models.LabelModel
{
    public enum DesignerElementPresentType
    {
        默认 = 0,
        条码 = 1,
        二维码 = 2,

        // 调用方用的别名（属性表下拉里不列出）
        [Browsable(false)] Label = 0,
        [Browsable(false)] 文本 = 0,
        [Browsable(false)] BarCode = 1,
        [Browsable(false)] Barcode = 1,
        [Browsable(false)] QRCode = 2
    }
}
