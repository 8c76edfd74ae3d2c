using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 文字显示宽度（WPF FormattedText，单位与 FontSize 相同）
    /// </summary>
    public static class GetTextDisplayWidthHelper
    {
        public static double GetTextDisplayWidth(string str, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch, double fontSize)
        {
            FormattedText formattedText = new FormattedText(str ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(fontFamily, fontStyle, fontWeight, fontStretch), fontSize, Brushes.Black);
            return formattedText.WidthIncludingTrailingWhitespace;
        }
    }
}
