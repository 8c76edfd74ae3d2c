/*
 * Holds the private starting state of the partial SystemParam class, which derives from
 * NotificationObject. The state covers operator and business-hall identity, service endpoints and
 * credentials, printer names, socket settings, serial-code checks, feature switches, optical-modem
 * and terminal identity values, and 206 numbered generic string slots. The constructor is empty,
 * so a new instance gets only what the field initializers set: empty strings, new sys_user_Model
 * and sys_store_Model objects, m_IsOpenService true, and four ints preset to 1, 400, 1 and 30.
 * Apart from the bool m_IsOpenService, the on/off switches are strings, so any code reading them
 * must interpret the text itself.
 */
using System.Data.SqlClient;
using System.Windows;

namespace Models.DBModels
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public partial class SystemParam : NotificationObject
    {
        /// <summary>
        /// 操作员用户名
        /// </summary>
        private string s_OperUserName = "";
        /// <summary>
        /// 操作员密码
        /// </summary>
        private string s_OperUserPassword = "";
        /// <summary>
        /// 操作员姓名
        /// </summary>
        private string s_OperUserRealName = "";
        /// <summary>
        /// 当前选中操作员信息
        /// </summary>
        private sys_user_Model m_SelectOperateUserModel = new sys_user_Model();
        /// <summary>
        /// 当前选中营业厅信息
        /// </summary>
        private sys_store_Model m_SelectBusinessHallModel = new sys_store_Model();
        /// <summary>
        /// 当前操作员所在营业厅甬省公司编码
        /// </summary>
        private string m_BelongsToState = "";
        /// <summary>
        /// 当前操作员所在市公司编码
        /// </summary>
        private string m_BelongsToCity = "";
        /// <summary>
        /// 当前操作员所在区局编码
        /// </summary>
        private string m_BelongsToCounty = "";
        /// <summary>
        /// 当前操作员所在营业厅编码
        /// </summary>
        private string m_BelongsToBusinessHall = "";
        /// <summary>
        /// 营业厅名称
        /// </summary>
        private string m_BusinessHall = "";
        /// <summary>
        /// 营业厅地址
        /// </summary>
        private string m_BusinessHallAddress = "";

        /// <summary>
        /// 省接口地址
        /// </summary>
        private string m_ServiceURLs = "";
        /// <summary>
        /// 省流量接口地址
        /// </summary>
        private string m_ServiceFlowURL = "";
        /// <summary>
        /// 省流量接口服务名
        /// </summary>
        private string m_ServiceFlowName = "";
        /// <summary>
        /// 省流量接口省地市编码
        /// </summary>
        private string m_ServiceFlowProvinceCity = "";
        /// <summary>
        /// 公众号
        /// </summary>
        private string m_WechatAccount = "";
        /// <summary>
        /// 机构编码
        /// </summary>
        private string m_OrgCode = "";
        /// <summary>
        /// 渠道名称
        /// </summary>
        private string m_ChannelName = "";
        /// <summary>
        /// 渠道编码
        /// </summary>
        private string m_ChannelCode = "";
        /// <summary>
        /// 电信终端SN
        /// </summary>
        private string m_SerialNum = "";
        /// <summary>
        /// 取二次码的APPID
        /// </summary>
        private string m_TwiceCodeAppId = "";
        /// <summary>
        /// 流量预约充值APPID
        /// </summary>
        private string m_FlowAppId = "";

        /// <summary>
        /// 接口AppId
        /// </summary>
        private string m_ServiceAppId = "";
        /// <summary>
        /// AES KEY
        /// </summary>
        private string m_ServiceAppKey = "";
        /// <summary>
        /// 是否开启省接口调用
        /// </summary>
        private bool m_IsOpenService = true;

        /// <summary>
        /// 省流量接口AppId
        /// </summary>
        private string m_FlowServiceAppId = "";
        /// <summary>
        /// 省流量接口Token
        /// </summary>
        private string m_FlowServiceTokenId = "";
        /// <summary>
        /// 省流量接口渠道编码
        /// </summary>
        private string m_FlowServiceChannelId = "";

        /// <summary>
        /// 经度
        /// </summary>
        private string m_Longitude = "";
        /// <summary>
        /// 纬度
        /// </summary>
        private string m_Latitude = "";

        /// <summary>
        /// 打印机地址
        /// </summary>
        private string m_PrinterAddress = "";
        /// <summary>
        /// 打印机名称
        /// </summary>
        private string m_Printer1 = "";
        /// <summary>
        /// m_Printer2 to m_Printer6 continue the numbered printer slots that start at m_Printer1.
        /// Each is a separate string field, not an element of an array or list, so nothing records
        /// how many printers exist. Code that visits every printer has to name each field in turn.
        /// Adding a seventh printer means declaring another field like these, not growing a
        /// collection.
        /// </summary>
        private string m_Printer2 = "";
        private string m_Printer3 = "";
        private string m_Printer4 = "";
        /// <summary>
        /// Like every string field in this part, this slot starts as an empty string rather than
        /// null. Code that reads it before anything assigns it gets a string it can call methods on
        /// without a null check, as far as the initializer alone is concerned.
        /// </summary>
        private string m_Printer5 = "";
        private string m_Printer6 = "";

        /// <summary>
        /// 哪一端是主控端
        /// </summary>
        private int m_SocketMasterSlave = 1;
        /// <summary>
        /// socket服务器ip
        /// </summary>
        private string m_SocketHost = "";
        /// <summary>
        /// 服务器ip
        /// </summary>
        private string m_SocketServerIP = "";
        /// <summary>
        /// 服务器端口
        /// </summary>
        private string m_SocketServerPort = "";
        /// <summary>
        /// 账号AppKey
        /// </summary>
        private string m_SocketToken = "";

        /// <summary>
        /// 宽带串码遇到标准码时保留码
        /// </summary>
        private string m_KDZMReserveCode = "";
        /// <summary>
        /// 宽带串码遇到内网码时保留码
        /// </summary>
        private string m_KDZMReserveCodeNWM = "";
        /// <summary>
        /// 宽带串码遇到其他门店IMEI保留码
        /// </summary>
        private string m_KDZMReserveCodeQTIMEI = "";
        /// <summary>
        /// 外网码校验wsdl服务地址
        /// </summary>
        private string m_VerifyExternalCodeWSDL = "";
        /// <summary>
        /// 外网码校验服务方法
        /// </summary>
        private string m_VerifyExternalCodeMethod = "";
        /// <summary>
        /// 外网码校验AppKey
        /// </summary>
        private string m_VerifyExternalCodeKey = "";
        /// <summary>
        /// 宽带串码其他门店IMEI校验wsdl服务地址
        /// </summary>
        private string m_VerifyOtherIMEIWSDL = "";
        /// <summary>
        /// 宽带串码其他门店IMEI校验服务方法
        /// </summary>
        private string m_VerifyOtherIMEIMethod = "";
        /// <summary>
        /// 宽带串码其他门店IMEI校验AppKey
        /// </summary>
        private string m_VerifyOtherIMEIKey = "";
        /// <summary>
        /// 宽带串码其他门店IMEI校验AppId
        /// </summary>
        private string m_VerifyOtherIMEIId = "";
        /// <summary>
        /// m_ExtParam001 through m_ExtParam050 begin the generic numbered string slots, and no
        /// comment or type gives any of them a fixed meaning. Their numbers are zero-padded to
        /// three digits, so sorting the names as text also puts them in numeric order, as long as
        /// the count stays below 1000. Each is a private field of a partial class, so any part of
        /// SystemParam can use one directly by name.
        /// </summary>
        private string m_ExtParam001 = "";
        private string m_ExtParam002 = "";
        private string m_ExtParam003 = "";
        private string m_ExtParam004 = "";
        private string m_ExtParam005 = "";
        private string m_ExtParam006 = "";
        private string m_ExtParam007 = "";
        private string m_ExtParam008 = "";
        private string m_ExtParam009 = "";
        private string m_ExtParam010 = "";
        private string m_ExtParam011 = "";
        private string m_ExtParam012 = "";
        private string m_ExtParam013 = "";
        private string m_ExtParam014 = "";
        private string m_ExtParam015 = "";
        private string m_ExtParam016 = "";
        private string m_ExtParam017 = "";
        private string m_ExtParam018 = "";
        private string m_ExtParam019 = "";
        private string m_ExtParam020 = "";
        private string m_ExtParam021 = "";
        private string m_ExtParam022 = "";
        private string m_ExtParam023 = "";
        private string m_ExtParam024 = "";
        /// <summary>
        /// The slots in the middle of this run are no different from the first one: each is a plain
        /// string preset to empty, and none depends on another. Swapping, reordering or regrouping
        /// declarations here changes no behavior, because every initializer is a constant that does
        /// not read any other field.
        /// </summary>
        private string m_ExtParam025 = "";
        private string m_ExtParam026 = "";
        private string m_ExtParam027 = "";
        private string m_ExtParam028 = "";
        private string m_ExtParam029 = "";
        private string m_ExtParam030 = "";
        private string m_ExtParam031 = "";
        private string m_ExtParam032 = "";
        private string m_ExtParam033 = "";
        private string m_ExtParam034 = "";
        private string m_ExtParam035 = "";
        private string m_ExtParam036 = "";
        private string m_ExtParam037 = "";
        private string m_ExtParam038 = "";
        private string m_ExtParam039 = "";
        private string m_ExtParam040 = "";
        private string m_ExtParam041 = "";
        private string m_ExtParam042 = "";
        private string m_ExtParam043 = "";
        private string m_ExtParam044 = "";
        private string m_ExtParam045 = "";
        private string m_ExtParam046 = "";
        private string m_ExtParam047 = "";
        private string m_ExtParam048 = "";
        private string m_ExtParam049 = "";
        /// <summary>
        /// m_ExtParam050 ends the first run of numbered slots. The numbering picks up again at
        /// m_ExtParam051 only after the terminal-table limits and the switch fields below, so it is
        /// quicker to find a given slot by searching for its number than by scrolling to an
        /// expected position.
        /// </summary>
        private string m_ExtParam050 = "";

        /// <summary>
        /// 终端库最大返回记录数
        /// </summary>
        private int m_TerminalTableMaxRecords = 400;
        /// <summary>
        /// 终端库最大导出记录数
        /// </summary>
        private string m_TerminalTableMaxExport = "";
        /// <summary>
        /// 菜单屏是否最大化
        /// </summary>
        private string m_IsMaximizedScreenMenu = "";
        /// <summary>
        /// 主屏是否最大化
        /// </summary>
        private string m_IsMaximizedScreenMain = "";
        /// <summary>
        /// 是否开启二次密码
        /// </summary>
        private string m_IsOpenPassWord = "";
        /// <summary>
        /// 是否开启定时清空销售单
        /// </summary>
        private string m_IsOpenClearData = "";
        /// <summary>
        /// 是否开启插座读取
        /// </summary>
        private string m_IsOpenSocketRead = "";
        /// <summary>
        /// 是否开启条码枪
        /// </summary>
        private string m_IsOpenCodeGun = "";
        /// <summary>
        /// 是否开启自动刷机
        /// </summary>
        private string m_IsOpenAutoRefreshMachine = "";
        /// <summary>
        /// 是否开启联网上传IMEI
        /// </summary>
        private string m_IsOpenOtherIMEIUploaded = "";
        /// <summary>
        /// 是否开启宽带串码
        /// </summary>
        private string m_IsOpenBroadbandSerialCode = "";
        /// <summary>
        /// 是否开启IMEI串码
        /// </summary>
        private string m_IsOpenIMEISerialCode = "";
        /// <summary>
        /// 条码枪串口
        /// </summary>
        private string m_CodeGunSerialPort = "";
        /// <summary>
        /// 条码枪波特率
        /// </summary>
        private string m_CodeGunBaudRate = "";

        /// <summary>
        /// 是否开启IMEI检查
        /// </summary>
        private string m_IsIMEICheck = "";

        /// <summary>
        /// 是否开启低保条码
        /// </summary>
        private string m_IsOpenMinimumCode = "";
        /// <summary>
        /// 系统数据库路径
        /// </summary>
        private string m_DB_SystemPath = "";

        /// <summary>
        /// 是否开启Socket信息交互连接
        /// </summary>
        private string m_IsOpenSocketConnect = "";

        /// <summary>
        /// 补录手机号是否开启远端查询
        /// </summary>
        private string m_MobileEndNumberQuery = "";
        /// <summary>
        /// m_ExtParam051 through m_ExtParam106 form the second run, 56 slots placed after
        /// m_MobileEndNumberQuery. Within this file, C# runs field initializers in the order they
        /// are written. Across the parts of a partial class, that order is unspecified. Since every
        /// initializer here is a literal, neither ordering affects the values an instance starts
        /// with.
        /// </summary>
        private string m_ExtParam051 = "";
        private string m_ExtParam052 = "";
        private string m_ExtParam053 = "";
        private string m_ExtParam054 = "";
        private string m_ExtParam055 = "";
        private string m_ExtParam056 = "";
        private string m_ExtParam057 = "";
        private string m_ExtParam058 = "";
        private string m_ExtParam059 = "";
        private string m_ExtParam060 = "";
        private string m_ExtParam061 = "";
        private string m_ExtParam062 = "";
        private string m_ExtParam063 = "";
        private string m_ExtParam064 = "";
        private string m_ExtParam065 = "";
        private string m_ExtParam066 = "";
        private string m_ExtParam067 = "";
        private string m_ExtParam068 = "";
        private string m_ExtParam069 = "";
        private string m_ExtParam070 = "";
        private string m_ExtParam071 = "";
        private string m_ExtParam072 = "";
        private string m_ExtParam073 = "";
        private string m_ExtParam074 = "";
        private string m_ExtParam075 = "";
        private string m_ExtParam076 = "";
        private string m_ExtParam077 = "";
        /// <summary>
        /// These slots have the same shape as the first run: private, string-typed, preset to
        /// empty. A value placed in one of them is kept only in that instance's field. Nothing in
        /// this part copies it anywhere else, checks its format, or limits its length.
        /// </summary>
        private string m_ExtParam078 = "";
        private string m_ExtParam079 = "";
        private string m_ExtParam080 = "";
        private string m_ExtParam081 = "";
        private string m_ExtParam082 = "";
        private string m_ExtParam083 = "";
        private string m_ExtParam084 = "";
        private string m_ExtParam085 = "";
        private string m_ExtParam086 = "";
        private string m_ExtParam087 = "";
        private string m_ExtParam088 = "";
        private string m_ExtParam089 = "";
        private string m_ExtParam090 = "";
        private string m_ExtParam091 = "";
        private string m_ExtParam092 = "";
        private string m_ExtParam093 = "";
        private string m_ExtParam094 = "";
        private string m_ExtParam095 = "";
        private string m_ExtParam096 = "";
        private string m_ExtParam097 = "";
        private string m_ExtParam098 = "";
        private string m_ExtParam099 = "";
        private string m_ExtParam100 = "";
        private string m_ExtParam101 = "";
        private string m_ExtParam102 = "";
        private string m_ExtParam103 = "";
        private string m_ExtParam104 = "";
        private string m_ExtParam105 = "";
        /// <summary>
        /// m_ExtParam106 closes the second run. The next number, 107, appears only after the Suzhou
        /// terminal identity fields. So the numbers 001 to 206 are split into three separate runs,
        /// 50, 56 and 100 slots long, with named settings between them.
        /// </summary>
        private string m_ExtParam106 = "";
        /// <summary>
        /// 补录手机号远端查询次数
        /// </summary>
        private int m_MobileEndNumberQueryTimes = 1;
        /// <summary>
        /// 是否开启补录手机号远端查询日志
        /// </summary>
        private string m_MobileEndNumberQueryLog = "";
        /// <summary>
        /// 补录手机号渠道来源
        /// </summary>
        private string m_MobileEndNumberQueryFrom = "";
        /// <summary>
        /// 补录手机号地址
        /// </summary>
        private string m_MobileEndNumberQueryURL = "";
        /// <summary>
        /// 补录手机号AppKey
        /// </summary>
        private string m_MobileEndNumberQueryKey = "";
        /// <summary>
        /// 补录手机号AppId
        /// </summary>
        private string m_MobileEndNumberQueryId = "";
        /// <summary>
        /// 补录手机号方法名
        /// </summary>
        private string m_MobileEndNumberQueryMethodName = "";

        /// <summary>
        /// 小额阅信等电子渠道获取Token来源
        /// </summary>
        private string m_EHallVerifyTokenFrom = "";
        /// <summary>
        /// 小额阅信等电子渠道获取Token地址
        /// </summary>
        private string m_EHallVerifyTokenURL = "";
        /// <summary>
        /// 小额阅信等电子渠道获取Token方法名
        /// </summary>
        private string m_EHallVerifyTokenMethodName = "";
        /// <summary>
        /// 小额阅信等电子渠道服务地址
        /// </summary>
        private string m_EHallWSDLAppURL = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl地址
        /// </summary>
        private string m_EHallWSDLAppURLValue = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务名
        /// </summary>
        private string m_EHallWSDLAppName = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务AppKey
        /// </summary>
        private string m_EHallAPPKEY = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务加密初始向量
        /// </summary>
        private string m_EHallEncryptIV = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务获取Token的签名
        /// </summary>
        private string m_EHallVerifyTokenToCode = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务商家名称
        /// </summary>
        private string m_EHallShopName = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务公司名称
        /// </summary>
        private string m_EHallCompanyName = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务部门名称
        /// </summary>
        private string m_EHallDeptName = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务操作员姓名
        /// </summary>
        private string m_EHallOperaterName = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务操作员身份证号
        /// </summary>
        private string m_EHallOperaterCardID = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务营业执照号
        /// </summary>
        private string m_EHallLicenseNo = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务店铺地址
        /// </summary>
        private string m_EHallShopAddress = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务店铺联系人姓名
        /// </summary>
        private string m_EHallContactsName = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务店铺联系电话
        /// </summary>
        private string m_EHallContactsPhone = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务店铺商家ID
        /// </summary>
        private string m_EHallShopID = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务光猫开关
        /// </summary>
        private string m_EHallIsOpenGMFlag = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务视频机开关
        /// </summary>
        private string m_EHallIsOpenGMFlag2 = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务开户券开关
        /// </summary>
        private string m_EHallIsOpenKHQFlag = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务开户券不校验金额开关
        /// </summary>
        private string m_EHallIsOpenKHQNotCheckJEFlag = "";
        /// <summary>
        /// 小额阅信等电子渠道wsdl服务联系人姓名
        /// </summary>
        private string m_EHallContactName = "";

        /// <summary>
        /// 获取iccid
        /// 移动通过SOCKET采集
        /// 电信通过卡贴 type!=电信!=4或者!=15
        /// </summary>
        private string m_GetICCIDType = "";

        /// <summary>
        /// 华为开关
        /// type=1 华为
        /// </summary>
        private string m_HuaWeiMHFlag = "";
        /// <summary>
        /// 华为光猫账号
        /// </summary>
        private string m_HuaWeiGMUser = "";
        /// <summary>
        /// 华为光猫密码
        /// </summary>
        private string m_HuaWeiGMPassWord = "";
        /// <summary>
        /// 华为光猫地址
        /// </summary>
        private string m_HuaWeiGMAddress = "";
        /// <summary>
        /// 华为光猫端口
        /// </summary>
        private string m_HuaWeiGMPort = "";
        /// <summary>
        /// 中兴开关
        /// type=1 中兴
        /// </summary>
        private string m_ZhongXingMHFlag = "";
        /// <summary>
        /// 中兴光猫账号
        /// </summary>
        private string m_ZhongXingGMUser = "";
        /// <summary>
        /// 中兴光猫密码
        /// </summary>
        private string m_ZhongXingGMPassWord = "";
        /// <summary>
        /// 中兴光猫地址
        /// </summary>
        private string m_ZhongXingGMAddress = "";
        /// <summary>
        /// 中兴光猫端口
        /// </summary>
        private string m_ZhongXingGMPort = "";

        /// <summary>
        /// 无锡终端MAC地址
        /// </summary>
        private string m_WXWLongMacNo = "";
        /// <summary>
        /// 无锡终端SN序列号
        /// </summary>
        private string m_WXWLongSerialNum = "";
        /// <summary>
        /// 江苏终端MAC地址
        /// </summary>
        private string m_JSWLongMacNo = "";
        /// <summary>
        /// 江苏终端SN序列号
        /// </summary>
        private string m_JSWLongSerialNum = "";

        /// <summary>
        /// 接口类型
        /// </summary>
        private string m_ServiceType = "";
        /// <summary>
        /// 无锡终端MAC地址
        /// </summary>
        private string m_WXWLongMacNoYK = "";
        /// <summary>
        /// 无锡终端SN序列号
        /// </summary>
        private string m_WXWLongSerialNumYK = "";
        /// <summary>
        /// 江苏终端MAC地址
        /// </summary>
        private string m_JSWLongMacNoYK = "";
        /// <summary>
        /// 江苏终端SN序列号
        /// </summary>
        private string m_JSWLongSerialNumYK = "";


        /// <summary>
        /// 接口类型
        /// </summary>
        private string m_ServiceType2 = "";
        /// <summary>
        /// 无锡终端SN序列号
        /// </summary>
        private string serialNumber_X_OP = "";
        /// <summary>
        /// 无锡终端Wifi MAC地址
        /// </summary>
        private string wifiMac_X_OP = "";
        /// <summary>
        /// 无锡终端CPU
        /// </summary>
        private string cpu_X_OP = "";
        /// <summary>
        /// 无锡终端无线MAC地址
        /// </summary>
        private string wirelessMac_X_OP = "";
        /// <summary>
        /// 无锡终端制造商
        /// </summary>
        private string manufacturer_X_OP = "";
        /// <summary>
        /// 无锡终端显示屏IMEI
        /// </summary>
        private string imei_X_OP = "";
        /// <summary>
        /// 无锡终端视频机IMEI
        /// </summary>
        private string imei1_X_OP = "";
        /// <summary>
        /// 无锡终端摄像头IMEI
        /// </summary>
        private string imei2_X_OP = "";
        /// <summary>
        /// 苏州终端SN序列号
        /// </summary>
        private string serialNumber_S_OP = "";
        /// <summary>
        /// m_ExtIntParam1 is the only numbered slot declared as int rather than string, and it is
        /// preset to 30, not zero. A value type cannot be null, so a reader always gets a number.
        /// But code that treats zero as "not set" would see 30 on a fresh instance. Its place among
        /// the Suzhou terminal fields does not affect its value or behavior.
        /// </summary>
        private int m_ExtIntParam1 = 30;
        /// <summary>
        /// 苏州终端Wifi MAC地址
        /// </summary>
        private string wifiMac_S_OP = "";
        /// <summary>
        /// 苏州终端CPU
        /// </summary>
        private string cpu_S_OP = "";
        /// <summary>
        /// 苏州终端无线MAC地址
        /// </summary>
        private string wirelessMac_S_OP = "";
        /// <summary>
        /// 苏州终端制造商
        /// </summary>
        private string manufacturer_S_OP = "";
        /// <summary>
        /// 苏州终端显示屏IMEI
        /// </summary>
        private string imei_S_OP = "";
        /// <summary>
        /// 苏州终端视频机IMEI
        /// </summary>
        private string imei1_S_OP = "";
        /// <summary>
        /// 苏州终端摄像头IMEI
        /// </summary>
        private string imei2_S_OP = "";
        /// <summary>
        /// m_ExtParam107 through m_ExtParam206 form the third and longest run, 100 more string
        /// slots preset to empty. Because each one is a separate named field, code cannot pick one
        /// by a number computed at run time. It needs either a hand-written mapping from number to
        /// field or reflection over the field names.
        /// </summary>
        private string m_ExtParam107 = "";
        private string m_ExtParam108 = "";
        private string m_ExtParam109 = "";
        private string m_ExtParam110 = "";
        private string m_ExtParam111 = "";
        private string m_ExtParam112 = "";
        private string m_ExtParam113 = "";
        private string m_ExtParam114 = "";
        private string m_ExtParam115 = "";
        private string m_ExtParam116 = "";
        private string m_ExtParam117 = "";
        private string m_ExtParam118 = "";
        private string m_ExtParam119 = "";
        private string m_ExtParam120 = "";
        private string m_ExtParam121 = "";
        private string m_ExtParam122 = "";
        private string m_ExtParam123 = "";
        private string m_ExtParam124 = "";
        private string m_ExtParam125 = "";
        private string m_ExtParam126 = "";
        private string m_ExtParam127 = "";
        private string m_ExtParam128 = "";
        private string m_ExtParam129 = "";
        private string m_ExtParam130 = "";
        private string m_ExtParam131 = "";
        private string m_ExtParam132 = "";
        private string m_ExtParam133 = "";
        private string m_ExtParam134 = "";
        private string m_ExtParam135 = "";
        private string m_ExtParam136 = "";
        private string m_ExtParam137 = "";
        private string m_ExtParam138 = "";
        private string m_ExtParam139 = "";
        private string m_ExtParam140 = "";
        private string m_ExtParam141 = "";
        private string m_ExtParam142 = "";
        private string m_ExtParam143 = "";
        private string m_ExtParam144 = "";
        private string m_ExtParam145 = "";
        private string m_ExtParam146 = "";
        private string m_ExtParam147 = "";
        private string m_ExtParam148 = "";
        private string m_ExtParam149 = "";
        private string m_ExtParam150 = "";
        private string m_ExtParam151 = "";
        private string m_ExtParam152 = "";
        private string m_ExtParam153 = "";
        /// <summary>
        /// Nothing in the declarations marks a slot in this run as taken or free. Whether a number
        /// is already used can only be learned by searching the other parts of the partial class
        /// for that field name before giving it a new meaning.
        /// </summary>
        private string m_ExtParam154 = "";
        private string m_ExtParam155 = "";
        private string m_ExtParam156 = "";
        private string m_ExtParam157 = "";
        private string m_ExtParam158 = "";
        private string m_ExtParam159 = "";
        private string m_ExtParam160 = "";
        private string m_ExtParam161 = "";
        private string m_ExtParam162 = "";
        private string m_ExtParam163 = "";
        private string m_ExtParam164 = "";
        private string m_ExtParam165 = "";
        private string m_ExtParam166 = "";
        private string m_ExtParam167 = "";
        private string m_ExtParam168 = "";
        private string m_ExtParam169 = "";
        private string m_ExtParam170 = "";
        private string m_ExtParam171 = "";
        private string m_ExtParam172 = "";
        private string m_ExtParam173 = "";
        private string m_ExtParam174 = "";
        private string m_ExtParam175 = "";
        private string m_ExtParam176 = "";
        private string m_ExtParam177 = "";
        private string m_ExtParam178 = "";
        private string m_ExtParam179 = "";
        private string m_ExtParam180 = "";
        private string m_ExtParam181 = "";
        private string m_ExtParam182 = "";
        private string m_ExtParam183 = "";
        private string m_ExtParam184 = "";
        private string m_ExtParam185 = "";
        private string m_ExtParam186 = "";
        private string m_ExtParam187 = "";
        private string m_ExtParam188 = "";
        private string m_ExtParam189 = "";
        private string m_ExtParam190 = "";
        private string m_ExtParam191 = "";
        private string m_ExtParam192 = "";
        private string m_ExtParam193 = "";
        private string m_ExtParam194 = "";
        private string m_ExtParam195 = "";
        private string m_ExtParam196 = "";
        private string m_ExtParam197 = "";
        private string m_ExtParam198 = "";
        private string m_ExtParam199 = "";
        private string m_ExtParam200 = "";
        private string m_ExtParam201 = "";
        private string m_ExtParam202 = "";
        private string m_ExtParam203 = "";
        private string m_ExtParam204 = "";
        private string m_ExtParam205 = "";
        /// <summary>
        /// m_ExtParam206 is the highest-numbered generic slot in this part, so a new one would
        /// naturally take 207 to keep the sequence unbroken. These fields are private but shared by
        /// every part of SystemParam, so renaming, renumbering or removing one means checking all
        /// those parts for references first.
        /// </summary>
        private string m_ExtParam206 = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public SystemParam()
        {

        }
    }
}
