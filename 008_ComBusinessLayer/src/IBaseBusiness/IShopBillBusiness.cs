using System;
using System.Collections.Generic;
using Models.DBModels;
using Models.PrintModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Contract for store-side bills: purchase requests, transfers, stock pre-checks and
    /// adjustments, stock-in, production conversion, wholesale sales and returns, and the print
    /// data for each. Most calls return a BusunessResult, and callers read success or failure from
    /// it instead of catching exceptions.
    /// </summary>
    public interface IShopBillBusiness
    {
        /// <summary>
        /// 分店进货申请单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        BusunessResult GetApplyList(DateTime startDate, DateTime endDate, int sendsid);

        /// <summary>
        /// 保存分店进货申请单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult SaveApply(t_shop_apply_master_Model master, List<t_shop_apply_detail_Model> detailList);

        /// <summary>
        /// 审核分店进货申请单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        BusunessResult AuditApply(int id);

        /// <summary>
        /// 收发单  查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sendsid"></param>
        /// <param name="receiveFlag"></param>
        /// <returns></returns>
        BusunessResult GetAllotList(DateTime startDate, DateTime endDate, int sendsid, bool receiveFlag);

        /// <summary>
        /// 分店进货申请-确认签收配货单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult ReceiveAllot(t_shop_allot_master_Model master, List<t_shop_allot_detail_Model> detailList);

        /// <summary>
        /// 分店进货申请-按最大最小库存生成申请商品
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="typeid">类型ID ,隔开</param>
        /// <param name="supid">统配供应商ID ,隔开</param>
        /// <returns></returns>
        BusunessResult GenApplyByMaxMinStock(string sid, string typeid, string supid, string datatype);

        /// <summary>
        /// 分店进货申请-按按补货周期-当前门店销售数量排序
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="stockInDays"></param>
        /// <param name="calcType"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        BusunessResult GetSaleRepleProduct(string sid, DateTime beginTime, DateTime endTime, string stockInDays, string calcType, int top);

        /// <summary>
        /// 库存预审单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetKCPreCheckList(DateTime startDate, DateTime endDate, string createid, int status);

        /// <summary>
        /// 保存库存预审单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        BusunessResult SaveKCPreCheck(t_kc_precheck_master_Model master, List<t_kc_precheck_detail_Model> detailList,
            List<serialNoModel> serialNoModels);

        /// <summary>
        /// 审核库存预审单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditKCPreCheck(string billid);

        /// <summary>
        /// 删除库存预审单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteKCPreCheck(string billid);

        /// <summary>
        /// 库存调整单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetKCModifyList(DateTime startDate, DateTime endDate, string createid, int status);

        /// <summary>
        /// 保存库存调整单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <param name="goon">是否继续：0、默认判断并返回；1、继续生成其它单；-1、不再继续</param>
        /// <returns></returns>
        BusunessResult SaveKCModify(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList,
            List<serialNoModel> serialNoModels, int goon = 0);

        /// <summary>
        /// 审核库存调整单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditKCModify(string billid, int goon = 0);

        /// <summary>
        /// 删除库存调整单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteKCModify(string billid);

        /// <summary>
        /// 库存盘点计划-查询
        /// </summary>
        /// <returns></returns>
        BusunessResult GetKCCheckPlanList();

        /// <summary>
        /// 门店进货单-删除
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteApply(string billid);


        /// <summary>
        /// 标签打印-查询入库单信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult LabelGetStockInBillList(DateTime startDate, DateTime endDate, string billno);


        /// <summary>
        /// 采方入库单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult GetStockInList(DateTime startDate, DateTime endDate, string createid, int status, string billno, int bsid,string supid="");

        /// <summary>
        /// 采方入库单-查询(带类型)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult GetStockInList(DateTime startDate, DateTime endDate, string createid, int status, string billno,int bsid,string billtype,string supid="");

        /// <summary>
        /// 保存采方入库单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        BusunessResult SaveStockIn(t_cg_stockin_master_Model master, List<t_cg_stockin_detail_Model> detailList,
            List<serialNoModel> serialNoModels);

        /// <summary>
        /// 保存采购入库单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        BusunessResult SaveProcurement(t_cg_stockin_master_Model master, List<t_cg_stockin_detail_Model> detailList,
            List<serialNoModel> serialNoModels);

        /// <summary>
        /// 审核采方入库单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditStockIn(string billid);

        /// <summary>
        /// 删除采方入库单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteStockIn(string billid);

        /// <summary>
        /// 门店库存调整-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetKCAdjustList(DateTime startDate, DateTime endDate, string createid, int status);

        /// <summary>
        /// 保存门店库存调整单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <param name="goon">是否继续：0、默认判断并返回；1、继续生成其它单；-1、不再继续</param>
        /// <returns></returns>
        BusunessResult SaveKCAdjust(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList,
           List<serialNoModel> serialNoModels, int goon = 0);

        /// <summary>
        /// 审核门店库存调整单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditKCAdjust(string billid, int goon = 0);

        /// <summary>
        /// 删除门店库存调整单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteKCAdjust(string billid);

        /// <summary>
        /// 保存门店配货调拨单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <param name="goon">是否继续：0、默认判断并返回；1、继续生成其它单；-1、不再继续</param>
        /// <returns></returns>
        BusunessResult SaveShopAllot(t_shop_allot_master_Model master, List<t_shop_allot_detail_Model> detailList,
            List<serialNoModel> serialNoModels, int goon = 0);

        /// <summary>
        /// 审核门店配货调拨单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditShopAllot(string billid, int goon = 0);

        /// <summary>
        /// 删除门店配货调拨单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteShopAllot(string billid);


        /// <summary>
        ///  获取门店配货调拨单-查询
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="insid"></param>
        /// <param name="outsid"></param>
        /// <param name="status"></param>
        /// <param name="signstatus"></param>
        /// <returns></returns>
        BusunessResult GetAllotList(string billno, DateTime startDate, DateTime endDate, int insid, int outsid, int status, int signstatus);

        /// <summary>
        /// 获取门店配货调拨单-查询(根据配货单)
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="applysid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetAllotDetailByApply(string billno, DateTime startDate, DateTime endDate, int applysid, int status);

        /// <summary>
        /// 门店生产转换单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetMPList(DateTime startDate, DateTime endDate, string createid, int status);

        /// <summary>
        /// 门店生产转换单-查询(多一个业务发生地点参数)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetMPList(DateTime startDate, DateTime endDate, string createid, int status, int bsid);
        /// <summary>
        /// 保存门店生产转换单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult SaveMP(t_mp_master_Model master, List<t_mp_detail_Model> detailList);

        /// <summary>
        /// 审核门店生产转换单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditMP(string billid);

        /// <summary>
        /// 删除门店生产转换单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteMP(string billid);

        /// <summary>
        /// 销售单查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetPFSellList(DateTime startDate, DateTime endDate, string createid, int status, string senderid, string bsid = "",string custid="");

        /// <summary>
        /// 销售单查询(依据编号)
        /// </summary>
        /// <param name="sbillid">编号</param>
        /// <returns></returns>
        BusunessResult GetPFSellListByBillID(string sbillid);

        /// <summary>
        /// 保存采方销售单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        BusunessResult SavePFSell(t_pf_sell_master_Model master, List<t_pf_sell_detail_Model> detailList,
            List<serialNoModel> serialNoModels, int goon = 0);

        /// <summary>
        /// 审核采方销售单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditPFSell(string billid, int goon = 0);

        /// <summary>
        /// 删除采方销售单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeletePFSell(string billid);

        /// <summary>
        /// 商超订单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="custid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        BusunessResult GetPFOrderList(DateTime startDate, DateTime endDate, string custid, string code);

        //打印业务单据
        /// <summary>
        /// 打印业务单据-门店进货申请单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillShopApplyPrnInfo(t_shop_apply_master_Model info, List<t_shop_apply_detail_Model> list);

        /// <summary>
        /// 打印业务单据-配货调拨单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillShopAllotPrnInfo(t_shop_allot_master_Model info, List<t_shop_allot_detail_Model> list);

        /// <summary>
        /// 打印业务单据-库存预审单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillKCPreCheckPrnInfo(t_kc_precheck_master_Model info, List<t_kc_precheck_detail_Model> list);

        /// <summary>
        /// 打印业务单据-库存调整单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillKCModifyPrnInfo(t_kc_modify_master_Model info, List<t_kc_modify_detail_Model> list);

        /// <summary>
        /// 打印业务单据-门店调整-采方入库单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillStockInPrnInfo(t_cg_stockin_master_Model info, List<t_cg_stockin_detail_Model> list);

        /// <summary>
        /// 打印业务单据-采購入库单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetProcurementPrnInfo(t_cg_stockin_master_Model info, List<t_cg_stockin_detail_Model> list);

        /// <summary>
        /// 打印业务单据-门店混合拆装单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillMPPrnInfo(t_mp_master_Model info, List<t_mp_detail_Model> list);

        /// <summary>
        /// 打印业务单据-采方销售单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillPFSellPrnInfo(t_pf_sell_master_Model info, List<t_pf_sell_detail_Model> list, bool isReprint=false);

        /// <summary>
        /// 获取调整单类型列表
        /// </summary>
        /// <returns></returns>
        List<ComboxItemModel> GetKCModifyBillType();

        /// <summary>
        /// 获取调整单(出库方)类型列表
        /// </summary>
        /// <returns></returns>
        List<ComboxItemModel> GetKCModifyBillOutType();

        /// <summary>
        /// Looks up prices for a batch of products for a request made by applysid and fulfilled by
        /// sendsid. The single-product overload below takes the same two store IDs.
        /// </summary>
        BusunessResult GetApplyPrice(int applysid, int sendsid, List<t_bi_product_Model> prodList); //依据配货单

        /// <summary>
        /// 获取商超最大最小库存门点
        /// </summary>
        /// <returns></returns>
        List<t_bi_otherdata_Model> GetSenderList();

        /// <summary>
        /// 查询零售结算单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult FindPFSaleSettlement(string billid, bool loading = true);

        /// <summary>
        /// 设置结算信息并保存
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        BusunessResult SetSettlement(System.Collections.Generic.Dictionary<string, string> para);

        /// <summary>
        /// 采方退货单-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult GetPFSellReturnList(DateTime startDate, DateTime endDate, string createid, int status, string senderid, string custid);

        /// <summary>
        /// 保存采方退货单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        BusunessResult SavePFSellReturn(t_pf_sell_master_Model master, List<t_pf_sell_detail_Model> detailList,
            List<serialNoModel> serialNoModels);

        /// <summary>
        /// 审核采方退货单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult AuditPFSellReturn(string billid);

        /// <summary>
        /// 删除采方退货单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeletePFSellReturn(string billid);

        /// <summary>
        /// 打印业务单据-采方退货单
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<PrnTicketInfo> GetBillPFReturnPrnInfo(t_pf_sell_master_Model info, List<t_pf_sell_detail_Model> list, bool isReprint = false);

        /// <summary>
        /// 采购退货-单据查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="custid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        BusunessResult GetSelectPFSellList(DateTime startDate, DateTime endDate, string custid, string code);

        /// <summary>
        /// 查询零售退货结算单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult FindPFReturnSettlement(string billid);
        /// <summary>
        /// 查询采方入库结算单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult FindStockInSettlement(string billid);
        /// <summary>
        /// 查询采购入库结算单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult FindProcurementSettlement(string billid);
        /// <summary>
        /// 采方入库结算单设置结算信息并保存
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        BusunessResult StockInSetSettlement(System.Collections.Generic.Dictionary<string, string> para);
        /// <summary>
        /// 采购--获取采方售价
        /// </summary>
        /// <param name="custid"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        decimal GetPFPrice(string custid, t_bi_product_Model model);

        /// <summary>
        /// 采购-采购入库-查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="supid"></param>
        /// <param name="dhflag"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult GetpRrocurementStockInList(DateTime startDate, DateTime endDate, string supid, int dhflag, string billno);

        /// <summary>
        /// 获取促销价
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="singflag">是否显示所有门店的促销</param>
        /// <param name="billtype">标签打印模式</param>
        /// <param name="timeflag">促销时间:1:促销执行时间 2：促销单创建时间 3：标签打印时间</param>
        BusunessResult GetPromotionalPrice(DateTime startTime, DateTime endTime, int singflag, string billtype, string timeflag = "1", int bsid = 0);

        /// <summary>
        /// 获取特价促销
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="singflag">是否显示所有门店的促销</param>
        /// <param name="billtype">标签打印模式</param>
        /// <param name="timeflag">促销时间:1:促销执行时间 2：促销单创建时间 3：标签打印时间</param>
        BusunessResult GetSpecialOfferPrice(DateTime? startTime, DateTime? endTime, int singflag, string billtype, string productcode, string timeflag = "1", int bsid = 0);

        /// <summary>
        /// 检测已过期的单据促销标签
        /// </summary>
        /// <param name="singflag">是否显示所有门店的促销</param>
        /// <param name="billtype">标签打印模式</param>
        /// <returns></returns>
        BusunessResult GetPromotionExpiredProduct(DateTime startTime, DateTime endTime, int singflag, int billtype);

        /// <summary>
        /// Checks that the stock at bsid can cover the quantities on a bill's product lines. The
        /// result comes back in BusunessResult and does not change the bill.
        /// </summary>
        BusunessResult CheckBillProductStock(string bsid, List<Models.DtoModels.Product.BillProductStockCheckModel> billProductStockCheckModels);


        /// <summary>
        /// Queries stock-in orders by date range, supplier, dhflag and bill number. The platform
        /// variant below takes the same filters but adds store and paging.
        /// </summary>
        BusunessResult GetStockInOrderList(DateTime startDate, DateTime endDate, string supid, int dhflag, string billno);

        /// <summary>
        /// Paged form of the stock-in order query. page and pagesize pick the slice, and bsid
        /// limits the query to one location.
        /// </summary>
        BusunessResult GetStockInOrderPlatformList(int bsid, int page, int pagesize, DateTime startDate, DateTime endDate, string supid, int dhflag, string billno);


        /// <summary>
        /// Gets stock-in prices for a list of products from supplier supid at location bsid.
        /// billtype selects the pricing rule, so the same products can price differently per bill
        /// type.
        /// </summary>
        BusunessResult GetStockInPrice(string supid, int bsid, List<t_bi_product_Model> prodList, int billtype);

        /// <summary>
        /// Lists transfer differences. statusFlag, billno, refbillno, insid and outsid narrow the
        /// results within the date range.
        /// </summary>
        BusunessResult GetAllotDiffList(DateTime startDate, DateTime endDate, int statusFlag,string billno,string refbillno,int insid,int outsid);
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        BusunessResult ShopAllotDiffSetStatus(string billid,int status);


         /// <summary>
         /// Gets the reference price for a customer. GetPFRate compares a price against it.
         /// </summary>
         decimal GetPFRefPrice(string custid, t_bi_product_Model model);

             /// <summary>
             /// Returns the rate as a string built from price and refprice. Callers pass a refprice
             /// obtained for the same customer.
             /// </summary>
             string GetPFRate(string custid, decimal price, decimal refprice);
        /// <summary>
        /// The list overload returns prices inside a BusunessResult. The single-product overload
        /// returns a bare decimal, so failures are not reported the same way.
        /// </summary>
        BusunessResult GetPFPriceNew(string custid,List<t_bi_product_Model> list);
        decimal GetPFPriceNew(string custid, t_bi_product_Model model);
        /// <summary>
        /// Single-product form of the request price lookup, with the same meaning for applysid and
        /// sendsid as the list form.
        /// </summary>
        decimal GetApplyPrice(int applysid, int sendsid, t_bi_product_Model model);
        /// <summary>
        /// Same inputs as GetPFRate, used for stock-in pricing instead of sales pricing.
        /// </summary>
        string GetStockInRate(string custid, decimal price, decimal refprice);
        /// <summary>
        /// 库存盘点计划-查询新
        /// </summary>
        /// <returns></returns>
        Models.DBModels.BusunessResult GetKCCheckPlanListNew();


        /// <summary>
        /// 商超订单-作废
        /// </summary>
        /// <returns></returns>
        BusunessResult StopPFOrder(t_pf_order_master_Model master);

        /// <summary>
        /// Items for the execution-type dropdown on production conversion bills.
        /// </summary>
        List<ComboxItemModel> GetMPExecuteType();
        /// <summary>
        /// Customer-specific price record for one product under one customer.
        /// </summary>
        t_customer_price_Model GetCustomerPriceModel(string custid, string productid);

        /// <summary>
        /// Sales bills that can be used as the source for a return. retstatus filters them by
        /// return state.
        /// </summary>
        BusunessResult GetPFSellListByReturn(DateTime startDate, DateTime endDate, string custid, string code,int retstatus);

        /// <summary>
        /// 采购退货(获取供应商设置的促销价格)
        /// </summary>
        /// <param name="custid"></param>
        /// <returns></returns>
        BusunessResult GetCustInfo(string custid);

        /// <summary>
        /// 获取多个商品的特价促销
        /// </summary>
        /// <param name="productids"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="singflag"></param>
        /// <param name="billtype"></param>
        /// <param name="timeflag"></param>
        /// <param name="bsid"></param>
        /// <returns></returns>
        BusunessResult GetSpecialOfferPriceByProductIdList(List<string> productids, DateTime? startTime, DateTime? endTime, int singflag, string billtype, string timeflag = "1", int bsid = 0);
        /// <summary>
        /// 上传待转对接单据图片
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        BusunessResult StockInUpLoadImage(string filename, string loadingText);
    }
}
