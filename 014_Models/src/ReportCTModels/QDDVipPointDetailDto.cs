/*
 * Carries one member points change record as plain auto-properties. None of them raises a change
 * notification despite the NotificationObject base, so bound views do not see later assignments.
 */
using System;

namespace Models.ReportCTModels
{
    [Serializable]
    public class QDDVipPointDetailDto : NotificationObject
    {
        public String storename{get;set;}
        public String opername { get; set; }
        public String billno { get; set; }
        public String opertype { get; set; }
        public String mobile { get; set; }
    /// <summary>
    /// 正数是赠送积分-->负数是使用积分
    /// </summary>
        public decimal addpoint { get; set; }
        public decimal endpoint { get; set; }
        public DateTime createtime { get; set; }
        public String memo { get; set; }
    }
}
