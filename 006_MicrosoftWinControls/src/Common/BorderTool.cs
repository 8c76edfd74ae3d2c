/*
 * Paints decorative outlines with GDI+: rounded rectangles whose corner sizes come from
 * ArcArgsData, fills of those shapes, fading shadow lines, and a rounded outline carrying a
 * callout arrow described by ArrowArgsData. GetArcBorderPath and GetArcArrowBorderPath build
 * closed GraphicsPaths corner by corner, starting at the top-left and running clockwise on screen.
 * The DrawArcBorder and FillArcArea overloads stroke or fill those paths. ClipBorder and
 * DrawArcShadowArea call DrawArcBorder repeatedly on nested rectangles. Shadow steps use alpha 100
 * / 1.5^n truncated, giving 100, 66, 44, 29, 19 for n = 0 to 4. Methods that change SmoothingMode
 * restore it, but the high-quality overloads also set TextRenderingHint and leave it changed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Static helpers with no state; every method works only on the Graphics and values passed in.
    /// </summary>
    public class BorderTool
    {
        /// <summary>
        /// 构造后面的线条
        /// </summary>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <returns></returns>
        public static Image DrawBackGroupLine(int _width, int _height, Color _color)
        {
            // A new Bitmap starts fully transparent, so the result is a one-pixel line along the
            // bottom row (y = _height - 1) with everything else clear.
            Bitmap bitmap = new Bitmap(_width, _height);
            Graphics g = Graphics.FromImage(bitmap);
            Pen _backPen = new Pen(new SolidBrush(_color), 1);
            g.DrawLine(_backPen, 0, _height - 1, _width, _height - 1);
            g.Dispose();
            return bitmap;
        }

        /// <summary>
        /// 绘制指定半径圆角的矩形 
        /// </summary>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, int _radius = 16, int _width = 1,bool _isDashBorder=false)
        {
            // SmoothingMode is saved and restored so the caller's Graphics is left as it was.
            SmoothingMode _preMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;

            ArcArgsData _arcArgs = new ArcArgsData(_radius);

            // Shrinking by one pixel keeps the right and bottom strokes inside _rect; a 1-pixel
            // pen drawn at Right or Bottom would otherwise land one pixel outside.
            System.Drawing.Drawing2D.GraphicsPath _path = BorderTool.GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), _arcArgs);

            Pen _pen = new Pen(_color, _width);
            if (_isDashBorder)
            {
                // A dash pattern of {1, 1} draws dashes and gaps each one pen width long.
                _pen.DashPattern = new float[]{1, 1 };
            }
            _g.DrawPath(_pen, _path);

            _g.SmoothingMode = _preMode;
        }

        public static void DrawArcBorder(Graphics _g,Rectangle _rect, Color _color, ArcArgsData _args, bool _isHightQulity = true)
        {
            SmoothingMode _preMode = _g.SmoothingMode;
            if (_isHightQulity)
            {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                // Unlike SmoothingMode, this TextRenderingHint change is not restored afterwards.
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            System.Drawing.Drawing2D.GraphicsPath _path = BorderTool.GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), _args);
            Pen _pen = new Pen(_color);
            _g.DrawPath(_pen, _path);
            _pen.Dispose();
            _path.Dispose();

            _g.SmoothingMode = _preMode;
        }

        /// <summary>
        /// 获得边缘四角圆角化的矩形轮廓
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Drawing2D.GraphicsPath GetArcBorderPath(Rectangle _rect, int _radius = 16)
        {
            ArcArgsData _args = new ArcArgsData(_radius);
            // This overload already shrinks the rectangle by one pixel, while the ArcArgsData
            // overload uses the rectangle as given.
            return GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), _args);

        }

        public static System.Drawing.Drawing2D.GraphicsPath GetArcBorderPath(Rectangle _rect, ArcArgsData _args)
        {
            System.Drawing.Drawing2D.GraphicsPath _path = new System.Drawing.Drawing2D.GraphicsPath();
            // A zero width or height gives an empty path; negative sizes are not caught here.
            if (_rect.Width == 0 || _rect.Height == 0)
            {
                return _path;
            }


            if (_args.LeftTop > 0)
            {
                // Each corner value is the size of the arc's bounding square, so the curve's
                // radius is half of it, e.g. LeftTop 16 gives a 16x16 ellipse quadrant with radius
                // 8.
                _path.AddArc(_rect.Left, _rect.Top, _args.LeftTop, _args.LeftTop, 180, 90);
            }

            // The arc ends at Left + LeftTop/2, but GraphicsPath joins each new segment to the
            // previous end point, so the short gap is bridged by a straight piece along the same
            // edge.
            _path.AddLine(new Point(_rect.Left + _args.LeftTop, _rect.Top), new Point(_rect.Right - _args.RightTop, _rect.Top));

            if (_args.RightTop > 0)
            {
                _path.AddArc(_rect.Right - _args.RightTop, _rect.Top, _args.RightTop, _args.RightTop, -90, 90);
            }

            // For the "triangle" shape the bottom corners and bottom edge are skipped: the path
            // runs down the right side to Bottom - RightBottom and then diagonally back to the
            // top-left corner.
            if (_args.Shape != "triangle")
            {
                if (_args.RightBottom > 0)
                {
                    // This corner's ellipse is one pixel larger and shifted one pixel up and left
                    // compared with the other corners.
                    _path.AddArc(_rect.Right - _args.RightBottom - 1, _rect.Bottom - _args.RightBottom - 1, _args.RightBottom + 1, _args.RightBottom + 1, 0, 90);
                }

                _path.AddLine(new Point(_rect.Right - _args.RightBottom, _rect.Bottom), new Point(_rect.Left + _args.LeftBottom, _rect.Bottom));
            }
            else
            {
                _path.AddLine(new Point(_rect.Right, _rect.Bottom - _args.RightBottom), new Point(_rect.Left, _rect.Top));
            }

            if (_args.Shape != "triangle" && _args.LeftBottom > 0)
            {
                _path.AddArc(_rect.Left, _rect.Bottom - _args.LeftBottom, _args.LeftBottom, _args.LeftBottom, 90, 90);
            }
            // Closing the figure adds the final left edge back to the starting arc.
            _path.CloseFigure();

            return _path;

        }


        /// <summary>
        /// 填充圆角区域
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_color"></param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, int _radius)
        {
            SmoothingMode _preMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;

            // The whole rectangle is painted in the parent color first, so the corners left
            // outside the rounded shape match the surrounding background.
            _g.FillRegion(new SolidBrush(_parentColor), new Region(_rect));

            ArcArgsData _args = new ArcArgsData(_radius);
            // The full _rect is passed here, not shrunk by one pixel as in the DrawArcBorder
            // overloads.
            Region _fillRegion = new Region(BorderTool.GetArcBorderPath(_rect, _args));
            _g.FillRegion(new SolidBrush(_color), _fillRegion);

            _g.SmoothingMode = _preMode;
        }

        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, ArcArgsData _args, bool _isHightQulity = true)
        {
            SmoothingMode _preMode = _g.SmoothingMode;
            if (_isHightQulity)
            {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            // The parent color again covers the corners that the rounded fill below leaves
            // uncovered.
            SolidBrush _parentBrush = new SolidBrush(_parentColor);
            _g.FillRectangle(_parentBrush, _rect);
            _g.FillRegion(_parentBrush, new Region(_rect));

            Region _fillRegion = new Region(BorderTool.GetArcBorderPath(_rect, _args));
            _g.FillRegion(new SolidBrush(_color), _fillRegion);

            _g.SmoothingMode = _preMode;
        }



        /// <summary>
        /// 绘制裁剪边（圆角矩形表明裁剪，半透明）
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_clipColor"></param>
        /// <param name="_radius"></param>
        public static void ClipBorder(Graphics _g, Rectangle _rect, Color _clipColor, int _radius)
        {
            // Keeps the clip color's RGB and sets alpha to 200, so the outline stays partly
            // see-through.
            Color _halfColor = Color.FromArgb(200, _clipColor.R, _clipColor.G, _clipColor.B);
            // Two passes, the second inset by one pixel on every side, give a 2-pixel outline,
            // e.g. (0,0,100,50) and then (1,1,98,48).
            for (int _px = 0; _px < 2; _px++)
            {
                Rectangle _rectBorder = new Rectangle(_rect.X + _px, _rect.Y + _px, _rect.Width - 2 * _px, _rect.Height - 2 * _px);

                DrawArcBorder(_g, _rectBorder, _halfColor, _radius);
            }
        }

        /// <summary>
        /// 绘制阴影（圆角矩形表明裁剪，半透明）
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_parentColor"></param>
        /// <param name="_shadowPixel"></param>
        public static void DrawShadowRectangle(Graphics _g, Rectangle _rect, Color _shadowColor, int _shadowPixel)
        {

            // Each step grows the rectangle outward by one pixel on every side and fades it, e.g.
            // step 2 draws (X-2, Y-2, W+4, H+4) at alpha 44; a _shadowPixel of 0 or less draws
            // nothing.
            for (int _px = 0; _px < _shadowPixel; _px++)
            {
                int _left = _rect.X - _px;
                int _top = _rect.Y - _px;
                int _width = _rect.Width + 2 * _px;
                int _height = _rect.Height + 2 * _px;
                Color _color = Color.FromArgb((int)(100 / Math.Pow(1.5, _px)), (int)_shadowColor.R, (int)_shadowColor.G, (int)_shadowColor.B);

                Pen _pen = new Pen(_color);
                _g.DrawRectangle(_pen, _left, _top, _width, _height);
            }
        }

        /// <summary>
        /// 绘制分割线的阴影（直线型）
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_parentColor"></param>
        /// <param name="_showPixel"></param>
        public static void DrawShadowLine(Graphics _g, Point _p1, Point _p2, Color _bgColor, Color _shadowColor, int _shadowPiexl, SplitShadowType _shadowType, int _increasePixel = 0)
        {
            // No_Shadow draws nothing at all, not even the background clearing.
            if (_shadowType == SplitShadowType.No_Shadow)
            {
                return;
            }

            // Only equal X values count as vertical; any other pair, including a diagonal, is
            // treated as horizontal.
            string _direction = _p1.X == _p2.X ? "Vertical" : "Horizontal";
            // Point is a value type, so shifting _p1 and _p2 here never moves the caller's points.
            for (int _px = 0; _px < _shadowPiexl; _px++)
            {
                if (_direction == "Horizontal")
                {
                    // From the second step on, the end point is pushed out by _increasePixel each
                    // time, so later shadow lines get longer.
                    if (_px > 0)
                    {
                        _p2.X += _increasePixel;
                    }
                    // Shadow_Line moves the line up (or left); any other type moves it down (or
                    // right). The first shift happens before drawing, e.g. a horizontal line at y
                    // 10 with 3 steps draws at 9, 8 and 7.
                    if (_shadowType == SplitShadowType.Shadow_Line)
                    {
                        _p1.Y--;
                        _p2.Y--;
                    }
                    else
                    {
                        _p1.Y++;
                        _p2.Y++;
                    }
                }
                else if (_direction == "Vertical")
                {
                    if (_px > 0)
                    {
                        _p2.Y += _increasePixel;
                    }
                    if (_shadowType == SplitShadowType.Shadow_Line)
                    {
                        _p1.X--;
                        _p2.X--;
                    }
                    else
                    {
                        _p1.X++;
                        _p2.X++;
                    }
                }

                #region 先覆盖上一个元素
                Pen _pen1 = new Pen(_bgColor);
                // Passing Color.Empty skips the clearing line, so the translucent shadow blends
                // with whatever is already there.
                if (_bgColor != Color.Empty)
                {
                    // The background color is drawn first so the translucent shadow line does not
                    // blend with content drawn earlier.
                    _g.DrawLine(_pen1, _p1, _p2);
                }
                #endregion

                #region 绘制线阴影
                Pen _pen2 = new Pen(Color.FromArgb((int)(100 / Math.Pow(1.5, _px)), (int)_shadowColor.R, (int)_shadowColor.G, (int)_shadowColor.B));
                _g.DrawLine(_pen2, _p1, _p2);
                #endregion

            }
        }

        /// <summary>
        /// 绘制下拉箭头阴影
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_arrowColor"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_shadowHeight"></param>
        /// <param name="_p1"></param>
        /// <param name="_p2"></param>
        /// <param name="_p3"></param>
        /// <param name="_dock"></param>
        public static void DrawShadowTriangle(Graphics _g, Color _arrowColor, Color _shadowColor, int _shadowHeight, Point _p1, Point _p2, Point _p3, ArrowDockStyle _dock, Color _clearColor)
        {
            // The arrow is filled first; the shadow strokes that follow trace only its two sides,
            // p1-p2 and p2-p3, never p3-p1.
            Point[] _points = new Point[] { _p1, _p2, _p3 };

            SolidBrush _arrowBrush = new SolidBrush(_arrowColor);
            //首先绘制原来的箭头区域
            _g.FillPolygon(_arrowBrush, _points);

            //然后绘制箭头下拉的三角形区域
            _p1.X--;
            // Both base points move one pixel left before the loop, together with _p1 on the line
            // above.
            _p3.X--;
            for (int _py = 0; _py < _shadowHeight; _py++)
            {
                // Only the Left dock moves the points on each step (p1 up, p2 left, p3 down). For
                // any other dock every pass draws on the same two lines, so their translucent
                // strokes pile up.
                if (_dock == ArrowDockStyle.Left)
                {
                    _p1.Y--;
                    _p2.X--;
                    _p3.Y++;
                }
                #region 先覆盖上一个元素
                Pen _pen1 = null;
                if (_clearColor != Color.Empty)
                {
                    _pen1 = new Pen(_clearColor);
                    _g.DrawLine(_pen1, _p1, _p2);
                    _g.DrawLine(_pen1, _p2, _p3);
                }
                #endregion

                #region 绘制线阴影
                // Alpha fades with each step as 100 / 1.5^step, starting at 100.
                _pen1 = new Pen(Color.FromArgb((int)(100 / Math.Pow(1.5, _py)), (int)_shadowColor.R, (int)_shadowColor.G, (int)_shadowColor.B));
                _g.DrawLine(_pen1, _p1, _p2);
                _g.DrawLine(_pen1, _p2, _p3);
                #endregion
            }
        }

        /// <summary>
        /// 绘制整体的圆角阴影区域
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_shadowHeight"></param>
        /// <param name="_rect"></param>
        /// <param name="_shadowColor"></param>
        /// <param name="_args"></param>
        public static void DrawArcShadowArea(Graphics _g, int _shadowHeight, Rectangle _rect, Color _shadowColor, ArcArgsData _args)
        {

            // The outline starts inset by _shadowHeight and grows one pixel per step while fading,
            // so the darkest ring is innermost. With height 3 and (0,0,100,50), step 0 is
            // (3,3,94,44) at alpha 100 and step 2 is (1,1,98,48) at alpha 44.
            for (int _px = 0; _px < _shadowHeight; _px++)
            {
                #region 绘制框选矩形区域
                int _x = _rect.X + _shadowHeight - _px;
                int _y = _rect.Y + _shadowHeight - _px;
                int _width = _rect.Width - 2 * _shadowHeight + 2 * _px;
                int _height = _rect.Height - 2 * _shadowHeight + 2 * _px;
                Rectangle _insideRect = new Rectangle(_x, _y, _width, _height);
                #endregion
                #region 绘制阴影线
                Color _shadowInsideColor = Color.FromArgb((int)(100 / Math.Pow(1.5, _px)), (int)_shadowColor.R, (int)_shadowColor.G, (int)_shadowColor.B);
                BorderTool.DrawArcBorder(_g, _insideRect, _shadowInsideColor, _args);
                #endregion
            }
        }

        /// <summary>
        /// 获得边缘四角圆角化的矩形轮廓
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Drawing2D.GraphicsPath GetArcArrowBorderPath(Rectangle _rect, ArcArgsData _arcArgs, ArrowArgsData _arrowArgs)
        {
            //初始化一个空的路径，防止越界等异常时返回的值为空，系统崩溃
            System.Drawing.Drawing2D.GraphicsPath _path = new System.Drawing.Drawing2D.GraphicsPath();
            if (_rect.Width == 0 || _rect.Height == 0)
            {
                return _path;
            }

            #region 计算实际的需要绘制的区域
            // The body is shrunk by the arrow's Height on its docked side, so body plus arrow fit
            // the original rectangle and the arrow tip reaches its edge.
            if (_arrowArgs != null)
            {
                switch (_arrowArgs.DockStyle)
                {
                    case ArrowDockStyle.Top:
                        _rect = new Rectangle(_rect.Left, _rect.Top + _arrowArgs.Height, _rect.Width, _rect.Height - _arrowArgs.Height);
                        break;
                    case ArrowDockStyle.Bottom:
                        _rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width, _rect.Height - _arrowArgs.Height);
                        break;
                    case ArrowDockStyle.Left:
                        _rect = new Rectangle(_rect.Left + _arrowArgs.Height, _rect.Top, _rect.Width - _arrowArgs.Height, _rect.Height);
                        break;
                    case ArrowDockStyle.Right:
                        // The Right case subtracts the arrow height, like the other cases, since
                        // the right arrow sticks out by Height.
                        _rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width - _arrowArgs.Height, _rect.Height);
                        break;
                    default:
                        break;
                }
            }
            #endregion 计算实际的需要绘制的区域

            // Corner arcs use the same bounding-square sizes as GetArcBorderPath; here the
            // bottom-right arc gets no extra pixel.
            if (_arcArgs.LeftTop > 0)
            {
                _path.AddArc(_rect.Left, _rect.Top, _arcArgs.LeftTop, _arcArgs.LeftTop, 180, 90);
            }
            //下拉箭头位于顶部
            if (_arrowArgs != null)
            {
                // Offset is measured from the body's Left, not from the end of the corner arc.
                // With body Left 0, Top 10, Offset 20, Width 10 and Height 10, the base is
                // (20,10), the tip (25,0) and the far base (30,10).
                if (_arrowArgs.DockStyle == ArrowDockStyle.Top)
                {
                    Point _p1 = new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top);
                    Point _p2 = new Point(_rect.Left + _arrowArgs.Offset, _rect.Top);
                    _path.AddLine(_p1, _p2);

                    // Width/2 is integer division, so an odd width puts the tip half a pixel left
                    // of center, e.g. Width 9 gives +4.
                    Point _p3 = new Point(_p2.X + _arrowArgs.Width / 2, _p2.Y - _arrowArgs.Height);
                    _path.AddLine(_p2, _p3);

                    Point _p4 = new Point(_p2.X + _arrowArgs.Width, _p2.Y);
                    _path.AddLine(_p3, _p4);

                    Point _p5 = new Point(_rect.Right - _arcArgs.RightTop, _rect.Top);
                    _path.AddLine(_p4, _p5);
                }
                else
                {
                    _path.AddLine(new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top), new Point(_rect.Right - _arcArgs.RightTop, _rect.Top));
                }
            }


            if (_arcArgs.RightTop > 0)
            {
                _path.AddArc(_rect.Right - _arcArgs.RightTop, _rect.Top, _arcArgs.RightTop, _arcArgs.RightTop, -90, 90);
            }
            //下拉箭头是否位于右部
            if (_arrowArgs != null && _arrowArgs.DockStyle == ArrowDockStyle.Right)
            {
                // The right arrow's base starts Offset below the body's top, and its tip points
                // Height to the right, which reaches the original right edge because the body was
                // narrowed by Height.
                Point _p6 = new Point(_rect.Right, _rect.Top + _arcArgs.RightTop);
                Point _p7 = new Point(_rect.Right, _rect.Top + _arrowArgs.Offset);
                _path.AddLine(_p6, _p7);

                Point _p8 = new Point(_p7.X + _arrowArgs.Height, _p7.Y + _arrowArgs.Width / 2);
                _path.AddLine(_p7, _p8);

                Point _pa = new Point(_p7.X, _p7.Y + _arrowArgs.Width);
                _path.AddLine(_p8, _pa);

                Point _p9 = new Point(_rect.Right, _rect.Bottom - _arcArgs.RightBottom);
                _path.AddLine(_pa, _p9);
            }

            if (_arcArgs.RightBottom > 0)
            {
                _path.AddArc(_rect.Right - _arcArgs.RightBottom, _rect.Bottom - _arcArgs.RightBottom, _arcArgs.RightBottom, _arcArgs.RightBottom, 0, 90);
            }
            //下拉箭头是否位于底部
            if (_arrowArgs != null)
            {
                // The path runs right to left along the bottom, so the arrow is entered at Offset
                // + Width and left at Offset, with the tip Height below at Offset + Width/2.
                if (_arrowArgs.DockStyle == ArrowDockStyle.Bottom)
                {
                    Point _pb = new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom);
                    Point _pc = new Point(_rect.Left + _arrowArgs.Offset + _arrowArgs.Width, _rect.Bottom);
                    _path.AddLine(_pb, _pc);

                    Point _pd = new Point(_pc.X - _arrowArgs.Width / 2, _pc.Y + _arrowArgs.Height);
                    _path.AddLine(_pc, _pd);

                    Point _pe = new Point(_pc.X - _arrowArgs.Width, _pc.Y);
                    _path.AddLine(_pd, _pe);

                    Point _pf = new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom);
                    _path.AddLine(_pe, _pf);
                }
                else
                {
                    _path.AddLine(new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom), new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom));
                }
            }

            if ( _arcArgs.LeftBottom > 0)
            {
                _path.AddArc(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom, _arcArgs.LeftBottom, _arcArgs.LeftBottom, 90, 90);
            }

            //下拉箭头是否位于左部
            if (_arrowArgs != null && _arrowArgs.DockStyle == ArrowDockStyle.Left)
            {
                // The left edge runs bottom to top, so the arrow is entered at Top + Offset +
                // Width, with the tip Height to the left at its midpoint.
                Point _p6 = new Point(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom);
                Point _p7 = new Point(_rect.Left, _rect.Top + _arrowArgs.Offset + _arrowArgs.Width);
                _path.AddLine(_p6, _p7);

                Point _p8 = new Point(_p7.X - _arrowArgs.Height, _p7.Y - _arrowArgs.Width / 2);
                _path.AddLine(_p7, _p8);

                Point _pa = new Point(_p7.X, _p7.Y - _arrowArgs.Width);
                _path.AddLine(_p8, _pa);

                Point _p9 = new Point(_rect.Left, _rect.Top + _arcArgs.LeftTop);
                _path.AddLine(_pa, _p9);
            }
            // Closing the figure joins the path back to the top-left arc or to the first point
            // added.
            _path.CloseFigure();

            return _path;

        }
    }
}
