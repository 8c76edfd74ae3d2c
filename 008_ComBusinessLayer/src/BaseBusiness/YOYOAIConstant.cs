namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 识别 SDK（evdaren_sdk）的常量
    /// </summary>
    public static class YOYOAIConstant
    {
        /// <summary>
        /// 初始化、同步、重置等调用的返回值（AIInit 以 Init 返回 1 为成功）
        /// </summary>
        public enum InitResultType
        {
            Success = 1,
            Already = 2
        }

        /// <summary>
        /// 初始化时的设备激活方式
        /// </summary>
        public enum InitDevActiveType
        {
            Interface = 1
        }

        /// <summary>
        /// 激活方式
        /// </summary>
        public enum ActiveDevActiveType
        {
            Interface = 1
        }

        /// <summary>
        /// 标记方式：2 从识别结果中选择，4 搜索后标记
        /// </summary>
        public enum MarkType
        {
            AI = 2,
            Search = 4
        }

        /// <summary>
        /// 查询类调用的返回码（与 SetVersion、SetSDKInfo 判断的 code 1 相同）
        /// </summary>
        public enum ReturnResultType
        {
            Success = 1
        }

        /// <summary>
        /// PLU 编码长度：短于 MinLength 的编码才下发给识别库
        /// </summary>
        public enum PLUCode
        {
            MinLength = 14
        }
    }

    /// <summary>
    /// SDK 版本号（GetVersionNumber：版本去掉最后一段后的数字，如 2.1.0.5 为 210）：从这些版本起接口有变化
    /// </summary>
    public enum YOYOAIVersion
    {
        /// <summary>
        /// 激活结果改为结构体
        /// </summary>
        SimplifyActice = 200,
        /// <summary>
        /// 学习数据纠正改为简化接口
        /// </summary>
        SimplifyCorrectStudyData = 210
    }

    /// <summary>
    /// 识别服务的连接状态
    /// </summary>
    public static class BZAIConstant
    {
        public enum ConnectionStatusType
        {
            Fail = 0,
            Success = 1
        }
    }
}
