using System;
using Microsoft.AjaxJsonEx;
using Microsoft.WinControls.Designers.Common;
using Newtonsoft.Json;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签数据
    /// </summary>
    [Serializable]
    public class LabelData
    {
        /// <summary>
        /// 标签ID
        /// </summary>
        public long LabelId { get; set; }

        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName { get; set; }

        /// <summary>
        /// 标签版面
        /// </summary>
        public PaperData PaperData { get; set; }

        /// <summary>
        /// 是否为新标签（未保存过）
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// 标签版面的JSON（t_label_print_label.Content）
        /// </summary>
        [JsonIgnore]
        public string Content
        {
            get { return PaperData == null ? null : JsonTool.Serialize(PaperData); }
            set { PaperData = string.IsNullOrEmpty(value) ? null : JsonTool.Deserialize<PaperData>(value); }
        }
    }
}
