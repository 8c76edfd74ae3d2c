/*
 * Describes one import source: its group, key, display text, enabled flag and mapping string.
 * Group defaults to "default", Enabled to true and Mapping to an empty string, while Key and Text
 * start null.
 */
namespace WinModules.LabelBuilder.AppFace.Child.ImportSource
{
    /// <summary>
    /// 导入来源数据
    /// </summary>
    public class ImportSourceData
    {
        public string Group { get; set; } = "default";

        /// <summary>
        /// 导入标识
        /// </summary>
        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }
        private string m_key;

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        private string m_text;

        public bool Enabled
        {
            get { return menabled; }
            set { menabled = value; }
        }
        private bool menabled = true;

        /// <summary>
        /// 来源于编码员的映射关系
        /// </summary>
        public string Mapping { get; set; } = "";
    }
}
