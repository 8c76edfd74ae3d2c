namespace SeviceLayer
{
    /// <summary>
    /// CRC16 校验
    /// </summary>
    public class CRC16Util
    {
        /// <summary>
        /// CRC-16/CCITT（多项式 0x1021 反序 0x8408，初值 0，低位在前）
        /// </summary>
        public static ushort CRC16_CCITT(byte[] data, int len)
        {
            ushort crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0x8408) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// 易科士消费机 CRC16（CRC-16/XMODEM：多项式 0x1021，初值 0，高位在前）
        /// </summary>
        public static ushort YiKeShiCRC16(byte[] data, int len)
        {
            ushort crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }
}
