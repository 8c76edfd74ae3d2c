namespace Microsoft.Common
{
    /// <summary>
    /// 数据操作结果
    /// </summary>
    public class SQLResult<T>
    {
        /// <summary>
        /// 结果数据
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 错误信息，为空表示成功
        /// </summary>
        public string ErrMessage { get; set; }

        /// <summary>
        /// 错误标识（如 validate）
        /// </summary>
        public string ErrKey { get; set; }
    }

    /// <summary>
    /// 分页查询结果
    /// </summary>
    public class PaginationResult<T> : SQLResult<T>
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int RecNum { get; set; }
    }
}
