using System.Windows;
using System.Windows.Controls;

namespace NordeTro.CommControls
{
    /// <summary>
    /// 输入框：获得焦点时成为软键盘的输入目标
    /// </summary>
    public class NewBox : TextBox
    {
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            Program.KeyBoardTagTax = this;
        }
    }
}
