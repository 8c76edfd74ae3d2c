/*
 * Keeps paging state for a report grid: page size, total row count, current page and a page count
 * derived from the first two. The RowCount setter does not update PageCount; only CalcPageCount
 * does, and Init calls it after storing both inputs.
 */
namespace Models.ReportCTModels
{
    public class PageFooterModel : NotificationObject
    {
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; } = 10;
        /// <summary>
        /// 总记录数
        /// </summary>
        private int rowCount = 0;
        /// <summary>
        /// 总记录数
        /// </summary>
        public int RowCount
        {
            get { return rowCount; }
            set
            {
                rowCount = value;
                RaisePropertyChanged("RowCount");
            }
        }
        /// <summary>
        /// 当前页数
        /// </summary>
        private int pagenum = 1;
        /// <summary>
        /// 当前页数
        /// </summary>
        public int CurrentPage
        {
            get { return pagenum; }
            set
            {
                pagenum = value;
                RaisePropertyChanged("CurrentPage");
            }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        private int pagecount = 0;
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return pagecount; }
            set
            {
                pagecount = value;
                RaisePropertyChanged("PageCount");
            }
        }
        /// <summary>
        /// 计算总页数
        /// </summary>
        public void CalcPageCount()
        {
            // A zero or negative size or row count yields zero pages, which also avoids dividing
            // by zero.
            if (PageSize <= 0 || RowCount <= 0)
            {
                this.PageCount = 0;
                return;
            }
            // Rounds up. For 25 rows at 10 per page, 25/10 gives 2, plus 1 for the remainder 5, so
            // 3 pages. For 20 rows the result is exactly 2.
            this.PageCount = RowCount / this.PageSize + (RowCount % PageSize > 0 ? 1 : 0);
        }
        /// <summary>
        /// 设置每页数
        /// </summary>
        /// <param name="pagesize"></param>
        public void Init(int pagesize,int rowcount)
        {
            // The order matters because CalcPageCount reads both values. CurrentPage is left
            // unchanged, so it may exceed the new PageCount.
            PageSize = pagesize; RowCount = rowcount; CalcPageCount();
        }

    }
}
