namespace Assistor.ModelData
{
    /// <summary>
    /// 品牌
    /// </summary>
    public class BrandData
    {
        public long BrandId { get; set; }
        public long TenantId { get; set; }
        public string BrandCode { get; set; }
        public string BrandName { get; set; }
    }

    /// <summary>
    /// 商品分类
    /// </summary>
    public class ClassData
    {
        public long ClassId { get; set; }
        public long TenantId { get; set; }
        public string ClassCode { get; set; }
        public string ClassName { get; set; }
        public long ParentId { get; set; }
        public int Status { get; set; }
        public int SortNo { get; set; }
    }

    /// <summary>
    /// 商品
    /// </summary>
    public class ItemData
    {
        public long BrandId { get; set; }
        public string BrandName { get; set; }
        public long ClassId { get; set; }
        public string ClassName { get; set; }
        public long ItemId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal SalePrice { get; set; }
        public decimal MemberPrice { get; set; }
        public string UnitName { get; set; }
        public string Spec { get; set; }
        public string Checked { get; set; }
        public int PrintCount { get; set; }
    }
}
