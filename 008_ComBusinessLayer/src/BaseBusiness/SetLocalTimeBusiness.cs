using System;
using System.Globalization;
using System.Runtime.InteropServices;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 按云端时间校正本机时钟（kernel32 SetLocalTime）
    /// </summary>
    public static class SetLocalTimeBusiness
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME st);

        /// <summary>
        /// timeStr 格式 yyyyMMddHHmmss；格式不对或系统不允许时只记日志
        /// </summary>
        public static bool SetLocalTimeByStr(string timeStr)
        {
            DateTime dt;
            if (!DateTime.TryParseExact(timeStr, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                && !DateTime.TryParse(timeStr, out dt))
            {
                Log4NetService.NotesToFile("校正本机时间失败，时间格式无效：" + timeStr);
                return false;
            }
            try
            {
                SYSTEMTIME st = new SYSTEMTIME
                {
                    wYear = (ushort)dt.Year,
                    wMonth = (ushort)dt.Month,
                    wDayOfWeek = (ushort)dt.DayOfWeek,
                    wDay = (ushort)dt.Day,
                    wHour = (ushort)dt.Hour,
                    wMinute = (ushort)dt.Minute,
                    wSecond = (ushort)dt.Second,
                    wMilliseconds = (ushort)dt.Millisecond
                };
                bool ok = SetLocalTime(ref st);
                Log4NetService.NotesToFile("校正本机时间为 " + dt.ToString("yyyy-MM-dd HH:mm:ss") + (ok ? " 成功" : " 失败"));
                return ok;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("校正本机时间失败：" + ex.Message);
                return false;
            }
        }
    }
}
