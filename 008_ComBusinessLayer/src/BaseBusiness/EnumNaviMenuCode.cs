namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// The hundreds digit groups the menu: 1xx sale, 2xx product, 3xx member, 4xx bills, 5xx labels
    /// and scales, 6xx system, 7xx line edits, 8xx whole-bill actions. Keep new codes inside their
    /// group.
    /// </summary>
    public enum EnumNaviMenuCode
    {
        /// <summary>
        /// 空
        /// </summary>
        None = 0,
        /// <summary>
        /// 销售
        /// </summary>
        Sale = 101,
        /// <summary>
        /// 查小票
        /// </summary>
        BillQuery = 102,
        /// <summary>
        /// 交班
        /// </summary>
        HandOver = 103,
        /// <summary>
        /// 练习销售
        /// </summary>
        PracticeSale = 104,
        /// <summary>
        /// 开钱箱
        /// </summary>
        OpenDrawer = 105,
        /// <summary>
        /// 统计报表
        /// </summary>
        ReportCenter = 106,
        /// <summary>
        /// 快捷建调价单
        /// </summary>
        FastGenMP=107,
        /// <summary>
        /// 快捷单据之：快捷建采购入库单
        /// </summary>
        FastGenStockIn=108,
        /// <summary>
        /// 快捷单据之：快捷建库存变动单
        /// </summary>
        FastGenKCModify=109,
        /// <summary>
        /// 中途收款
        /// </summary>
        MidwayDrawMoney=110,
        /// <summary>
        /// 生成预约单
        /// </summary>
        GenBooking=111,
        /// <summary>
        /// 预约管理
        /// </summary>
        BookingManage=112,
        /// <summary>
        /// 自助收银
        /// </summary>
        SelfServiceCashier=113,
        /// <summary>
        /// 团购核销
        /// </summary>
        TuanGouVerify=114,
        /// <summary>
        /// 商品查询
        /// </summary>
        ProductQuery = 201,
        /// <summary>
        /// 商品编辑
        /// </summary>
        ProductManage = 202,
        /// <summary>
        /// 供应商管理
        /// </summary>
        SupplierManage = 203,
        /// <summary>
        /// 数据导入
        /// </summary>
        DataImport = 204,
        /// <summary>
        /// 会员查询
        /// </summary>
        MemberQuery = 301 ,
        /// <summary>
        /// 积分兑换
        /// </summary>
        MemberPointTo = 302 ,
        /// <summary>
        /// 充值
        /// </summary>
        MemberLeaveAdd = 303 ,
        /// <summary>
        /// 修改金额
        /// </summary>
        MemberLeaveDec = 304 ,
        /// <summary>
        /// 修改充值卡次
        /// </summary>
        MemberCardNumPay = 305 ,
        /// <summary>
        /// 会员票券
        /// </summary>
        MemberTicket = 306,
        /// <summary>
        /// 会员权益
        /// </summary>
        MemberQDDVip = 307,
        /// <summary>
        /// 采购入库
        /// </summary>
        BillStockIn = 401,
        /// <summary>
        /// 采购退货
        /// </summary>
        BillStockInReturn = 402 ,
        /// <summary>
        /// 批发销售
        /// </summary>
        BillPFSell = 403 ,
        /// <summary>
        /// 批发退货
        /// </summary>
        BillPFSellReturn = 404 ,
        /// <summary>
        /// 库存调整
        /// </summary>
        BillKCAdjust = 405 ,
        /// <summary>
        /// 申请单
        /// </summary>
        BillShopApply = 406 ,
        /// <summary>
        /// 门店调拨
        /// </summary>
        BillShopAllot = 407 ,
        /// <summary>
        /// 库存变动
        /// </summary>
        BillKCModify = 408 ,
        /// <summary>
        /// 库存预盘
        /// </summary>
        BillKCPreCheck = 409 ,
        /// <summary>
        /// 调价单
        /// </summary>
        BillMP = 410 ,
        /// <summary>
        /// 批发发货
        /// </summary>
        SortingPFSell = 411,
        /// <summary>
        /// 门店配货
        /// </summary>
        SortingShopApply = 412,
        /// <summary>
        /// 电子价签设置
        /// </summary>
        BarcodeElc = 501,
        /// <summary>
        /// 手打标签
        /// </summary>
        LabelPrint = 502,
        /// <summary>
        /// 秤签设置
        /// </summary>
        WeightLabelSet = 503,
        /// <summary>
        /// 称重打印
        /// </summary>
        WeightPrint = 504,
        /// <summary>
        /// 电子秤
        /// </summary>
        ScaleElcManage = 505,
        /// <summary>
        /// 系统设置
        /// </summary>
        Setting = 601,
        /// <summary>
        /// 个性化
        /// </summary>
        Individuation = 602,
        /// <summary>
        /// 服务器登录
        /// </summary>
        ServerLogin = 603,
        /// <summary>
        /// 版本更新
        /// </summary>
        VersionUpdate = 604,
        /// <summary>
        /// 个性化导航按钮
        /// </summary>
        IndividuationNaviMenu = 605,
        /// <summary>
        /// 「销售界面」删除
        /// </summary>
        Delete=701,
        /// <summary>
        /// 「销售界面」改数
        /// </summary>
        EditQty=702,
        /// <summary>
        /// 「销售界面」改价
        /// </summary>
        EditPrice=703,
        /// <summary>
        /// 「销售界面」赠送
        /// </summary>
        Present=704,
        /// <summary>
        /// 「销售界面」单行备注
        /// </summary>
        ProductRemark = 705,
        /// <summary>
        /// 「销售界面」选择批次号
        /// </summary>
        SelectBatchNo = 706,
        /// <summary>
        /// 快传
        /// </summary>
        SelectMemo=707,
        /// <summary>
        /// 销售界面更多编辑功能
        /// </summary>
        ShoppingEditFuncMore = 708,
        /// <summary>
        /// 打印标签
        /// </summary>
        PrintLabelByDetail = 709,
        /// <summary>
        /// 「销售」界面整单挂起
        /// </summary>
        RegisterBill = 801,
        /// <summary>
        /// 「销售」界面整单取消
        /// </summary>
        ResetBill=802,
        /// <summary>
        /// 「销售」界面整单退货
        /// </summary>
        ReturnBill=803,
        /// <summary>
        /// 「销售」界面单品退货
        /// </summary>
        ReturnProduct=804,
        /// <summary>
        /// 「销售」界面单品换货
        /// </summary>
        ChangeProduct=805,
        /// <summary>
        /// 预打印小票
        /// </summary>
        PrePrintReceipt=806,
        /// <summary>
        /// 整单折扣
        /// </summary>
        BillDiscount=807,
        /// <summary>
        /// 整单折扣金额
        /// </summary>
        BillDiscountAmt = 808,
        /// <summary>
        /// 销售界面更多功能
        /// </summary>
        ShoppingBillFuncMore = 809,
        /// <summary>
        /// 销售界面下一页选择
        /// </summary>
        ShoppingDownPage = 810,
        /// <summary>
        /// 销售界面上一页选择
        /// </summary>
        ShoppingUpPage = 811,
        /// <summary>
        /// 输入桌号
        /// </summary>
        InputTableNo = 812,
        /// <summary>
        /// 批发订单退货
        /// </summary>
        PFSellOrderReturn = 813,
    }
}
