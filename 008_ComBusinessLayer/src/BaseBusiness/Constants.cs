/*
 * Holds the fixed values the business layer shares: server addresses, payment-method codes, the
 * key names of settings and feature switches, layout sizes, limits, timeouts, and the Chinese
 * message texts shown to users. Everything sits on one static class, so callers read a value
 * through the type name and no set-up call is needed first. Three members are compile-time
 * constants, copied into each calling assembly when it is built. The rest are static fields, given
 * their values when the type is first used and open to reassignment at run time. No member's
 * initial value depends on another member, so the order of declarations changes nothing.
 */
using System;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
	/// <summary>
	/// A static class cannot be instantiated or inherited, so every member belongs to the type
	/// itself. Apart from the three const members, fields are neither const nor readonly. Any code
	/// can assign a new value, and every later reader anywhere in the process then sees that value.
	/// </summary>
	public static class Constants
	{
		#region Message

		/// <summary>
		/// Being const, this integer is copied into each caller at build time. Changing it here
		/// only reaches callers that are rebuilt, and any handler matching on it must use this
		/// exact value.
		/// </summary>
		public const int WM_GLOBALKEYBOARD_KEYDOWN = 99998;//处理全部按键事件

		/// <summary>
		/// The text equals the identifier, so the name found in stored data matches the code. As a
		/// const it is also fixed into callers at build time.
		/// </summary>
		public const string PayIncomeNotTipFlag = "PayIncomeNotTipFlag";//结算时，已收金额超过应付金额不予提示

		/// <summary>
		/// Also a const whose text equals its name, so it follows the same rebuild rule as the two
		/// members above.
		/// </summary>
		public const string BYPayPram = "BYPayPram";//扫码付款参数

        //-------生产环境-----云端URI注意转换，否则提交会将测试地址提交生产服务器-------    
        public static string SERVER_URL = "http://cloud.vendor.example/YzmSvr";
        /// <summary>
        /// This field starts with the same text as DefaultDomainName below, but the two are
        /// separate fields. Assigning one leaves the other unchanged.
        /// </summary>
        public static string SERVER_DOMAIN_NAME = "http://cloud.vendor.example";
        /// <summary>
        /// Because it is a separate field, code that reassigns SERVER_DOMAIN_NAME at run time can
        /// still read the starting address here, unless this field is reassigned as well.
        /// </summary>
        public static string DefaultDomainName = "http://cloud.vendor.example";
        /// <summary>
        /// The full address includes a path, unlike the two domain-only fields above. Code that
        /// needs only the host should use those fields rather than trimming this one.
        /// </summary>
        public static string PosZMURI = "http://cloud.vendor.example/index";
        /// <summary>
        /// Unlike most cloud addresses above, this one uses https and has no trailing path. Any
        /// path must be appended by the caller.
        /// </summary>
        public static string ShouQianBa_URI = "https://api.shouqianba.com";	//生产环境		
		public static string MLYPay_URI = " https://open.ipabc.net:45600"; // 2025.03.08 增加新地址
		/// <summary>
		/// This address points at a single page rather than a base path, so callers are expected to
		/// post to it as is, not append to it.
		/// </summary>
		public static string ZMLOG_URI = "https://cloud.vendor.example/jsp/zmlog.jsp";	//日志上传地址
	
		/// <summary>
		/// Holds only a scheme and host with no trailing slash. Joining it to an image path needs a
		/// leading slash on the path side.
		/// </summary>
		public static string DownImgURI = "http://images.vendor.example";	//图片下载，不需要变动
        /// <summary>
        /// The text ends with a query parameter name and '=', so it works as a prefix. For example,
        /// appending the sale id A1 gives the address ending in saleid=A1. Nothing here escapes or
        /// checks the appended id.
        /// </summary>
        public static string PrintSourceURI = "http://cloud.vendor.example/index?saleid=";//查看来源
		/// <summary>
		/// Built as a prefix in the same way as PrintSourceURI: the value to look up is appended
		/// directly after sid=.
		/// </summary>
		public static string DeputyEvaluateURI = "https://cloud.vendor.example/personal_appraise?sid=";//代客评价
		/// <summary>
		/// Ends in a path segment with no trailing slash or query, unlike the two prefix addresses
		/// above.
		/// </summary>
		public static string TakeOutURI = "http://cloud.vendor.example/WmSvr/common";//外卖领单
		/// <summary>
		/// Has no scheme, just host, port and a path ending in '/'. A file name appended directly
		/// forms the full target path.
		/// </summary>
		public static string UpLoadFtpServerURI = "db.vendor.example:15671/YunPosDB/ZM/"; //监听上传服务相关
		/// <summary>
		/// Account name that goes with the upload address above. Like that address, it is a plain
		/// static string read at run time.
		/// </summary>
		public static string UpLoadUser = "upload_user";		//监听上传服务相关
		public static string UpLoadPwd = "YOUR_UPLOAD_PASSWORD";		//监听上传服务相关
		//-------生产环境-----云端URI注意转换，否则提交会将测试地址提交生产服务器-------   
		#endregion


		#region Config

		public static string DB_VERSION = "DB_VERSION";
		/// <summary>
		/// A plain static string in the Config region, grouped with the database version key.
		/// </summary>
		public static string DralaLioAppID = "YOUR_FACE_APP_ID";

		#endregion
/// <summary>
/// The four reserved product IDs on this and the following lines are each twenty characters of
/// zeros that differ only in the last digit. A new reserved ID needs the same width and an unused
/// final digit to avoid matching one of these.
/// </summary>
public static string DeliveryProduct = "00000000000000000000";//配送费商品ID
public static string PackageProduct = "00000000000000000001";//打包费商品ID

/// <summary>
/// Shares the twenty-character zero-padded form of the delivery and packing IDs above and ends in
/// 2, so it stays distinct from them.
/// </summary>
public static string MeiTuanDefaultProduct = "00000000000000000002";//美团不存在的商品
/// <summary>
/// Ends in 3, the last of the four reserved IDs on this and the lines above.
/// </summary>
public static string ElmDefaultProduct = "00000000000000000003";//饿了么不存在的商品
/// <summary>
/// Sizes come as width/height pairs: 138×128 here, then 264×290 and 178×225. No pair is computed
/// from another, so resizing one layout means changing both fields of that pair.
/// </summary>
public static int ProdWidth = 138;        //内嵌商品宽度
		public static int ProdHeight = 128;		//内嵌商品高度

		/// <summary>
		/// This pair is larger than the first in both directions, 264 against 138 wide and 290
		/// against 128 high.
		/// </summary>
		public static int SelfProdWidth = 264;        //内嵌商品宽度
		public static int SelfProdHeight = 290;       //内嵌商品高度

		/// <summary>
		/// This third pair is also independent. It is taller than it is wide, 225 against 178, like
		/// the second pair.
		/// </summary>
		public static int AIPosProdWidth = 178;        //内嵌商品宽度
		public static int AIPosProdHeight = 225;       //内嵌商品高度

		/// <summary>
		/// Payment codes are strings and are matched as exact text, so "01" and "1" are different
		/// codes. The set mixes zero-padded digits with lower-case words, so parsing codes as
		/// numbers fails. For example, int.Parse("onecardpay") throws a FormatException.
		/// </summary>
		public static string PAY_CASH = "01";                  //现金支付权限
		public static string PAY_MEMBERCARD = "02";                  //储值卡支付
		public static string PAY_WECHAT = "03";                  //微信支付
		public static string PAY_ALIPAY = "04";                  //支付宝支付
		public static string PAY_REMOVEZERO = "05";                  //抹零付款
		public static string PAY_BANKCARD = "06";                  //银联付款机
		public static string PAY_FAVOURABLE = "07";                  //优惠券核销
		/// <summary>
		/// Counting every payment code down to the takeout ones, the numeric codes are 01 to 07,
		/// 10, 12 to 16 and 66. Each is used once, so a new numeric code must avoid all of these.
		/// </summary>
		public static string PAY_ONECARD = "66";                  //胶卷一卡通
		/// <summary>
		/// One of the word-form codes. It is compared as exact text, so case and spelling must
		/// match.
		/// </summary>
		public static string PAY_JKONECARD = "onecardpay";                  //聚开一卡通
		public static string PAY_POINTTOCASH = "12";                  //积分折现
		public static string PAY_UNIONPAY = "13";                  //银联闪付
		/// <summary>
		/// Carries the numeric code 16, the highest in the low range. The only higher numeric code
		/// is 66.
		/// </summary>
		public static string PAY_DCPAY = "16";
		public static string PAY_CHAOAI = "chaoaivippay";				//迈迅超爱付	
		public static string PAY_DOUYIN = "douyin";				//抖音小程序付	
		/// <summary>
		/// Uses 10, which sits between the card codes and the points code in numeric order even
		/// though it is declared later.
		/// </summary>
		public static string PAY_OVERPPAY = "10";                  //微赊账
		public static string PAY_LEYUN = "leyunpay";                //乐运二维码付
		public static string PAY_LETIAN = "ltpay";                //乐天卡
		public static string PAY_CONSUMEMACHINE = "consumermachine";                //正源消费机
		public static string PAY_rljpay = "rljpay";                //荣联金
		/// <summary>
		/// The two takeout platforms use the numeric codes 14 and 15. The third takeout code,
		/// below, is a word.
		/// </summary>
		public static string PAY_TAKEOUT_MEITUAN = "14";                  //美团外卖
		public static string PAY_TAKEOUT_ELM = "15";                  //饿了么外卖
		public static string PAY_TAKEOUT_JDDJ = "jddjpay";                  //到家外卖
		public static string PAY_DINGDINGPAY = "dingdingerweipay";                //金聚二维码付
		public static string PAY_SHIXINTONG = "sxtpay";//收银通
		public static string PAY_ECanTong = "ecantong"; //增加二维码支付
		/// <summary>
		/// Despite its place among the payment codes, this value is a setting key, not a payment
		/// code. Its text matches its name.
		/// </summary>
		public static string CloseProductAttribute = "CloseProductAttribute";//隐藏菜品属性

		/// <summary>
		/// Value is a short word code. It is compared as exact text like the other word-form codes.
		/// </summary>
		public static string PAY_ZHENGYUANPAY = "zyweipay";
		public static string PAY_YIMIWULIANPAY = "yimiwulianpay";//正源二维码付
		public static string PAY_MeiTuanTuanGou = "meituantuangou";//美团团购
		public static string PAY_KuaiShou = "kuaishou";//快手支付
		public static string PAY_LTFFAVPAY = "ltffavpay";//乐天付储值与优惠券支付
		/// <summary>
		/// Last payment code in this group. The keys that follow name stored settings, not payment
		/// methods.
		/// </summary>
		public static string PAY_QDDVIPPAY = "qddpay";//大掌柜
		/// <summary>
		/// From here the identifiers are upper case with underscores, while most values are
		/// PascalCase words. Storing or looking up a setting uses the value, not the identifier.
		/// </summary>
		public static string SYSTEM_STYLE = "SystemStyle";		//系统风格	
		public static string LAST_LOGIN_SHORT = "LastLoginShort";	//上次登录的账户名称
		public static string LAST_LOGIN_ACCOUNT = "LastLoginAccount";	//上次登录的账户名称
		
		/// <summary>
		/// The store and head-office IDs on this and the next line are separate keys, so each value
		/// is saved and restored on its own.
		/// </summary>
		public static string LAST_LOGIN_STORE_ID = "LastLoginStoreId";	//上次登录的门店代码
		public static string LAST_LOGIN_PARENT_STORE_ID = "LastLoginParentStoreId";	//上次登录的总部代码

		public static string LAST_LOGIN_INPUTCODE = "LastLoginInputCode";	//上次登录的入口码
		public static string LAST_LOGIN_USERID = "LastLoginUserID";	//上次登录的用户名称
		public static string LAST_LOGIN_USERPWD = "LastLoginUserPwd";	//上次登录的密码
		public static string LAST_LOGIN_SCALE_PWD = "LastLoginScalePwd";	//上次登录的电子秤授权密码
		
		/// <summary>
		/// Value matches the field name in PascalCase.
		/// </summary>
		public static string SCALE_AUTO_LOGIN = "ScaleAutoLogin";     //电子秤单击运行自动登录
		public static string LAST_MINIVERFLAG = "LastMiniVerFlag";	//程序更新标记
		
		/// <summary>
		/// The value, LastStartWeightFlag, lacks the "Auto" found in the field name. Searching
		/// stored data for the name's wording will not find this key.
		/// </summary>
		public static string LAST_AUTOSTARTWEIGHTFLAG = "LastStartWeightFlag";	//电子秤自动启动

		public static string LAST_REQUEST_TIME = "LastRequestTime";	//上次请求时间
		public static string LAST_PRODREQUEST_TIME = "LastProdRequestTime";	//商品上次请求时间
		/// <summary>
		/// The identifier's spelling differs from its value, LastProdStoreRequestTime. Only the
		/// value matters to anything stored under this key.
		/// </summary>
		public static string LAST_PRODREStoreQUEST_TIME = "LastProdStoreRequestTime";//门店商品上次同步时间
		
		/// <summary>
		/// The terminal serial and key on this and the next line are kept under two separate keys,
		/// one for each part.
		/// </summary>
		public static string WOSAI_TERMINAL_SN = "WOSAITerminalSN";	//线上支付终端sn
		public static string WOSAI_TERMINAL_KEY = "WOSAITerminalKey";	//线上支付终端key
		
		public static string T0_MODE = "T0Mode";	//t0收银模式

		/// <summary>
		/// The six backup-mode keys on this and the following lines start with lower-case
		/// "bakType", unlike the PascalCase keys around them. An exact, case-sensitive lookup needs
		/// that lower-case start.
		/// </summary>
		public static string PARA_BAKTYPE_PRINT = "bakTypePrint";	//打印备用方式
		public static string PARA_BAKTYPE_ELEC = "bakTypeElec";	//小票打印机备用方式
		public static string PARA_BAKTYPE_CASHBOX = "bakTypeCashBox";	//打印钱箱备用方式
		public static string PARA_BAKTYPE_SCREEN = "bakTypeScreen";	//客显备用方式
		public static string PARA_BAKTYPE_DISHPRINT = "bakTypeDishPrint";	//后厨打印备用方式
		public static string PARA_BAKTYPE_CUSTOMMADE = "bakTypeCustomMade";	//加工打印备用方式
		

		/// <summary>
		/// The three counter keys on this and the next two lines are names only. The counters
		/// themselves, and how they advance, are not held here.
		/// </summary>
		public static string BillNoCounter = "BillNoCounter";	//单据号计数器
		public static string ConsumeOrderNo = "ConsumeOrderNo";	//乐乐购订单号
		public static string LabelSerialNoCounter = "LabelSerialNoCounter";	//标签计数器
		
		/// <summary>
		/// The MACH_ identifiers map to values that begin with "Mach" and drop the underscore. For
		/// example, MACH_NO gives MachNo.
		/// </summary>
		public static string MACH_NO = "MachNo";
		public static string MACH_STOP_FLAG = "MachStopFlag";
		public static string CloudVersionName = "CloudVersionName";
		
		public static string MACH_VIP_Money = "MachVipMoney"; //经纪储卡消费
		public static string MACH_VIP_Charge = "MachVipCharge";	//经纪储卡充值  
		public static string MACH_GET_MALL_ORDER = "MachGetMallOrder";//经纪接收商城订单
        /// <summary>
        /// Value matches the field name exactly, with no MACH_-style renaming.
        /// </summary>
        public static string OptimizeHWUniqueID = "OptimizeHWUniqueID";//优化硬件防重接口
        public static string MACH_GET_TAKEOUT_ORDER = "MachGetTakeOutOrder";	//经纪外卖订单
		public static string MACH_TERMINAL_SN_LESHUA = "MachTerminalSNLeshua";	//乐刷终端SN
		public static string MACH_TERMINAL_KEY_LESHUA = "MachTerminalKeyLeshua";//乐刷终端KEY
		public static string MACH_GET_ANDROID_LABEL = "MachGetLabelPrint";	//云标签安卓打印
		public static string MACH_GET_BALPRINT = "MachGetBalPrint";	//打印冷秤
		/// <summary>
		/// The value is the shortened DdMd5Key, not the field name. Stored data carries only this
		/// shortened text.
		/// </summary>
		public static string DownDataMD5key = "DdMd5Key";	//云端下传下传秘钥设置
		
		/// <summary>
		/// These four numbered keys keep the MACH_ prefix and underscore inside their values,
		/// unlike the other MACH_ keys, whose values start with "Mach".
		/// </summary>
		public static string MACH_aibalcdkey1 = "MACH_aibalcdkey1"; //AI平衡秤显示信息
		public static string MACH_aibalcdkey2 = "MACH_aibalcdkey2";	//AI平衡秤显示信息
		public static string MACH_aibalcdkey3 = "MACH_aibalcdkey3";	//AI平衡秤显示信息
		public static string MACH_aibalcdkey4 = "MACH_aibalcdkey4";	//AI平衡秤显示信息
		
		/// <summary>
		/// The four ECT keys on this and the following lines have values identical to their field
		/// names, so a stored key can be traced straight back to its field.
		/// </summary>
		public static string ECTcdKey = "ECTcdKey";	 //二维码支付秘钥
		public static string ECTmerchantId = "ECTmerchantId";	//二维码支付商户号
		public static string ECTterminalId = "ECTterminalId";	//二维码支付终端号
		public static string ECTsignkey = "ECTsignkey";			//二维码支付签名key
		

		/// <summary>
		/// Holds a key name, not an address. The server address is stored under this key rather
		/// than written here.
		/// </summary>
		public static string RabbitMQServerIP = "RabbitMQServerIP"; //MQ服务器IP
		public static string OpenDutyFunc = "OpenDutyFunc";	//开启考勤功能
		public static string ProMustLastType = "ProMustLastType";	//商品分类必须选择末级分类
		
		public static string SingleSalesClerk = "SingleSalesClerk"; //单选营业员
		public static string VIPBatchRechargeSMSFlag = "VIPBatchRechargeSMSFlag";	//VIP批量补储值短信
		/// <summary>
		/// The only key in this block whose value begins with a lower-case letter, so
		/// case-sensitive lookups must keep the lower-case b.
		/// </summary>
		public static string bsidInvoiceFlag = "bsidInvoiceFlag";	//开小票是否打印发票二维码

		public static string VipPayAuthFlag = "VipPayAuthFlag"; //储卡支付授权
		/// <summary>
		/// These two fields hold key names. They differ from the *DomainName fields near the top of
		/// the class, which hold actual addresses.
		/// </summary>
		public static string AlternateDomainName = "AlternateDomainName";  //云地址切换
		public static string LastDomainName = "LastDomainName";  //云地址切换

		#region 交班相关

		/// <summary>
		/// Every handover key ends in "Flag" except HandOverPrintNums, which holds a number of
		/// copies, so it should not be read as a true/false switch.
		/// </summary>
		public static string HandOverTypePrintFlag = "HandOverTypePrintFlag";//交班方式打印
		public static string HandOverPrintFlag = "HandOverPrintFlag";//打印交班详情
		public static string HandOverPrintNums = "HandOverPrintNums";//打印交班详情份数
		public static string HandOverCardNumPrintFlag = "HandOverCardNumPrintFlag";//打印剩余次
		public static string HandOverSaleAmtPrintFlag = "HandOverSaleAmtPrintFlag";//打印营业统计
		public static string HandOverSalesSummaryPrintFlag = "HandOverSalesSummaryPrintFlag";//打印销售统计
		public static string HandOverVipTypePrintFlag = "HandOverVipTypePrintFlag";//VIP分类列表
		/// <summary>
		/// The 0 and 1 suffixes on this and the next line are part of two distinct key values, so
		/// each switch is stored separately.
		/// </summary>
		public static string HandOverTypeSet0Flag = "HandOverTypeSet0Flag";//打印商品类别统计
		public static string HandOverTypeSet1Flag = "HandOverTypeSet1Flag";//打印商品子类别统计
		public static string HandOverPaywayAmtPrintFlag = "HandOverPaywayAmtPrintFlag";//打印交易日志统计
		public static string HandOverLeaveProPrintFlag = "HandOverLeaveProPrintFlag";//打印会员储存商品
		#endregion

		#region 会员相关参数
		public static string MemberRechargePrintFlag = "MemberRechargePrintFlag";//会员充值打印小票
		public static string MemberRechargePrintTimes = "MemberRechargePrintTimes";//储值小票打印次数
		/// <summary>
		/// The three numbered recharge-amount keys on this and the next two lines are independent
		/// names. Adding a fourth means adding a new field and a new value.
		/// </summary>
		public static string MemberRechargeMoneyFlag1 = "MemberRechargeMoneyFlag1"; //储值充值金额设置1
		public static string MemberRechargeMoneyFlag2 = "MemberRechargeMoneyFlag2";	//储值充值金额设置2
		public static string MemberRechargeMoneyFlag3 = "MemberRechargeMoneyFlag3";	//储值充值金额设置3
		public static string MemberRechargeDefPayway = "MemberRechargeDefPayway"; //储值卡默认支付方式
		public static string MemberIssuePrintFlag = "MemberIssuePrintFlag";//会员发卡打印小票
		public static string MemberIssueDefaultTypeID = "MemberIssueDefaultTypeID"; //默认发卡类型
		public static string MemberIssueToRechargeFlag = "MemberIssueToRechargeFlag";	//发卡同时充值
		public static string MemberPointPrintFlag = "MemberPointPrintFlag";	//积分调整小票打印
		public static string MemberPoint2MoneyPrintFlag = "MemberPoint2MoneyPrintFlag";	//积分兑换储值小票打印
		public static string MemberRefundPrintFlag = "MemberRefundPrintFlag";	//退出会员小票打印
		public static string MemberCardNumAddPrintFlag = "MemberCardNumAddPrintFlag";	//次卡增项打印小票
		public static string MemberCardRefundPrintFlag = "MemberCardRefundPrintFlag";	//储卡退款打印小票
		public static string MemberPointExchgPrintFlag = "MemberPointExchgPrintFlag";	//积分换物打印小票
		public static string MemberLeaveAddPrintFlag = "MemberLeaveAddPrintFlag";	//存货打印小票
		public static string MemberLeaveDecPrintFlag = "MemberLeaveDecPrintFlag";	//取货打印小票
		public static string MemberSelectStatusFlag = "MemberSelectStatusFlag";//会员选择提示
		public static string MallOrderAutoGetFlag = "MallOrderAutoGetFlag"; //商城自动接单
		public static string MallOrderAutoPrintFlag = "MallOrderAutoPrintFlag";	//商城订单自动打印
		public static string MallOrderAutoRecvByBarcodeFlag = "MallOrderAutoRecvByBarcodeFlag";	//商城订单自动依据条码取货
		public static string MemberRenewalsPrintFlag = "MemberRenewalsPrintFlag";	//续费打印小票
		public static string MemberBindPrintFlag = "MemberBindPrintFlag";	//会员绑定打印
		public static string MemberLeaveDecByDetailFlag = "MemberLeaveDecByDetailFlag";	//以明细方式取货
		public static string MemberCardNumDelayTypeFlag = "MemberCardNumDelayTypeFlag";	//次卡延期选择类别
		public static string MemberIssueShowRechargeFlag = "MemberIssueShowRechargeFlag";	//显示储值金额充值
		/// <summary>
		/// This key and the next one are all lower case, unlike most keys in this region, so
		/// lookups must use the lower-case text.
		/// </summary>
		public static string DefaultPSUserid = "defaultpsuserid";  //默认的营业员ID
		public static string DefaultPSUserName = "defaultpsusername"; //默认的营业员姓名
		public static string ColorSizeShow2DFlag = "ColorSizeShow2DFlag";	//色码款2D显示
		public static string ColorSize2DRowBySizeFlag = "ColorSize2DRowBySizeFlag";	//2D色码款以尺码为横行显示
		public static string BussBillColorSize2DFlag = "BussBillColorSize2DFlag";	//业务单据色码款2D显示	
		public static string ProductSearchLastSelectedSID = "ProductSearchLastSelectedSID";	//商品搜索上次所选分类
		public static string BillProductDupSelectFlag = "BillProductDupSelectFlag";	//购物车选择重复商品
		public static string ListShowShortCutKey = "ListShowShortCutKey";	//购物车显示快捷功能键
		public static string KeyboardWeightOnlyChecked = "KeyboardWeightOnlyChecked";	//辅助键盘是否仅称重
		public static string KeyboardAllTypeChecked = "KeyboardAllTypeChecked";	//辅助键盘是否仅称重
		public static string TakeOutOrderAutoGetFlag = "TakeOutOrderAutoGetFlag";	//外卖自动接单
		public static string TakeOutOrderAutoPrintFlag = "TakeOutOrderAutoPrintFlag";	//外卖自动打印
		/// <summary>
		/// Lower-case key names like the default salesperson keys. The merchant ID and password are
		/// stored under these keys, not held in this class.
		/// </summary>
		public static string TakeOutID = "takeoutid";//外卖商户ID
		public static string TakeOutPWD = "takeoutpwd";//外卖商户PWD
		/// <summary>
		/// The three enable keys on this and the next two lines are separate, so each takeout
		/// platform can be switched on or off on its own.
		/// </summary>
		public static string TakeOutMeiTuanFlag = "TakeOutMeiTuanFlag";	//启用美团外卖
		public static string TakeOutElmFlag = "TakeOutElmFlag";	//启用饿了么外卖
		public static string TakeOutJDDJFlag = "TakeOutJDDJFlag";	//启用到家外卖
		public static string TakeOutAutoCheckGenLocalBillFlag = "TakeOutAutoCheckGenLocalBillFlag";	//外卖订单核销自动生成单据
		public static string TuanGou231Flag = "TuanGou231Flag";	//团购是否支持23.1折商品
		public static string BookingPrintFlag = "BookingPrintFlag";	//预约单打印小票

		public static string MallOrderMallSpecPrintFlag = "MallOrderMallSpecPrintFlag"; //商城订单仅打印商城商品
		public static string MallOrderPrnNums = "MallOrderPrnNums";  //商城订单打印份数
		public static string PickUpAutoPrintFlag = "PickUpAutoPrintFlag";  //取货核销打印小票

		public static string MallOrderDADADeliveryTypeFlag1 = "MallOrderDADADeliveryTypeFlag1";	//1达达配送、2闪送配送、3完全自配送
		public static string MallOrderDADADeliveryTypeFlag2 = "MallOrderDADADeliveryTypeFlag2";	//是否下单第三方配送、0不第三方配送、1第三方
		/// <summary>
		/// The three delivery codes on this and the next two lines are short values that are not
		/// PascalCase, so comparisons must match their exact case.
		/// </summary>
		public static string MALLDeliveryCode_DADA = "DADA";		//DADA
		public static string MALLDeliveryCode_ShanSong = "ShanSong";		//ShanSong
		public static string MALLDeliveryCode_SF = "SF";	//SF

		/// <summary>
		/// Holds a number of copies rather than a flag, as does MallOrderPrnNums above.
		/// </summary>
		public static string PFOrderPrnNums = "PFOrderPrnNums";  //预约订单打印份数

		public static string MemberCardNumPayCloseFlag = "MemberCardNumPayCloseFlag";//次卡关闭二次界面
		public static string MemberCardNumPayPrintFlag = "MemberCardNumPayPrintFlag";//次卡消费打印小票

		public static string SelfOperCode = "SelfOperCode";  //自助点餐操作员编码

		public static string SelfDelProductAuthor = "SelfDelProductAuthor";    //自助点餐删除订单商品
		
		public static string InventoryAllProductFlag = "InventoryAllProductFlag";  //盘点是否允许加入所有商品，包含未加入盘点表
		public static string SelfProductAutoModel = "SelfProductAutoModel";   //默认自助多品模式
		public static string IsNonVipPayment = "IsNonVipPayment";    //是否允许非会员付款

		public static string SelfVipNotInputNo = "SelfVipNotInputNo";    //自助点餐未刷卡显示模式
		public static string ProtectVipInfo = "ProtectVipInfo";    //保护会员信息（会员联系方式 出生日期）
		public static string StartMemberFacePay = "StartMemberFacePay";    //开启人脸支付

		/// <summary>
		/// The four deletion switches on this and the following lines are independent keys, so each
		/// kind of data can be allowed or blocked on its own.
		/// </summary>
		public static string RabbitDelDataFlag = "RabbitDelDataFlag";	//云端下传到本地删除数据开关		
		public static string RabbitDelALLDataFlag = "RabbitDelALLDataFlag";	//云端下传到本地删除数据开关		
		public static string RabbitDelVIPDataFlag = "RabbitDelVIPDataFlag";//云端下传到本地删除VIP数据开关
		public static string RabbitDelSaleDataFlag = "RabbitDelSaleDataFlag";//云端下传到本地删除VIP数据开关
		
		/// <summary>
		/// The Rabbit-prefixed keys on this and the next two lines have values equal to their field
		/// names.
		/// </summary>
		public static string RabbitPromotionFlag = "RabbitPromotionFlag";	//云端下传通知本地促销更新		
		public static string RabbitServerStatusFlag = "RabbitServerStatusFlag";//云端下传服务器在线
		public static string RabbitEvaluateFlag = "RabbitEvaluateFlag";//云端下传通知本地促销更新		
		public static string ColorSizeFlag = "ColorSizeFlag";	//色码款更新		
		public static string BatchFlag = "BatchFlag";	//批次号更新
		public static string InviteCode = "InviteCode"; //邀请码
		/// <summary>
		/// Key name for a stored time value. This class holds no time itself.
		/// </summary>
		public static string ClearAllTime = "ClearAllTime"; //邀请码：清理时间

        public static string UpdateServerTimeFlag = "UpdateServerTimeFlag";	//云端下传通知本地更新时间

		/// <summary>
		/// The value, hotSaleSetting, differs from the field name and starts with a lower-case
		/// letter. Only the value reaches stored data.
		/// </summary>
		public static string HotSaleSettingProduct = "hotSaleSetting";	//销售看板设置

		#endregion

		#region 乐付参数
		/// <summary>
		/// Despite the URL in their names, the three fields on this and the next two lines hold
		/// lower-case key names, not addresses. The addresses are stored under these keys.
		/// </summary>
		public static string LePosPayURL1 = "lepospayurl1";	//乐付url1
		public static string LePosPayURL2 = "lepospayurl2";	//乐付url2
		public static string LePosPayURL3 = "lepospayurl3";	//乐付url3
		#endregion
		public static string BillPFReturnPrintFlag = "BillPFReturnPrintFlag";	//销售退货打印小票

		/// <summary>
		/// Value is lower case with an underscore, a different style from the field name, so exact
		/// matching needs this form.
		/// </summary>
		public static string PayPlugIn_Setup = "payPlugin_setup";	//锐尔输入框通道切换
		public static string PreventComgetdata = "PreventComgetdata"; //防止串站	获取端口号
		public static string UseHookExByReg = "UseHookExByReg"; 	//钩子函数使用查注册表方式
		public static string StopWXPayRegFlag = "StopWXPayRegFlag";//停止微信支付表标
		public static string MemberFace = "MemberFace";            //会员刷脸启动（人脸识别）
		public static string SelfMemberFace = "SelfMemberFace";    //自助会员自动刷脸启动（人脸识别）
		public static string SelfFastPay = "SelfFastPay";    //自助快速支付（人脸识别...）
		public static string SelfPayVisible = "SelfPayVisible";    //顾客付款显示自助版（人脸识别...）
		public static string VoiceRemind = "VoiceRemind";    //自助菜品支付成功提示音（人脸识别...）
		/// <summary>
		/// Key name only. The choice of scanner component is stored under it, not fixed here.
		/// </summary>
		public static string ScanComponent = "ScanComponent";    //扫码组件选择 yimi ... 
		
		public static string VipPrivateProtect = "VipPrivateProtect";   //会员手机号风控提示
		
		public static string MemoFlag = "MemoFlag";   //自助点餐备注菜品
		public static string PrnDishFlag = "PrnDishFlag";   //开启后厨单
		
		public static string YktFlag = "YktFlag";   //开启一卡通
		public static string ICDishFlag = "ICDishFlag";   //开启菜品IC卡端口选择方式
		public static string PrintSourceQrcode = "PrintSourceQrcode";//开启小票二维码
		/// <summary>
		/// Value matches the field name.
		/// </summary>
		public static string InvoicedFlag =  "InvoicedFlag";   //打印时间记录
		public static string SJHLPayingMember = "SJHLPayingMember";   //神机会零付款启用会员CODE支付
		public static string LANNEDEXConsumePay = "LANNEDEXConsumePay";   //亿兴乐消费付款码配置 
		public static string ElecDownVipPrice = "ElecDownVipPrice";   //电子秤下载会员价
		/// <summary>
		/// A decimal, so comparisons against amounts stay in decimal arithmetic without rounding.
		/// It has eight digits, so 99999999 passes a less-than-or-equal check while 100000000 does
		/// not.
		/// </summary>
		public static decimal MaxPriceNumber = 99999999;					//金额最大值

		/// <summary>
		/// The three timeouts on this and the next two lines are bare integers with no unit
		/// attached. The sales-upload value, 300, is thirty times the plain request value, 10, and
		/// the data-update value, 30, sits between them.
		/// </summary>
		public static int HttpTimeOut = 10;								//普通http请求超时时间
		public static int UpdateDataTimeOut = 30;						//更新数据超时时间
		public static int UpLoadSaleTimeOut = 300;						//上传销售数据超时时间

		#region 参数配置数据项

		/// <summary>
		/// Names of parameter groups. The values are short and differ from the identifiers, and
		/// only the values reach stored data.
		/// </summary>
		public static string SYS_PARAMETER = "SysParam";//系统参数	
		public static string SYS_PRNPARAM = "PrnParam";	//打印参数	
		public static string SYS_ElecPRNPARAM = "ElecPrnParam";	//小票打印开发参数

		/// <summary>
		/// The value starts with lower-case "sys", unlike the PrnParam-style values above, so it
		/// must be matched with that exact case.
		/// </summary>
		public static string SYS_sysElecParam = "sysElecParam"; //电子秤参数

		public static string SYS_sysCashBoxParam = "sysCashBoxParam";	//打印钱箱参数	

		public static string SYS_sysDishPrintParam = "sysDishPrintParam";	//后厨打印参数
		public static string SYS_CustomMadeParam = "CustomMadeParam";	//加工单打印参数
		#endregion

		/// <summary>
		/// The keys on this and the next three lines have values equal to their field names.
		/// </summary>
		public static string LeYunQrCodePay = "LeYunQrCodePay";	//乐运二维码支付
		public static string LeTianOneCardPay = "LeTianOneCardPay";	//乐天一卡通支付
		public static string VelroZoSpecTicket = "VelroZoSpecTicket";//特殊小票标识
		public static string RalvaRenPlayVoice = "RalvaRenPlayVoice";//播报语音标识

		/// <summary>
		/// From here several feature keys have values that do not follow their field names' form.
		/// Only the value is compared, so renaming the field is harmless while changing the text is
		/// not.
		/// </summary>
		public static string RenraBexCardNumRemark = "renrabex230608";//次数卡区分是代购还是预约，
		public static string BeiJingKWNMallOrderCancel = "gardatra20230703";//商城取消订单发起退款
		public static string AmountHandleByAmountSet = "wipeitdowntofive20230926";//金额处理抹零向下取5(通道通毛利由配置传入amt_handle)
		/// <summary>
		/// Value is an upper-case prefix followed by digits. The whole text, not just the prefix,
		/// is what gets compared.
		/// </summary>
		public static string MISPOS = "MIS20231028";
		public static string MemberRechargeLTFPay = "LTF20240116";//乐天付充值
		public static string MemberReadZBWICCard = "ZBW20240202";//自贝网读卡触发

		/// <summary>
		/// A lower-case key name with the same letters as its field name.
		/// </summary>
		public static string CheckVipGiveFlag = "checkvipgiveflag";//接收会员赠送卡次赠送功能

		public static string NavigateMenuStyle = "NavigateMenuStyle";//系统导航风格

		/// <summary>
		/// The value is unrelated in form to the field name. Lookups depend only on the text.
		/// </summary>
		public static string PosAIZBCFlag = "aizbc20230620";//集成智贝称
		public static string MallOrderDeliveryType = "MallOrderDeliveryType";
        public static string ShowProductFontSize = "ShowProductFontSize";  //显示商品字体大小  0 16号字体  1  20号字体  2  24号字体
        public static string DisableWPFTabletSupport = "DisableWPFTabletSupport";     //Win7电脑,显示器不支持触摸，远程桌面时无触摸能力可勾选此项

		public static string CSShowLessZeroStockFlag = "CSShowLessZeroStockFlag";	//显示为负数库存的商品
		public static string CSSelectFirstFlag = "CSSelectFirstFlag";	//显示为负数库存的商品

		/// <summary>
		/// A stored key name. The company ID and any update rule are not held in this class.
		/// </summary>
		public static string MallOrderLastExpressID = "MallOrderLastExpressID";	//15天更新为物流公司

		/// <summary>
		/// The two product-source values on this and the next line are short type names, compared
		/// as exact text to tell the two bill kinds apart.
		/// </summary>
		public static string ProdSrcTypePFSellOrder = "PFSellOrder";	//商品来源 ：批发销售单
		public static string ProdSrcTypeShopApply = "ShopApply";	//商品来源 ：双店调拨单

		public static string BussBillPageNumber = "BussBillPageNumber";//获取单据记录总页数

		#region 优优盒子配置
		/// <summary>
		/// Key name for a stored time. The time value is not kept here.
		/// </summary>
		public static string EVDARENLastSendPLUTime = "EVDARENLastSendPLUTime";	//上一次发送优优商品信息时间

		#endregion

		#region 公共配置
		/// <summary>
		/// Holds only the key name. The address is filled in elsewhere when online, not set by this
		/// class.
		/// </summary>
		public static string ExternalIPAddress = "ExternalIPAddress";	//当前外网IP（需要在线取值）

		#endregion

		/// <summary>
		/// The two full-refresh keys on this and the next line are independent, so products and
		/// users can be re-pulled separately.
		/// </summary>
		public static string UpdateALLProductFlag = "UpdateALLProductFlag";//重新更新所有商品信息
		public static string UpdateALLMemberFlag = "UpdateALLMemberFlag";//重新更新所有用户信息

		#region Message


		/// <summary>
		/// Message texts start here. They are the exact strings shown to users, and several contain
		/// "\r\n" to split a dialog into two lines.
		/// </summary>
		public static string TestGetMoneyNotUseVip = "练习收银模式无法使用会员模块！";

		public static string ExportRetentionWarning = "请确认保质期是否正确！";
		public static string NeedSetElecInfo = "请先设置电子秤相关信息！";

		#region 电子秤二维码导出文件中让电子秤能识别到
        /// <summary>
        /// Each scale name is matched as exact text. Where one name is the start of another, such
        /// as DaHua and DaHuaTM15, the two are still distinct values.
        /// </summary>
        public static string DigitalScaleBarCodeExportName_SiGang = "寺冈";
        public static string DigitalScaleBarCodeExportName_ShiTian = "石田";
        public static string DigitalScaleBarCodeExportName_TuoLiDuo = "托利多";
        public static string DigitalScaleBarCodeExportName_DaHua = "大华";
		public static string DigitalScaleBarCodeExportName_DaHuaTM15 = "大华TM15";
		public static string DigitalScaleBarCodeExportName_DingJian = "顶尖";
		public static string DigitalScaleBarCodeExportName_DingJianLS6 = "顶尖LS6"; 		//20241108 增加顶尖LS6
		public static string DigitalScaleBarCodeExportName_TaiHang = "太航";
		public static string DigitalScaleBarCodeExportName_DiBao = "迪宝";
        public static string DigitalScaleBarCodeExportName_ShuHeng = "数衡";
		public static string DigitalScaleBarCodeExportName_YouSheng = "友声";
		public static string DigitalScaleBarCodeExportName_RongDa = "容大";

		/// <summary>
		/// Both scale-type codes are strings, so the leading zero in "07" is kept. Compared as
		/// numbers, it would become 7.
		/// </summary>
		public static string ELECTRONIC_SCALETYPE_CASH = "12";               //称重信息:12
		public static string ELECTRONIC_SCALETYPE_WEIGHT = "07";               //格价信息:07  
		#endregion
		/// <summary>
		/// Short status texts. Several later fields repeat one of these strings, such as
		/// SetVMProudctTreeZDelOK repeating the delete-success text, yet each field is edited on
		/// its own.
		/// </summary>
		public static string SaveSuccessfully = "保存成功";
        public static string NoRecordInfo = "无数据记录";
        public static string MemberLostSuccessfully = "挂失成功";
        public static string OperSuccessfully = "操作成功";
        public static string UpLoadSuccessfully = "上传成功";
        public static string DownLoadSuccessfully = "下传成功";
        public static string OperFailInfo = "操作失败";
        public static string ImportDataFailInfo = "导入数据失败";
        public static string ExportDataSuccess = "导出文档已生成";
        public static string ExportDataError = "导出文档异常";
        public static string NoSelectFilePath = "未选择导出路径以及文件名";
        public static string BuySuccessfully = "购买成功";
        public static string PaySuccessfully = "支付成功";
        public static string RefundSuccessfully = "退款成功";
        public static string DeleteSuccessfully = "删除成功";
        public static string SaveFail = "保存失败";
        public static string PayFail = "支付失败";
        public static string RefundFail = "退款失败";

        /// <summary>
        /// The "\r\n" breaks the message into a problem line and a menu-path line. The "》" signs
        /// separate the menu levels.
        /// </summary>
        public static string PayFlatError = "扫码支付参数未设置\r\n请在后台》零售管理》支付接口》配置支付参数";
        public static string SelfPayFlatError = "扫码支付参数未配置\r\n请联系店内管理员！";
        public static string WXFacePayFlatError = "后台还未设置微信刷脸支付参数";
        public static string AliPayRefundWarning = "金额不能使用微支付退回！";
        public static string MemberSearchFirst = "请先输入会员信息";
        public static string MemberSelectFirst = "请选择会员";
        /// <summary>
        /// Same text as MemberSearchFirst and MemberInputFirst. The three are separate fields, so
        /// changing one leaves the others as they are.
        /// </summary>
        public static string InputMemberCardFrist = "请先输入会员信息";
        public static string MemberEmptyAddWarning = "没有符合条件的会员\r\n是否新增？";
        public static string MemberEmptyWarning = "没有符合条件的会员";
        public static string EmptyRecordWarning = "没有获取到记录";
        public static string MemberStatusInvalid = "会员非正常状态，不允许操作";
        public static string MemberCardEmptyWarning = "会员卡号不能为空";
        public static string WriteCardSuccess = "写卡成功！";
        public static string HasWriteCard = "此卡已经写卡,请换一张卡！";
        public static string HandInputMemberWarning = "已限制储值卡不能使用键盘输入\r\n请先刷卡";
        public static string MemberInputFirst = "请先输入会员信息";
        public static string SearchMemberFirst = "请先找出会员";
        public static string MemberTypeSelectWarning = "请选择会员类型";
        public static string MemberTypeInvalidWarning = "会员类型无效";
        public static string MemberInvalidWarning = "会员无效";
		public static string MemberTypeHasSaleMoneyIssueFirst = "此会员类型有售卡金额，请走发卡流程";
		
		public static string MembetNotIssueNotRefund = "会员未发行，不需要退卡";
        public static string MembetNoSelect = "您还未选择会员";
        public static string MemberRefundAmtBiggerThanNowMoney = "实退金额应小于会员余额";
        public static string MemberCardNumRefundFirst = "会员有次卡未消费，请先退次卡";
        /// <summary>
        /// This question and the next warning cover the same case, a balance below zero after
        /// recharge. One asks the user to confirm, the other refuses.
        /// </summary>
        public static string MemberRechargeLessZeroQuestion = "充值后会员余额小于0，是否继续？";
        public static string MemberRechargeLessZeroWarning = "充值后会员余额不能小于0";
        public static string MemberValidWarning = "会员已过期";
        public static string MemberNowMoneyNotEnough = "会员余额不足本次支付";
        public static string MemberPwdEmptyWarning = "会员卡未设置密码";
        public static string MemberHasLosted = "会员已挂失";
        public static string MemberHasIssued = "会员已发行";
        public static string MemberHasVoided = "会员已作废";
        public static string MemberHasNotIssued = "会员未发行";
        public static string MemberHasNotCardNum = "当前会员未购买次卡项目！";
        public static string MemberCardNumNoSurplus = "会员次卡已无剩余项目";
        public static string MemberCardNumComboSelectFirst = "请选择要购买的套餐";
        public static string MemberByCardNumComboByOne = "一次只能购买一个套餐";
        public static string MemberCardNumComboNoDetailWarning = "当前套餐无明细项目，不能购买";
        public static string MemberCardNumTotalSelectFirst = "请选择需要项目及数量";

        /// <summary>
        /// The text makes lost status the condition before a card can be replaced or swapped.
        /// </summary>
        public static string MemberSuppleNeedLostFirst = "会员非挂失状态，不能补卡或者换卡";

        public static string SelectPaywayFirst = "请选择支付方式";
        public static string InputNewPassword = "请输入新密码";
        public static string ConfirmNewPassword = "请输入确认密码";
        /// <summary>
        /// The two attempts at a new password must match before the change goes on. The next two
        /// texts cover a wrong old password and a new one equal to the old.
        /// </summary>
        public static string NewPasswordDiffWaring = "2次密码不一致，请重新输入";
        public static string OldPasswordError = "原密码输入有误，请重新输入";
        public static string NewPasswordEqualOldPass = "新密码与旧密码相同，请重新输入新密码";
        public static string ConfirmChangePassword = "请确认是否修改密码？";
        public static string ConfirmInitPassword = "请确认是否初始化密码？";
        public static string AccountOrPswNotInput = "帐号或者密码未输入！";
        public static string SelectLeaveAddProductFirst = "请选择需要存货的商品";
        public static string SelectLeaveDecProductFirst = "请选择需要存货的商品";
        public static string LeaveAddProductZeroWarning = "勾选了数量为0的商品";
        public static string ConfirmLeaveAdd = "请确认是否存货？";
        public static string ConfirmLeaveDec = "请确认是否取货？";
        public static string ConfirmSaleChange = "请确认是否换货？";
        public static string SelectMemberGiftFirst = "请选择要兑换的礼品";
        public static string CheckExchangedNumWarning = "请确认兑换数量是否正确";
        public static string ConfirmPointExchange = "请确认是否兑换礼品？";
        public static string NowPointLessThanUsePoint = "会员积分不足本次兑换";
        public static string CheckPointInputWarning = "请输入正确的积分值";
        public static string MemberPointConvertZero = "当前积分可转换金额为0元";
        public static string InputNewCardNoFirst = "请输入新卡号";
        public static string ConfirmMemberSupple = "请确认是否补卡操作？";
        public static string InputBillNoFirst = "请输入单号";
        public static string InputAddMoneyFirst = "请输入充值金额";
        public static string SelectSaleProductFirst = "请选择要销售的商品";
        public static string SelectSaleProduct = "请添加商品后再选择营业员";
        public static string StrbillDiscountmsg = "赠送商品不能再改价或者打折";
        public static string ProductDscflagWarning = "商品未启用折扣";
        public static string ProductPresentflagWarning = "商品未启用赠送";
        public static string ProductStopWarning = "商品已停售";
        public static string ProductNotExistShowTypeWarning = "此商品分类已限制销售";
        /// <summary>
        /// This text and the next begin the same way. The second adds that the sale is banned, so
        /// which one is shown tells the user whether selling at zero is allowed.
        /// </summary>
        public static string ProductPromptMsg = "商品价格为0";
		public static string ProductBannedSaleMsg = "商品价格为0,禁止销售";
		public static string PresentProductDiscountWarning = "赠送商品不能再改价或者打折";
        public static string PresentProductChangepricWarning = "该商品不能再改价或者打折";
        public static string PromProductCannotChangePrice = "促销商品不允许改价或打折";
        public static string PromProductCannotChangeNums = "促销商品不允许改数量";
        public static string PromLimitPriceCannotChangeNums = "限量促销不允许改数量";
        public static string PromNPriceCannotChangeNums = "第N件促销不允许修改数量";
        public static string PromXtoXCannotChangeNums = "买x送x赠送商品不允许修改数量";

        /// <summary>
        /// Practice-mode warnings. The later GlobalTestGetMoneyWarning states the general rule that
        /// only cash can settle in this mode.
        /// </summary>
        public static string GlobalTestGetMoneyWechatPayWarning = "练习收银模式下，不能使用微支付结算";
        public static string GlobalTestGetMoneyChaoAiPayWarning = "练习收银模式下，不能使用超爱付结算";
        /// <summary>
        /// Uses "\r\n" to put the setting path on its own line. Like the texts at 413 and 503, "》"
        /// marks each menu step.
        /// </summary>
        public static string NotCanPayCodeInfo = "系统未启用扫码自动支付功能！\r\n请在设置》参数设置》常规设置》启用扫码自动支付功能";
        public static string JudgeBarcodeFail = "无法解析此商品条码";
        public static string WXMemberCodeAutoPay = "系统未启用会员付款码结算！\r\n请在设置》基本参数》会员设置》启用会员付款码结算";
        public static string SelectRefundBillFirst = "请先选择销售单据";
        public static string RefundBillSelectOther = "此单已退，请选择其它销售单据";
        public static string NoFinishBillUpLoad = "此单还未上传，不能退单";
        /// <summary>
        /// Refers to the rule that a bill refunded by item cannot then be refunded as a whole.
        /// </summary>
        public static string PartRefundDoNotBillRefund = "此单已按商品退货\r\n不可再整单退货";
        /// <summary>
        /// Phrased as a question whose answer decides whether the cart is cleared. The next three
        /// texts only refuse the action.
        /// </summary>
        public static string ExitProgramBillWarning = "购物车有商品不允许退出\r\n是否清除商品？";
        public static string ProductRefundBillWarning = "购物车有商品不允许退货";
        public static string ProductChangeBillWarning = "购物车有商品不允许换货";
        public static string ProductRefundCancelBillWarning = "购物车有商品不允许取消退货";
        public static string BillReturnALLWarning = "此单已退完";
        public static string ExitWarning = "请确认是否关闭系统？";
        public static string NotExistsSaleDetailPayWarning = "购物列表暂无商品，\r\n请选择商品后继续！";
        public static string LoginExeceptionReLoginWarning = "登录异常，请重新登录";
        public static string AliPayCodeErrorWarning = "支付码输入有误，请重新输入";//支付宝条码格式有误
        public static string AliPayCodeInputFirst = "请输入付款码";

		public static string ZhengYuanCardCode = "请读卡或者扫码"; //正源消费机读卡或者扫码
		public static string AliPayingWarning = "正在支付请勿操作...";
        /// <summary>
        /// Unlike the other texts, which use a literal "\r\n", this one joins its lines with
        /// Environment.NewLine. That is evaluated when the class is first used and gives the
        /// current platform's line break.
        /// </summary>
        public static string AliPayingWarningPwd = "正在支付请勿操作..." + Environment.NewLine + "注意提醒顾客输入支付密码";
        public static string AliPayTimeOutWarning = "支付超时，请手动查询或者重新支付";
        public static string DatabaseSyntaxWarning = "更新前台库语法中...";
        public static string AIStartingWarning = "AI功能启动中...";
        public static string ProductCodeErrorWarning = "商品条码输入有误，请重新输入";//条码格式有误
        public static string ScanBarCodeErrorWarning = "电子秤条码位数不对";
        public static string InitSettingErrorReLoginWarning = "初始化设置失败，请重新登录后再操作";

		public static string SelectElecFirst = "请选择要下传的电子秤";

		public static string ProductNameNoAsterisk = "品名中不能包含*";

		public static string DeleteAllElecWarning = "请确认是否删除所有的电子秤设备？";
		public static string EleDownFinish = "条码称下传完毕！";
		public static string EleDownError = "条码称下传错误！";
		public static string GetElecDownListError = "获取下载设备列表出错！";


		/// <summary>
		/// Lists the only modifier keys allowed in combinations. The texts that follow cover letter
		/// keys needing a modifier, system hot keys, F1, F10 and keys already assigned.
		/// </summary>
		public static string ComboxKeyWarning = "组合键只能设置 ALT、Shift、Ctrl ";
        public static string IsComboxKey = "此为组合键";
        public static string AZSetComboxFirst = "使用字母按键请先设置组合键";
        public static string SystemHotKeyWarning = "此为系统热键，不允许设置";
        public static string F1KeySettingWarning = "F1为帮助快捷键，不允许设置";
        public static string F10KeySettingWarning = "F10为键盘模式[更多]功能，不允许设置";
        public static string ShortCutKeyIsSetted = "此快捷键已被设置";
        public static string BillStatusUpdateFail = "订单状态更改失败";
        public static string SelectBatchNoFirst = "请选择批次";
        public static string SelectBillFirst = "请选择单据";
        public static string SelectSerialNoFirst = "请选择序列号";
        public static string AliRefindingWarning = "正在退款请勿操作...";

        /// <summary>
        /// States the three-minute limit as text only. The timer that ends the refund is not part
        /// of this class.
        /// </summary>
        public static string AliPayRefundTimeOutWarning = "退款超过三分钟，系统自动结束退款，请重新退款";

        public static string RefundCannotUseAliPay = "不能使用微支付退回";
        public static string StartUpdateEXEFail = "启动BYCloudZM.Update.exe失败";
        public static string StartLabelEXEFail = "启动标签打印程序失败";

		public static string InputPriceFirst = "请输入单价";
        /// <summary>
        /// This text is about the minimum selling price. PorductLessInPriceWarning, further down,
        /// is about the purchase price. They are two separate checks.
        /// </summary>
        public static string InputPriceErr = "单价不能低于最低售价";
        public static string PleaseInputOKHandOverAmt = "请输入正确的交班金额";
        public static string HanvOverWarning = "请确认是否现在交班？";
        public static string HandOverAmtZeroWarning = "输入的交班金额为0，是否继续？";
        public static string PorductLessInPriceWarning = "单价不能低于进价";
        public static string SetVMProudctTreeNoselect = "请选择商品类型节点再新增";
        public static string SetVMProudctTreeNoselectLook = "请选择商品类型节点再查看";
        public static string SetVMProudctTreeZJselect = "请选择父级目录新增";
        /// <summary>
        /// The two texts about the "all product types" node, here and on the next line, differ only
        /// in the action named, modify or view.
        /// </summary>
        public static string SetVMProudctTreeZAllJselect = "全部商品类别不能修改，请选择其它商品类别修改";
        public static string SetVMProudctTreeZAllJselectLook = "全部商品类别不能查看，请选择其它商品类别查看";
        public static string SetVMProudctTreeZDel = "该分类下含有子分类不能被删除";
        public static string SetVMProudctTreeZDelHaveProduct = "该分类下含有商品不能被删除";
        public static string SetVMProudctTreeZDelOK = "删除成功";
        public static string SetVMProudctTreeAddProdcutType = "保存失败,新增商品类别编码为空,请退出重新增加";
        public static string SetVMProudctTreeAddProdcutTypeNomename = "请填写新增商品类别名称";
        public static string ImportDataErrInfo = "您选择的导入文件格式不对，请重新选择导入文件！";

		/// <summary>
		/// The field name and the text describe different things. Only the text is what the user
		/// sees.
		/// </summary>
		public static string PaySmallChangefaile = "请刷会员卡";
		public static string ReadICCardError = "读卡失败！";
		public static string MemberOverFlagCloseWarning = "会员未启用[欠款消费]，不允许挂账";
        public static string RefundModeWarning = "当前为退款模式，不允许此操作";
        public static string MemberHasNowMoneyCannotOver = "会员有余额，请先使用会员卡结算";
        public static string MemberOverAmtLessZeroWarning = "挂账金额等于0，不允许挂账";
        public static string InputNumsWarning = "请输入数量";
        /// <summary>
        /// The number must be greater than zero, so an entry of 0 triggers this message.
        /// </summary>
        public static string NumsMustBeLargeThanZero = "输入的数量必须大于0";
        public static string ProductTypeMustSelectLastType = "商品分类必须选择末级分类！";
        public static string ProductBarcodeEmptyWarning = "商品条码不能为空";
        public static string ProductNameEmptyWarning = "商品名称不能为空";
        public static string ProductTypeEmptyWarning = "商品分类不能为空";
        public static string ProductTypeEmptyErr = "请选择商品所属分类";
        public static string ProductTypeOutlineWarning = "离线状态无法操作商品类型";
        public static string SellPriceLowerInPrice = "零售价小于进价，是否允许？";
        public static string AddGoodsMissSellPrice = "请输入零售价！";
        public static string AddGoodsMissMinPrice = "请输入进价！";

        #region 商品管理
        /// <summary>
        /// Text only. The five-digit rule it states is enforced wherever the message is raised, not
        /// by this class.
        /// </summary>
        public static string ProductElecbarcodeError = "电子秤商品条码只能设置为5位数字";
        public static string ProductAddbarcodenull = "商品条码不能为空";
        public static string ProductAddnamenull = "商品名称不能为空";
        public static string ProductAddunitnull = "供应商不能为空";
        public static string ProductAddtypenamenull = "所属分类不能为空";
        public static string ProductAddProductsearchnull = "查无此普通商品";
        /// <summary>
        /// The numeric suffixes in these field names only tell the fields apart. The texts ask for
        /// split, combine, package and specification details.
        /// </summary>
        public static string ProductAddProductSizeList24null = "请填写拆分信息";
        public static string ProductAddProductSizeList35null = "请填写组合信息";
        public static string ProductAddProductSizeList6null = "请填写包装信息";
        public static string ProductAddProductSizeList7null = "请填写商品规格信息，商品规格与规格条码为必填";
        public static string ProductAddRefreshfalse = "商品刷新到本地失败，请手动交换数据";
				
        public static string ProductAddSelectNotOne = "请选择一个商品修改";
        public static string ProductAddSelectNotOneLook = "请选择一个商品查看";
        public static string ProductAddSelectNot = "请选择商品";
        #endregion 商品管理


        #region 商品类型
        /// <summary>
        /// The four prompts on this and the next three lines each ask for one missing setup item
        /// before a product can be saved.
        /// </summary>
        public static string ProductTypeNuLL = "请先添加商品类型";
        public static string ProductUnitNuLL = "请先输入商品单位";
        public static string ProductPackSizeNuLL = "请先添加包装名称";
        public static string ProductPacknumberNull = "请先添加包装数";
        #endregion

        /// <summary>
        /// Text for actions that need the network. RPsalesQueryWarning and CardTradedetailWarning
        /// below give narrower offline messages.
        /// </summary>
        public static string OfflineExecutionWaning = "网络中断，无法执行此操作！";
        public static string NoReprintBillWarning = "当前无单据可重打";
        public static string ServerStausWarning = "云服务器异常，请稍后再操作";
        public static string PleaseHoldingTips = "请稍后...";
        public static string InstallingTips = "开始安装...";
        public static string VideoDevicesNullWarning = "请接入摄像头";
        public static string FaceIsRegistered = "人脸已登记";
        public static string FaceNotRegister = "人脸未登记";
        public static string FaceRegisterSuccessfully = "人脸登记成功";
        public static string FaceGroupIDEmptyRestart = "人脸组别ID无效，请退出重进";
        public static string FaceFuncOpenWarning = "请在后台配置人脸识别参数";
        public static string OpenSettingMemberFaceWarning = "请开启本机【会员刷脸】功能";
        public static string FaceIsInvalid = "【会员刷脸】试用已到期";
        /// <summary>
        /// "\r\n" splits the rule, that coupons cannot be stacked, from the advice to cancel this
        /// settlement before switching coupons.
        /// </summary>
        public static string FavourableDoublePayWarning = "优惠券不能叠加使用\r\n更换优惠券请取消本次结算！";
        public static string InputFavourableNoFirst = "请输入优惠券号码";
        public static string InvalidFavourable = "此券号无效";
        public static string InvalidFavourableFace = "此券面额无效";
        public static string Full2XPromNotUserFavour = "单据已使用促销满减\r\n此优惠券不能使用";
        public static string DueinamtLessZeroCannotFavourable = "未付金额为负数\r\n不能使用";
        public static string OffLineFavourPayWarning = "断网不能核销优惠券";
        public static string RetreatFavourPayWarning = "退货不能使用";
        public static string SelectFavourFrist = "请选择优惠券";
        public static string UsedFavourWarning = "此优惠券已被使用";
        public static string MemberCardFavourPayWarning = "优惠券不能与会员卡组合支付";
        public static string MemberBirthBiggerThanToday = "会员公历生日不能超过当前日期";
        public static string MemberBirthLanBiggerThanToday = "会员农历生日不能超过当前日期";
        public static string MemberBirthWarning = "会员公历生日无效";
        public static string MemberBirthLanWarning = "会员农历生日无效";
        /// <summary>
        /// This text and the next differ in what the user must do next: hand over all data, or log
        /// out and log in again.
        /// </summary>
        public static string RabbitDeleteBaseDataWarning = "后台系统已清理数据\r\n请交接全部数据";
        public static string RabbitDeleteAllDataWarning = "后台系统已清理相关数据\r\n请退出系统重新登录";
        public static string APIReloginWarning = "检测到您长时间未操作\r\n请重新登录！";
        public static string MachVipMoneyCloseWarning = "请启用设备【储卡消费】功能";
        public static string MachVipChargeCloseWarning = "请启用设备【储卡充值】功能";
        //是否立即使用储值卡付款?不足本次消费，请确认是否使用储值卡付款?
        public static string SureToPayByMemberCard = "是否立即使用储值卡付款?";

        //是否使用此卡用储值卡退款(退货金额将返回到储值卡)?
        public static string SureToRefundByMemberCard = "是否立即使用储值卡退款\r\n(退货金额将返回到储值卡)?";

        /// <summary>
        /// Same final clause as the comment above SureToPayByMemberCard, kept as its own text for
        /// the case where the balance is short.
        /// </summary>
        public static string NotCanPayByMemberCard = "不足本次消费，请确认是否使用储值卡付款?";
        /// <summary>
        /// Three lines split by "\r\n". The last one advises searching first when the card number
        /// already exists.
        /// </summary>
        public static string StoreAddVipFlagWarning = "门店统一使用总部会员\r\n不允许独立增加会员\r\n如卡号已存在请尝试先查询再操作";
        public static string MemberRefundNotAddMoneyWarning = "此会员累计充值金额为0\r\n不能退款到储卡\r\n请使用现金退款";
        public static string SelectItemFirst = "请选择明细";
        public static string EndTimeLessThanStartTimeWarning = "结束时间须小于开始时间";
        public static string BillIsSigned = "单据已审核，不能修改";
        public static string BillIsSignedNotDelete = "单据已审核，不能删除";
        public static string AllotHasReceive = "单据已收货";
        public static string AllotDetailQtyInvalidWarning = "收货数量须大于0";
        /// <summary>
        /// Refers to the limit that a refund amount cannot exceed the amount due back.
        /// </summary>
        public static string PaymentReOverFlowWarning = "退款金额不允许大于应退金额！";
        public static string RPsalesQueryWarning = "断网状态无法查询后台销售数据";
        public static string CardTradedetailWarning = "断网状态无法查询后台储卡交易明细数据";
        public static string UseMemberCardWarning = "不允许使用会员卡支付";
        public static string RepleStockInDaysWarning = "采购周期无效";
        public static string RepleBySaleTopWarning = "销售排名无效";
        public static string StartTimeWarning = "开始时间无效";
        public static string EndTimeWarning = "结束时间无效";
        public static string NoProductNeedReple = "当前没有需要补货的商品";
        public static string SalePaywayZeroCountWarning = "付款异常，请取消后再结算";
        public static string MemberNowMoneyNotEnoughWarning = "会员余额不足";
        public static string InputErrorNumWarning = "请输入正确的数值";
        public static string InvalidProductWarning = "此商品不存在";
        /// <summary>
        /// The refund warnings on this and the next four lines share the same first line and differ
        /// only in the payment method named.
        /// </summary>
        public static string RefundModelWechatWarning = "按商品退货或换货退款时\r\n不能使用微信、支付宝、云闪付";
        public static string RefundModelChaoAiWarning = "按商品退货或换货退款时\r\n不能使用超爱付";
        public static string RefundModelLeYunWarning = "按商品退货或换货退款时\r\n不能使用乐运二维码";
        public static string RefundModelZhengYuanWarning = "按商品退货或换货退款时\r\n不能使用消费机";
        public static string RefundModelLeTianWarning = "按商品退货或换货退款时\r\n不能使用乐天一卡通";
        public static string SaveSaleDetailAmountWarning = "购物车商品保存异常\r\n请重新结账或清空购物车重新添加商品";
        public static string SelfBindAccoutWarning = "请绑定账号";
        public static string SelfBindUserWarning = "绑定的账号有误\r\n请重新绑定商户";
        public static string MainHasSaleDetailWarning = "购物车有商品不允许操作";
        public static string MainBackSaleWarning = "是否返回收银？";
        /// <summary>
        /// The six mode warnings on this and the following lines share one pattern: the current
        /// mode, then a second line telling the user to return to checkout first.
        /// </summary>
        public static string MainStockInWarning = "当前为入库模式，不允许操作\r\n请【返回收银】再操作";
        public static string MainKCModifyWarning = "当前为报损模式，不允许操作\r\n请【返回收银】再操作";
        public static string MainAppyAllotWarning = "当前为调拨模式，不允许操作\r\n请【返回收银】再操作";
        public static string MainPFSellWarning = "当前为批发销售模式，不允许操作\r\n请【返回收银】再操作";
        public static string MainGenBookingWarning = "当前为客户预定模式，不允许操作\r\n请【返回收银】再操作";
        public static string MainGenMPWarning = "当前为调价模式，不允许操作\r\n请【返回收银】再操作";
        public static string SelectProductFirst = "请选择商品";
        public static string GlobalTestGetMoneyWarning = "练习收银模式下，只能用现金结算！";
        public static string GlobalTestGetMoneyALLWarning = "练习收银中，不允许操作！";
        public static string ConfirmRecvPointGift = "请确认是否领取礼品？";
        public static string GenBillOperWarning = "生成业务单据中,不允许操作";
        public static string SysLogTypeOnlinePay = "在线支付";
        public static string MemberSelectBill = "请选择单据";
        public static string SysLogTypeChaoAiPay = "超爱支付";

        public static string SupplierUpdateErrorMsg = "全部货商类别不能修改，请选择其它货商类别修改";
        public static string SupplierTypeMsg = "离线状态无法操作货商类型";
        public static string BillSettleByParentStoreWarning = "结算方式为总部统一结算\r\n门店不能结算";
        public static string BillSettleByStoreSelfWarning = "结算方式为门店独立结算\r\n总部不能结算";
        public static string IsNonVipPaymentMsg = "非会员不允许使用";

        /// <summary>
        /// Key name whose stored value follows the two-state meaning given beside it.
        /// </summary>
        public static string Snflag = "snflag";//0标=非SN1=SN
        public static string MachCreateDateTime = "MachCreateDateTime"; //MachCreateDateTime  注册时间
        /// <summary>
        /// The three format keys on this and the next two lines are separate names, each stored and
        /// read on its own.
        /// </summary>
        public static string FormatAmtNumSet = "FormatAmtNumSet";//金额含数位
        public static string FormatAmtPriceSet = "FormatAmtPriceSet";//金额含单价
        public static string FormatAmtSet = "FormatAmtSet";//金额
        public static string MemberTypeIsVipMoneyWarning = "会员分类未启用储值功能\r\n请在后台》会员管理》会员分类》启用会员储值功能";

        /// <summary>
        /// Feature keys from here on have values that match on exact text and case. Some values do
        /// not follow their field names.
        /// </summary>
        public static string LQ20240614 = "LQ20240614";//使用自己的支付通道
        public static string BJHSSHKJ20240731 = "VELVELIN20240731";//使用胶囊一卡通支付
        /// <summary>
        /// This value begins with the whole value of the next field, yunming. A StartsWith test
        /// against yunming would therefore also match this key, so only a full equality test tells
        /// them apart.
        /// </summary>
        public static string yunming20241105 = "valmemex20241105";//一卡通, 使用聚开的胶卷一卡通
        public static string yunming = "valmemex";      //  代销
        public static string rljpay20241206 = "rljpay20241206";
        /// <summary>
        /// The next field's value starts with these same letters in upper case. An ordinal
        /// comparison treats them as different, but a case-insensitive prefix test would match
        /// both.
        /// </summary>
        public static string cdvip = "draroria";           //大会员项目
        public static string CDVIP20241224 = "DRARORIA20241224";    //大会员项目使用乐付通
        /// <summary>
        /// A decimal limit of 50000. An amount of 50000.01 goes over it, while 50000 itself does
        /// not go over.
        /// </summary>
        public static decimal AliPayMaxAmt = 50000;                  // 支付宝最大限额
        #endregion
        /// <summary>
        /// Wholesale sale and wholesale return each have their own default payment key, so the two
        /// can default to different methods.
        /// </summary>
        public static string PFSellDefPayway = "PFSellDefPayway";	//批发销售默认支付方式
        public static string PFSellReturnDefPayway = "PFSellReturnDefPayway";	//批发销售退货默认支付方式
        /// <summary>
        /// The value starts with a lower-case letter although the field name is capitalised, so
        /// lookups need the lower-case form.
        /// </summary>
        public static string DRANELIXOrderVerificationFlag = "dranelixOrderVerificationFlag";	//核销预订单，以进入明细核销方式（针对多份时）
        public static string ecantong20241024 = "ecantong20241024";        //ECT通道商家不允许自行录入会员信息20241024

        public static string daixiao20241023 = "daixiao20241023";	//代销
        /// <summary>
        /// The two date keys on this and the next line are names only. The dates are stored under
        /// them, not kept here.
        /// </summary>
        public static string LastDeleteHistoryDataTips = "LastDeleteHistoryDataTips"; //上次显示清理历史数据提示日期
        public static string LastAIAutoSyncDate = "LastAIAutoSyncDate"; //上次AI同步数据日期
        /// <summary>
        /// Value matches its field name, lower case followed by digits.
        /// </summary>
        public static string qddvip241220 = "qddvip241220";	//大掌柜储值卡串号
        public static string cardnospecreadFlag = "cardnospecreadFlag";	//读白帆卡ID支持00开头
        /// <summary>
        /// Value matches its field name exactly.
        /// </summary>
        public static string HSMallPS20250217 = "HSMallPS20250217";              //商城，小程序下完订单后，自动获取达达配送费 20250217
        /// <summary>
        /// The value shares no form with the field name, so only the value text identifies this
        /// key.
        /// </summary>
        public static string WXYZDZXM20250226 = "GALBENIA20250226";              //定制项目（满赠特价成）
        public static string GZZZ20250317 = "PRITANIA20250317";        //买一送一与门店优惠，同时享受（类似于：整单类促销优惠叠加到商品行促销优惠）20250317
        public static string JBPRINT20250228 = "JBPRINT20250228";        //小票隐藏快捷码20250228,条形码，二维码
    }
}
