/*
 * Holds one page of WarningCommodityDetails items plus its paging counters.
 * WarningProductResultData exposes this type through its data property.
 */
using System.Collections.Generic;

namespace Models.DtoModels.APIResult
{
    public class Data
    {
        public int endRow { get; set; }
        public int firstPage { get; set; }
        /// <summary>
        /// These has/is flags are strings, unlike the integer page counters, so callers must
        /// compare them as text rather than as booleans.
        /// </summary>
        public string hasNextPage { get; set; }
        public string hasPreviousPage { get; set; }
        public string isFirstPage { get; set; }
        public string isLastPage { get; set; }
        public int lastPage { get; set; }
        public List<WarningCommodityDetails> list { get; set; }
        public int navigateFirstPage { get; set; }
        public int navigateLastPage { get; set; }
        public int navigatePages { get; set; }
        public List<int> navigatepageNums { get; set; }
        public int nextPage { get; set; }
        public int pageNum { get; set; }
        public int pageSize { get; set; }
        public int pages { get; set; }
        public int prePage { get; set; }
        public int size { get; set; }
        public int startRow { get; set; }
        public int total { get; set; }
    }
}
