/*
 * Holds one record's values as plain auto-properties with no logic, so callers set and read each
 * value directly and can serialize the whole object.
 */
using System;

namespace Models.Favourable
{
    /// <summary>
    /// Marks the class for runtime serialization, so the backing field of every property below is
    /// included.
    /// </summary>
    [Serializable]
    public class FavourableDetailDto
    {
        public string fid { get; set; }
        /// <summary>
        /// Stored as a string, not a DateTime, so nothing checks the format on assignment and
        /// readers must parse it themselves.
        /// </summary>
        public string validstart { get; set; }
        /// <summary>
        /// Decimal keeps exact base-10 amounts; an unset amount reads as 0.
        /// </summary>
        public decimal realamt { get; set; }
        public string usespid { get; set; }
        public int coupontype { get; set; }
        public int useflag { get; set; }
        public string custbillno { get; set; }
        public string disttime { get; set; }
        public string memo { get; set; }
        public string secret { get; set; }
        public string usesid { get; set; }
        public int spid { get; set; }
        public decimal minamt { get; set; }
        public int sid { get; set; }
        public decimal billamt { get; set; }
        public string validend { get; set; }
        public string scancode { get; set; }
        public int id { get; set; }
        /// <summary>
        /// This is the only DateTime property, and it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime createtime { get; set; }
        public string fno { get; set; }
        public string openid { get; set; }
        public string custbillid { get; set; }
        public string operid { get; set; }
        public string usetime { get; set; }
        public decimal faceamt { get; set; }
        public string opername { get; set; }
        public string custid { get; set; }
        public string name { get; set; }
        public string billno { get; set; }
        public string custname { get; set; }
        public string memberid { get; set; }//会员卡号
        public string productnames { get; set; }
    }
}
