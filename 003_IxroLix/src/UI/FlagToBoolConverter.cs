using System;
using System.Globalization;
using System.Windows.Data;

namespace IxroLix.UI
{
    /// <summary>
    /// 参数标志 "1"/"0" 与勾选框之间的转换
    /// </summary>
    public class FlagToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert2String(value) == "1";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value) ? "1" : "0";
        }

        private static string Convert2String(object value)
        {
            return value == null ? "" : value.ToString();
        }
    }
}
