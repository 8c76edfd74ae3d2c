namespace DralaLio.Entity
{
    /// <summary>
    /// 菜品入库/删除返回结果
    /// </summary>
    public class dishAddResult
    {
        public long log_id { get; set; }
        /// <summary>
        /// 图片签名，删除时可代替图片
        /// </summary>
        public string cont_sign { get; set; }
        public int error_code { get; set; }
        public string error_msg { get; set; }
    }
}
