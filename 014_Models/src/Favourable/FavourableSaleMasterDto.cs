using System;
using System.Collections.Generic;

namespace Models.Favourable
{
    /// <summary>
    /// 优惠方式销售单头表数据库映射类
    /// </summary>
    [Serializable]
    public class FavourableSaleMasterDto
    {
        /// <summary>
        /// 专柜ID 
        /// </summary>
        public int bsid { get; set; }
        /// <summary>
        /// 送货地址 
        /// </summary>
        public string custadr { get; set; }
        /// <summary>
        /// 专柜名称 
        /// </summary>
        public string storename { get; set; }
        /// <summary>
        /// 备注 
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 开单站点ID
        /// </summary>
        public int spid { get; set; }
        /// <summary>
        /// 结算金额(不四舍五入保留两位小数) 
        /// </summary>
        public decimal payamt { get; set; }
        /// <summary>
        /// 客户ID 
        /// </summary>
        public int sid { get; set; }
        /// <summary>
        /// 联系电话 
        /// </summary>
        public string custtel { get; set; }
        /// <summary>
        /// 签收人姓名 
        /// </summary>
        public string signname { get; set; }
        /// <summary>
        /// 业务类型,0:销售单，1: 费用单
        /// </summary>
        public int billtype { get; set; }
        /// <summary>
        /// 合计金额 
        /// </summary>
        public decimal billamt { get; set; }
        /// <summary>
        /// 开单人ID 
        /// </summary>
        public string createid { get; set; }
        /// <summary>
        /// 销售单ID 
        /// </summary>
        public string billid { get; set; }
        /// <summary>
        /// 签收时间 
        /// </summary>
        public string signtime { get; set; }
        /// <summary>
        /// 原销售单号 
        /// </summary>
        public string refbillno { get; set; }
        /// <summary>
        /// Mapping class for the header of a sale order under a discount scheme. The numeric id is
        /// separate from the string billid, and the two are not interchangeable.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 卷金抵扣金额
        /// </summary>
        public decimal freeamt { get; set; }
        /// <summary>
        /// Dates on this header, such as createtime, billdate and signtime, are kept as strings, so
        /// no date parsing or format check happens here.
        /// </summary>
        public int PAGE_ROW_NUMBER { get; set; }
        public string createtime { get; set; }
        public string salename { get; set; }
        /// <summary>
        /// 业务仓管签单 
        /// 业务仓管签单的账单可作为开单入口：回库销售退货单开单、拆零销售退货单开单 
        /// 未勾选则表示为司机签单，也可以作为开单入口：销售退货单开单 
        /// </summary>
        public int retstatus { get; set; }
        /// <summary>
        /// 销售员ID 
        /// </summary>
        public string saleid { get; set; }
        public string statusname { get; set; }
        public string paystatusname { get; set; }
        public string signid { get; set; }
        public string createname { get; set; }
        /// <summary>
        /// The string id of the referenced order, alongside refbillno, which holds its order
        /// number.
        /// </summary>
        public string refbillid { get; set; }
        /// <summary>
        /// 距当前日期的天数 
        /// </summary>
        public int autoday { get; set; }
        /// <summary>
        /// 客户ID 
        /// </summary>
        public string custid { get; set; }
        /// <summary>
        /// 支付状态 
        /// </summary>
        public int paystatus { get; set; }
        /// <summary>
        /// 开单日期 
        /// </summary>
        public string billdate { get; set; }
        /// <summary>
        /// Detail lines of the order. The list is not created here, so it stays null until it is
        /// assigned.
        /// </summary>
        public List<FavourableDetailDto> detailList { get; set; }
        /// <summary>
        /// 预付款抵扣金额 
        /// </summary>
        public decimal prepayamt { get; set; }
        /// <summary>
        /// 仓管签收:1，业务签收:0 
        /// </summary>
        public string retstatusname { get; set; }
        /// <summary>
        /// The customer's contact person name, carried with custtel and custadr for delivery.
        /// </summary>
        public string custlinkman { get; set; }
        /// <summary>
        /// 件数
        /// </summary>
        public string billqty { get; set; }
        /// <summary>
        /// 销售单号 
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string custname { get; set; }
        /// <summary>
        /// 结算状态，0未结算，1已结算 
        /// </summary>
        public int status { get; set; }
    }
}
