namespace Models
{
    /// <summary>
    /// AI回调委托
    /// </summary>
   public class YOYOAIDelegateFunc
    {
        /// <summary>
        /// 显示识别条目委托
        /// </summary>
        public ShowAIProductDelegate showAIProductDelegate;

        /// <summary>
        /// 校准返回委托
        /// </summary>
        public ShowAIStudyImgDelegate showAIStudyImgDelegate;

        /// <summary>
        /// 电子秤在线返回委托
        /// </summary>
        public ShowAIProductDelegate showElecWeightPrnAIProductDelegate;

        /// <summary>
        /// 客称在线测试返回委托
        /// </summary>
        public ShowAIProductDelegate showKCPreCheckAIProductDelegate;

        /// <summary>
        /// 触发连接委托
        /// </summary>
        private AiProcessEventFunc _GrpcConnectedEvent;

        /// <summary>
        /// Every delegate here is null until set, so callers must check it before invoking. Three
        /// fields share ShowAIProductDelegate, so one handler method can serve all of them.
        /// </summary>
        public AiProcessEventFunc GrpcConnectedEvent
        {
            get { return _GrpcConnectedEvent; }
            set { _GrpcConnectedEvent = value; }
        }
    }
}
