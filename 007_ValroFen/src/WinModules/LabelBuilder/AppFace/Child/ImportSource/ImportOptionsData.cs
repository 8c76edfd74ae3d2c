/*
 * Carries the options chosen for an import, here only price options: whether prices are calculated
 * automatically, the reference date, and the price management type, which defaults to "branch".
 */
namespace WinModules.LabelBuilder.AppFace.Child.ImportSource
{
    public class ImportOptionsData
    {
        /// <summary>
        /// 价格相关选项
        /// </summary>
        public ImportOptionsPriceData PriceOptionData
        {
            get { return m_priceOptionData; }
            set { m_priceOptionData = value; }
        }
        /// <summary>
        /// Created up front so PriceOptionData can be read without a null check until someone
        /// assigns null.
        /// </summary>
        private ImportOptionsPriceData m_priceOptionData = new ImportOptionsPriceData();
    }

    /// <summary>
    /// 导入选择的价格选项
    /// </summary>
    public class ImportOptionsPriceData
    {
        /// <summary>
        /// 是否自动计算
        /// </summary>
        public bool IsAutoCalculate { get; set; }

        /// <summary>
        /// 参照价格日期
        /// </summary>
        public string ReferDate { get; set; }

        /// <summary>
        /// 价格管理类型
        /// </summary>
        public string ReferOrganType { get; set; } = "branch";
    }
}
