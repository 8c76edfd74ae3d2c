namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 电子秤当前重量（全局）
    /// </summary>
    public class ElecSaveWeight
    {
        public static decimal GlobalCurrWeight { get; set; }
    }
}
