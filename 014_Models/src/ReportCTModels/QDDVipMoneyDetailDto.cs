/*
 * Carries one member balance change record as plain auto-properties. Despite the
 * NotificationObject base, none of them raises a change notification, so bound views see only
 * values set before binding.
 */
using System;

namespace Models.ReportCTModels
{
    [Serializable]
    public class QDDVipMoneyDetailDto : NotificationObject
    {
        public String storename{get;set;}
        public String salename { get; set; }
        public String billno { get; set; }
        public String opertype { get; set; }
        public String mobile { get; set; }
        public decimal addmoney { get; set; }
        public decimal endmoney { get; set; }
        public String status { get; set; }
        public DateTime createtime { get; set; }
        public String memo { get; set; }
    }
}
