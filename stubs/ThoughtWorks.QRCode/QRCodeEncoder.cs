// Stand-in for the ThoughtWorks.QRCode library (not served by any registry here): the QRCodeEncoder members
// ComBusinessLayer calls (PayBusiness.CreateQRCode), drawing the QR code through ZXing.Net.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ZXing;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec
{
    /// <summary>
    /// 二维码编码：每个模块画成 QRCodeScale 像素的方块（无留白）
    /// </summary>
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE
        {
            ALPHA_NUMERIC,
            NUMERIC,
            BYTE
        }

        public enum ERROR_CORRECTION
        {
            L,
            M,
            Q,
            H
        }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        public int QRCodeScale { get; set; } = 4;

        public Bitmap Encode(string content, Encoding encoding)
        {
            ErrorCorrectionLevel[] levels = { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints.Add(EncodeHintType.CHARACTER_SET, encoding.WebName);
            ByteMatrix matrix = ZXing.QrCode.Internal.Encoder.encode(content, levels[(int)QRCodeErrorCorrect], hints).Matrix;
            int scale = QRCodeScale < 1 ? 1 : QRCodeScale;
            Bitmap image = new Bitmap(matrix.Width * scale, matrix.Height * scale);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y] == 1)
                        {
                            g.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
                        }
                    }
                }
            }
            return image;
        }
    }
}
