using System.Collections.Generic;
using Microsoft.Common;
using Microsoft.WinControls.ComModel;

namespace WinModules.LabelBuilder.AppFace.Child.CollectSet
{
    /// <summary>
    /// 当前生成打印集合的结果呈现数据
    /// </summary>
    public class PrintSetPresentData
    {
        /// <summary>
        /// 打印集主键名称
        /// </summary>
        public string SetPrimaryName { get; set; }

        /// <summary>
        /// 打印集展示名称
        /// </summary>
        public string SetDisplayName { get; set; }
    }

    /// <summary>
    /// 打印集合操作代理类
    /// </summary>
    public class PrintSetProxyBase
    {
        /// <summary>
        /// 获取打印集合呈现数据
        /// </summary>
        /// <returns></returns>
        public virtual SQLResult<PrintSetPresentData> GetPresent()
        {
            // Returns null, not an empty result, so callers must check for null before reading the
            // result or its data.
            return null;
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        /// <returns></returns>
        public virtual SQLResult<List<object>> Select()
        {
            // Base returns a result with an empty error message and no list.
            SQLResult<List<object>> _rs = new SQLResult<List<object>>();
            _rs.ErrMessage = ""; return _rs;
        }

        /// <summary>
        /// 新建打印集合
        /// </summary>
        /// <param name="_setName"></param>
        /// <returns></returns>
        public virtual SQLResult<object> Create(string _setName)
        {
            // The set name is ignored and the error message is left null; overrides do the actual
            // creation.
            SQLResult<object> _rs = new SQLResult<object>();
            _rs.ErrMessage = null; return _rs;
        }

        /// <summary>
        /// 新增方法
        /// </summary>
        /// <param name="_setData">打印集合主表数据</param>
        /// <param name="_detail">打印集合详细数据</param>
        /// <returns>影响行数</returns>
        public virtual SQLResult<object> Insert(object _setData, object _detail)
        {
            // Both arguments are ignored by the base; the error message is null, not empty as in
            // Select.
            SQLResult<object> _rs = new SQLResult<object>();
            _rs.ErrMessage = null; return _rs;
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="_setData">打印集合主表数据</param>
        /// <param name="_detail">打印集合详细数据</param>
        /// <returns>影响行数</returns>
        public virtual SQLResult<object> Update(object _setData, object _detail)
        {
            // Same empty null-message result as Insert; no rows are touched.
            SQLResult<object> _rs = new SQLResult<object>();
            _rs.ErrMessage = null; return _rs;
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="_setData">打印集合主表数据</param>
        /// <returns></returns>
        public virtual SQLResult<object> Delete(object _setData)
        {
            // The base deletes nothing and reports a null error message.
            SQLResult<object> _rs = new SQLResult<object>();
            _rs.ErrMessage = null; return _rs;
        }
    }
}
