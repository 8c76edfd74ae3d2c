using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.Common;
using Models.LabelModel;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Enterprise.Tests.WinControls
{
    /// <summary>
    /// What the designer shows on the screen.
    /// </summary>
    public class DesignerScreenTests
    {
        [Theory]
        [InlineData(DesignerElementPresentType.条码, BarcodeFormat.CODE_128, 240)]
        [InlineData(DesignerElementPresentType.二维码, BarcodeFormat.QR_CODE, 120)]
        public void BarcodeAndQrElements_ShowOnTheScreen(DesignerElementPresentType _present, BarcodeFormat _format, int _width)
        {
            UiThread.Run(() =>
            {
                PaperData data = new PaperData() { Width = 400, Height = 240 };
                data.ElementList.Add(new DesignerElementConfig() { ElementType = DesignerElementType.Field, PresentType = _present, DefaultBarCodeFormat = (int)_format, Text = "6901234567892", Left = 20, Top = 20, Width = _width, Height = 120 });
                using (DesignerHost host = new DesignerHost(data))
                {
                    DesignerElementBase element = host.Element(DesignerElementType.Field);
                    for (int i = 0; i < 20; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // the paper around the element is white, the quiet zone a reader needs
                    Rectangle screen = element.RectangleToScreen(element.ClientRectangle);
                    screen.Inflate(15, 15);
                    using (Bitmap shot = new Bitmap(screen.Width, screen.Height))
                    {
                        using (Graphics g = Graphics.FromImage(shot))
                        {
                            g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                        }
                        var reader = new BarcodeReader() { Options = new DecodingOptions() { TryHarder = true, PossibleFormats = new[] { _format } } };
                        Result result = reader.Decode(shot);
                        Assert.NotNull(result);
                        Assert.Equal("6901234567892", result.Text);
                    }
                }
            });
        }
    }
}
