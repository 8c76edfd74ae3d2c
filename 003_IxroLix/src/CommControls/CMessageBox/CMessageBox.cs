using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace IxroLix.CommControls.CMessageBox
{
    /// <summary>
    /// Every overload builds a CMessageBoxWindow on the application dispatcher and shows it modally
    /// through Dispatcher.Invoke. Invoke waits until the dialog closes, so Result is read only
    /// after the user has answered. Application.Current must exist when these methods are called.
    /// </summary>
    public class CMessageBox
    {
        //为了原来文件中调用不变，方法的参数可以不变，在方法内部照原来的去修改  
        //增加了一些参数  
        static public CMessageBoxResult Show(string cmessageBoxText, int seconds = 0, string warningText = "")
        {
            // Null, empty or whitespace-only text shows no window and returns None.
            if (string.IsNullOrWhiteSpace(cmessageBoxText))
            {
                return CMessageBoxResult.None;
            }

            // Any text that mentions a timeout, in Chinese or English, is replaced by one fixed
            // timeout message. The caller's seconds are overridden with 5, and warningText is
            // still shown.
            if (cmessageBoxText.Contains("超时") || cmessageBoxText.Contains("timed out"))
            {
                cmessageBoxText = "操作超时";
                seconds = 5;

            }

            CMessageBoxWindow CMessageBoxWindow1 = null;
            // Invoke returns only after the lambda has run, so the window exists on the UI thread
            // before the next line uses it.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow(seconds);

            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            CMessageBoxWindow1.MessageBoxWarningText = warningText;
            CMessageBoxWindow1.OKButtonVisibility = Visibility.Visible;
            CMessageBoxWindow1.CancelButtonVisibility = Visibility.Collapsed;
            CMessageBoxWindow1.YesButtonVisibility = Visibility.Collapsed;
            CMessageBoxWindow1.NoButtonVisibility = Visibility.Collapsed;
            CMessageBoxWindow1.ImgeStyle = "1";


            // ShowDialog blocks inside Invoke until the window closes, and the Result read below
            // depends on that wait.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }


        /// <summary>
        /// The caption is always assigned here, even when null or empty, and the text is not
        /// checked.
        /// </summary>
        static public CMessageBoxResult Show(string cmessageBoxText, string caption)
        {
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow();
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            CMessageBoxWindow1.MessageBoxTitle = caption;

            CMessageBoxWindow1.ImgeStyle = "1";
            CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
            CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }
        /// <summary>
        /// The passed image is restyled in place and added to row 1 of the window's GM grid. A WPF
        /// element can have only one parent, so the image must not already sit in another panel,
        /// including one from an earlier call.
        /// </summary>
        static public CMessageBoxResult Show(string cmessageBoxText, string caption, System.Windows.Controls.Image img)
        {
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow();
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            CMessageBoxWindow1.MessageBoxTitle = caption;

            // Style "0" with a 74 high image row and centered text is the layout used whenever an
            // image is placed in the grid.
            CMessageBoxWindow1.ImgeStyle = "0";
            CMessageBoxWindow1.ImgHeight = 74;
            CMessageBoxWindow1.textAlignment = System.Windows.HorizontalAlignment.Center;

            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                img.Stretch = Stretch.None;
                img.VerticalAlignment = VerticalAlignment.Center;
                img.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                CMessageBoxWindow1.GM.Children.Add(img);
                System.Windows.Controls.Grid.SetRow(img, 1);
            }));
            CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
            CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }

        /// <summary>
        /// In this overload the caption comes first and the text last. The bool picks both the
        /// fixed status line and the image. Null text is allowed and goes to PayMessageBoxText.
        /// </summary>
        static public CMessageBoxResult Show(string caption, Boolean IsPaySuccess, string cmessageBoxText = null)
        {
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow();
            }));
            CMessageBoxWindow1.PayMessageBoxText = cmessageBoxText;
            CMessageBoxWindow1.MessageBoxTitle = caption;
            CMessageBoxWindow1.ImgeStyle = "0";
            CMessageBoxWindow1.ImgHeight = 74;
            CMessageBoxWindow1.textAlignment = System.Windows.HorizontalAlignment.Center;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                // Success and failure write to different properties, IsPayMessageOKBoxText and
                // IsPayMessageBoxText, and the other one is left unset.
                if (IsPaySuccess)
                {
                    CMessageBoxWindow1.IsPayMessageOKBoxText = "订单支付成功";
                    // This is a relative pack URI, so the png must be built into the IxroLix assembly
                    // as a resource for the path to resolve.
                    img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/IxroLix;component/resource/Img/CommImg/paySuccess.png", UriKind.Relative));
                }
                else
                {
                    CMessageBoxWindow1.IsPayMessageBoxText = "订单支付失败";
                    img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/IxroLix;component/resource/Img/CommImg/payfail.png", UriKind.Relative));
                }
                img.Stretch = Stretch.None;
                // Unlike the image overload, the status image sits at the bottom of row 1 with a 7
                // unit gap instead of being centered.
                img.VerticalAlignment = VerticalAlignment.Bottom;
                img.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                img.Margin = new Thickness(0, 0, 0, 7);
                CMessageBoxWindow1.GM.Children.Add(img);
                System.Windows.Controls.Grid.SetRow(img, 1);
            }));
            CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
            CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }
        /*
        *增加的方法，为原来文件添加的方法
        */
        static public CMessageBoxResult Show(string cmessageBoxText, CMessageBoxButton CMessageBoxButton)
        {
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow();
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;

            CMessageBoxWindow1.ImgeStyle = "1";
            // Every branch sets the style, so the result depends only on the button set. OK and
            // any unlisted value get "3", and the other sets get "2". Each branch also sets all
            // four button visibilities itself.
            switch (CMessageBoxButton)
            {
                case CMessageBoxButton.OK:
                    CMessageBoxWindow1.ImgeStyle = "3";
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.OKCancel:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "2";
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNO:
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "2";
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNoCancel:
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "2";
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "3";
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));

            return CMessageBoxWindow1.Result;
        }
        /// <summary>
        /// A three-argument call binds here, not to the overload with the optional image, because
        /// C# prefers the candidate that needs no default value.
        /// </summary>
        static public CMessageBoxResult Show(string cmessageBoxText, string caption, CMessageBoxButton CMessageBoxButton)
        {
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow();
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            CMessageBoxWindow1.MessageBoxTitle = caption;

            // The style stays "2" for every button set, and the switch sets only visibility.
            CMessageBoxWindow1.ImgeStyle = "2";
            switch (CMessageBoxButton)
            {
                case CMessageBoxButton.OK:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.OKCancel:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNO:
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNoCancel:
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }
        /// <summary>
        /// This overload is reached only when an image is passed explicitly. A blank caption leaves
        /// the window's default title.
        /// </summary>
        static public CMessageBoxResult Show(string cmessageBoxText, string caption, CMessageBoxButton CMessageBoxButton, CMessageBoxImage cMessageBoxImage = CMessageBoxImage.None)
        {
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow();
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            if (!string.IsNullOrWhiteSpace(caption))
            {
                CMessageBoxWindow1.MessageBoxTitle = caption;
            }
            switch (CMessageBoxButton)
            {
                case CMessageBoxButton.OK:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "3";
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.OKCancel:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "2";
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNO:
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "2";
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNoCancel:
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "2";
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
                    CMessageBoxWindow1.ImgeStyle = "3";
                    CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
            // A non-None image replaces the button-based style with the enum's integer value as
            // text. The values in CMessageBoxImage must therefore match the style codes the window
            // understands.
            if (cMessageBoxImage != CMessageBoxImage.None)
            {
                CMessageBoxWindow1.ImgeStyle = ((int)cMessageBoxImage).ToString();
            }
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }
        /// <summary>  
        /// 增加的方法，只有OK按钮  
        /// </summary>  
        /// <param name="cmessageBoxText"></param>  
        /// <param name="caption"></param>  
        /// <returns></returns>  
        static public CMessageBoxResult ShowOK(string cmessageBoxText, string caption = "", int seconds = 0)
        {
            // As in the first Show overload, seconds goes to the window constructor. Style "4" is
            // used only here.
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1 = new CMessageBoxWindow(seconds);
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            if (!string.IsNullOrWhiteSpace(caption))
            {
                CMessageBoxWindow1.MessageBoxTitle = caption;
            }
            CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Visible;
            CMessageBoxWindow1.ImgeStyle = "4";
            CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Collapsed;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }

        /**************************************************************************
        * FunctionName： BeepShow()
        *
        * FunctionDesc： 倒计时风格的消息框
        *
        * Parameter：
        *       -- cmessageBoxText input
        *
        ***************************************************************************/
        static public CMessageBoxResult BeepShow(string cmessageBoxText)
        {
            if (string.IsNullOrWhiteSpace(cmessageBoxText))
            {
                return CMessageBoxResult.None;
            }
            CMessageBoxWindow CMessageBoxWindow1 = null;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                //带倒计时的CMessageBoxWindow框  
                CMessageBoxWindow1 = new CMessageBoxWindow(0, true);
            }));
            CMessageBoxWindow1.MessageBoxText = cmessageBoxText;
            // Only Cancel is shown, so OK, Yes and No cannot be chosen by button in this box.
            CMessageBoxWindow1.OKButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.CancelButtonVisibility = System.Windows.Visibility.Visible;
            CMessageBoxWindow1.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            CMessageBoxWindow1.NoButtonVisibility = System.Windows.Visibility.Collapsed;

            CMessageBoxWindow1.ImgeStyle = "1";
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CMessageBoxWindow1.ShowDialog();
            }));
            return CMessageBoxWindow1.Result;
        }

    }
}
