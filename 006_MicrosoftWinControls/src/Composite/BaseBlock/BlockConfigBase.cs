/*
 * Groups the settings every block shares: the title, whether the block sizes itself by content,
 * whether it starts expanded, and one header and one body configuration object per instance.
 * BlockBase.RefreshFace reads Title, Header and Body. BlockBase.ResetHeight skips its
 * content-based sizing when IsAutoFill is true.
 */
using System.ComponentModel;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 块基础配置
    /// </summary>
    public class BlockConfigBase : PropertyBase
    {
        /// <summary>
        /// 标题
        /// </summary>
        string m_title = "";

        /// <summary>
        /// 是否自动填充(大小)
        /// </summary>
        public bool IsAutoFill { get; set; }

        /// <summary>
        /// 是否初始呈展开态
        /// </summary>
        bool m_isInitExpanded = false;


        /// <summary>
        /// 标题
        /// </summary>
        public string Title 
        {
            // An empty title leaves the block's label text unchanged when RefreshFace runs.
            get
            {
                return m_title;
            }

            set
            {
                m_title = value;
            }
        }

        /// <summary>
        /// 块头部配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockHeaderConfig Header
        {
            // Content serialization makes the designer write the header's own properties rather
            // than the object itself; the same holds for Body below.
            get
            {
                return m_header;
            }

            set
            {
                m_header = value;
            }
        }

        /// <summary>
        /// 块体配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockBodyConfig Body
        {
            get
            {
                return m_body;
            }

            set
            {
                m_body = value;
            }
        }

        /// <summary>
        /// 是否初始呈展开态
        /// </summary>
        public bool IsInitExpanded
        {
            get
            {
                return m_isInitExpanded;
            }

            set
            {
                m_isInitExpanded = value;
            }
        }

        /// <summary>
        /// 块头部
        /// </summary>
        BlockHeaderConfig m_header = new BlockHeaderConfig();

        /// <summary>
        /// 块体配置
        /// </summary>
        BlockBodyConfig m_body = new BlockBodyConfig();
    }
}
