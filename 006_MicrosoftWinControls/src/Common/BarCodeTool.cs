/*
 * Draws barcodes onto a Graphics surface with two engines: ZXing's BarcodeWriter, which renders
 * whatever BarcodeFormat and EncodingOptions it is given, and BarcodeLib, which is always asked
 * for CODE128. CreateBarCode is the entry point. It picks one engine by isReserver and, if drawing
 * throws, retries with the BarcodeLib path before rethrowing. Most drawing methods first whiten
 * the target rectangle and stretch the barcode image into it. They then paint a white strip along
 * its bottom and draw the content centered in the caller's font over that strip. Several methods
 * write Margin, Width, Height, PureBarcode or CharacterSet into the options object they receive,
 * so the caller's object keeps those changes after the call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.Rendering;
using System.Drawing.Text;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Static helpers with no fields; calls share nothing except the Graphics and EncodingOptions
    /// objects passed in.
    /// </summary>
    public class BarCodeTool
    {

        /// <summary>
        /// 尝试用两种不同的方法生成条码，一种就是强制使用条码中给出的文本进行绘制
        /// 否则就只显示条码图片
        /// </summary>
        /// <param name="g"></param>
        /// <param name="_rect"></param>
        /// <param name="_content"></param>
        /// <param name="_font"></param>
        /// <param name="_optionData"></param>
        /// <param name="_barFormat"></param>
        /// <param name="_pixel"></param>
        /// <param name="isReserver"></param>
        /// <param name="angle"></param>
        public static void CreateBarCode(Graphics _g, Rectangle _rect, string _content, Font _font, EncodingOptions _optionData, BarcodeFormat _barFormat, Rectangle _pixelRect, bool isReserver, bool isDisplay, int angle)
        {
            // Holds the most recent failure so it can be rethrown once every attempt has failed.
            Exception e = null;
            bool flag = true;
            try
            {
                // The ZXing path honors _barFormat, while the BarcodeLib path always encodes
                // CODE128 whatever _barFormat says.
                if (!isReserver)
                {
                    CreateStandardBarCode(_g, _rect, _content, _font, _optionData, _barFormat, _pixelRect);
                }
                else
                {
                    CreateCustomBarCode(_g, _rect, _content, _font, _optionData, _barFormat, _pixelRect, isDisplay);
                }
            }
            catch (Exception ex) { e = ex; flag = false; }

            // Fallback after the first attempt threw; when isReserver was already true this simply
            // repeats the same BarcodeLib call.
            if(!flag)
            {
                try
                {
                    CreateCustomBarCode(_g, _rect, _content, _font, _optionData, _barFormat, _pixelRect,isDisplay);
                    flag = true;
                }
                catch (Exception ex) { e = ex; flag = false; }

                // Only the fallback's exception reaches the caller; the exception from the first
                // attempt is dropped.
                if (!flag) { throw e; }
            }
        }

        public static void CreateBarCode1(Graphics graphics, Rectangle _rect, string _content, Font _font
            , EncodingOptions _optionData, BarcodeFormat _barFormat, Rectangle _pixelRect, bool isReserver, bool isDisplay, int angle,bool ishh=false)
        {
            // Unlike CreateBarCode, this goes straight to ZXing with no fallback and no text
            // overlay; any label comes from ZXing itself when isDisplay is true.
            Image _image = CreateBarCode_Image1(_optionData, _barFormat, _content, _font, isDisplay);
            // Only exactly 90, 180 and 270 rotate the image; any other angle, including negative
            // or 360, draws it unrotated before stretching it into _rect.
            if (angle == 90)
            {
                _image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }
            else if (angle == 180)
            {
                _image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            else if (angle == 270)
            {
                _image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            graphics.DrawImage(_image, _rect);
        }

        /// <summary>
        /// 像素转换
        /// </summary>
        /// <param name="NewGraphicse"></param>
        /// <param name="px"></param>
        /// <returns></returns>
        public static float convertToPixel(float NewGraphicse, float px)
        {
            // Scales a length measured at 96 DPI to the given DPI, e.g. px 100 at DpiX 300 gives
            // 100 * 300 / 96 = 312.5.
            return (px * NewGraphicse) / 96;
        }

        /// <summary>
        /// 生成自带文字的格式条码
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_content"></param>
        /// <param name="_font"></param>
        /// <param name="_optionData"></param>
        /// <param name="_barFormat"></param>
        /// <param name="_pixelRect"></param>
        public static void CreateCustomBarCode_New(Graphics _g, Rectangle _rect, string _content, Font _font, EncodingOptions _optionData, BarcodeFormat _barFormat, Rectangle _pixelRect
            )
        {
            // The width is converted from 96-DPI units to device pixels with DpiX, but the height
            // is taken from _pixelRect as is, so it must already be in pixels.
            BarcodeLib.Barcode barcode = CreateCustomBarCode_New(_content, (int)convertToPixel(_g.DpiX,_rect.Width), _pixelRect.Height);
            GraphicsUnit _preUnit = _g.PageUnit;
            // Draw_Print is given pixel coordinates, so the page unit is switched to Pixel for
            // that call and restored straight after, before the text is drawn in the caller's
            // units.
            _g.PageUnit = GraphicsUnit.Pixel;

            // The left edge is converted like the width and nudged one pixel right; the top comes
            // from _pixelRect, which is already in pixels.
            barcode.Draw_Print(_g, convertToPixel(_g.DpiX, _rect.Left) + 1, _pixelRect.Top);
            _g.PageUnit = _preUnit;
            SolidBrush _txtBrush = new SolidBrush(Color.Black);
            int _textHeight = (int)_g.MeasureString(_content, _font).Height;
            // The strip ends one pixel above the bottom of _rect and is one pixel taller than the
            // text, e.g. Y 10, Height 60, text height 14 gives a strip from 55 to 70.
            Rectangle _txtRect = new Rectangle(_rect.X, _rect.Y + _rect.Height - _textHeight - 1, _rect.Width, _textHeight + 1);
            // Whitening the strip hides the label BarcodeLib drew (IncludeLabel is true), so only
            // the caller's font shows.
            _g.FillRectangle(new SolidBrush(Color.White), _txtRect);
            StringFormat _format = new StringFormat()
            {
                Alignment = StringAlignment.Center
            };
            _g.DrawString(_content, _font, _txtBrush, _txtRect, _format);
        }

        /// <summary>
        /// 生成标准格式的条码
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_content"></param>
        /// <param name="_font"></param>
        /// <param name="_optionData"></param>
        /// <param name="_barFormat"></param>
        /// <param name="_pixelRect"></param>
        public static void CreateStandardBarCode(Graphics _g, Rectangle _rect, string _content, Font _font, EncodingOptions _optionData, BarcodeFormat _barFormat, Rectangle _pixelRect)
        {
            // This margin does not survive, because CreateBarCode_Image sets Margin to 0 on this
            // same options object before rendering.
            _optionData.Margin = 1;
            Image _image = CreateBarCode_Image(_optionData, _barFormat, _content, _font);

            // The white fill keeps earlier drawing from showing through any transparent parts of
            // the stretched image.
            _g.FillRectangle(new SolidBrush(Color.White), _rect);
            _g.DrawImage(_image, _rect);

            // When PureBarcode is false, ZXing has already rendered its own text; this strip
            // covers it and redraws the content in the caller's font.
            if (!_optionData.PureBarcode)
            {
                SolidBrush _txtBrush = new SolidBrush(Color.Black);
                int _textHeight = (int)_g.MeasureString(_content, _font).Height;
                // Unlike the other overlays, this strip is exactly the text height and ends one
                // pixel above the bottom, e.g. Y 10, Height 60, text 14 gives 55 to 69.
                Rectangle _txtRect = new Rectangle(_rect.X, _rect.Y + _rect.Height - _textHeight - 1, _rect.Width, _textHeight);
                _g.FillRectangle(new SolidBrush(Color.White), _txtRect);
                StringFormat _format = new StringFormat()
                {
                    Alignment = StringAlignment.Center
                };
                _g.DrawString(_content, _font, _txtBrush, _txtRect, _format);
            }
        }


        /// <summary>
        /// 生成原始条码图片，要求图片的高度必须大于 30像素，否则无法被扫描工具读取
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_content"></param>
        /// <param name="_font"></param>
        /// <param name="_optionData"></param>
        /// <param name="_barFormat"></param>
        /// <param name="box"></param>
        public static void CreateCustomBarCode(Graphics _g, Rectangle _rect, string _content, Font _font, EncodingOptions _optionData, BarcodeFormat _barFormat, Rectangle _pixelRect, bool isDisplay)
        {
            // The BarcodeLib image is rendered at _pixelRect's size and then stretched to _rect,
            // so the two rectangles may differ in scale.
            Image _image = CreateCustomBarCode(_content, _pixelRect.Width, _pixelRect.Height, isDisplay);

            _g.FillRectangle(new SolidBrush(Color.White), _rect);
            _g.DrawImage(_image, _rect);

            #region 在下面打印后印上 内容
            SolidBrush _txtBrush = new SolidBrush(Color.Black);
            int _textHeight = (int)_g.MeasureString(_content, _font).Height;
            // This strip sits flush with the bottom and is one pixel taller than the text, so it
            // reaches one pixel past _rect, e.g. Y 10, Height 60, text 14 gives 56 to 71.
            Rectangle _txtRect = new Rectangle(_rect.X, _rect.Y + _rect.Height - _textHeight, _rect.Width, _textHeight + 1);
            // The strip is whitened even when isDisplay is false, so the bottom text-height band
            // of the barcode is always blanked.
            _g.FillRectangle(new SolidBrush(Color.White), _txtRect);
            StringFormat _format = new StringFormat()
            {
                Alignment = StringAlignment.Center
            };
            if (isDisplay)
            {
                _g.DrawString(_content, _font, _txtBrush, _txtRect, _format);
            }
            #endregion
        }

        #region 生成条码图片的简单方法
        /// <summary>
        /// 生成QRCode
        /// </summary>
        /// <param name="_optionData"></param>
        /// <param name="_format"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static Image CreateQRCode(QrCodeEncodingOptions _optionData, BarcodeFormat _format, string _value)
        {
            // Written into the caller's options object; the format is fixed to QR_CODE here and
            // the _format argument is not consulted.
            _optionData.CharacterSet = "UTF-8";
            BarcodeWriter _bacodeWriter = new BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = _optionData
            };

            // The cast relies on the System.Drawing BarcodeWriter returning a Bitmap.
            Image _image = ((System.Drawing.Image)(_bacodeWriter.Write(_value)));
            return _image;
        }
 
        /// <summary>
        /// 根据条码信息生成条码图片
        /// </summary>
        /// <param name="_optionData"></param>
        /// <param name="_format"></param>
        /// <param name="_value"></param>
        /// <param name="_font"></param>
        /// <returns></returns>
        public static Image CreateBarCode_Image(EncodingOptions _optionData, BarcodeFormat _format, string _value, Font _font)
        {
            BarcodeWriter _bacodeWriter = new BarcodeWriter()
            {
                Options = _optionData
            };
            // These writes land on the caller's options object because Options holds the same
            // reference.
            _bacodeWriter.Options.Margin = 0;
            // ZXing's one-dimensional writers widen the output to the code's minimum module width,
            // so Width 1 gives the narrowest image; DrawImage stretches it later.
            _bacodeWriter.Options.Width = 1;
            _bacodeWriter.Format = _format;
            ((BitmapRenderer)_bacodeWriter.Renderer).TextFont = _font;
            // The TextFont set on the renderer above applies here whenever PureBarcode is false.
            Image _image = ((System.Drawing.Image)(_bacodeWriter.Write(_value)));
            return _image;
        }

        /// <summary>
        /// Returns the encoded Barcode object rather than an image, so the caller can draw it
        /// itself onto a Graphics, as CreateCustomBarCode_New does with Draw_Print.
        /// </summary>
        public static BarcodeLib.Barcode CreateCustomBarCode_New(string _content, int _width, int _height)
        {
            BarcodeLib.Barcode _barcode = new BarcodeLib.Barcode()
            {
                IncludeLabel = true,
                Alignment = BarcodeLib.AlignmentPositions.CENTER,
                Width = _width,
                Height = _height,
                RotateFlipType = RotateFlipType.RotateNoneFlipNone,
                BackColor = Color.White,
                ForeColor = Color.Black,
            };
            // Always CODE128, with the label included and centered.
            _barcode.Encode(BarcodeLib.TYPE.CODE128, _content);
            return _barcode;
        }
        /// <summary>
        /// 根据条码信息生成条码图片
        /// </summary>
        /// <param name="_optionData"></param>
        /// <param name="_format"></param>
        /// <param name="_value"></param>
        /// <param name="_font"></param>
        /// <returns></returns>
        public static Image CreateBarCode_Image1(EncodingOptions _optionData, BarcodeFormat _format, string _value, Font _font, bool isdisplay)
        {
            BarcodeWriter _bacodeWriter = new BarcodeWriter()
            {
                Options = _optionData
            };
            // Same shared-options caveat as CreateBarCode_Image: Margin and Width are written into
            // the caller's object.
            _bacodeWriter.Options.Margin = 0;
            _bacodeWriter.Options.Width = 1;

            _bacodeWriter.Format = _format;
            //生成格式的条码，不带下面的条码信息

            if (isdisplay)
            {
                //生成格式的条码
                _bacodeWriter.Options.PureBarcode = false;
            }
            else
            {
                // This halves the caller's stored Height, so repeated hidden-text calls with one
                // options object compound, e.g. 100, then 50, then 25.
                _bacodeWriter.Options.Height = _bacodeWriter.Options.Height / 2;
                // PureBarcode true makes ZXing omit its text line below the bars.
                _bacodeWriter.Options.PureBarcode = true;
            }
            ((BitmapRenderer)_bacodeWriter.Renderer).TextFont = _font;
            Image _image = ((System.Drawing.Image)(_bacodeWriter.Write(_value)));
            return _image;
        }

        public static Image CreateBarCode_Image(EncodingOptions _optionData, BarcodeFormat _format, string _value, Font _font, int width, int heigth)
        {

            BarcodeWriter _bacodeWriter = new BarcodeWriter()
            {
                Options = _optionData
            };
            _bacodeWriter.Options.Margin = 0;
            _bacodeWriter.Format = _format;
            ((BitmapRenderer)_bacodeWriter.Renderer).TextFont = _font;
            // Replaces the options wholesale, so only width and heigth reach Write; the margin set
            // above and everything else in _optionData no longer apply.
            _bacodeWriter.Options = new EncodingOptions()
            {
                 Width = width,
                 Height = heigth
            };
            Image _image = ((System.Drawing.Image)(_bacodeWriter.Write(_value)));

            return _image;
        }

        /// <summary>
        /// 自己生成的条码不支持国际化
        /// </summary>
        /// <param name="_content"></param>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <returns></returns>
        public static Image CreateCustomBarCode(string _content, int _width, int _height, bool isDisplay)
        {
            BarcodeLib.Barcode _barcode = new BarcodeLib.Barcode()
            {
                IncludeLabel = true,
                Alignment = BarcodeLib.AlignmentPositions.CENTER,
                Width = _width,
                Height = _height,
                RotateFlipType = RotateFlipType.RotateNoneFlipNone,
                BackColor = Color.White,
                ForeColor = Color.Black,
            };
            // Encode returns the rendered image at the width and height set above; isDisplay does
            // not change the output because IncludeLabel is always true.
            Image _image = _barcode.Encode(BarcodeLib.TYPE.CODE128, _content);
            return _image;
        }
        #endregion
    }
}
