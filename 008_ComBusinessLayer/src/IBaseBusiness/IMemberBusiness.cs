/*
 * Declares the operations the business layer offers on member records: lookup, opening, top-up,
 * points, card-count items, payment and its reversal, deposits, credit repayment, labels and
 * spending-limit checks. Most operations return a BusunessResult. Lookups and helpers return
 * models, lists, decimals, ints, strings or object arrays directly. Several queries are generic in
 * T, so the caller picks the row type. A member is passed either as a MemberInfoModel or as
 * separate vipid and vipno strings, and many write operations also take a t_payway_info_Model, a
 * sys_user_Model and a billno string.
 */
using Models;
using Models.DBModels;
using Models.DtoModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Callers must supply the member in whichever form each signature asks for: a MemberInfoModel,
    /// a raw t_vip_info_Model, or separate vipid and vipno strings.
    /// </summary>
    public interface IMemberBusiness
    {
        /// <summary>
        /// 查询预约会员列表
        /// </summary>
        /// <param name="code"></param>
        /// <param name="pageno"></param>
        /// <param name="pagesize"></param>
        /// <param name="accurately"></param>
        /// <param name="localExists">是否本地优先</param>
        /// <param name="localExistVipNo">如果本地存在优先查询指定会员</param>
        /// <returns></returns>
        BusunessResult GetMemberList(string code, string pageno, string pagesize, bool accurately, bool localExists, string localExistVipNo, bool showLoading = false);
        string GetShareVIPSql(string prefix = "");
        /// <summary>
        /// No constraint is placed on T, so any type the caller names is accepted at compile time,
        /// and whether rows can map onto it is only known at run time.
        /// </summary>
        List<T> QueryVIPTypeList<T>();
        /// <summary>
        /// 会员详情
        /// </summary>
        /// <param name="vipid"></param>
        /// <returns></returns>
        BusunessResult GetMemberInfo(string vipid, int zero = 0);
        /// <summary>
        /// The payment method, operator, payamt and amt are required. validdate, viprecharge and
        /// authcode have defaults, so a caller may stop after jscardid. viprecharge is the only
        /// argument here typed as a DTO rather than a row or member model.
        /// </summary>
        BusunessResult MemberAdd(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal amt, string billno, string jscardid, int validdate = 0, MemberIssueRechargeDto viprecharge = null, string authcode = "");
        /// <summary>
        /// Returns the same ComboxItemModel list shape as GetMemberValidType and
        /// GetMemberBirtyType, so one binding path can display all three.
        /// </summary>
        List<ComboxItemModel> GetMemberSex();
        /// <summary>
        /// payamt and giveamt are separate decimals. point defaults to 0. scopeid is a string here,
        /// while GetVipRechargeScopeInfo takes it as an int, so a caller holding "5" must convert
        /// it to 5 before the lookup. The selectPresent argument also appears on QueryAdd, so a
        /// value picked there can be passed on here.
        /// </summary>
        BusunessResult MemberAddMoney(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, decimal point = 0, string scopeid = "", List<string> fnoList = null, string authcode = "", string selectPresent = "");
        /// <summary>
        /// 存款重试
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dicParam"></param>
        /// <returns></returns>
        BusunessResult MemberAddMoneyReDo(string url, Dictionary<string, string> dicParam);
        /// <summary>
        /// Takes only a decimal point value and a remark, with no payment method, operator or bill
        /// number, unlike the money operations around it.
        /// </summary>
        BusunessResult MemberPoint(MemberInfoModel model, decimal point, string remark);
        /// <summary>
        /// 修改会员密码
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        BusunessResult MemberChangePwd(MemberInfoModel model, string pwd, string newpwd);
        /// <summary>
        /// 会员退款
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payway"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberRefund(MemberInfoModel model, t_payway_info_Model payway, decimal payamt);
        /// <summary>
        /// 会员补卡
        /// </summary>
        /// <param name="model"></param>
        /// <param name="newvipno"></param>
        /// <param name="rfcardid"></param>
        /// <returns></returns>
        BusunessResult MemberReissue(MemberInfoModel model, string newvipno, string rfcardid);
        /// <summary>
        /// 会员挂失
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberLost(MemberInfoModel model);
        /// <summary>
        /// 会员注销
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberInvalid(MemberInfoModel model);
        /// <summary>
        /// 会员解挂
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberUnLost(MemberInfoModel model);
        /// <summary>
        /// 会员积分转储值
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        BusunessResult QueryPoint2Amt(string typeid, decimal point);
        /// <summary>
        /// 会员积分转储值
        /// </summary>
        /// <param name="model">会员信息</param>
        /// <param name="point">积分值</param>
        /// <param name="amt">储值金额</param>
        /// <returns></returns>
        BusunessResult Point2Amt(MemberInfoModel model, decimal point, decimal amt, string remark);
        /// <summary>
        /// 会员充值活动信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        BusunessResult QueryAdd(string typeid, decimal amt, string vipid, string selectPresent = "");
        /// <summary>
        /// Returns a generic list with no filter argument. QueryVIPCardNumSetList below narrows its
        /// rows by typeid.
        /// </summary>
        List<T> QueryVIPCardNumComboList<T>();
        List<T> QueryVIPCardNumSetList<T>(string typeid);
        /// <summary>
        /// The list element type is t_vip_cardnum_set_Model, a type QueryVIPCardNumSetList can be
        /// asked to return. A list read for a typeid can therefore be passed here together with
        /// that same typeid.
        /// </summary>
        BusunessResult MemberAddNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid, decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list, string remark);
        /// <summary>
        /// returnData rows are string dictionaries, so the key names are an agreement between
        /// caller and implementation that the compiler does not check. The same shape is used by
        /// MemberRefundCardNum, MemberRefundCardNumCheck, MemberPayNum, MemberLeaveAdd,
        /// MemberLeaveDec and MemberCardNumDelay.
        /// </summary>
        BusunessResult MemberRefundNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno);
        /// <summary>
        /// Returns an untyped object array, so callers must know the position and runtime type of
        /// each element and cast it. GetExpectMemberPrice returns the same shape without a member
        /// or a total amount.
        /// </summary>
        object[] GetMemberPrice(MemberInfoModel member, t_bi_product_Model product, t_sale_detail_Model detail, decimal totalAmt);
        /// <summary>
        /// The member is identified by the vipid and vipno strings rather than a MemberInfoModel.
        /// seq defaults to 1, and memo, detailList and refbillno may be left out. MemberUnPay takes
        /// the same leading arguments, with oldamt in place of nowamt and no sale details.
        /// </summary>
        BusunessResult MemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal nowamt, string billno, int seq = 1, string memo = "", ObservableCollection<t_sale_detail_Model> detailList = null, string refbillno = "");
        /// <summary>
        /// Returns a plain string rather than a BusunessResult. Its type matches the billno string
        /// parameter that many write operations here require.
        /// </summary>
        string GetMemberBillNo();
        BusunessResult MemberEdit(MemberInfoModel model);
        /// <summary>
        /// Single-record counterpart of QueryVIPTypeList, keyed by typeid, with T chosen by the
        /// caller.
        /// </summary>
        T QueryVipType<T>(string typeid);
        /// <summary>
        /// 会员储值卡条码支付
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payList"></param>
        /// <param name="billno"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        BusunessResult MemberPayNum(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno, string remark,string imageUrls);
        /// <summary>
        /// Single-record lookups keyed by different identifiers: vipid here, viptel in QueryVIPTel
        /// and vipno in QueryVIPByVIPNo. Each returns one T, so the signature does not show what
        /// comes back when nothing matches.
        /// </summary>
        T QueryVIP<T>(string vipid);
        T QueryVIPTel<T>(string viptel);
        /// <summary>
        /// Takes only vipid. GetMemberLeaveItemDetailList uses the same argument, and
        /// GetVipLeaveList adds product, type, date and paging filters.
        /// </summary>
        BusunessResult GetMemberLeaveItemList(string vipid);
        /// <summary>
        /// Takes the raw t_vip_info_Model rather than MemberInfoModel and returns void, so an
        /// outcome cannot reach the caller through a return value.
        /// </summary>
        void UpdateVipInfo(t_vip_info_Model model);
        /// <summary>
        /// 会员实物类礼品查询
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        BusunessResult GetMemberGiftList(int page, int pagesize, string code);
        /// <summary>
        /// 会员寄存
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult MemberLeaveAdd(MemberInfoModel model, List<Dictionary<string, string>> list, string billno);
        /// <summary>
        /// 会员寄存扣减
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        BusunessResult MemberLeaveDec(MemberInfoModel model, List<Dictionary<string, string>> list,bool leaveDecByDetailFlag);
        /// <summary>
        /// 积分兑换
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberPoint2Product(MemberInfoModel model, List<t_vip_gift_set_Model> list, t_payway_info_Model payway, decimal payamt, string billno);
        /// <summary>
        /// 插入会员储值支付音柱数据
        /// </summary>
        /// <param name="member"></param>
        /// <param name="payway"></param>
        /// <param name="type"></param>
        /// <param name="rramt"></param>
        /// <param name="giveamt"></param>
        void InsertVipMoney(MemberInfoModel member, t_payway_info_Model payway, int type, decimal rramt, decimal giveamt = 0, sys_user_Model saleMan = null, string billid = "");
        /// <summary>
        /// 储值卡退货
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payway"></param>
        /// <param name="user"></param>
        /// <param name="returnData"></param>
        BusunessResult MemberRefundCardNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno);
        /// <summary>
        /// Lookup by vipno, alongside QueryVIP (vipid) and QueryVIPTel (viptel).
        /// </summary>
        T QueryVIPByVIPNo<T>(string vipno);
        /// <summary>
        /// Unlike MemberPay, it takes oldamt, a billid as well as a billno, an operator as saleMan,
        /// and a remark.
        /// </summary>
        BusunessResult MemberOverMoney(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, string billid, sys_user_Model saleMan, string remark);
        /// <summary>
        /// amt is a string here, unlike the decimal amounts elsewhere, so the caller must pass the
        /// amount as text. The member is given by vipid and vipono.
        /// </summary>
        BusunessResult VipSmallChange(string vipid, string vipono, string amt, string billno);
        /// <summary>
        /// UpdateMemberImageURL returns nothing. UpdateImageURl on the next line also takes vipno
        /// and returns a BusunessResult.
        /// </summary>
        void UpdateMemberImageURL(string vipid, string url);
        BusunessResult UpdateImageURl(string vipid, string vipno, string imageurl);
        List<ComboxItemModel> GetMemberValidType();
        /// <summary>
        /// Returns a decimal computed from the member and the bill total. CheckMemberSaleLimit and
        /// CheckSaleLimitByDay return a BusunessResult for the same kind of question.
        /// </summary>
        decimal GetVIPSaleLimitAmount(MemberInfoModel member, decimal billAmt);
        /// <summary>
        /// Returns an int rather than a bool, so the caller compares it with specific values.
        /// </summary>
        int CheckReChageSendFunc(MemberInfoModel member);
        /// <summary>
        /// 检查会员是否已经存在
        /// </summary>
        /// <param name="code"></param>
        BusunessResult PubMemberExists(string code, bool newMember = false);
        /// <summary>
        /// 查询会员资金流水
        /// </summary>
        /// <param name="member"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="inputcode"></param>
        /// <param name="transsid"></param>
        /// <returns></returns>
        BusunessResult QueryVipCardTrans(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode, int transsid = 0);
        /// <summary>
        /// Same parameters as QueryVipCardTrans, including transsid defaulting to 0, so a caller
        /// can request rows and totals for one filter with the same arguments.
        /// </summary>
        BusunessResult QueryVipCardTransSummary(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode, int transsid = 0);
        /// <summary>
        /// Unpaged form. The overload taking page and pagesize, together with QueryVIPByCodeCount
        /// for the same typeid and code, lets a caller read the total first and then fetch one page
        /// at a time.
        /// </summary>
        List<T> QueryVIPByCode<T>(string typeid, string code);
        /// <summary>
        /// The batch form of MemberAddMoney: it takes a list of members and an int type, and has no
        /// fnoList, authcode or selectPresent.
        /// </summary>
        BusunessResult MemberBatchAddMoney(List<MemberInfoModel> vipList, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, int type, decimal point = 0, string scopeid = "");
        /// <summary>
        /// Non-generic overload that returns at most one MemberInfoModel for a code.
        /// QueryVIPByCodeAccurately returns a list for the same kind of input.
        /// </summary>
        MemberInfoModel QueryVIPByCode(string code);
        List<MemberInfoModel> QueryVIPByCodeAccurately(string code);
        /// <summary>
        /// 通过送单生成储值卡卡项明细
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        List<t_vip_cardnum_detail_Model> GetJKDCardNumData(t_sale_jkd_Model info);
        BusunessResult GetMemberRefundAmount(MemberInfoModel model);
        /// <summary>
        /// Takes a DateTime range plus code and type strings, and returns member models directly
        /// rather than a BusunessResult.
        /// </summary>
        List<MemberInfoModel> QueryMemberByBirth(DateTime starttime, DateTime endtime, string code, string type);
        /// <summary>
        /// Takes only a code. verifyPoint2product and MemberPoint2Product both take a member and a
        /// list of t_vip_gift_set_Model, so gift rows can be checked before the exchange is
        /// submitted with the same list.
        /// </summary>
        BusunessResult queryPoint2product(string code);
        /// <summary>
        /// 核对等待积分是否正确
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        BusunessResult verifyPoint2product(MemberInfoModel model, List<t_vip_gift_set_Model> list);
        /// <summary>
        /// 检查是否有重复手机号的会员
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        List<T> CheckDupMemberByMobile<T>(string mobile);
        /// <summary>
        /// Adds givemoney and qty to the MemberPay-style arguments. OneCardMemberUnPay takes the
        /// matching leading arguments without them.
        /// </summary>
        BusunessResult OneCardMemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, decimal givemoney, decimal qty, int seq = 1, string remark = "");
        /// <summary>
        /// 查询图文会员储值卡列表
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        BusunessResult GetOneCardMemberList(string code);
        /// <summary>
        /// Mirrors MemberAddMoney up to scopeid, without fnoList, authcode or selectPresent.
        /// OneCardMemberAddMoneyReDo takes the same url and dictionary pair as MemberAddMoneyReDo.
        /// </summary>
        BusunessResult OneCardMemberAddMoney(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, decimal point = 0, string scopeid = "");
        BusunessResult OneCardMemberAddMoneyReDo(string url, Dictionary<string, string> dicParam);
        /// <summary>
        /// Returns the same ComboxItemModel list shape as GetMemberSex.
        /// </summary>
        List<ComboxItemModel> GetMemberBirtyType();
        /// <summary>
        /// 会员开卡检查
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberAddCheck(MemberInfoModel model);
        /// <summary>
        /// 会员卡项延期
        /// </summary>
        /// <param name="model"></param>
        /// <param name="delayList"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        BusunessResult MemberCardNumDelay(MemberInfoModel model, List<Dictionary<string, string>> delayList, string remark);
        /// <summary>
        /// 获取会员积分支付信息
        /// </summary>
        /// <param name="member"></param>
        /// <param name="memberType"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult GetMemberPointAmt(MemberInfoModel member, t_vip_type_Model memberType, List<t_sale_detail_Model> detailList);
        /// <summary>
        /// 获取使用积分抵用金额的积分
        /// </summary>
        /// <param name="member"></param>
        /// <param name="money"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult GetUsePointByMoney(MemberInfoModel member, decimal money, List<t_sale_detail_Model> detailList);
        /// <summary>
        /// 会员积分核减
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="point"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult MemberReducePoint(string vipid, string point, string billno);
        /// <summary>
        /// 会员自动降级
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="typeid"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberAutoDowngrade(string vipid, string typeid, decimal payamt);
        /// <summary>
        /// 获取会员额外信息设置
        /// </summary>
        /// <returns></returns>
        List<t_vip_info_more_set_Model> QueryVipMoreSet();
        /// <summary>
        /// Two overloads give the limit either from a bill total or from a list of sale detail
        /// rows. Both return a decimal that can be passed as pointLimitAmt to
        /// GetUsePointAmtByPoint.
        /// </summary>
        decimal GetMemberPointLimitAmt(t_vip_type_Model typeModel, decimal billAmt);
        decimal GetMemberPointLimitAmt(t_vip_type_Model typeModel, List<t_sale_detail_Model> list);
        /// <summary>
        /// Reversal counterparts of OneCardMemberPay and MemberPay. Both keep seq defaulting to 1
        /// and take oldamt.
        /// </summary>
        BusunessResult OneCardMemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, int seq = 1);
        BusunessResult MemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, int seq = 1);
        /// <summary>
        /// starttime and endtime are strings here, while MemberSignIn takes a DateTime signDate and
        /// a string signinpoint.
        /// </summary>
        BusunessResult GetMemberSignInFlow(string vipid, string starttime, string endtime);
        /// <summary>
        /// 会员签到
        /// </summary>
        /// <param name="member"></param>
        /// <param name="signDate"></param>
        /// <param name="signinpoint"></param>
        BusunessResult MemberSignIn(MemberInfoModel member, DateTime signDate, string signinpoint);
        /// <summary>
        /// One-card form of QueryAdd, without the selectPresent argument.
        /// </summary>
        BusunessResult QueryAddOneCard(string typeid, decimal amt, string vipid);
        /// <summary>
        /// 会员自动降级(储值卡专用，降级后余额不为0的情况下，不会删除会员折扣和基本信息)
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="typeid"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberAutoDowngradeOneCard(string vipid, string typeid, decimal payamt);
        /// <summary>
        /// Same object-array return as GetMemberPrice, but computed from only a product and a sale
        /// detail row.
        /// </summary>
        object[] GetExpectMemberPrice(t_bi_product_Model product, t_sale_detail_Model detail);
        /// <summary>
        /// Goes from points to an amount, the opposite direction of GetUsePointByMoney. It takes
        /// the same member and detail list plus a pointLimitAmt cap.
        /// </summary>
        BusunessResult GetUsePointAmtByPoint(MemberInfoModel member, decimal point, List<t_sale_detail_Model> detailList, decimal pointLimitAmt);
        /// <summary>
        /// 查询储值卡退货寄存信息
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="productid"></param>
        /// <param name="opertype"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="bsid"></param>
        /// <param name="pagesize"></param>
        /// <param name="currentpage"></param>
        BusunessResult GetVipLeaveList(string vipid, string productid, string opertype, DateTime starttime, DateTime endtime, int bsid, int pagesize, int currentpage);
        /// <summary>
        /// Takes PaywayinfoModel, a different type from the t_payway_info_Model used by most
        /// payment operations, so callers must build that model. MemberCreditRepayment uses it too
        /// and adds a list of credit records.
        /// </summary>
        BusunessResult MemberCreditFastRepayment(MemberInfoModel member, decimal payamt, PaywayinfoModel Payway, string remark);
        /// <summary>
        /// 会员快捷还款
        /// </summary>
        /// <param name="member">会员</param>
        /// <param name="payway">支付方式</param>
        /// <param name="remark">备注</param>
        /// <param name="list">授信记录</param>
        /// <returns></returns>
        BusunessResult MemberCreditRepayment(MemberInfoModel member, PaywayinfoModel Payway, string remark, List<memberCreditRepaymentModel> list);
        /// <summary>
        /// 查询会员授信记录
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <param name="currentpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <returns></returns>
        BusunessResult GetMemberCreditList(string vipid, int currentpage, int pagesize);
        /// <summary>
        /// 获取会员卡项
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="productids"></param>
        /// <returns></returns>
        BusunessResult GetRefCardNumList(string vipid, string[] productids);
        /// <summary>
        /// Takes only vipid. GetCardNumListByCombo also takes an optional int zero defaulting to 0,
        /// the same optional argument that GetMemberInfo takes.
        /// </summary>
        BusunessResult GetVipCardNumListByCombo(string vipid);
        /// <summary>
        /// 储值卡退货
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payway"></param>
        /// <param name="user"></param>
        /// <param name="returnData"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <param name="typeid">卡类型id</param>
        /// <returns></returns>
        BusunessResult MemberRefundCardNumByCombo(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno, string typeid);
        /// <summary>
        /// Takes and returns an ObservableCollection of the same element type. The signature does
        /// not say whether the result is the instance passed in.
        /// </summary>
        ObservableCollection<t_vip_cardnum_combo_Model> GetCardNumComboRatio(ObservableCollection<t_vip_cardnum_combo_Model> list);
        /// <summary>
        /// searchType is an int chosen by the caller. vipno and showLoading are optional, and
        /// showLoading also appears on GetMemberList.
        /// </summary>
        BusunessResult GetMemberInfoAccurately(string code, int searchType, string vipno = "", bool showLoading = false);
        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="nowamt"></param>
        /// <param name="billno"></param>
        /// <param name="seq"></param>
        /// <returns></returns>
        BusunessResult GARLETORMemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal nowamt, string billno, int seq = 1);
        BusunessResult GetVipPaySMSCode(string mobile);
        /// <summary>
        /// Takes both an int validday and a nullable DateTime validtime, so a call may leave
        /// validtime as null and rely on validday.
        /// </summary>
        BusunessResult MemberRenewals(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, string remark, string billno, int validday, decimal nowmoney,
            DateTime? validtime);

        /// <summary>
        /// Links a card to a parent by parentcardid. MemberUnBind takes the parent as parentvipno
        /// and a list of members to detach.
        /// </summary>
        BusunessResult MemberBind(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, string remark, string billno, string parentcardid);
        List<T> QueryVIPPaidCardValidSetList<T>(string typeid);
        /// <summary>
        /// 获取副卡列表
        /// </summary>
        /// <param name="vipid"></param>
        /// <returns></returns>
        BusunessResult GetMemberSecondaryCardList(string vipid, int pagesize, int page);
        /// <summary>
        /// scopeid is an int here, while the add-money methods take it as a string.
        /// </summary>
        t_vip_recharge_scope_Model GetVipRechargeScopeInfo(int scopeid);
        BusunessResult MemberUnBind(string parentvipno, List<MemberInfoModel> unbindList);
        /// <summary>
        /// 检查会员是否生日当月
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        bool IsMemberBirthDay(MemberInfoModel member);
        /// <summary>
        /// Has the same signature as IsMemberBirthDay, so callers choose between the two by name
        /// only.
        /// </summary>
        bool IsMemberBirthDay2(MemberInfoModel member);
        /// <summary>
        /// 校验自然日消费金额
        /// </summary>
        /// <param name="member"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        BusunessResult CheckSaleLimitByDay(MemberInfoModel member, decimal payAmt);
        /// <summary>
        /// Takes both billAmt and payAmt, while CheckSaleLimitByDay takes only payAmt.
        /// </summary>
        BusunessResult CheckMemberSaleLimit(MemberInfoModel member, decimal billAmt, decimal payAmt);
        /// <summary>
        /// 会员折现
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberReturnMoney(string vipid, decimal payamt);
        BusunessResult GetMemberLeaveItemDetailList(string vipid);
        /// <summary>
        /// Generic lookup taking one code string, returning a list since several members may match.
        /// </summary>
        List<T> QueryVIPByMobile<T>(string code);
        List<t_vip_info_more_set_Model> QueryVipMoreSystemColumnSet();
        /// <summary>
        /// Checks a member against settings of the same row type returned by
        /// QueryVipMoreSystemColumnSet and QueryVipMoreSet.
        /// </summary>
        BusunessResult CheckVipMoreSystemColumnSet(MemberInfoModel member);
        /// <summary>
        /// qty and giveqty are ints here, whereas MemberPayNum220514 and MemberRefundNum220514 take
        /// qty as a decimal.
        /// </summary>
        BusunessResult MemberAddNumByCombo(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid, decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list, string remark, int qty, int giveqty, string typename);
        /// <summary>
        /// Has exactly the same parameter list as MemberAddNumByCombo, so arguments built for one
        /// can be passed to the other.
        /// </summary>
        BusunessResult MemberRefundNumByCombo220514(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid, decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list, string remark, int qty, int giveqty, string typename);
        BusunessResult GetCardNumListByCombo(string vipid, int zero = 0);
        /// <summary>
        /// The payment and refund forms share a model, typeid, typename and decimal qty. They use
        /// payList and returnData string-dictionary rows respectively.
        /// </summary>
        BusunessResult MemberPayNum220514(MemberInfoModel model, string typeid, string typename, decimal qty, List<Dictionary<string, string>> payList, string billno, string remark);
        BusunessResult MemberRefundNum220514(MemberInfoModel model, string typeid, string typename, decimal qty, sys_user_Model user, List<Dictionary<string, string>> returnData, string billno, string remark);
        /// <summary>
        /// Paged overload. QueryVIPByCodeCount gives the total for the same typeid and code.
        /// </summary>
        List<T> QueryVIPByCode<T>(string typeid, string code, int page, int pagesize);
        int QueryVIPByCodeCount(string typeid, string code);
        /// <summary>
        /// Paged by pagesize and currentpage over a DateTime range with several string filters.
        /// GetCardNumByComboRePrintList takes its filters bundled in one model instead.
        /// </summary>
        BusunessResult GetCardNumByComboList(DateTime starttime, DateTime endtime, string billno, string saleid, string cashid, string vipno, int pagesize, int currentpage);
        BusunessResult GetCardNumByComboRePrintList(MemberCardNumQueryByComboModel model);
        BusunessResult GenerateVipCode(string typeid);
        BusunessResult GetMemberByWechatPayCode(string paycode);
        /// <summary>
        /// Unlike MemberPayNum, takes no imageUrls argument. MemberRefundNum230206 takes returnData
        /// in the same string-dictionary shape.
        /// </summary>
        BusunessResult MemberPayNum230206(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno, string remark);
        BusunessResult MemberRefundNum230206(MemberInfoModel model, List<Dictionary<string, string>> returnData, string billno, string remark);
        /// <summary>
        /// returnflag is optional and defaults to false.
        /// </summary>
        BusunessResult GetBatchCardNumList(string vipid, bool returnflag = false);
        /// <summary>
        /// Takes the same model and returnData arguments as MemberRefundCardNum, so the same list
        /// can be checked here first.
        /// </summary>
        BusunessResult MemberRefundCardNumCheck(MemberInfoModel model, List<Dictionary<string, string>> returnData);
        /// <summary>
        /// Returns void, so a status change has no reported outcome. InsertVipMoney also takes a
        /// billid, defaulting to an empty string.
        /// </summary>
        void UpdateVipMoneyStatus(string billid, int status);
        /// <summary>
        /// Batch form of MemberPoint, with a bill number and an int type as in MemberBatchAddMoney.
        /// </summary>
        BusunessResult MemberBatchPoint(List<MemberInfoModel> vipList, decimal point, string remark, string billno, int type);
        /// <summary>
        /// Takes a member, its type model and a sale amount, and returns a result.
        /// VipDaySendCoupons takes a whole t_sale_master_Model and returns void.
        /// </summary>
        BusunessResult MemberVipDaySendCoupons(MemberInfoModel memberInfo, t_vip_type_Model vipTypeInfo, decimal saleAmt);
        void VipDaySendCoupons(t_sale_master_Model master);
        List<t_vip_label_set_Model> QueryVipLabelSet();
        BusunessResult GetMemberLabelSetList(MemberInfoModel memberInfo);
        /// <summary>
        /// Takes a member and a full list of label rows of the type QueryVipLabelSet returns, and
        /// returns a BusunessResult.
        /// </summary>
        BusunessResult SetMemberLabelSetList(MemberInfoModel memberInfo, List<t_vip_label_set_Model> list);
        /// <summary>
        /// Returns a single t_vip_type_producttype_Model for one typeid and producttypeid pair.
        /// </summary>
        t_vip_type_producttype_Model QueryVipTypeProductTypeDiscountDto(string typeid, string producttypeid);

    }
}
