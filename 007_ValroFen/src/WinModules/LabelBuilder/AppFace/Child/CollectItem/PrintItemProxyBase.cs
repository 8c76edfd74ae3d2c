/*
 * Defines the default print-item service and the parameter object its queries take. Each virtual
 * method returns without touching any data: GetPresent returns null, and the others return a new
 * result whose ErrMessage is set to an empty string, with nothing else filled in. Subclasses
 * override these methods to do the real work. A PrintItemQuery carries the owning print set in
 * OwnerData, an optional SearchText, and SearchNum, which defaults to 20.
 */
using System.Collections.Generic;
using Microsoft.Common;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;

namespace WinModules.LabelBuilder.AppFace.Child.CollectItem
{
    /// <summary>
    /// 打印项目服务类
    /// </summary>
    public class PrintItemProxyBase
    {
        /// <summary>
        /// 获取呈现数据
        /// </summary>
        /// <returns></returns>
        public virtual SQLResult<PrintItemPresentData> GetPresent()
        {
            // Returns null rather than an empty result, so callers using the base class must check
            // for null before reading the presentation data.
            return null;
        }

        /// <summary>
        /// 查询指定打印集合下打印项
        /// </summary>
        /// <param name="_para">打印集合主键名称或其他查询参数</param>
        /// <returns></returns>
        public virtual SQLResult<List<object>> Select(PrintItemQuery _para)
        {
            SQLResult<List<object>> _rs = new SQLResult<List<object>>();
            // The result carries an empty ErrMessage and nothing else is set.
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 分页查询方法
        /// </summary>
        /// <param name="_para"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount">是否获取记录总数</param>
        /// <returns></returns>
        public virtual PaginationResult<List<object>> SelectPage(PrintItemQuery _para, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<object>> _rs = new PaginationResult<List<object>>();
            // Paging arguments are ignored here, so the same empty result comes back whatever page
            // index, page size or record-count flag is passed.
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 查询指定打印集合下打印项
        /// </summary>
        /// <param name="_para">打印集合PrimaryName或其他查询参数</param>
        /// <returns></returns>
        public virtual SQLResult<List<object>> SelectBySearchText(PrintItemQuery _para)
        {
            SQLResult<List<object>> _rs = new SQLResult<List<object>>();
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 新增方式
        /// </summary>
        /// <param name="_list"></param>
        /// <param name="_importOptions">导入选项</param>
        /// <param name="_sourceData">导入来源数据</param>
        /// <returns>影响行数</returns>
        public virtual SQLResult<object> Insert(object _list, object _importOptions, ImportSourceData _sourceData)
        {
            SQLResult<object> _rs = new SQLResult<object>();
            // None of the three arguments is read, so the import options and source data only
            // matter to overriding implementations.
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 仅修改基本信息
        /// </summary>
        /// <param name="_list"></param>
        /// <returns>影响行数</returns>
        public virtual SQLResult<object> Update(object _list)
        {
            SQLResult<object> _rs = new SQLResult<object>();
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_values">指定条件中的字段值</param>
        /// <returns>影响行数</returns>
        public virtual SQLResult<object> Delete(object _data, string _values)
        {
            SQLResult<object> _rs = new SQLResult<object>();
            // _values is not parsed here, so its format is set by whichever class overrides this
            // method.
            _rs.ErrMessage = ""; return _rs;
        }
    }

    /// <summary>
    /// 打印项自己的查询参数
    /// </summary>
    public class PrintItemQuery
    {
        /// <summary>
        /// 所属的打印集合数据
        /// </summary>
        public object OwnerData
        {
            get { return m_ownerData; }
            set { m_ownerData = value; }
        }
        private object m_ownerData;

        /// <summary>
        /// 搜索时的关键字
        /// </summary>
        public string SearchText
        {
            get { return m_searchText; }
            set { m_searchText = value; }
        }
        private string m_searchText;

        /// <summary>
        /// 模糊搜索最大行数
        /// </summary>
        public int SearchNum { get; set; } = 20;
    }
}
