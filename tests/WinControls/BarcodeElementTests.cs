using System.Drawing;
using System.Linq;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Enterprise.Tests.WinControls
{
    public class BarcodeElementTests
    {
        [Theory]
        [InlineData(DesignerElementPresentType.条码, BarcodeFormat.CODE_128, "6901234567892", "6901234567892")]
        [InlineData(DesignerElementPresentType.条码, BarcodeFormat.EAN_13, "6901234567892", "6901234567892")]
        [InlineData(DesignerElementPresentType.二维码, BarcodeFormat.QR_CODE, "商品名称", "商品名称")]
        // Text the chosen format cannot encode is drawn with the designer's sample code.
        [InlineData(DesignerElementPresentType.条码, BarcodeFormat.EAN_13, "苹果", "1234567890128")]
        public void TheElementDrawsAReadableCode(DesignerElementPresentType _present, BarcodeFormat _format, string _text, string _expected)
        {
            UiThread.Run(() =>
            {
                PaperData data = new PaperData() { Width = 400, Height = 240 };
                data.ElementList.Add(new DesignerElementConfig()
                {
                    ElementType = DesignerElementType.Field,
                    PresentType = _present,
                    DefaultBarCodeFormat = (int)_format,
                    Text = _text,
                    Left = 10, Top = 10, Width = 240, Height = 120
                });
                using (DesignerHost host = new DesignerHost(data))
                {
                    DesignerElementBase element = host.Element(DesignerElementType.Field);
                    // The label around the element is white: readers need that quiet zone.
                    using (Bitmap bmp = new Bitmap(element.Width + 40, element.Height + 40))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.White);
                        }
                        element.DrawToBitmap(bmp, new Rectangle(20, 20, element.Width, element.Height));
                        BarcodeReader reader = new BarcodeReader()
                        {
                            Options = new DecodingOptions() { TryHarder = true, PossibleFormats = new[] { _format } }
                        };
                        Result result = reader.Decode(bmp);
                        Assert.NotNull(result);
                        Assert.Equal(_expected, result.Text);
                    }
                }
            });
        }
    }
}
