namespace DralaLio.Entity
{
    /// <summary>
    /// 识别出的一个菜品
    /// </summary>
    public class ingredientInfo
    {
        public string id { get; set; }
        public string name { get; set; }
        public double score { get; set; }
    }
}
