using System.Collections.Generic;

namespace DralaLio.Entity
{
    /// <summary>
    /// 称重打印服务的营养成分识别结果
    /// </summary>
    public class imageDetectInfo
    {
        public int code { get; set; }
        public string msg { get; set; }
        public List<ingredientInfo> result { get; set; }
    }
}
