/*
 * Carries one product's text identifiers and five decimal stock values; nothing here computes or
 * checks how qty relates to the other four.
 */
namespace Models.DtoModels.APIResult
{
    public class GetProStockUpperLowerWarnModel
    {
        public string barcode { set; get; }
        public string code { set; get; }
        public string name { set; get; }
        public string unit { set; get; }
        public string size { set; get; }
        /// <summary>
        /// Any decimal left unset reads as 0.
        /// </summary>
        public decimal qty { set; get; }
        public decimal minstock { set; get; }
        public decimal maxstock { set; get; }
        public decimal overstock { set; get; }
        public decimal understock { set; get; }
    }
}
