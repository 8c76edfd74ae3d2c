/*
 * Holds the data-binding settings a block needs on top of the base title, header and body
 * settings. These are a code, the block type, selection and view-switch flags, two item heights,
 * and the names of the primary, display, value, status and parent columns plus a root value. Every
 * property is a plain field-backed get and set with no validation or change notification.
 * BlockBase.CreateContent takes a BlockConfig, whose values its overrides read.
 */
namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 块配置
    /// </summary>
    public class BlockConfig : BlockConfigBase
    {
        /// <summary>
        /// 块编码
        /// </summary>
        string m_code = "";

        /// <summary>
        /// 是否多选模式
        /// </summary>
        bool m_isMutilSelect = true;

        /// <summary>
        /// 块类型
        /// </summary>
        BlockType m_blockType;

        /// <summary>
        /// 是否可以切换列表/树视图
        /// </summary>
        bool m_isCanSwitch = false;

        /// <summary>
        /// 默认项高度
        /// </summary>
        int m_defaultItemHeight = 24;

        /// <summary>
        /// 树默认项高度
        /// </summary>
        int m_treeItemHeight = 18;

        /// <summary>
        /// 动态列名称
        /// </summary>
        string m_primaryMember;

        /// <summary>
        /// 显示列名称
        /// </summary>
        string m_displayMember;

        /// <summary>
        /// 值列名称
        /// </summary>
        string m_valueMember;

        /// <summary>
        /// 状态列名称
        /// </summary>
        string m_statusMember;

        /// <summary>
        /// 父级列名称,用于树的构建
        /// </summary>
        string m_parentMember;

        /// <summary>
        /// 根值
        /// </summary>
        object m_rootValue = 0;


        /// <summary>
        /// 块编码
        /// </summary>
        public string Code
        {
            // Starts as an empty string, while the column-name properties below start as null.
            get
            {
                return m_code;
            }

            set
            {
                m_code = value;
            }
        }

        /// <summary>
        /// 块类型
        /// </summary>
        public BlockType BlockType
        {
            // Has no initializer, so a new config holds the enum's zero value.
            get
            {
                return m_blockType;
            }

            set
            {
                m_blockType = value;
            }
        }

        /// <summary>
        /// 是否多选模式
        /// </summary>
        public bool IsMutilSelect
        {
            // Multi-select is on by default.
            get
            {
                return m_isMutilSelect;
            }

            set
            {
                m_isMutilSelect = value;
            }
        }

        /// <summary>
        /// 是否可以切换列表/树视图
        /// </summary>
        public bool IsCanSwitch
        {
            get
            {
                return m_isCanSwitch;
            }

            set
            {
                m_isCanSwitch = value;
            }
        }

        /// <summary>
        /// 默认项高度
        /// </summary>
        public int DefaultItemHeight
        {
            // Defaults are 24 for list items and 18 for tree items; neither is range-checked, so
            // zero or negative values are stored as given.
            get
            {
                return m_defaultItemHeight;
            }

            set
            {
                m_defaultItemHeight = value;
            }
        }

        /// <summary>
        /// 树默认项高度
        /// </summary>
        public int TreeItemHeight
        {
            get
            {
                return m_treeItemHeight;
            }

            set
            {
                m_treeItemHeight = value;
            }
        }

        /// <summary>
        /// 动态列名称
        /// </summary>
        public string PrimaryMember
        {
            get
            {
                return m_primaryMember;
            }

            set
            {
                m_primaryMember = value;
            }
        }

        /// <summary>
        /// 显示列名称
        /// </summary>
        public string DisplayMember
        {
            get
            {
                return m_displayMember;
            }

            set
            {
                m_displayMember = value;
            }
        }

        /// <summary>
        /// 值列名称
        /// </summary>
        public string ValueMember
        {
            get
            {
                return m_valueMember;
            }

            set
            {
                m_valueMember = value;
            }
        }

        /// <summary>
        /// 状态列名称
        /// </summary>
        public string StatusMember
        {
            get
            {
                return m_statusMember;
            }

            set
            {
                m_statusMember = value;
            }
        }

        /// <summary>
        /// 父级列名称,用于树的构建
        /// </summary>
        public string ParentMember
        {
            get
            {
                return this.m_parentMember;
            }

            set
            {
                this.m_parentMember = value;
            }
        }

        /// <summary>
        /// 根值
        /// </summary>
        public object RootValue
        {
            // Defaults to a boxed Int32 0; object.Equals treats it as unequal to a boxed Int64,
            // decimal or string zero, so it must match the type the data actually holds.
            get
            {
                return m_rootValue;
            }

            set
            {
                m_rootValue = value;
            }
        }
    }
}
