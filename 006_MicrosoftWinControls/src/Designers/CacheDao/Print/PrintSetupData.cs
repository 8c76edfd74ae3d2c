using System;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// 打印方案
    /// </summary>
    [Serializable]
    public class PrintSetupData
    {
        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public long SetupId { get; set; }

        public string SetupName { get; set; }

        /// <summary>
        /// 标签设置
        /// </summary>
        public PrintLabelSetupData LabelSetupData { get; set; } = new PrintLabelSetupData();

        /// <summary>
        /// 纸张设置
        /// </summary>
        public PrintPaperSetupData PaperSetupData { get; set; } = new PrintPaperSetupData();
    }

    /// <summary>
    /// 纸张设置
    /// </summary>
    [Serializable]
    public class PrintPaperSetupData
    {
        public decimal Width { get; set; }

        public decimal Height { get; set; }

        /// <summary>
        /// vertical / horizontal
        /// </summary>
        public string Direction { get; set; }

        public MarginData Margin { get; set; } = new MarginData();
    }

    /// <summary>
    /// 页边距
    /// </summary>
    [Serializable]
    public class MarginData
    {
        public decimal Top { get; set; }

        public decimal Left { get; set; }

        public decimal Right { get; set; }

        public decimal Bottom { get; set; }
    }
}
