namespace DralaLio.Entity
{
    /// <summary>
    /// 检索到的一个菜品：入库时的 brief、图片签名、相似度
    /// </summary>
    public class DishDetectItem
    {
        public string brief { get; set; }
        public string cont_sign { get; set; }
        public double score { get; set; }
    }
}
