namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    /// <summary>
    /// 促銷單 資料
    /// </summary>
    public class PromotionOrderData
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
        public string OrderNo { get; set; }
        /// <summary>
        /// 狀態
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 單據日期
        /// </summary>
        public string BillDate { get; set; }
        /// <summary>
        /// 開始日期
        /// </summary>
        public string FromDate { get; set; }
        /// <summary>
        /// 截止日期
        /// </summary>
        public string ToDate { get; set; }      
        /// <summary>
        /// 制單人
        /// </summary>
        public string CreatorName { get; set; }
        /// <summary>
        /// 促銷主題
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// 模式(0-新品,1-老品)
        /// </summary>
        public string PromotionMode { get; set; }
    }
}
