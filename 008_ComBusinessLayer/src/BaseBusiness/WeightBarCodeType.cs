/*
 * Defines three weighed-barcode kinds with the fixed values 0, 1 and 2.
 */
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 称重条码类型
    /// </summary>
    public enum WeightBarCodeType
    {
        WeightCode = 0,
        MoneyCode = 1,
        WeightAndMoney = 2,
    };
}
