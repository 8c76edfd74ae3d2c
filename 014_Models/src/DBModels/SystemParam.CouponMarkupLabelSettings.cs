//标识系统参数表
namespace Models.DBModels
{
    /// <summary>
    /// 标识系统参数表
    /// </summary>
    public partial class SystemParam : NotificationObject
    {
        /// <summary>
        /// Backing field for the coupon rule check. It is an int, unlike most settings below it, so
        /// it reads as 0 rather than null until a value is assigned.
        /// </summary>
        private int m_couponsverrule;
        /// <summary>
        /// 优惠券是否校验规则
        /// </summary>
        public virtual int couponsverrule
        {
            // Returns the stored field as is, with no parsing or defaulting, so callers get
            // exactly the last int assigned, or 0 if nothing has been assigned yet.
            get { return m_couponsverrule; }
            set
            {
                // The field is written before RaisePropertyChanged is called, so a handler that
                // reads couponsverrule during the notification already sees the new value.
                m_couponsverrule = value;
                // The notification fires on every assignment, even one that repeats the current
                // value, because the setter compares nothing before raising.
                RaisePropertyChanged(@"couponsverrule");
            }
        }
        /// <summary>
        /// Second int-typed coupon setting next to couponsverrule. Both start at 0, so a reader
        /// cannot tell an unset record from an explicit 0.
        /// </summary>
        private int m_couponsverqty;
        /// <summary>
        /// 优惠券是否校验次数
        /// </summary>
        public virtual int couponsverqty
        {
            get { return m_couponsverqty; }
            set
            {
                m_couponsverqty = value;
                // The literal passed here is what the notification carries, so it must match the
                // property name exactly. If the property is renamed and this text is not,
                // listeners get a name that no longer exists.
                RaisePropertyChanged(@"couponsverqty");
            }
        }
        /// <summary>
        /// This coupon-type check is described the same way as couponsverrule but is a string. It
        /// can hold null, empty or any text, and nothing here limits it to two values.
        /// </summary>
        private string m_couponsvertype;
        /// <summary>
        /// 优惠券型是否校验规则
        /// </summary>
        public virtual string couponsvertype
        {
            get { return m_couponsvertype; }
            set
            {
                m_couponsvertype = value;
                RaisePropertyChanged(@"couponsvertype");
            }
        }
        /// <summary>
        /// Yes/no settings from here on are kept as strings. The setter stores whatever text
        /// arrives, so the spelling and case of the yes and no values depend on whoever assigns
        /// them.
        /// </summary>
        private string m_AIKCPreCheckFlag;
        /// <summary>
        /// 是否启用预检查(是/否)
        /// </summary>
        public virtual string AIKCPreCheckFlag
        {
            get { return m_AIKCPreCheckFlag; }
            set
            {
                // Same order as the setters above: the field is stored first, then
                // RaisePropertyChanged runs with the property's own name.
                m_AIKCPreCheckFlag = value;
                RaisePropertyChanged(@"AIKCPreCheckFlag");
            }
        }
        /// <summary>
        /// The caching mode is free text rather than an enumeration, so an unknown mode string is
        /// accepted and kept unchanged.
        /// </summary>
        private string m_AIDownStudyDataStore;
        /// <summary>
        /// 后台数据流本地缓存方式
        /// </summary>
        public virtual string AIDownStudyDataStore
        {
            get { return m_AIDownStudyDataStore; }
            set
            {
                m_AIDownStudyDataStore = value;
                RaisePropertyChanged(@"AIDownStudyDataStore");
            }
        }
        /// <summary>
        /// The compression switch is stored as text. Before anything is assigned the getter returns
        /// null, and callers must handle that apart from an explicit off value.
        /// </summary>
        private string m_WebApiRequestByGzip;
        /// <summary>
        /// 后台数据是否启用压缩传输
        /// </summary>
        public virtual string WebApiRequestByGzip
        {
            get { return m_WebApiRequestByGzip; }
            set
            {
                m_WebApiRequestByGzip = value;
                RaisePropertyChanged(@"WebApiRequestByGzip");
            }
        }
        /// <summary>
        /// Whether a retail sale may finish without a member is held as a string, not a bool. Null
        /// and any text are possible values alongside the intended yes and no.
        /// </summary>
        private string m_AllowRetailLessMember;
        /// <summary>
        /// 零售时允许无会员交易
        /// </summary>
        public virtual string AllowRetailLessMember
        {
            get { return m_AllowRetailLessMember; }
            set
            {
                m_AllowRetailLessMember = value;
                RaisePropertyChanged(@"AllowRetailLessMember");
            }
        }
        /// <summary>
        /// A key-combination setting stored as plain text, with the same store-then-notify setter
        /// as its neighbours.
        /// </summary>
        private string m_UseCtrlEnterKeyGotoPay;
        /// <summary>
        /// 使用Ctrl+Enter组合键来结帐
        /// </summary>
        public virtual string UseCtrlEnterKeyGotoPay
        {
            get { return m_UseCtrlEnterKeyGotoPay; }
            set
            {
                m_UseCtrlEnterKeyGotoPay = value;
                RaisePropertyChanged(@"UseCtrlEnterKeyGotoPay");
            }
        }
        /// <summary>
        /// This setting has no doc comment. Like the flags around it, it is a string with no
        /// default, so it reads null until assigned.
        /// </summary>
        private string m_MemberPayByWechatBarCode;
        /// <summary>
        /// Declared virtual, so a derived type can override its getter or setter. Non-virtual ones
        /// further down, such as MobileEndNumberQueryCount, cannot be overridden.
        /// </summary>
        public virtual string MemberPayByWechatBarCode
        {
            get { return m_MemberPayByWechatBarCode; }
            set
            {
                m_MemberPayByWechatBarCode = value;
                RaisePropertyChanged(@"MemberPayByWechatBarCode");
            }
        }
        /// <summary>
        /// Another undocumented string setting. Its field starts null, and its setter raises under
        /// the name ProductNameSameFlag.
        /// </summary>
        private string m_ProductNameSameFlag;
        public virtual string ProductNameSameFlag
        {
            get { return m_ProductNameSameFlag; }
            set
            {
                m_ProductNameSameFlag = value;
                RaisePropertyChanged(@"ProductNameSameFlag");
            }
        }
        /// <summary>
        /// The lower-case name is used as is in the notification literal. A listener watching any
        /// other casing of this name would not match it.
        /// </summary>
        private string m_viprechargegiveflag;
        /// <summary>
        /// 会员充值时是否赠送积分
        /// </summary>
        public virtual string viprechargegiveflag
        {
            get { return m_viprechargegiveflag; }
            set
            {
                m_viprechargegiveflag = value;
                RaisePropertyChanged(@"viprechargegiveflag");
            }
        }
        /// <summary>
        /// An on-screen keyboard switch kept as text. Setting it raises only its own name and
        /// touches no other field.
        /// </summary>
        private string m_ShowGlobalKeyBoard;
        /// <summary>
        /// POS机使用内置软键盘
        /// </summary>
        public virtual string ShowGlobalKeyBoard
        {
            get { return m_ShowGlobalKeyBoard; }
            set
            {
                m_ShowGlobalKeyBoard = value;
                RaisePropertyChanged(@"ShowGlobalKeyBoard");
            }
        }
        /// <summary>
        /// A voice-announcement switch stored as text. The doc comment gives the values, but the
        /// setter does not enforce them.
        /// </summary>
        private string m_AIPlayVoiceFlag;
        /// <summary>
        /// 是否启用倒计时结束播报语音(是/否)
        /// </summary>
        public virtual string AIPlayVoiceFlag
        {
            get { return m_AIPlayVoiceFlag; }
            set
            {
                m_AIPlayVoiceFlag = value;
                RaisePropertyChanged(@"AIPlayVoiceFlag");
            }
        }
        /// <summary>
        /// A count held as text, so "3" and " 3" are stored as different values. Converting it to a
        /// number is left to whoever reads it.
        /// </summary>
        private string m_MobileEndNumberQueryCount;
        /// <summary>
        /// Not virtual, unlike the properties above it. It also passes a regular literal rather
        /// than a verbatim one, which yields the same string.
        /// </summary>
        public string MobileEndNumberQueryCount
        {
            get { return m_MobileEndNumberQueryCount; }
            set
            {
                m_MobileEndNumberQueryCount = value;
                RaisePropertyChanged("MobileEndNumberQueryCount");
            }
        }
        /// <summary>
        /// The display mode is a string naming one of the modes in the doc comment. Any other text
        /// is stored without complaint.
        /// </summary>
        private string m_AIShowMode;
        /// <summary>
        /// POS显示模式(文本模式/语音提示模式)
        /// </summary>
        public virtual string AIShowMode
        {
            get { return m_AIShowMode; }
            set
            {
                m_AIShowMode = value;
                RaisePropertyChanged(@"AIShowMode");
            }
        }
        /// <summary>
        /// A return-cash display flag. Like the other string flags it starts null, and it is
        /// replaced on every set, even with the same text.
        /// </summary>
        private string m_billproductRetByCashFlag;
        /// <summary>
        /// 显示退货现金
        /// </summary>
        public virtual string billproductRetByCashFlag
        {
            get { return m_billproductRetByCashFlag; }
            set
            {
                m_billproductRetByCashFlag = value;
                RaisePropertyChanged(@"billproductRetByCashFlag");
            }
        }
        /// <summary>
        /// A zero-balance prompt setting kept as text. The setter only stores it and notifies, and
        /// the balance check itself does not happen here.
        /// </summary>
        private string m_MemberNowMoneyZeroTips;
        /// <summary>
        /// 会员储值余额为0时提示操作员是否允许继续使用
        /// </summary>
        public virtual string MemberNowMoneyZeroTips
        {
            get { return m_MemberNowMoneyZeroTips; }
            set
            {
                m_MemberNowMoneyZeroTips = value;
                RaisePropertyChanged(@"MemberNowMoneyZeroTips");
            }
        }
        /// <summary>
        /// A price-change permission flag. It works with UsePriceSaleByPro and UsePriceSaleMaxPrice
        /// below, but each of the three has its own field and its own notification.
        /// </summary>
        private string m_UsePriceSaleFlag;
        /// <summary>
        /// 商品是否允许变价销售
        /// </summary>
        public virtual string UsePriceSaleFlag
        {
            get { return m_UsePriceSaleFlag; }
            set
            {
                m_UsePriceSaleFlag = value;
                RaisePropertyChanged(@"UsePriceSaleFlag");
            }
        }
        /// <summary>
        /// The doc lists single-character codes, both digits and the letters A and B, which a
        /// string can hold and an int cannot. The setter does not check that the value is one of
        /// them.
        /// </summary>
        private string m_indexofcardlong;
        /// <summary>
        /// 1：会员卡号(S_IndexOfCard,默认值),2：电话号码(S_Mobile),3：微信号(S_WeChat),4：昵称(S_NickName)  5：储值卡号(S_ValueCard) 7:原机器编码（ID_CARD）6：其他1(S_OtherField1)  8:附属卡号 A：可疑会员POS检索查询到可疑的会员信息卡号列表 B：会员预约配候POS检索预约未到店的会员信息 会员卡开头字母为过滤条件
        /// </summary>
        public virtual string indexofcardlong
        {
            get { return m_indexofcardlong; }
            set
            {
                m_indexofcardlong = value;
                RaisePropertyChanged(@"indexofcardlong");
            }
        }
        /// <summary>
        /// The doc describes two layouts: a plain yes/no per item, and a yes/no in the first
        /// position per store category. The setter stores the whole string and enforces neither
        /// layout.
        /// </summary>
        private string m_UsePriceSaleByPro;
        /// <summary>
        /// 按商品允许变价的变价商品POS机可变价销售,按单品为是/否，按门店大类为第一位是/否
        /// </summary>
        public virtual string UsePriceSaleByPro
        {
            get { return m_UsePriceSaleByPro; }
            set
            {
                m_UsePriceSaleByPro = value;
                RaisePropertyChanged(@"UsePriceSaleByPro");
            }
        }
        /// <summary>
        /// This is separate from indexofcardlong and indexofcardend even though the code lists
        /// overlap. Setting one notifies only its own name, so listeners of the others are not
        /// told.
        /// </summary>
        private string m_indexofcard;
        /// <summary>
        /// 1：会员卡号(S_IndexOfCard,默认值),2：电话号码(S_Mobile),3：微信号(S_WeChat),4：昵称(S_NickName) 5：储值卡号(S_ValueCard) 7:原机器编码（ID_CARD）6：其他(S_OtherField1) 8:附属卡号 A：可疑会员POS检索查询到可疑的会员信息卡号列表 B：会员预约询候POS检索预约未到店的会员信息
        /// </summary>
        public virtual string indexofcard
        {
            get { return m_indexofcard; }
            set
            {
                m_indexofcard = value;
                RaisePropertyChanged(@"indexofcard");
            }
        }
        /// <summary>
        /// A price limit held as text. A value such as "99.5" is stored exactly as given, and
        /// turning it into a number, including how null or empty is treated, happens outside this
        /// setter.
        /// </summary>
        private string m_UsePriceSaleMaxPrice;
        /// <summary>
        /// 允许变价的商品POS机可变价销售的最大限制
        /// </summary>
        public virtual string UsePriceSaleMaxPrice
        {
            get { return m_UsePriceSaleMaxPrice; }
            set
            {
                m_UsePriceSaleMaxPrice = value;
                RaisePropertyChanged(@"UsePriceSaleMaxPrice");
            }
        }
        /// <summary>
        /// Takes the same kind of code string as indexofcard. The doc's list differs slightly, and
        /// nothing here keeps the two fields consistent.
        /// </summary>
        private string m_indexofcardend;
        /// <summary>
        /// 1：会员卡号(S_IndexOfCard,默认值),2：电话号码(S_Mobile),3：微信号(S_WeChat),4：昵称(S_NickName) 5：储值卡号(S_ValueCard) 6：其他1(S_OtherField1) 主管卡号 A：可疑会员POS检索查询到可疑的会员信息卡号列表 B：会员预约询候POS检索预约未到店的会员信息 会员卡开头字母为过滤条件
        /// </summary>
        public virtual string indexofcardend
        {
            get { return m_indexofcardend; }
            set
            {
                m_indexofcardend = value;
                RaisePropertyChanged(@"indexofcardend");
            }
        }
        /// <summary>
        /// A prompt switch for fast checkout, stored as text. Null until assigned.
        /// </summary>
        private string m_CancelFastPaymentTips;
        /// <summary>
        /// POS机快速收银模式下是否提示审核签名
        /// </summary>
        public virtual string CancelFastPaymentTips
        {
            get { return m_CancelFastPaymentTips; }
            set
            {
                m_CancelFastPaymentTips = value;
                RaisePropertyChanged(@"CancelFastPaymentTips");
            }
        }
        /// <summary>
        /// The entry mode is stored as the text of one of the modes in the doc comment. The setter
        /// records whatever it receives and does not compare it with any other parameter.
        /// </summary>
        private string m_ProductAmountHandleType;
        /// <summary>
        /// POS销售页面商品金额录入方式(参数值  以整数显示 / 允许小数点) 备注:此参数会被绑定门店参数重写
        /// </summary>
        public virtual string ProductAmountHandleType
        {
            get { return m_ProductAmountHandleType; }
            set
            {
                m_ProductAmountHandleType = value;
                RaisePropertyChanged(@"ProductAmountHandleType");
            }
        }
        /// <summary>
        /// A repeat count kept as a string and not virtual. A value like "2" must be parsed by
        /// readers, and non-numeric text is stored just the same.
        /// </summary>
        private string m_TakeOutNewOrderPlayVoiceCount;
        /// <summary>
        /// 外卖订单播报语音次数
        /// </summary>
        public string TakeOutNewOrderPlayVoiceCount
        {
            get { return m_TakeOutNewOrderPlayVoiceCount; }
            set
            {
                m_TakeOutNewOrderPlayVoiceCount = value;
                RaisePropertyChanged("TakeOutNewOrderPlayVoiceCount");
            }
        }
        /// <summary>
        /// Undocumented and non-virtual. It follows the same store-then-notify pattern as the other
        /// setters.
        /// </summary>
        private string m_CheckReturnBillBeforeHandOver;
        public string CheckReturnBillBeforeHandOver
        {
            get { return m_CheckReturnBillBeforeHandOver; }
            set
            {
                m_CheckReturnBillBeforeHandOver = value;
                RaisePropertyChanged("CheckReturnBillBeforeHandOver");
            }
        }
        /// <summary>
        /// Undocumented rule text. It is held verbatim with no parsing or validation in the setter.
        /// </summary>
        private string m_SetPointRule;
        public string SetPointRule
        {
            get { return m_SetPointRule; }
            set
            {
                m_SetPointRule = value;
                RaisePropertyChanged("SetPointRule");
            }
        }
        /// <summary>
        /// One flag covers both uses named in its doc comment. Changing it raises a single
        /// PaymentShowOtherPayway notification.
        /// </summary>
        private string m_PaymentShowOtherPayway;
        /// <summary>
        /// 小票是否显示收款金额的其他支付方式(不为零) POS机收银结帐界面是否显示收款金额的其他支付方式(不为零)
        /// </summary>
        public string PaymentShowOtherPayway
        {
            get { return m_PaymentShowOtherPayway; }
            set
            {
                m_PaymentShowOtherPayway = value;
                RaisePropertyChanged("PaymentShowOtherPayway");
            }
        }
        /// <summary>
        /// The doc gives "1" as the default, but the field itself starts null. The default only
        /// applies once some code assigns it.
        /// </summary>
        private string m_PayButtonAddWidth;
        /// <summary>
        /// 在付款按钮右增加付款相关信息按钮（会员卡被扣金额、会员卡备注、储值卡余额、抵用券抵用金额），打印异常单据（也就是打印小票）的按钮变大，方便找。 （1：是（默认），0：否）
        /// </summary>
        public virtual string PayButtonAddWidth
        {
            get { return m_PayButtonAddWidth; }
            set
            {
                m_PayButtonAddWidth = value;
                RaisePropertyChanged(@"PayButtonAddWidth");
            }
        }
        /// <summary>
        /// A points threshold stored as text. A value like "100" has to be converted before any
        /// comparison with a member's points.
        /// </summary>
        private string m_VipPointCashFullSet;
        /// <summary>
        /// 会员积分抵现积分满多少才可使用
        /// </summary>
        public virtual string VipPointCashFullSet
        {
            get { return m_VipPointCashFullSet; }
            set
            {
                m_VipPointCashFullSet = value;
                RaisePropertyChanged(@"VipPointCashFullSet");
            }
        }
        /// <summary>
        /// A promotion switch kept as a string. Null, empty and any text are all accepted.
        /// </summary>
        private string m_AutoPromotionFlag;
        /// <summary>
        /// 自动应用门店特价信息
        /// </summary>
        public virtual string AutoPromotionFlag
        {
            get { return m_AutoPromotionFlag; }
            set
            {
                m_AutoPromotionFlag = value;
                RaisePropertyChanged(@"AutoPromotionFlag");
            }
        }
        /// <summary>
        /// The doc says the default is yes, yet the field starts null. An unassigned record does
        /// not report yes by itself.
        /// </summary>
        private string m_VipDiscountInVipTypeFlag;
        /// <summary>
        /// 会员折扣是否作用于会员日折扣，默认是
        /// </summary>
        public virtual string VipDiscountInVipTypeFlag
        {
            get { return m_VipDiscountInVipTypeFlag; }
            set
            {
                m_VipDiscountInVipTypeFlag = value;
                RaisePropertyChanged(@"VipDiscountInVipTypeFlag");
            }
        }
        /// <summary>
        /// Despite the b prefix this is a string, not a bool, so its meaning depends on the text
        /// assigned, not on true/false.
        /// </summary>
        private string m_bNotModiQty;
        /// <summary>
        /// 禁止修改商品数量（即正数不能改负数，负数不能改正数）
        /// </summary>
        public virtual string bNotModiQty
        {
            get { return m_bNotModiQty; }
            set
            {
                m_bNotModiQty = value;
                RaisePropertyChanged(@"bNotModiQty");
            }
        }
        /// <summary>
        /// The doc speaks of True, but the type is string. Stored values compare as text, so "True"
        /// and "true" are different here.
        /// </summary>
        private string m_TakeOutOrderFlag;
        /// <summary>
        /// 外卖订单模式开话开关 True，开启订单模式，订单模式与门店模式外卖换货参数相结合。
        /// </summary>
        public virtual string TakeOutOrderFlag
        {
            get { return m_TakeOutOrderFlag; }
            set
            {
                m_TakeOutOrderFlag = value;
                RaisePropertyChanged(@"TakeOutOrderFlag");
            }
        }
        /// <summary>
        /// The notification literal uses the property's spelling exactly as it stands, so listeners
        /// must use the same spelling to match.
        /// </summary>
        private string m_ListRetrievalTxFontBlod;
        /// <summary>
        /// POS机挂单列表页面中Text1是否加粗显示  1：是（默认）0：否
        /// </summary>
        public virtual string ListRetrievalTxFontBlod
        {
            get { return m_ListRetrievalTxFontBlod; }
            set
            {
                m_ListRetrievalTxFontBlod = value;
                RaisePropertyChanged(@"ListRetrievalTxFontBlod");
            }
        }
        /// <summary>
        /// A negative-points permission held as text, with the same setter pattern as the flags
        /// above.
        /// </summary>
        private string m_AllowNegativePointsOper;
        /// <summary>
        /// 当会员余额不足时允许负积分操作
        /// </summary>
        public virtual string AllowNegativePointsOper
        {
            get { return m_AllowNegativePointsOper; }
            set
            {
                m_AllowNegativePointsOper = value;
                RaisePropertyChanged(@"AllowNegativePointsOper");
            }
        }
        /// <summary>
        /// This is the first of five undocumented markupRate settings. Each has its own field and
        /// raises only its own name, so setting one never notifies the others.
        /// </summary>
        private string m_markupRate;
        public virtual string markupRate
        {
            get { return m_markupRate; }
            set
            {
                m_markupRate = value;
                RaisePropertyChanged(@"markupRate");
            }
        }
        private string m_editmarkupRate;
        /// <summary>
        /// Independent of markupRate, and changing either leaves the other untouched.
        /// </summary>
        public virtual string editmarkupRate
        {
            get { return m_editmarkupRate; }
            set
            {
                m_editmarkupRate = value;
                RaisePropertyChanged(@"editmarkupRate");
            }
        }
        private string m_cgmarkupRate;
        /// <summary>
        /// Another markupRate variant, stored and notified on its own.
        /// </summary>
        public virtual string cgmarkupRate
        {
            get { return m_cgmarkupRate; }
            set
            {
                m_cgmarkupRate = value;
                RaisePropertyChanged(@"cgmarkupRate");
            }
        }
        private string m_tjmarkupRate;
        /// <summary>
        /// Another markupRate variant. It is held as text like the rest and not parsed here.
        /// </summary>
        public virtual string tjmarkupRate
        {
            get { return m_tjmarkupRate; }
            set
            {
                m_tjmarkupRate = value;
                RaisePropertyChanged(@"tjmarkupRate");
            }
        }
        private string m_ksmarkupRate;
        /// <summary>
        /// The last of the markupRate variants, also a virtual string.
        /// </summary>
        public virtual string ksmarkupRate
        {
            get { return m_ksmarkupRate; }
            set
            {
                m_ksmarkupRate = value;
                RaisePropertyChanged(@"ksmarkupRate");
            }
        }
        /// <summary>
        /// The reminder switch for manual price changes. It is a separate field from the rate
        /// values above and does not read them.
        /// </summary>
        private string m_markupRateflag;
        /// <summary>
        /// 手工调价是否启用提醒
        /// </summary>
        public virtual string markupRateflag
        {
            get { return m_markupRateflag; }
            set
            {
                m_markupRateflag = value;
                RaisePropertyChanged(@"markupRateflag");
            }
        }
        /// <summary>
        /// The doc names two modes, each with a marker character. The setter stores the full string
        /// without splitting it or checking either marker, so readers must parse the mode.
        /// </summary>
        private string m_adjustinprice;
        /// <summary>
        /// 调价入库价 比值+,差值.
        /// </summary>
        public virtual string adjustinprice
        {
            get { return m_adjustinprice; }
            set
            {
                m_adjustinprice = value;
                RaisePropertyChanged(@"adjustinprice");
            }
        }
        /// <summary>
        /// Same format as adjustinprice, stored and notified independently.
        /// </summary>
        private string m_adjustsellprice;
        /// <summary>
        /// 调价销售价 比值+,差值.
        /// </summary>
        public virtual string adjustsellprice
        {
            get { return m_adjustsellprice; }
            set
            {
                m_adjustsellprice = value;
                RaisePropertyChanged(@"adjustsellprice");
            }
        }
        /// <summary>
        /// Same format as adjustinprice. An empty string and null are both possible stored values.
        /// </summary>
        private string m_adjustpfprice;
        /// <summary>
        /// 调价批发价 比值+,差值.
        /// </summary>
        public virtual string adjustpfprice
        {
            get { return m_adjustpfprice; }
            set
            {
                m_adjustpfprice = value;
                RaisePropertyChanged(@"adjustpfprice");
            }
        }
        /// <summary>
        /// The last of the four adjust settings. Setting it affects no other price setting.
        /// </summary>
        private string m_adjustmemberprice;
        /// <summary>
        /// 调价会员价 比值+,差值.
        /// </summary>
        public virtual string adjustmemberprice
        {
            get { return m_adjustmemberprice; }
            set
            {
                m_adjustmemberprice = value;
                RaisePropertyChanged(@"adjustmemberprice");
            }
        }
        /// <summary>
        /// The X% threshold from the doc comment is not held in this property. This field only
        /// records the flag text.
        /// </summary>
        private string m_UpdateMPriceForCGFlag;
        /// <summary>
        /// 当价格变更后（毛利率<X%）同步变更会员价
        /// </summary>
        public virtual string UpdateMPriceForCGFlag
        {
            get { return m_UpdateMPriceForCGFlag; }
            set
            {
                m_UpdateMPriceForCGFlag = value;
                RaisePropertyChanged(@"UpdateMPriceForCGFlag");
            }
        }
        /// <summary>
        /// The electronic-label settings below are mostly non-virtual strings. This one names the
        /// label type as text and is not tied to any enumeration.
        /// </summary>
        private string m_ElecLabelType;
        /// <summary>
        /// 电子标签提供商类型
        /// </summary>
        public string ElecLabelType
        {
            get { return m_ElecLabelType; }
            set
            {
                m_ElecLabelType = value;
                RaisePropertyChanged("ElecLabelType");
            }
        }
        /// <summary>
        /// A store identifier for the label service, stored verbatim.
        /// </summary>
        private string m_ElecLabelStoreCode;
        /// <summary>
        /// 电子标签商家号
        /// </summary>
        public string ElecLabelStoreCode
        {
            get { return m_ElecLabelStoreCode; }
            set
            {
                m_ElecLabelStoreCode = value;
                RaisePropertyChanged("ElecLabelStoreCode");
            }
        }
        /// <summary>
        /// An account name kept as text and notified under ElecLabelAccount.
        /// </summary>
        private string m_ElecLabelAccount;
        /// <summary>
        /// 	电子标签账户/用户名
        /// </summary>
        public string ElecLabelAccount
        {
            get { return m_ElecLabelAccount; }
            set
            {
                m_ElecLabelAccount = value;
                RaisePropertyChanged("ElecLabelAccount");
            }
        }
        /// <summary>
        /// A server address held as a string. It is not validated as a URI here.
        /// </summary>
        private string m_ElecLabelUpLoadPath;
        /// <summary>
        /// 电子标签服务器地址
        /// </summary>
        public string ElecLabelUpLoadPath
        {
            get { return m_ElecLabelUpLoadPath; }
            set
            {
                m_ElecLabelUpLoadPath = value;
                RaisePropertyChanged("ElecLabelUpLoadPath");
            }
        }
        /// <summary>
        /// An endpoint setting stored as text. Nothing here checks its format.
        /// </summary>
        private string m_SiFeiLabelSendURL;
        /// <summary>
        /// 	思菲电子标签地址
        /// </summary>
        public string SiFeiLabelSendURL
        {
            get { return m_SiFeiLabelSendURL; }
            set
            {
                m_SiFeiLabelSendURL = value;
                RaisePropertyChanged("SiFeiLabelSendURL");
            }
        }
        /// <summary>
        /// A gateway address stored as a string. It is separate from the other label URLs, and each
        /// has its own notification.
        /// </summary>
        private string m_ZhiKongLabelSendURL;
        /// <summary>
        /// 	智控电子标签网关地址
        /// </summary>
        public string ZhiKongLabelSendURL
        {
            get { return m_ZhiKongLabelSendURL; }
            set
            {
                m_ZhiKongLabelSendURL = value;
                RaisePropertyChanged("ZhiKongLabelSendURL");
            }
        }
        /// <summary>
        /// An identifier stored as text; leading zeros, if any, are kept because it is not parsed.
        /// </summary>
        private string m_ZhiKongAgencyId;
        /// <summary>
        /// 智控电子标签代理商id
        /// </summary>
        public string ZhiKongAgencyId
        {
            get { return m_ZhiKongAgencyId; }
            set
            {
                m_ZhiKongAgencyId = value;
                RaisePropertyChanged("ZhiKongAgencyId");
            }
        }
        /// <summary>
        /// A merchant identifier kept as a string alongside ZhiKongAgencyId. Both are set
        /// independently.
        /// </summary>
        private string m_ZhiKongMerchantId;
        /// <summary>
        /// 智控电子标签商家ID
        /// </summary>
        public string ZhiKongMerchantId
        {
            get { return m_ZhiKongMerchantId; }
            set
            {
                m_ZhiKongMerchantId = value;
                RaisePropertyChanged("ZhiKongMerchantId");
            }
        }
        /// <summary>
        /// A credential field with the same plain store-then-notify setter as every other setting
        /// here.
        /// </summary>
        private string m_ElecLabelUserPsw;
        /// <summary>
        /// 	电子标签密码
        /// </summary>
        public string ElecLabelUserPsw
        {
            get { return m_ElecLabelUserPsw; }
            set
            {
                m_ElecLabelUserPsw = value;
                RaisePropertyChanged("ElecLabelUserPsw");
            }
        }
        /// <summary>
        /// A key stored as a string. It is separate from ElecLabelAppKey further down, and setting
        /// one does not change the other.
        /// </summary>
        private string m_ElecLabelUserKey;
        /// <summary>
        /// 智控电子标签AppKey
        /// </summary>
        public string ElecLabelUserKey
        {
            get { return m_ElecLabelUserKey; }
            set
            {
                m_ElecLabelUserKey = value;
                RaisePropertyChanged("ElecLabelUserKey");
            }
        }
        /// <summary>
        /// Another label endpoint stored as text, independent of the other send URLs.
        /// </summary>
        private string m_BaoZiLabelSendURL;
        /// <summary>
        /// 宝驰电子标签
        /// </summary>
        public string BaoZiLabelSendURL
        {
            get { return m_BaoZiLabelSendURL; }
            set
            {
                m_BaoZiLabelSendURL = value;
                RaisePropertyChanged("BaoZiLabelSendURL");
            }
        }
        /// <summary>
        /// A day count held as text. A value like "7" must be parsed by readers, and the setter
        /// accepts non-numeric input as well.
        /// </summary>
        private string m_AutoInvalidPromotionDays;
        /// <summary>
        /// 门店特价失效参数
        /// </summary>
        public string AutoInvalidPromotionDays
        {
            get { return m_AutoInvalidPromotionDays; }
            set
            {
                m_AutoInvalidPromotionDays = value;
                RaisePropertyChanged("AutoInvalidPromotionDays");
            }
        }
        /// <summary>
        /// The 500-gram limit in the doc comment is not stored here. This flag only records whether
        /// that limit applies.
        /// </summary>
        private string m_OnlyCtrlElecProduct;
        /// <summary>
        /// 只控制重量在500克以下的电子秤商品
        /// </summary>
        public string OnlyCtrlElecProduct
        {
            get { return m_OnlyCtrlElecProduct; }
            set
            {
                m_OnlyCtrlElecProduct = value;
                RaisePropertyChanged("OnlyCtrlElecProduct");
            }
        }
        /// <summary>
        /// A logging switch kept as text, notified under UploadElecProductLog.
        /// </summary>
        private string m_UploadElecProductLog;
        /// <summary>
        /// 否上传分析电子秤商品的LOG日志
        /// </summary>
        public string UploadElecProductLog
        {
            get { return m_UploadElecProductLog; }
            set
            {
                m_UploadElecProductLog = value;
                RaisePropertyChanged("UploadElecProductLog");
            }
        }
        /// <summary>
        /// A halving switch. The halving itself happens elsewhere, and this property holds only the
        /// flag text.
        /// </summary>
        private string m_ElecZhiKongProPriceHalf;
        /// <summary>
        /// 500克以下的商品价格砍半后同步给智控标签机
        /// </summary>
        public string ElecZhiKongProPriceHalf
        {
            get { return m_ElecZhiKongProPriceHalf; }
            set
            {
                m_ElecZhiKongProPriceHalf = value;
                RaisePropertyChanged("ElecZhiKongProPriceHalf");
            }
        }
        /// <summary>
        /// Separate from ElecZhiKongProPriceHalf, and changing either one does not notify for the
        /// other.
        /// </summary>
        private string m_WeightPriceHalf;
        /// <summary>
        /// 称重商品价格减半
        /// </summary>
        public string WeightPriceHalf
        {
            get { return m_WeightPriceHalf; }
            set
            {
                m_WeightPriceHalf = value;
                RaisePropertyChanged("WeightPriceHalf");
            }
        }
        /// <summary>
        /// Undocumented key setting, distinct from ElecLabelUserKey.
        /// </summary>
        private string m_ElecLabelAppKey;
        public string ElecLabelAppKey
        {
            get { return m_ElecLabelAppKey; }
            set
            {
                m_ElecLabelAppKey = value;
                RaisePropertyChanged("ElecLabelAppKey");
            }
        }
        /// <summary>
        /// A path setting kept as a string, stored verbatim.
        /// </summary>
        private string m_HanShuoLabelSendURL;
        /// <summary>
        /// 汉硕电子标签路径
        /// </summary>
        public string HanShuoLabelSendURL
        {
            get { return m_HanShuoLabelSendURL; }
            set
            {
                m_HanShuoLabelSendURL = value;
                RaisePropertyChanged("HanShuoLabelSendURL");
            }
        }
        /// <summary>
        /// A key string paired with HanShuoLabelSendURL. The two are assigned and notified
        /// separately.
        /// </summary>
        private string m_HanShuoCertPass;
        /// <summary>
        /// 汉硕电子标签商户验证密钥
        /// </summary>
        public string HanShuoCertPass
        {
            get { return m_HanShuoCertPass; }
            set
            {
                m_HanShuoCertPass = value;
                RaisePropertyChanged("HanShuoCertPass");
            }
        }
        /// <summary>
        /// Undocumented print-mode setting held as text.
        /// </summary>
        private string m_SortingOperateLabelPrintMode;
        public string SortingOperateLabelPrintMode
        {
            get { return m_SortingOperateLabelPrintMode; }
            set
            {
                m_SortingOperateLabelPrintMode = value;
                RaisePropertyChanged("SortingOperateLabelPrintMode");
            }
        }
        /// <summary>
        /// A virtual string flag, unlike most settings in the label group around it.
        /// </summary>
        private string m_LabelPrnElecBarCode;
        /// <summary>
        /// 小票打印是否存储电子条码
        /// </summary>
        public virtual string LabelPrnElecBarCode
        {
            get { return m_LabelPrnElecBarCode; }
            set
            {
                m_LabelPrnElecBarCode = value;
                RaisePropertyChanged(@"LabelPrnElecBarCode");
            }
        }
        /// <summary>
        /// An operation mode held as text. It is independent of SortingOperateLabelPrintMode.
        /// </summary>
        private string m_SortingOperMode;
        /// <summary>
        /// 分拣操作控制方式
        /// </summary>
        public string SortingOperMode
        {
            get { return m_SortingOperMode; }
            set
            {
                m_SortingOperMode = value;
                RaisePropertyChanged("SortingOperMode");
            }
        }
        /// <summary>
        /// A print-detail switch stored as a string.
        /// </summary>
        private string m_WeightProductPrnDetail;
        /// <summary>
        /// 否打印商品明细
        /// </summary>
        public string WeightProductPrnDetail
        {
            get { return m_WeightProductPrnDetail; }
            set
            {
                m_WeightProductPrnDetail = value;
                RaisePropertyChanged("WeightProductPrnDetail");
            }
        }
        /// <summary>
        /// The time is kept as a string, not a DateTime, so its format is whatever the writer used.
        /// Any comparison with another time needs parsing first.
        /// </summary>
        private string m_SelfDishTokenDate;
        /// <summary>
        /// 自助餐最后修改token时间
        /// </summary>
        public virtual string SelfDishTokenDate
        {
            get { return m_SelfDishTokenDate; }
            set
            {
                m_SelfDishTokenDate = value;
                RaisePropertyChanged(@"SelfDishTokenDate");
            }
        }
        /// <summary>
        /// Stores the last token text. It is updated separately from SelfDishTokenDate, so callers
        /// that want the two to match must set both.
        /// </summary>
        private string m_SelfDishLastToken;
        /// <summary>
        /// 自助餐最后Token
        /// </summary>
        public virtual string SelfDishLastToken
        {
            get { return m_SelfDishLastToken; }
            set
            {
                m_SelfDishLastToken = value;
                RaisePropertyChanged(@"SelfDishLastToken");
            }
        }
        /// <summary>
        /// An application identifier stored verbatim as text.
        /// </summary>
        private string m_SelfDishAPPID;
        /// <summary>
        /// 自助餐APPID
        /// </summary>
        public virtual string SelfDishAPPID
        {
            get { return m_SelfDishAPPID; }
            set
            {
                m_SelfDishAPPID = value;
                RaisePropertyChanged(@"SelfDishAPPID");
            }
        }
        /// <summary>
        /// A key string, kept apart from SelfDishSecKey.
        /// </summary>
        private string m_SelfDishAPIKey;
        /// <summary>
        /// 自助餐APIKEY
        /// </summary>
        public virtual string SelfDishAPIKey
        {
            get { return m_SelfDishAPIKey; }
            set
            {
                m_SelfDishAPIKey = value;
                RaisePropertyChanged(@"SelfDishAPIKey");
            }
        }
        /// <summary>
        /// A key string, stored and notified independently of the other keys.
        /// </summary>
        private string m_SelfDishSecKey;
        /// <summary>
        /// 自助餐SECKEY
        /// </summary>
        public virtual string SelfDishSecKey
        {
            get { return m_SelfDishSecKey; }
            set
            {
                m_SelfDishSecKey = value;
                RaisePropertyChanged(@"SelfDishSecKey");
            }
        }
        /// <summary>
        /// The doc says this is the fallback when the store parameter cannot be read. The choice
        /// between the two happens outside this property, which only holds the text.
        /// </summary>
        private string m_OutPackComPort;
        /// <summary>
        /// 外带拆分机访问端口(记录在门店参数，如果门店参数不能获取，取这里的值)
        /// </summary>
        public virtual string OutPackComPort
        {
            get { return m_OutPackComPort; }
            set
            {
                m_OutPackComPort = value;
                RaisePropertyChanged(@"OutPackComPort");
            }
        }
        /// <summary>
        /// A baud rate held as text. A value like "9600" has to be converted to a number before any
        /// serial-port setup can use it.
        /// </summary>
        private string m_OutPackComBaud;
        /// <summary>
        /// 外带拆分机连接波特率(记录在门店参数，如果门店参数不能获取，取这里的值)
        /// </summary>
        public virtual string OutPackComBaud
        {
            get { return m_OutPackComBaud; }
            set
            {
                m_OutPackComBaud = value;
                RaisePropertyChanged(@"OutPackComBaud");
            }
        }
        /// <summary>
        /// The duration is in seconds but stored as text. For example, "60" means one minute once
        /// converted, and the setter performs no conversion.
        /// </summary>
        private string m_OverTimeLen;
        /// <summary>
        /// 操作超时判断时长，单位为秒（例如 ： 尝试扣款未操作时长）
        /// </summary>
        public virtual string OverTimeLen
        {
            get { return m_OverTimeLen; }
            set
            {
                m_OverTimeLen = value;
                RaisePropertyChanged(@"OverTimeLen");
            }
        }
        /// <summary>
        /// Holds a payment-method ID as text. It is not checked against any list of payment methods
        /// here.
        /// </summary>
        private string m_FacePayWayID;
        /// <summary>
        /// 自助收银，人脸支付支付方式ID(沿用微信支付)
        /// </summary>
        public virtual string FacePayWayID
        {
            get { return m_FacePayWayID; }
            set
            {
                m_FacePayWayID = value;
                RaisePropertyChanged(@"FacePayWayID");
            }
        }
        /// <summary>
        /// A shopping timeout in seconds, held as a string. Empty or non-numeric text is stored
        /// unchanged.
        /// </summary>
        private string m_SelfOverTimeByShopping;
        /// <summary>
        /// 自助设备，购物超时设置，单位：秒
        /// </summary>
        public virtual string SelfOverTimeByShopping
        {
            get { return m_SelfOverTimeByShopping; }
            set
            {
                m_SelfOverTimeByShopping = value;
                RaisePropertyChanged(@"SelfOverTimeByShopping");
            }
        }
        /// <summary>
        /// A payment-wait timeout in seconds. It is independent of SelfOverTimeByShopping, and each
        /// is read separately.
        /// </summary>
        private string m_SelfOverTimeByPayway;
        /// <summary>
        /// 自助设备，购物扫描二维码充值等待支付超时设置，单位：秒
        /// </summary>
        public virtual string SelfOverTimeByPayway
        {
            get { return m_SelfOverTimeByPayway; }
            set
            {
                m_SelfOverTimeByPayway = value;
                RaisePropertyChanged(@"SelfOverTimeByPayway");
            }
        }
        /// <summary>
        /// The wait after payment ends, in seconds, kept as text like the other timeouts.
        /// </summary>
        private string m_SelfOverTimeByPayEnd;
        /// <summary>
        /// 自助设备，支付结束等待时间：单位：秒
        /// </summary>
        public virtual string SelfOverTimeByPayEnd
        {
            get { return m_SelfOverTimeByPayEnd; }
            set
            {
                m_SelfOverTimeByPayEnd = value;
                RaisePropertyChanged(@"SelfOverTimeByPayEnd");
            }
        }
        /// <summary>
        /// The doc gives "1" for yes and "0" for no. Because the field is a string, any other text
        /// is also accepted.
        /// </summary>
        private string m_ScanCodePlayVoice;
        /// <summary>
        /// 自助设备，二维码付款时是否播报支付金额语音：1：是  0：否
        /// </summary>
        public virtual string ScanCodePlayVoice
        {
            get { return m_ScanCodePlayVoice; }
            set
            {
                m_ScanCodePlayVoice = value;
                RaisePropertyChanged(@"ScanCodePlayVoice");
            }
        }
        /// <summary>
        /// Enables shopping-screen voice. The text and repeat count are kept in the next two
        /// properties.
        /// </summary>
        private string m_SelfShoppingPlayVoice;
        /// <summary>
        /// 自助设备，购物界面启用播放语音
        /// </summary>
        public virtual string SelfShoppingPlayVoice
        {
            get { return m_SelfShoppingPlayVoice; }
            set
            {
                m_SelfShoppingPlayVoice = value;
                RaisePropertyChanged(@"SelfShoppingPlayVoice");
            }
        }
        /// <summary>
        /// The template uses .NET composite-format placeholders. If formatted with string.Format
        /// and two arguments, a placeholder such as {2} would throw a FormatException, and literal
        /// braces would need doubling.
        /// </summary>
        private string m_SelfShoppingPlayVoiceText;
        /// <summary>
        /// 自助设备，购物界面播报语音模板     注：{0}自主设备名称，{1}自助设备编码
        /// </summary>
        public virtual string SelfShoppingPlayVoiceText
        {
            get { return m_SelfShoppingPlayVoiceText; }
            set
            {
                m_SelfShoppingPlayVoiceText = value;
                RaisePropertyChanged(@"SelfShoppingPlayVoiceText");
            }
        }
        /// <summary>
        /// The repeat count is stored as text and must be parsed before use.
        /// </summary>
        private string m_SelfShoppingPlayVoiceTimes;
        /// <summary>
        /// 自助设备，购物界面播报语音次数
        /// </summary>
        public virtual string SelfShoppingPlayVoiceTimes
        {
            get { return m_SelfShoppingPlayVoiceTimes; }
            set
            {
                m_SelfShoppingPlayVoiceTimes = value;
                RaisePropertyChanged(@"SelfShoppingPlayVoiceTimes");
            }
        }
        /// <summary>
        /// Enables payment-screen voice, separately from SelfShoppingPlayVoice.
        /// </summary>
        private string m_SelfPaywayPlayVoice;
        /// <summary>
        /// 自助设备，支付界面启用播放语音
        /// </summary>
        public virtual string SelfPaywayPlayVoice
        {
            get { return m_SelfPaywayPlayVoice; }
            set
            {
                m_SelfPaywayPlayVoice = value;
                RaisePropertyChanged(@"SelfPaywayPlayVoice");
            }
        }
        /// <summary>
        /// Same placeholder rules as SelfShoppingPlayVoiceText. The template is stored verbatim,
        /// with no check of its placeholders.
        /// </summary>
        private string m_SelfPaywayPlayVoiceText;
        /// <summary>
        /// 自助设备，支付界面播报语音模板     注：{0}自主设备名称，{1}自助设备编码
        /// </summary>
        public virtual string SelfPaywayPlayVoiceText
        {
            get { return m_SelfPaywayPlayVoiceText; }
            set
            {
                m_SelfPaywayPlayVoiceText = value;
                RaisePropertyChanged(@"SelfPaywayPlayVoiceText");
            }
        }
        /// <summary>
        /// A repeat count held as text. It is independent of SelfShoppingPlayVoiceTimes.
        /// </summary>
        private string m_SelfPaywayPlayVoiceTimes;
        /// <summary>
        /// 自助设备，支付界面播报语音次数
        /// </summary>
        public virtual string SelfPaywayPlayVoiceTimes
        {
            get { return m_SelfPaywayPlayVoiceTimes; }
            set
            {
                m_SelfPaywayPlayVoiceTimes = value;
                // The notification is raised after the field is stored, so a handler reading
                // SelfPaywayPlayVoiceTimes sees the new count.
                RaisePropertyChanged(@"SelfPaywayPlayVoiceTimes");
            }
        }
    }
}
