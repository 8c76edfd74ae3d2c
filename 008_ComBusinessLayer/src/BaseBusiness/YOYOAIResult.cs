/*
 * Data holders for a result with a status code, a message, a count and a list of items, each
 * bearing two code/name pairs.
 */
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    public class YOYOAIResult
    {
        public int Code { get; set; }

        public string ErrorMessage { get; set; }

        public int PluTotal { get; set; }

        /// <summary>
        /// A public field that stays null until assigned; nothing here ties its length to PluTotal.
        /// </summary>
        public List<YOYOAIItem> PluList;
    }

    public class YOYOAIItem
    {
        public string PluCode { get; set; }

        public string PluName { get; set; }

        public string PluCode2 { get; set; }

        public string PluName2 { get; set; }
    }
}
