/*
 * Two serializable carriers of the same three values (name, quantity and price) that differ only
 * in member-name casing. In both, quantity is a decimal while price is an int.
 */
namespace Models.DtoModels
{
    using System;

    [Serializable]
    public class LeTianMobileSaleDetailDto
    {
        public string name { get; set; }

        public decimal qty { get; set; }

        public int price { get; set; }

    }

    [Serializable]
    public class LeTianSaleDetailDto
    {

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public int Price { get; set; }


    }
}
