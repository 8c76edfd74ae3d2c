/*
 * Tracks whether a fixed interval has passed since the object was created, by subtracting the
 * local clock ticks stored at construction from the current ticks. The same stored interval is
 * read as seconds or as milliseconds, depending on which check is called.
 */
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public class TimeOutService
    {
        /// <summary>
        /// Start point of every measurement; the checks never reset it, so each one measures from
        /// construction unless a caller assigns it.
        /// </summary>
        public long lastTicks;
        /// <summary>
        /// Overwritten by each check with the ticks elapsed since the start point.
        /// </summary>
        public long elapsedTicks;
        private int TimeoutInterVal = 10;
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="interval">比较时间间隔 单位：秒</param>
        public TimeOutService(int interval)
        {
            TimeoutInterVal = interval;
            lastTicks = DateTime.Now.Ticks;
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        /// <returns>true:超时；false:未超时</returns>
        public bool isTimeOut()
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);
            // Strictly greater: with interval 10, exactly 10.0 seconds elapsed still returns
            // false.
            if (elapsedSpan.TotalSeconds > TimeoutInterVal)//超时
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否超时(以毫秒单位)
        /// </summary>
        /// <returns>true:超时；false:未超时</returns>
        public bool isTimeOutByMilliseconds()
        {
            elapsedTicks = DateTime.Now.Ticks - lastTicks;
            TimeSpan elapsedSpan = new TimeSpan(elapsedTicks);
            // Reuses the same stored number as milliseconds, so interval 500 trips after 0.5
            // seconds.
            if (elapsedSpan.TotalMilliseconds > TimeoutInterVal)//超时
            {
                return true;
            }
            return false;
        }

    }
}
