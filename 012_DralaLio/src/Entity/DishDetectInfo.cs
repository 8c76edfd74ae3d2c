using System.Collections.Generic;

namespace DralaLio.Entity
{
    /// <summary>
    /// 菜品检索返回结果
    /// </summary>
    public class DishDetectInfo
    {
        public long log_id { get; set; }
        public int result_num { get; set; }
        public List<DishDetectItem> result { get; set; }
        public int error_code { get; set; }
        public string error_msg { get; set; }
    }
}
