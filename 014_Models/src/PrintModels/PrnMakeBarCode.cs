/*
 * Turns a text message into a System.Drawing.Image, either a Code 128 barcode or a QR code,
 * building a new ZXing writer on each call.
 */
namespace Models.PrintModels
{
    using ZXing;
    using ZXing.Common;
    using ZXing.QrCode.Internal;

    public static class PrnMakeBarCode
    {
        /// <summary>
        /// Renders at 150 by 60 pixels; PureBarcode false lets the encoded text be drawn under the
        /// bars.
        /// </summary>
        public static System.Drawing.Image GeneratorBar(string msg) => 
            new BarcodeWriter { 
                Options = new EncodingOptions { 
                    Width = 150,
                    Height = 60,
                    PureBarcode = false
                },
                Format = BarcodeFormat.CODE_128
            }.Write(msg);

        public static System.Drawing.Image GeneratorQR(string msg)
        {
            BarcodeWriter writer = new BarcodeWriter {
                Format = BarcodeFormat.QR_CODE
            };
            // UTF-8 lets non-ASCII text encode, and level H is the highest error correction; the
            // writer is new on each call, so these Add calls never meet an existing key.
            writer.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
            writer.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);
            // 0x100 gives a 256-pixel square image, and a zero margin leaves no quiet zone around
            // it.
            int num = 0x100;
            writer.Options.Height = num;
            writer.Options.Width = num;
            writer.Options.Margin = 0;
            BitMatrix matrix = writer.Encode(msg);
            return writer.Write(matrix);
        }
    }
}
