/*
 * Produces random numbers from the cryptographic random number generator. Next maps 32 random bits
 * onto a range by rejection sampling, so every value in the range is equally likely.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 随机数的生成器
    /// </summary>
    public class RandomGenerator
    {
        private readonly RNGCryptoServiceProvider _rand;

        /// <summary>
        /// 实例化随机数生成器
        /// </summary>
        public RandomGenerator()
        {
            _rand = new RNGCryptoServiceProvider();
        }

        /// <summary>
        /// 获取指定长度的字节数组
        /// </summary>
        /// <returns></returns>
        private byte[] NewByteArray(int size)
        {
            byte[] bytes = new byte[size];
            _rand.GetBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// 获取一个0至4294967295之间的随机数
        /// </summary>
        /// <returns></returns>
        public uint GetRandomUInt()
        {
            return BitConverter.ToUInt32(NewByteArray(4), 0);
        }

        /// <summary>
        /// 获取一个在minValue和maxValue之间的随机数，包含minValue不包含maxExclusiveValue
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxExclusiveValue"></param>
        /// <returns></returns>
        public int Next(int minValue, int maxExclusiveValue)
        {
            // Equal bounds also throw, because the range would be empty.
            if (minValue >= maxExclusiveValue)
            {
                throw new ArgumentOutOfRangeException("minValue 必须小于maxExclusiveValue");
            }

            // Widening to long keeps the difference from overflowing: Next(int.MinValue,
            // int.MaxValue) gives 4294967295.
            var diff = (long)maxExclusiveValue - minValue;
            // For Next(0, 10), diff = 10 and upperBound = 4294967295 / 10 * 10 = 4294967290. The
            // five draws at or above that are redrawn, which leaves an exact multiple of 10 so ui
            // % 10 is uniform.
            var upperBound = uint.MaxValue / diff * diff;

            uint ui;
            do
            {
                ui = GetRandomUInt();
            } while (ui >= upperBound);
            return (int)(minValue + (ui % diff));
        }
    }

}
