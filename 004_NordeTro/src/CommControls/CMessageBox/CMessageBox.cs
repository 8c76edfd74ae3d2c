/*
 * Static helpers that build a CMessageBoxWindow, set its text, title, button visibilities and
 * image style, show it modally and return the button result the window recorded. Each method
 * creates the window inside Application.Current.Dispatcher.Invoke, sets its properties, then calls
 * ShowDialog in a second Invoke. Both Invoke calls run synchronously, so the method blocks until
 * the dialog closes and only then reads cmbw.Result. The overloads differ in which buttons they
 * expose, which ImgeStyle string they assign, whether a caption replaces the window's default
 * title, and whether the window gets an auto-close countdown or a repeating beep.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Models.DBModels;

namespace NordeTro.CommControls.CMessageBox
{
    public class CMessageBox
    {
        /// <summary>
        /// 带有自动关闭功能的消息框
        /// </summary>
        /// <param name="cmessageBoxText"></param>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static CMessageBoxResult Show(string cmessageBoxText,int seconds=0)
        {
            // Blank or null text returns None without creating or showing a window; only this
            // overload and BeepShow make this check, the others show a dialog even for empty text.
            if (string.IsNullOrWhiteSpace(cmessageBoxText))
            {
                return CMessageBoxResult.None;
            }
            CMessageBoxWindow cmbw = null;
            // Invoke runs the constructor on the UI thread and returns only after it finishes, so
            // cmbw is non-null on the next line. A positive seconds value makes the window close
            // itself with OK after that many one-second ticks; 0 leaves the countdown off.
            Application.Current.Dispatcher.Invoke(new Action(() => {

                 cmbw = new CMessageBoxWindow(seconds);
            }));
           
            cmbw.MessageBoxText = cmessageBoxText;
            // Every button visibility is set explicitly because the window's Visibility fields
            // start at default(Visibility), which is Visible; without the Collapsed assignments
            // all four buttons would show.
            cmbw.OKButtonVisibility = Visibility.Visible;
            cmbw.CancelButtonVisibility = Visibility.Collapsed;
            cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
            cmbw.ImgeStyle = "2";
            // ShowDialog blocks inside this Invoke until a button or the countdown closes the
            // window, so the Result read below is already final.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                cmbw.ShowDialog();
            })); 
            return cmbw.Result;
        }


        /// <summary>
        /// The caption is assigned even when null or empty, replacing the window's default title,
        /// unlike ShowOK and the four-argument Show, which keep the default for a blank caption.
        /// </summary>
        public static CMessageBoxResult Show(string cmessageBoxText, string caption)
        {
            CMessageBoxWindow cmbw = null;
            Application.Current.Dispatcher.Invoke(new Action(() => {

                 cmbw = new CMessageBoxWindow();

            }));
            cmbw.MessageBoxText = cmessageBoxText;
            cmbw.MessageBoxTitle = caption;
            cmbw.ImgeStyle = "1";
            cmbw.OKButtonVisibility = Visibility.Visible;
            cmbw.CancelButtonVisibility = Visibility.Collapsed;
            cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
            cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                cmbw.ShowDialog();
            })); 
            return cmbw.Result;
        }

        public static CMessageBoxResult Show(string cmessageBoxText, string caption, CMessageBoxButton CMessageBoxButton, CMessageBoxImage cMessageBoxImage = CMessageBoxImage.None)
        {
                       CMessageBoxWindow cmbw = null;
            Application.Current.Dispatcher.Invoke(new Action(() => {

                cmbw = new CMessageBoxWindow();

            }));
            // Button layout comes from the switch below, and a non-None image then overrides
            // whatever ImgeStyle the switch chose.
            cmbw.MessageBoxText = cmessageBoxText;
            if (!string.IsNullOrWhiteSpace(caption))
            {
                cmbw.MessageBoxTitle = caption;
            }

            // Each case assigns all four button visibilities so no button is left at its Visible
            // default; enum values outside the four named cases fall to default and get a single
            // OK button.
            switch (CMessageBoxButton)
            {
                case CMessageBoxButton.OK:
                    cmbw.OKButtonVisibility = Visibility.Visible;
                    cmbw.ImgeStyle = "1";

                    cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.CancelButtonVisibility = Visibility.Collapsed;
                    break;
                case CMessageBoxButton.OKCancel:
                    cmbw.OKButtonVisibility = Visibility.Visible;

                    cmbw.CancelButtonVisibility = Visibility.Visible;
                     cmbw.ImgeStyle = "4";

                    cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;

                    break;
                case CMessageBoxButton.YesNO:
                    cmbw.YesButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.ImgeStyle = "4";

                    cmbw.OKButtonVisibility = Visibility.Collapsed;
                    cmbw.CancelButtonVisibility = Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNoCancel:
                    cmbw.YesButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.CancelButtonVisibility = Visibility.Visible;
                     cmbw.ImgeStyle = "4";

                    cmbw.OKButtonVisibility = Visibility.Collapsed;
                    break;
                default:
                    cmbw.OKButtonVisibility = Visibility.Visible;
                    cmbw.ImgeStyle = "2";
                    cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.CancelButtonVisibility = Visibility.Collapsed;
                    break;
            }
            // The image enum's integer value becomes the style string: an image whose underlying
            // value is 3 would set ImgeStyle to "3", replacing the "1", "2" or "4" set by the
            // switch.
            if (cMessageBoxImage !=CMessageBoxImage.None)
            {
                cmbw.ImgeStyle = ((int)cMessageBoxImage).ToString();
            }


            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                cmbw.ShowDialog();
            }));
           
            return cmbw.Result;
        }


       public static CMessageBoxResult Show(string cmessageBoxText, CMessageBoxButton CMessageBoxButton)
        {
           
            // No caption parameter, so the window keeps its default title; the button switch
            // matches the four-argument overload case for case, but there is no image override
            // afterwards.
            CMessageBoxWindow cmbw = null;
            Application.Current.Dispatcher.Invoke(new Action(() => {

                 cmbw = new CMessageBoxWindow();
            }));


            cmbw.MessageBoxText = cmessageBoxText;
            cmbw.ImgeStyle = "2";
            
            switch (CMessageBoxButton)
            {
                case CMessageBoxButton.OK:
                    cmbw.OKButtonVisibility = Visibility.Visible;
                    cmbw.ImgeStyle = "1";

                    cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.CancelButtonVisibility = Visibility.Collapsed;
                    break;
                case CMessageBoxButton.OKCancel:
                    cmbw.OKButtonVisibility = Visibility.Visible;

                    cmbw.CancelButtonVisibility = Visibility.Visible;
                     cmbw.ImgeStyle = "4";

                    cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;

                    break;
                case CMessageBoxButton.YesNO:
                    cmbw.YesButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.ImgeStyle = "4";

                    cmbw.OKButtonVisibility = Visibility.Collapsed;
                    cmbw.CancelButtonVisibility = Visibility.Collapsed;
                    break;
                case CMessageBoxButton.YesNoCancel:
                    cmbw.YesButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Visible;
                    cmbw.CancelButtonVisibility = Visibility.Visible;
                     cmbw.ImgeStyle = "4";

                    cmbw.OKButtonVisibility = Visibility.Collapsed;
                    break;
                default:
                    cmbw.OKButtonVisibility = Visibility.Visible;
                    cmbw.ImgeStyle = "2";
                    cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
                    cmbw.CancelButtonVisibility = Visibility.Collapsed;
                    break;
            }

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                cmbw.ShowDialog();
            }));
             
            return cmbw.Result;
        }

       //信息框
       public static CMessageBoxResult ShowOK( string cmessageBoxText, string caption = "", int seconds = 0)
       {
           // Combines an optional auto-close countdown with an OK-only dialog; a blank caption
           // leaves the window's default title in place.
           CMessageBoxWindow cmbw = null;
           Application.Current.Dispatcher.Invoke(new Action(() => {

               cmbw = new CMessageBoxWindow(seconds);
           }));
         
           cmbw.MessageBoxText = cmessageBoxText;
           if (!string.IsNullOrWhiteSpace(caption))
           {
               cmbw.MessageBoxTitle = caption;
           }

           cmbw.OKButtonVisibility = Visibility.Visible;
           cmbw.ImgeStyle = "1";

           cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
           cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
           cmbw.CancelButtonVisibility = Visibility.Collapsed;



           Application.Current.Dispatcher.Invoke(new Action(() =>
           {
               cmbw.ShowDialog();
           }));
           
           return cmbw.Result;
       }
       /// <summary>
       /// 哔哔声信息
       /// </summary>
       /// <param name="cmessageBoxText"></param>
       /// <returns></returns>
       public static CMessageBoxResult BeepShow(string cmessageBoxText)
       {
           // Blank text returns None before any window exists, so no beep ever starts.
           if (string.IsNullOrWhiteSpace(cmessageBoxText))
           {
               return CMessageBoxResult.None;
           }

           CMessageBoxWindow cmbw = null;
           Application.Current.Dispatcher.Invoke(new Action(() => {

                // Passing true as the second argument makes the window beep once on load and then
                // every second until it closes; seconds is 0, so there is no countdown and the
                // window stays open until a button closes it.
                cmbw = new CMessageBoxWindow(0,true);

           }));
        
           cmbw.MessageBoxText = cmessageBoxText;
           cmbw.OKButtonVisibility = Visibility.Visible;
           cmbw.CancelButtonVisibility = Visibility.Collapsed;
           cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
           cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;
           cmbw.ImgeStyle = "1";
           Application.Current.Dispatcher.Invoke(new Action(() =>
           {
               cmbw.ShowDialog();
           })); ;
           return cmbw.Result;
       }
       /// <summary>
       /// 失败信息框
       /// </summary>
       /// <param name="cmessageBoxText"></param>
       /// <param name="caption"></param>
       /// <returns></returns>
       public static CMessageBoxResult ShowError(string cmessageBoxText, string caption = "")
       {

           CMessageBoxWindow cmbw = null;

           Application.Current.Dispatcher.Invoke(new Action(() => {

                cmbw = new CMessageBoxWindow();

           }));
           
           cmbw.MessageBoxText = cmessageBoxText;
           // Assigned unconditionally, so the default empty caption replaces the window's default
           // title with an empty one.
           cmbw.MessageBoxTitle =caption;
           cmbw.ImgeStyle = "3";

           cmbw.OKButtonVisibility = Visibility.Visible;
           cmbw.CancelButtonVisibility = Visibility.Collapsed;
           cmbw.YesButtonVisibility = System.Windows.Visibility.Collapsed;
           cmbw.NoButtonVisibility = System.Windows.Visibility.Collapsed;

           Application.Current.Dispatcher.Invoke(new Action(() =>
           {
               cmbw.ShowDialog();
           }));

           return cmbw.Result;
       }

     

    }
}
