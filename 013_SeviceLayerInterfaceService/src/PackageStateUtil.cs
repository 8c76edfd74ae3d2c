using System.Collections.Generic;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 取药机的工作状态和流程
    /// </summary>
    public class PackageStateUtil
    {
        #region 通道状态

        /// <summary>
        /// 通道状态 实时获取领药机通道的状态0：不可用 1：可用  2：请求通道不限制状态 3：左通道 4：右通道状态 
        /// </summary>
        public static int ChannelState1 = -1;

        /// <summary>
        /// Starts at -1, outside the documented values, until something assigns it. InitPackageDev
        /// resets only ChannelState1.
        /// </summary>
        public static int ChannelState2 = -1;

        /// <summary>
        /// 记录发送的物流转移码 主要包含是否发送成功和不成功的物流码
        /// 0：成功 1：发送报文成功 
        /// -1:物流转移码：-1 重发次数达到1  
        /// -2:物流转移码：-2 重发次数到到2  
        /// -3:物流转移码：-3 重发成功
        /// </summary>
        public static List<int> SendPackRet1 = new List<int>();
        public static List<int> SendPackRet2 = new List<int>();

        #endregion

        #region 流程状态

        /// <summary>
        /// 流程状态筒 
        /// 0： 未处理发送
        /// 1：正在发送报文
        /// 2:正在工作
        /// 3：工作成功
        /// </summary>
        public static int SendPackNums1 = 0;
        /// <summary>
        /// The fields with suffix 2 are kept apart from those with suffix 1 and share no storage
        /// with them.
        /// </summary>
        public static int SendPackNums2 = 0;

        /// <summary>
        /// 出药舱门状态1：左出药舱 2：右出药舱
        /// 0：关闭 1：打开
        /// </summary>
        public static int GateState1 = -1;
        public static int GateState2 = -1;
        #endregion


    }
}
