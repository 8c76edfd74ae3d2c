namespace SeviceLayer
{
    /// <summary>
    /// 串口设备（电子秤）报文中的控制字符
    /// </summary>
    public class KeyboardHelper
    {
        public const string SOH = "\u0001";
        public const string STX = "\u0002";
        public const string ETX = "\u0003";
        public const string ACK = "\u0006";
        public const string BEL = "\u0007";
        public const string CR = "\r";
        public const string ESC = "\u001b";
        /// <summary>
        /// 等号，重量报文的起始符
        /// </summary>
        public const string EQT = "=";
    }
}
