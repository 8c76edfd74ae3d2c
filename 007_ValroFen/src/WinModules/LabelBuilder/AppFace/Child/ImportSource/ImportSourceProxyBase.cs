/*
 * Defines the default import-source service and the parameter object its queries take. Each
 * virtual method returns a new result without reading its arguments, and all but
 * SelectReturnResult set ErrMessage to an empty string. Overriding classes supply the real lookup
 * of sources, navigator blocks, paged rows and return results. ImportSourceQuery bundles the
 * source, options and filter list, and the options and filter list are created up front so they
 * are non-null by default.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Microsoft.WinControls.ComModel;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.Common.SelectDialogs.Default;

namespace WinModules.LabelBuilder.AppFace.Child.ImportSource
{
    /// <summary>
    /// 导入来源服务类
    /// </summary>
    public class ImportSourceProxyBase
    {
        /// <summary>
        /// 获取呈现数据
        /// </summary>
        /// <returns></returns>
        public virtual SQLResult<object> GetPresent(LabelBuilderGridStyleType _styleType, object _para = null)
        {
            SQLResult<object> _rs = new SQLResult<object>();
            // The style type and the optional parameter are not used by this default.
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 获取导入来源
        /// </summary>
        /// <remarks>这个方法获取的数据集合不需要表明数据分组</remarks>
        /// <returns></returns>
        public virtual SQLResult<List<object>> SelectImportSources()
        {
            SQLResult<List<object>> _rs = new SQLResult<List<object>>();
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 查询导览的数据源
        /// </summary>
        /// <param name="_sourceData">数据源</param>
        /// <returns></returns>
        public virtual SQLResult<List<NavigatorBlockData>> SelectNavigateSources(object _sourceData)
        {
            SQLResult<List<NavigatorBlockData>> _rs = new SQLResult<List<NavigatorBlockData>>();
            // Nothing is looked up from _sourceData here.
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
        public virtual PaginationResult<List<object>> SelectPage(ImportSourceQuery _para, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<object>> _rs = new PaginationResult<List<object>>();
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 根据ReturnCollectSet的返回状态值，查询结果
        /// </summary>
        /// <remarks>这里需要回调接口的返回值做处理</remarks>
        /// <param name="_para"></param>
        /// <returns></returns>
        public virtual SQLResult<List<object>> SelectReturnResult(ImportSourceQuery _para)
        {
            // Unlike the other defaults, ErrMessage is not assigned here, so it keeps whatever
            // value SQLResult gives it on construction.
            SQLResult<List<object>> _rs = new SQLResult<List<object>>(); return _rs;
        }
    }


    /// <summary>
    /// 导入所需的参数
    /// </summary>
    public class ImportSourceQuery
    {
        /// <summary>
        /// 导入来源数据
        /// </summary>
        public object SoruceData
        {
            get { return m_soruceData; }
            set { m_soruceData = value; }
        }
        private object m_soruceData;

        /// <summary>
        /// 导入选项
        /// </summary>
        public object OptionData
        {
            get { return m_optionData; }
            set { m_optionData = value; }
        }
        /// <summary>
        /// Defaults to an ImportOptionsData, but the property is typed object, so a reader must
        /// cast it, and a caller may store another type.
        /// </summary>
        private object m_optionData = new ImportOptionsData();

        /// <summary>
        /// 过滤的项
        /// </summary>
        public List<object> FilterList
        {
            get { return m_filterList; }
            set { m_filterList = value; }
        }
        /// <summary>
        /// Starts as an empty list so code can add filter items without first creating the list.
        /// </summary>
        private List<object> m_filterList = new List<object>();

        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        private object m_tag;
    }
}
