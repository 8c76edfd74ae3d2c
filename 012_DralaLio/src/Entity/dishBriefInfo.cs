namespace DralaLio.Entity
{
    /// <summary>
    /// 菜品说明：dishAdd 把它序列化后放在 brief 字段里上传，检索时原样带回
    /// </summary>
    public class dishBriefInfo
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string name { get; set; }
    }
}
