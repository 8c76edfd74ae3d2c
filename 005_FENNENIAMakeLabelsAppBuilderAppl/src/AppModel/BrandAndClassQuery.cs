/*
 * Holds the filter values for a brand and category lookup: a long tenant id, a code string, a long
 * parent id and an int state. Each value sits in a private backing field behind a plain get/set
 * property, with no checks or defaults beyond the language's own.
 */
namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    /// <summary>
    /// 品牌分类查询参数模型
    /// </summary>
    public class BrandAndClassQuery
    {
        private long _tenantId;
        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId
        {
            get { return _tenantId; }
            set { _tenantId = value; }
        }

        private string _code;
        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private long _parentId;
        /// <summary>
        /// 上级分类ID
        /// </summary>
        public long ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        /// <summary>
        /// State is a plain int, and no range of allowed values is enforced here.
        /// </summary>
        private int _state;
        /// <summary>
        /// 状态
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
