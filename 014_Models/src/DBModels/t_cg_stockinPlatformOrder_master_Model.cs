/*
 * Carries the header of a platform stock-in order, such as supplier, store, creator, bill numbers
 * and total amount, as plain auto-properties. Its lines are held in detailList.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    public class t_cg_stockinPlatformOrder_master_Model
    {
        public string supid { get; set; }
        public DateTime createtime { get; set; }
        public int errcount { get; set; }
        public string orgcode { get; set; }
        public string supname { get; set; }
        public string storename { get; set; }
        public string remark { get; set; }
        public int spid { get; set; }
        public string disbillno { get; set; }
        public int sid { get; set; }
        public string createname { get; set; }
        public decimal billamt { get; set; }
        public string createid { get; set; }
        public string billid { get; set; }
        /// <summary>
        /// Not initialised, so it stays null until a caller assigns a list.
        /// </summary>
        public List<t_cg_stockinPlatformOrder_detail_Model> detailList { get; set; }
        public string stobillno { get; set; }
        public int id { get; set; }
        /// <summary>
        /// Stored as a string, unlike createtime, so no date parsing or checking happens here.
        /// </summary>
        public string artime { get; set; }
        public int dhflag { get; set; }
        public string buyername { get; set; }
        public int status { get; set; }
    }
}
