namespace Models
{
    /// <summary>
    /// AI识别条目类
    /// </summary>
   public class YOYOAIItem
    {
        /// <summary>
        /// 条目编码
        /// </summary>
        private string _PluCode;

        /// <summary>
        /// 条目编码
        /// </summary>
        public string PluCode
        {
            // Code of the top match. It pairs with PluName.
            get { return _PluCode; }
            set { _PluCode = value; }
        }

        /// <summary>
        /// 条目名称
        /// </summary>
        private string _PluName;

        /// <summary>
        /// 条目名称
        /// </summary>
        public string PluName
        {
            get { return _PluName; }
            set { _PluName = value; }
        }

        /// <summary>
        /// 第二条目编码
        /// </summary>
        private string _PluCode2;

        /// <summary>
        /// 第二条目编码，图像匹配识别模式下，该属性为匹配成功的其他条目排名第二的编码
        /// </summary>
        public string PluCode2
        {
            // Used in image-matching mode, where it holds the code of the second-ranked match.
            // Like any unset string it stays null otherwise.
            get { return _PluCode2; }
            set { _PluCode2 = value; }
        }

        /// <summary>
        /// 第二条目名称
        /// </summary>
        private string _PluName2;
        /// <summary>
        /// 第二条目名称，图像匹配识别模式下，该属性为匹配成功的其他条目排名第二的名称
        /// </summary>
        public string PluName2
        {
            // Name that pairs with PluCode2, filled under the same image-matching rule.
            get { return _PluName2; }
            set { _PluName2 = value; }
        }

    }
}
