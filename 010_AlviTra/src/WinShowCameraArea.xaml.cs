/*
 * A WPF window shows a camera frame and lets the user drag four corner markers to mark out a
 * four-sided area, then saves that area through the gRPC service. On load it reads the stored
 * area, works out the ratio of real size to displayed image size and scales each corner down into
 * display pixels. Dragging a marker moves it with a TranslateTransform and writes its new position
 * back into showAreaInfo; releasing it redraws the four edges. Saving scales the display corners
 * back up by the same ratios. RefreshArea swaps in a new frame, posting the change to the UI
 * thread through the dispatcher.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Models;
using Models.DBModels;
using SeviceLayer;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SysColor = System.Windows.Media.Color;

namespace AlviTra
{
    /// <summary>
    /// WinShowCameraArea.xaml 的交互逻辑
    /// </summary>
    public partial class WinShowCameraArea : Window
    {
        /// <summary>
        /// Corner coordinates in display pixels, relative to the canvas origin; loading, dragging,
        /// redrawing and saving all read or write this one object.
        /// </summary>
        private YOYOAICameraAreaInfo showAreaInfo = new YOYOAICameraAreaInfo();
        private CyraTroAiGrpcService service;
        /// <summary>
        /// Canvas origin in window coordinates, taken on load; drag positions are measured against
        /// the window and converted back through it.
        /// </summary>
        Point zeroPointer;
        /// <summary>
        /// Real size divided by displayed size, rounded to two decimals; if the service call fails,
        /// both stay 1.0 and coordinates pass through unscaled.
        /// </summary>
        private decimal widthRatio = 1.0M;
        private decimal heightRatio = 1.0M;
        public WinShowCameraArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Window_Loaded and Button_Click call the service, so this constructor must be used; the
        /// parameterless one leaves it null.
        /// </summary>
        public WinShowCameraArea(CyraTroAiGrpcService _service)
        {
            InitializeComponent();
            service = _service;
        }
        public delegate void AsynUpdateUI(byte[] bytes);

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs in Loaded because the transform needs the canvas to be laid out inside the
            // window.
            zeroPointer = MyCanvas.TransformToAncestor(this).Transform(new Point(0, 0));

            YOYOAICameraAreaInfo areaInfo = null;
            BusunessResult bus = service.GetCameraArea();
            if (bus.Success)
            {
                areaInfo = (YOYOAICameraAreaInfo)bus.Data;
                //实际大小/显示的大小
                widthRatio = Math.Round((decimal)areaInfo.totalWidth / (decimal)myImage.Width, 2);
                heightRatio = Math.Round((decimal)areaInfo.totalHeight / (decimal)myImage.Height, 2);

            }
            // When loading fails, a new YOYOAICameraAreaInfo supplies the corners.
            if (areaInfo == null) areaInfo = new YOYOAICameraAreaInfo();

            // Divides by the ratio and truncates toward zero; with a ratio of 2.74, a stored 600
            // shows at 218, and saving gives 597.
            showAreaInfo.leftTopX = (int)((decimal)areaInfo.leftTopX / widthRatio);
            showAreaInfo.leftTopY = (int)((decimal)areaInfo.leftTopY / heightRatio);
            showAreaInfo.rightTopX = (int)((decimal)areaInfo.rightTopX / widthRatio);
            showAreaInfo.rightTopY = (int)((decimal)areaInfo.rightTopY / heightRatio);
            showAreaInfo.leftBottomX = (int)((decimal)areaInfo.leftBottomX / widthRatio);
            showAreaInfo.leftBottomY = (int)((decimal)areaInfo.leftBottomY / heightRatio);
            showAreaInfo.rightBottomX = (int)((decimal)areaInfo.rightBottomX / widthRatio);
            showAreaInfo.rightBottomY = (int)((decimal)areaInfo.rightBottomY / heightRatio);
            RefreshPointer();
        }

        /// <summary>
        /// Left and Top mark each marker's top-left corner; ReDrawLines adds 20 so the edges meet
        /// 20 pixels right and down from it.
        /// </summary>
        private void RefreshPointer()
        {
            Canvas.SetLeft(picPointer1, showAreaInfo.leftTopX);
            Canvas.SetTop(picPointer1, showAreaInfo.leftTopY);

            Canvas.SetLeft(picPointer2, showAreaInfo.rightTopX);
            Canvas.SetTop(picPointer2, showAreaInfo.rightTopY);

            Canvas.SetLeft(picPointer3, showAreaInfo.leftBottomX);
            Canvas.SetTop(picPointer3, showAreaInfo.leftBottomY);

            Canvas.SetLeft(picPointer4, showAreaInfo.rightBottomX);
            Canvas.SetTop(picPointer4, showAreaInfo.rightBottomY);

            ReDrawLines();

        }

        /// <summary>
        /// OnLoad makes EndInit read all the pixels, so the streams can be closed straight after;
        /// Freeze lets the bitmap be handed to the UI thread. BeginInvoke does not wait, so the
        /// method returns before the image changes.
        /// </summary>
        public void RefreshArea(byte[] bytes)
        {
            MemoryStream ms1 = new MemoryStream(bytes);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.StreamSource = new MemoryStream(ms1.ToArray());
            bitmapImage.EndInit();
            bitmapImage.Freeze();
            System.Threading.ThreadStart threadStart = delegate ()
            {
                myImage.Source = bitmapImage;

            };
            Dispatcher.BeginInvoke(threadStart, new object[] { });


            ms1.Close();
            ms1.Dispose();
        }
        /// <summary>
        /// The four markers share these handlers and one set of drag fields, so only one drag runs
        /// at a time. Capturing the mouse keeps move events coming when the pointer leaves the
        /// marker.
        /// </summary>
        private void pictPointer1_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            _isMouseDown = true;
            _mouseDownPosition = e.GetPosition(this);
            TranslateTransform tt = element.RenderTransform as TranslateTransform;
            if (tt == null)
            {
                tt = new TranslateTransform();
                element.RenderTransform = tt;
            }
            _mouseDownControlPosition = new Point(tt.X, tt.Y);
            element.CaptureMouse();
        }
        bool _isMouseDown;
        Point _mouseDownPosition;
        Point _mouseDownControlPosition;
        /// <summary>
        /// New offset = offset at mouse-down + mouse movement. Canvas.Left is never changed, so the
        /// marker's true place is Left + tt.X. SavePointerPosition takes away zeroPointer and 20
        /// again, leaving Left + X: with Left 200 and a drag of 15, the stored corner is 215.
        /// </summary>
        private void pictPointer1_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                UIElement element = sender as UIElement;
                Point position = e.GetPosition(this);
                Vector offset = position - _mouseDownPosition;
                TranslateTransform tt = element.RenderTransform as TranslateTransform;
                tt.X = _mouseDownControlPosition.X + offset.X;
                tt.Y = _mouseDownControlPosition.Y + offset.Y;
                SavePointerPosition(sender, new Point(zeroPointer.X + Canvas.GetLeft(element) + tt.X + 20, zeroPointer.Y + Canvas.GetTop(element) + tt.Y + 20));


            }
        }

        /// <summary>
        /// Edges are redrawn only here, so they catch up with the marker when the drag ends.
        /// </summary>
        private void pictPointer1_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            _isMouseDown = false;
            element.ReleaseMouseCapture();

            ReDrawLines();


        }

        /// <summary>
        /// The sender must be a Border or the cast throws; its Tag "1" to "4" picks the corner, and
        /// any other tag changes nothing. Each value is truncated to int before the subtraction.
        /// </summary>
        private void SavePointerPosition(object sender, Point point)
        {
            Border img = (Border)sender;
            if (img == null) return;
            switch (img.Tag.ToString())
            {
                case "1":
                    showAreaInfo.leftTopX = (int)point.X - (int)zeroPointer.X - 20; //相对于画框原点的坐标
                    showAreaInfo.leftTopY = (int)point.Y - (int)zeroPointer.Y - 20;
                    break;

                case "2":
                    showAreaInfo.rightTopX = (int)point.X - (int)zeroPointer.X - 20;
                    showAreaInfo.rightTopY = (int)point.Y - (int)zeroPointer.Y - 20;
                    break;

                case "3":
                    showAreaInfo.leftBottomX = (int)point.X - (int)zeroPointer.X - 20;
                    showAreaInfo.leftBottomY = (int)point.Y - (int)zeroPointer.Y - 20;
                    break;

                case "4":
                    showAreaInfo.rightBottomX = (int)point.X - (int)zeroPointer.X - 20;
                    showAreaInfo.rightBottomY = (int)point.Y - (int)zeroPointer.Y - 20;
                    break;

                default:
                    break;
            }


        }
        /// <summary>
        /// Edges run 1-2 on top, 2-4 on the right, 3-4 along the bottom and 1-3 on the left, so
        /// markers 1 to 4 are top-left, top-right, bottom-left and bottom-right.
        /// </summary>
        private void ReDrawLines()
        {
            Line1.X1 = showAreaInfo.leftTopX + 20;
            Line1.Y1 = showAreaInfo.leftTopY + 20;
            Line1.X2 = showAreaInfo.rightTopX + 20;
            Line1.Y2 = showAreaInfo.rightTopY + 20;

            Line2.X1 = showAreaInfo.rightTopX + 20;
            Line2.Y1 = showAreaInfo.rightTopY + 20;
            Line2.X2 = showAreaInfo.rightBottomX + 20;
            Line2.Y2 = showAreaInfo.rightBottomY + 20;

            Line3.X1 = showAreaInfo.leftBottomX + 20;
            Line3.Y1 = showAreaInfo.leftBottomY + 20;
            Line3.X2 = showAreaInfo.rightBottomX + 20;
            Line3.Y2 = showAreaInfo.rightBottomY + 20;

            Line4.X1 = showAreaInfo.leftTopX + 20;
            Line4.Y1 = showAreaInfo.leftTopY + 20;
            Line4.X2 = showAreaInfo.leftBottomX + 20;
            Line4.Y2 = showAreaInfo.leftBottomY + 20;
        }
        /// <summary>
        /// Multiplies by the load-time ratios to turn display pixels back into real coordinates. A
        /// failed result or an exception shows a message and leaves the window open for another
        /// try.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                YOYOAICameraAreaInfo info = new YOYOAICameraAreaInfo();
                info.leftTopX = (int)(showAreaInfo.leftTopX * widthRatio);
                info.leftTopY = (int)(showAreaInfo.leftTopY * heightRatio);
                info.rightTopX = (int)(showAreaInfo.rightTopX * widthRatio);
                info.rightTopY = (int)(showAreaInfo.rightTopY * heightRatio);
                info.leftBottomX = (int)(showAreaInfo.leftBottomX * widthRatio);
                info.leftBottomY = (int)(showAreaInfo.leftBottomY * heightRatio);
                info.rightBottomX = (int)(showAreaInfo.rightBottomX * widthRatio);
                info.rightBottomY = (int)(showAreaInfo.rightBottomY * heightRatio);

                BusunessResult bus = service.SetCameraArea(info);
                if (!bus.Success)
                {
                    MessageBox.Show("配置保存失败\r\n" + bus.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("evdaren grpc SetCameraArea ex:" + ex.ToString());
                MessageBox.Show("配置保存异常\r\n" + ex.Message);
                return;
            }
            MessageBox.Show("配置保存成功");
            GC.Collect();
            // The window closes only after the service has accepted the area.
            this.Close();
        }
    }
}
