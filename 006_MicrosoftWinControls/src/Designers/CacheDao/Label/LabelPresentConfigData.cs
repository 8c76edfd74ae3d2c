using System;
using Models.LabelModel;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签列表展示配置
    /// </summary>
    [Serializable]
    public class LabelPresentConfigData
    {
        /// <summary>
        /// 显示名称所在的属性名
        /// </summary>
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// 设计器工具箱中的字段
    /// </summary>
    [Serializable]
    public class FieldElementConfigData
    {
        public DesignerElementType DesignerType { get; set; }

        public string DisplayName { get; set; }

        public string FieldName { get; set; }

        public bool AutoSize { get; set; }

        public bool IsDefault { get; set; }

        public DesignerElementPresentType PresentType { get; set; }
    }
}
