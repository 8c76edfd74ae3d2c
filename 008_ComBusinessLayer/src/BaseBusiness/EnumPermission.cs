namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Codes are compared numerically and may be stored. 29, 127 and 150 are unused. Never reuse or
    /// renumber a value.
    /// </summary>
    public enum EnumPermission
    {
        /// <summary>
        /// 改价
        /// </summary>
        PriceChange = 1,
        /// <summary>
        /// 打折
        /// </summary>
        BillDiscount = 2,
        /// <summary>
        /// 加数量
        /// </summary>
        AddNums = 3,
        /// <summary>
        /// 减库存 
        /// </summary>
        DecNums = 4,
        /// <summary>
        /// 抹零
        /// </summary>
        HandleAmount = 5,
        /// <summary>
        /// 赠品 
        /// </summary>
        Present = 6,


        /// <summary>
        /// 整单退货
        /// </summary>
        BillReturn = 7,
        /// <summary>
        /// 单品退货 
        /// </summary>
        ProductReturn = 8,


        /// <summary>
        /// 开钱箱 
        /// </summary>
        OpenDrawer = 9,
        /// <summary>
        /// 练习销售
        /// </summary>
        PracticeSale = 10,
        /// <summary>
        /// 日结交班 
        /// </summary>
        HandOver = 11,


        /// <summary>
        /// 商品查询
        /// </summary>
        ProductSearch = 12,
        /// <summary>
        /// 商品查询-查分店库存
        /// </summary>
        SearchBranchStock = 13,
        /// <summary>
        /// 销售记录
        /// </summary>
        SaleSearch = 14,
        /// <summary>
        /// 补打小票 
        /// </summary>


        ReprintReceipt = 15,
        /// <summary>
        /// 中途收款
        /// </summary>
        MidGetMoney = 16,
        /// <summary>
        /// 系统设置
        /// </summary>
        Setting = 17,
        /// <summary>
        /// 货品删除
        /// </summary>
        DeleteScanProduct = 18,


        /// <summary>
        /// 会员充值
        /// </summary>
        MemberAddMoney = 19,
        /// <summary>
        /// 退卡余额
        /// </summary>
        MemberRefund = 20,
        /// <summary>
        /// 加减积分
        /// </summary>
        MemberPointAdd = 21,
        /// <summary>
        /// 减积分
        /// </summary>
        MemberPointDec = 22,
        /// <summary>
        /// 发卡
        /// </summary>
        MemberIssue = 23,
        /// <summary>
        /// 换卡
        /// </summary>
        MemberReturnCard = 24,
        /// <summary>
        /// 会员修改
        /// </summary>
        MemberEdit = 25,
        /// <summary>
        /// 基础资料修改
        /// </summary>
        BaseInfoEdit = 26,


        /// <summary>
        /// 报表中心
        /// </summary>
        ReportCenter = 27,
        /// <summary>
        /// 业务单据
        /// </summary>
        BussinessBill = 28,
        /// <summary>
        /// 标签打印
        /// </summary>
        LabelPrint = 30,


        //更新会员价
        PriceChgUpdatePrice = 31,
        /// <summary>
        /// 解锁
        /// </summary>
        VipInitPsw = 32,
        /// <summary>
        /// 充值卡操作
        /// </summary>
        VipCardOper = 33,


        /// <summary>
        /// 预打印小票
        /// </summary>
        PrePrintReceipt = 34,
        /// <summary>
        /// 申请单删除
        /// </summary>
        DeleteApply = 35,
        /// <summary>
        /// 预盘单删除
        /// </summary>
        DeleteKCPreCheck = 36,
        /// <summary>
        /// 变动单删除
        /// </summary>
        DeleteKCModify = 37,


        /// <summary>
        /// 会员退票
        /// </summary>
        MemberLoss = 38,
        /// <summary>
        /// 会员启用
        /// </summary>
        MemberEnabled = 39,
        /// <summary>
        /// 会员作废
        /// </summary>
        MemberVoid = 40,
        /// <summary>
        /// 会员批量充值
        /// </summary>
        MemberBatchRecharge = 41,
        /// <summary>
        /// 会员补偿
        /// </summary>
        MemberSupple = 42,


        /// <summary>
        /// 快捷建采购入库单
        /// </summary>
        GenStockIn = 43,
        /// <summary>
        /// 快捷建调整单
        /// </summary>
        GenKCModify = 44,
        /// <summary>
        /// 调拨单删除
        /// </summary>
        DeleteShopAllot = 45,
        /// <summary>
        /// 采购入库单删除
        /// </summary>
        DeleteStockIn = 46,
        /// <summary>
        /// 调整单删除
        /// </summary>
        DeleteKCAdjust = 47,
        /// <summary>
        /// 调价单删除
        /// </summary>
        DeleteBillMP = 48,
        /// <summary>
        /// 批发单删除
        /// </summary>
        DeletePFSell = 49,
        /// <summary>
        /// 快捷建批发单
        /// </summary>
        GenPFSell = 50,
        /// <summary>
        /// 快捷建申请单
        /// </summary>
        GenShopApply = 51,


        // 会员密码修改
        MemberChangePwd = 52,
        // 新建申请单
        NewShopApply = 53,
        // 修改申请单
        EditShopApply = 54,
        // 新建盘点单
        NewKCPreCheck = 55,
        // 修改盘点单
        EditKCPreCheck = 56,
        // 新建变动单
        NewKCModify = 57,
        // 修改变动单
        EditKCModify = 58,
        // 新建调拨单
        NewShopAllot = 59,
        // 修改调拨单
        EditShopAllot = 60,
        // 新建入库单
        NewStockIn = 61,
        // 修改入库单
        EditStockIn = 62,
        // 新建调整单
        NewKCAdjust = 63,
        // 修改调整单
        EditKCAdjust = 64,
        // 新建调价单
        NewBillMP = 65,
        // 修改调价单
        EditBillMP = 66,
        // 新建批发单
        NewPFSell = 67,
        // 修改批发单
        EditPFSell = 68,
        // 增加会员卡号
        MemberAddCardNum = 69,
        // 退卡会员卡号
        MemberRefundCardNum = 70,
        // 会员人脸注册
        MemberFaceRegister = 71,
        // 会员人脸删除
        MemberFaceDelete = 72,
        // 延长会员卡号时效
        MemberCardNumDelay = 73,


        // 挂单删除
        DeleteRegisterBill = 74,


        //申请单「签收」
        SignShopApply =75,
        //采购入库「签收」
        SignStockIn =76,
        // 批发销售「签收」
        SignPFSell =77,
        // 变动单「签收」
        SignKCModify =78,
        // 调拨单「签收」
        SignShopAllot =79,
        // 预盘单「签收」
        SignKCPreCheck =80,
        // 库存调整单「签收」
        SignKCAdjust =81,
        // 门店调价「签收」
        SignBillMP =82,
        /// <summary>
        /// 申请单「修改价格」
        /// </summary>
        ChangePriceApply = 83 ,
        /// <summary>
        /// 采购入库单「修改价格」
        /// </summary>
        ChangePriceStockIn = 84 ,
        /// <summary>
        /// 批发销售单「修改价格」
        /// </summary>
        ChangePricePFSell = 85 ,
        /// <summary>
        /// 调拨单「修改价格」
        /// </summary>
        ChangePriceShopAllot = 86 ,
        /// <summary>
        /// 称重打印 
        /// </summary>
        ElecWeightPrn = 87 ,
        /// <summary>
        /// 文档导入
        /// </summary>
        DataImport = 88,
        /// <summary>
        /// 商品资料
        /// </summary>
        ProductInfo = 89,


        /// <summary>
        /// 「销售界面」整单挂起
        /// </summary>
        RegisterBill = 90,
        /// <summary>
        /// 「销售界面」整单取消
        /// </summary>
        ResetSaleInfo = 91,

        // 「单据处理」申请单「查看」
        LookShopApply = 92,
        // 「单据处理」采购入库「查看」
        LookStockIn = 93,
        // 「单据处理」批发单「查看」
        LookPFSell = 94,
        // 「单据处理」库存变动单「查看」
        LookKCModify = 95,
        // 「单据处理」门店调拨单「查看」
        LookShopAllot = 96,
        // 「单据处理」库存预盘单「查看」
        LookKCPreCheck = 97,
        // 「单据处理」库存调整单「查看」
        LookKCAdjust = 98,
        // 「单据处理」门店调价单「查看」
        LookBillMP = 99,

        // POS+结账
        PosSettle = 100,
        /// <summary>
        /// 「单据处理」批发退货「查看」
        /// </summary>
        LookPFSellReturn =101,
        /// <summary>
        ///「批发退货单」新增
        /// </summary>
        NewPFSellReturn =102,
        // 「批发退货单」修改 
        EditPFSellReturn =103,
        ///  「批发退货单」删除
        DeletePFSellReturn =104,
        /// <summary>
        /// 批发退货「签收」
        /// </summary>
        SignPFSellReturn =105,
        /// <summary>
        /// 秤货增减条目授权
        /// </summary>
        WeightItemEditNums =106,

        #region 采购进货功能授权
        /// <summary>
        /// 供应商管理
        /// </summary>
        SupplierManage = 107,
        /// <summary>
        /// 供应商分类管理
        /// </summary>
        SupplierTypeManage = 108,
        /// <summary>
        /// 订单管理
        /// </summary>
        ProcurementReturnManage = 109,
        /// <summary>
        /// 新建采购订单
        /// </summary>
        AddProcurement = 110,
        /// <summary>
        /// 修改采购订单
        /// </summary>
        EditProcurement = 111,
        /// <summary>
        /// 删除采购订单
        /// </summary>
        DeleteProcurement = 112,
        /// <summary>
        /// 签收采购订单
        /// </summary>
        SignProcurement = 113,
        #endregion

        /// <summary>
        /// 会员登录
        /// </summary>
        MemberSignIn = 114,
        /// <summary>
        /// 积分兑换余额
        /// </summary>
        MemberPointToMoney = 115,
        /// <summary>
        /// 积分兑换何第
        /// </summary>
        MemberPointExchange = 116,
        /// <summary>
        /// 充值卡消费
        /// </summary>
        CardConsumption = 117,
        /// <summary>
        /// 充值卡退卡
        /// </summary>
        CardReturn = 118,
        /// <summary>
        /// 信用还款
        /// </summary>
        MemberCreditRepayment = 119,

        /// <summary>
        /// 显示销售总金额
        /// </summary>
        ShowSaleTotalAmt = 120,
        /// <summary>
        /// 会员绑定
        /// </summary>
        MemberBind = 121,
        /// <summary>
        /// 会员续期
        /// </summary>
        MemberRenewals = 122,
        /// <summary>
        /// 商品兑换
        /// </summary>
        ProductExchange = 123,//权限菜单
        /// <summary>
        /// 会员解绑
        /// </summary>
        MemberUnBind = 124,

        /// <summary>
        /// 查看会员价
        /// </summary>
        LookMPrice = 125,
        /// <summary>
        /// 修改增加会员卡号
        /// </summary>
        EditAddCardNum = 126,
        //授权代码，可查看回货结果
        LookShopAllotDiff = 128,
        //授权代码,可同意回货结果
        AgreeShopAllotDiff = 129,
        //授权代码,可拒绝回货结果
        RejectShopAllotDiff = 130,
        /// <summary>
        /// 「销售界面」整单折扣金额
        /// </summary>
        BillDiscountAmt = 131,
        /// <summary>
        /// 修改充值会员实收金额
        /// </summary>
        EditMemberIssuePayAmt = 132,
        /// <summary>
        /// 会员优惠券
        /// </summary>
        QueryMemberFavourable = 133,
        /// <summary>
        /// 会员账户充值
        /// </summary>
        MemberLeaveAdd = 134,
        /// <summary>
        /// 修改金额
        /// </summary>
        MemberLeaveDec = 135,
        /// <summary>
        /// 仅操作员可退小票
        /// </summary>
        OnlyReturnBillBySelf = 136,
        /// <summary>
        /// 盘点赢
        /// </summary>
        StockCheckQuery = 137,
        /// <summary>
        /// 会员卡次查询
        /// </summary>
        MemberCardNumQuery = 138,

        /// <summary>
        /// 销售渠道明细
        /// </summary>
        RepSaleQuery = 139,
        /// <summary>
        /// 销售渠道统计
        /// </summary>
        RepSaleTotalQuery = 140,
        /// <summary>
        /// 会员交易报表
        /// </summary>
        MemberCardTradQuery = 141,

        /// <summary>
        /// 交班统计
        /// </summary>
        HandOverHistory = 142,

        /// <summary>
        /// 标签设计
        /// </summary>
        LabelDesign = 143,
        /// <summary>
        /// 生成预约单
        /// </summary>
        GenBooking = 144,
        /// <summary>
        /// 输入减储值
        /// </summary>
        MemberDecAmt = 145,
        /// <summary>
        /// 预约管理
        /// </summary>
        BookingManage = 146,
        /// <summary>
        /// 批量加减积分
        /// </summary>
        MemberBatchPoint = 147,
        /// <summary>
        /// 生成调价单
        /// </summary>
        GenMP = 148,


        /// <summary>
        /// 取消促销
        /// </summary>
        CancelPromotion=149,
        /// <summary>
        /// 报表查看
        /// </summary>
        ReportByLoginUserOnly=151,
        /// <summary>
        /// 单据查看
        /// </summary>
        BillQueryByLoginUserOnly=152,
        /// <summary>
        /// 电子价签设置
        /// </summary>
        BarCodeElec=153,
        /// <summary>
        /// 电子价签-添加
        /// </summary>
        BarCodeElecAdd=154,
        /// <summary>
        /// 电子价签-保存
        /// </summary>
        BarCodeElecSave=155,
        /// <summary>
        /// 电子价签-删除
        /// </summary>
        BarCodeElecDelete=156,
        /// <summary>
        /// 发送使用优惠券
        /// </summary>
        SendFavList = 157,
        /// <summary>
        /// IC卡-删除会员
        /// </summary>
        ICCardDeleteCard =158,
        /// <summary>
        /// IC卡换卡
        /// </summary>
        ICCardChangeCard =159,
        /// <summary>
        /// IC卡-写卡
        /// </summary>
        ICCardWriteCard =160,

    }
}
