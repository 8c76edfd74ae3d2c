namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    /// <summary>
    /// 采購單 資料
    /// </summary>
    public class PurchaseOrderData
    {
        /// <summary>
        /// 單據編號
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 所屬公司名稱
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 單號
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 狀態
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 制單日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 制單人
        /// </summary>
        public string OperName { get; set; }
    }
}
