/*
 * Holds the presentation data a print-item view needs: the owning print set's primary and display
 * names, grid layouts for several lists, and a mapping string for the search list.
 * PrintListPresent and SearchingPresent start as new GridPresentData instances and
 * SearchingMapping as an empty string, so readers get non-null values unless a caller assigns
 * null. The other grid properties start null and must be set before use.
 */
using Microsoft.WinControls.ComModel;

namespace WinModules.LabelBuilder.AppFace.Child.CollectItem
{
    /// <summary>
    /// 打印项呈现信息
    /// </summary>
    public class PrintItemPresentData
    {
        /// <summary>
        /// 打印集合的主键名称
        /// </summary>
        public string SetPrimaryName { get; set; }

        /// <summary>
        /// 打印集合的展示名称
        /// </summary>
        public string SetDisplayName { get; set; }

        /// <summary>
        /// 打印项列表数据
        /// </summary>
        public GridPresentData PrintListPresent
        {
            get { return m_printListPresent; }
            set { m_printListPresent = value; }
        }
        /// <summary>
        /// Created up front so the print list grid can be read and set up without a null check,
        /// though the setter still accepts null.
        /// </summary>
        private GridPresentData m_printListPresent = new GridPresentData();

        /// <summary>
        /// 搜索项列表的数据
        /// </summary>
        public GridPresentData SearchingPresent
        {
            get { return m_searchingPresent; }
            set { m_searchingPresent = value; }
        }
        private GridPresentData m_searchingPresent = new GridPresentData();

        /// <summary>
        /// 选择产品界面的列表数据
        /// </summary>
        public GridPresentData SelectProductPresent { get; set; }

        /// <summary>
        /// 导入单据界面的列表数据
        /// </summary>
        public GridPresentData DocumentsimportPresent { get; set; }

        /// <summary>
        /// 特价失效商品界面的列表数据
        /// </summary>
        public GridPresentData PromotionExpiredProductPresent { get; set; }

        /// <summary>
        /// 导入界面-单据表格数据
        /// </summary>
        public GridPresentData ImportMasterPresent { get; set; }

        /// <summary>
        /// 导入界面-明细表格数据
        /// </summary>
        public GridPresentData ImportMasterDetailsPresent { get; set; }

        /// <summary>
        /// 搜索列表来源于编码员的映射关系
        /// </summary>
        public string SearchingMapping
        {
            get { return m_searchingMapping; }
            set { m_searchingMapping = value; }
        }
        /// <summary>
        /// Empty rather than null, so string operations on the mapping work before any value is
        /// assigned.
        /// </summary>
        private string m_searchingMapping = "";
    }
}
