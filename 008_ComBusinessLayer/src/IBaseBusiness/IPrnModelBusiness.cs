namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 小票打印业务（PrnModelBusiness 各部分的公共接口）
    /// </summary>
    public interface IPrnModelBusiness
    {
    }
}
