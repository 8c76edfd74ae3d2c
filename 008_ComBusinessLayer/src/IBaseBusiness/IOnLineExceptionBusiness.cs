using Models.DBModels;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Queue of failed online calls, keyed by type and queryid, stored with the URL and parameters
    /// so they can be resent.
    /// </summary>
    public interface IOnLineExceptionBusiness
    {
        /// <summary>
        /// 添加异常数据
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="url"></param>
        /// <param name="parmeter"></param>
        /// <param name="queryid"></param>
        void AddException(string typeid, string url, string parmeter, string queryid);
        /// <summary>
        /// 查询异常是否已经存在
        /// </summary>
        /// <param name="type"></param>
        /// <param name="queryid"></param>
        /// <returns></returns>
        bool CheckExists(string type, string queryid);
        /// <summary>
        /// 检查异常表，如果数据被处理过，那么删除掉
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        bool CheckException(string type);
        /// <summary>
        /// 根据类型获取异常数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        List<t_online_exception_Model> GetExceptionList(string type);
        /// <summary>
        /// 删除异常
        /// </summary>
        /// <param name="type"></param>
        /// <param name="queryid"></param>
        void DeleteException(string type, string queryid);
    }
}
