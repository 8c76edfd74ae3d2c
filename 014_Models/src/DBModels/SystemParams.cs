/*
 * Holds system parameters as bindable properties. Each setter stores the new value in its private
 * backing field and then calls RaisePropertyChanged, inherited from NotificationObject, passing
 * the property's own name as a string literal, so anything listening by name sees each assignment.
 * Most settings are strings that carry flags, codes or numbers as text, and a few are ints. No
 * setter validates, converts or compares the value it receives. Because the class is partial,
 * these members join any other declarations of SystemParam in one type and share its single
 * notification call.
 */
using System.Xml.Serialization;

namespace Models.DBModels
{
    public partial class SystemParam : NotificationObject
    {
        /// <summary>
        /// Every other string field in this class starts as null, but this one starts as the text
        /// "false". Code that reads OrderReturnAmt before anything assigns it therefore gets
        /// "false" rather than null.
        /// </summary>
        private string _orderReturnAmt="false";
        /// <summary>
        /// The property is virtual, so a subclass may override its accessors. The properties marked
        /// non-virtual further down cannot be replaced that way.
        /// </summary>
        public virtual string OrderReturnAmt
        {
            get 
            {
                return _orderReturnAmt; 
            }
            set
            {
                // The field is written before the notification is raised, so a listener that reads
                // OrderReturnAmt in response already gets the new value. Swapping these two lines
                // would hand it the old one.
                _orderReturnAmt = value;
                // There is no equality check, so assigning the same value again still raises the
                // notification. The name is passed as a plain literal, so renaming the property
                // without changing this string leaves listeners watching a name that no longer
                // exists.
                this.RaisePropertyChanged("OrderReturnAmt");
            }
        }


        private string _vipMoneryIsCredited;
        /// <summary>
        /// The spelling VipMoneryIsCredited appears in both the property name and its notification
        /// literal, so the two must change together on any rename. The value starts as null, and
        /// null or empty text is stored as given.
        /// </summary>
        public virtual string VipMoneryIsCredited
        {
            get
            {
                return _vipMoneryIsCredited;
            }
            set
            {
                _vipMoneryIsCredited = value;
                this.RaisePropertyChanged("VipMoneryIsCredited");
            }
        }


        private string _vipExpectSalesDiscountType;
        /// <summary>
        /// The value is raw text and is not checked against any list of discount types, so what a
        /// given value means is decided entirely by the code that reads the property.
        /// </summary>
        public virtual string VipExpectSalesDiscountType
        {
            get
            {
                return _vipExpectSalesDiscountType;
            }
            set
            {
                _vipExpectSalesDiscountType = value;
                this.RaisePropertyChanged("VipExpectSalesDiscountType");
            }
        }


        private string _vipConsumeCouponType;
        public virtual string VipConsumeCouponType
        {
            get
            {
                return _vipConsumeCouponType;
            }
            set
            {
                _vipConsumeCouponType = value;
                this.RaisePropertyChanged("VipConsumeCouponType");
            }
        }


        private string _SellProductPriceZeroUsed;
        /// <summary>
        /// Although it reads like an on/off switch, the value is a string, so any test against it
        /// is a text comparison. For example, "1" and " 1" are different values here.
        /// </summary>
        public virtual string SellProductPriceZeroUsed
        {
            get
            {
                return _SellProductPriceZeroUsed;
            }
            set
            {
                _SellProductPriceZeroUsed = value;
                this.RaisePropertyChanged("SellProductPriceZeroUsed");
            }
        }


        private string _SellOpenMemberCardType;
        public virtual string SellOpenMemberCardType
        {
            get
            {
                return _SellOpenMemberCardType;
            }
            set
            {
                _SellOpenMemberCardType = value;
                this.RaisePropertyChanged("SellOpenMemberCardType");
            }
        }


        private string _AIPosFlag;
        public virtual string AIPosFlag
        {
            get
            {
                return _AIPosFlag;
            }
            set
            {
                _AIPosFlag = value;
                this.RaisePropertyChanged("AIPosFlag");
            }
        }


        private string _AIWeightPrintFlag;
        public virtual string AIWeightPrintFlag
        {
            get
            {
                return _AIWeightPrintFlag;
            }
            set
            {
                _AIWeightPrintFlag = value;
                this.RaisePropertyChanged("AIWeightPrintFlag");
            }
        }


        private string _FavUseCountByMinAmt;
        /// <summary>
        /// The name mentions a count and an amount, but the value is plain text. Any numeric use
        /// needs a parse that also copes with the null starting value.
        /// </summary>
        public virtual string FavUseCountByMinAmt
        {
            get
            {
                return _FavUseCountByMinAmt;
            }
            set
            {
                _FavUseCountByMinAmt = value;
                this.RaisePropertyChanged("FavUseCountByMinAmt");
            }
        }
        private string _cafaccount;
        /// <summary>
        /// This property is not virtual, unlike OrderReturnAmt and every setting declared before
        /// it, so a subclass cannot override its accessors.
        /// </summary>
        public string cafaccount
        {
            get { return _cafaccount; }
            set
            {
                _cafaccount = value;
                this.RaisePropertyChanged("cafaccount");
            }
        }
        private string _cafkey;
        /// <summary>
        /// This property is also non-virtual. Its setter follows the same store-then-notify order
        /// as the virtual ones, so listeners see the stored value.
        /// </summary>
        public string cafkey
        {
            get { return _cafkey; }
            set
            {
                _cafkey = value;
                this.RaisePropertyChanged("cafkey");
            }
        }
        /// <summary>
        /// 异步显示小票POS
        /// </summary>
        private string _showPay_SaleDetailListDataAsync;
        /// <summary>
        /// The notification uses the property name AsynShowPaymentSaleDetail, not the differently
        /// named backing field, because listeners match on the property name. Keep the literal in
        /// step with the property if either is renamed.
        /// </summary>
        public string AsynShowPaymentSaleDetail
        {
            get { return _showPay_SaleDetailListDataAsync; }
            set
            {
                _showPay_SaleDetailListDataAsync = value;
                this.RaisePropertyChanged("AsynShowPaymentSaleDetail");
            }
        }
        /// <summary>
        /// POS登录屏幕键盘输入打开默认宽度
        /// </summary>
        private string _showKeyBoardDefautSize;
        /// <summary>
        /// The summary describes a width, but the value is text, so it must be parsed before it can
        /// size anything. It is null until assigned, and the setter accepts non-numeric text
        /// without complaint.
        /// </summary>
        public string ShowKeyBoardDefautSize
        {
            get { return _showKeyBoardDefautSize; }
            set
            {
                _showKeyBoardDefautSize = value;
                this.RaisePropertyChanged("ShowKeyBoardDefautSize");
            }
        }
        /// <summary>
        /// 启动上传微信贴码商品
        /// </summary>
        private string _uploadWXGoodsFlag;
        public string uploadWXGoodsFlag
        {
            get { return _uploadWXGoodsFlag; }
            set
            {
                _uploadWXGoodsFlag = value;
                this.RaisePropertyChanged("uploadWXGoodsFlag");
            }
        }
        /// <summary>
        /// 启动上传支付宝贴码商品
        /// </summary>
        private string _uploadZFBGoodsFlag;
        /// <summary>
        /// Each upload flag has its own backing field and notification. Turning this one on does
        /// not change uploadWXGoodsFlag, and the reverse also holds.
        /// </summary>
        public string uploadZFBGoodsFlag
        {
            get { return _uploadZFBGoodsFlag; }
            set
            {
                _uploadZFBGoodsFlag = value;
                this.RaisePropertyChanged("uploadZFBGoodsFlag");
            }
        }
        private string _vipcardflag;
        public string vipcardflag
        {
            get { return _vipcardflag; }
            set
            {
                _vipcardflag = value;
                this.RaisePropertyChanged("vipcardflag");
            }
        }

        private string _viptypeid;
        /// <summary>
        /// The value is stored as text even though the name ends in "id", so identifiers with
        /// leading zeros keep them. Null is accepted and is also the starting value.
        /// </summary>
        public string viptypeid
        {
            get { return _viptypeid; }
            set
            {
                _viptypeid = value;
                this.RaisePropertyChanged("viptypeid");
            }
        }

        private string _buttontext;
        /// <summary>
        /// The notification literal is the lower-case "buttontext" and must match the property's
        /// exact casing. A listener keyed on "ButtonText" would never be notified.
        /// </summary>
        public string buttontext
        {
            get { return _buttontext; }
            set
            {
                _buttontext = value;
                this.RaisePropertyChanged("buttontext");
            }
        }


        private string _conducttext;
        public string conducttext
        {
            get { return _conducttext; }
            set
            {
                _conducttext = value;
                this.RaisePropertyChanged("conducttext");
            }
        }
        private int _productBigTypeRowCount;
        /// <summary>
        /// This is one of the few int settings. It reads 0 before any assignment, and the setter
        /// does not reject zero or negative values, so code that uses it as a row count must handle
        /// both.
        /// </summary>
        public virtual int ProductBigTypeRowCount
        {
            get { return _productBigTypeRowCount; }
            set
            {
                _productBigTypeRowCount = value;
                this.RaisePropertyChanged("ProductBigTypeRowCount");
            }
        }
        /// <summary>
        /// 从OMS发货的订单,超过该时间回退到未发货状态
        /// </summary>
        private string _requestOrderValidityDay;
        /// <summary>
        /// The value counts days but is stored as text, so applying the cutoff described above
        /// needs a numeric parse. The null starting value must be handled before that parse.
        /// </summary>
        public virtual string RequestOrderValidityDay
        {
            get { return _requestOrderValidityDay; }
            set
            {
                _requestOrderValidityDay = value;
                this.RaisePropertyChanged("RequestOrderValidityDay");
            }
        }
        /// <summary>
        /// 如果该标识的值>0时,表示启动TLS1.2的特殊加密方式访问HTTP
        /// 默认值等于0
        /// </summary>
        private string _HttpUseSecurityProtocol;
        /// <summary>
        /// The value is held as text, so the greater-than-zero test in the summary needs a numeric
        /// parse first. The backing field itself starts as null, not 0, until a value is assigned.
        /// </summary>
        public virtual string HttpUseSecurityProtocol
        {
            get { return _HttpUseSecurityProtocol; }
            set
            {
                _HttpUseSecurityProtocol = value;
                this.RaisePropertyChanged("HttpUseSecurityProtocol");
            }
        }

        /// <summary>
        /// 副卡不积分标识
        /// </summary>
        private string _VipSecondaryCardNotPointFlag;
        public virtual string VipSecondaryCardNotPointFlag
        {
            get { return _VipSecondaryCardNotPointFlag; }
            set
            {
                _VipSecondaryCardNotPointFlag = value;
                this.RaisePropertyChanged("VipSecondaryCardNotPointFlag");
            }
        }
        /// <summary>
        /// 1、销售单开启序列号录入；
        /// </summary>
        private string _snflag;
        /// <summary>
        /// Only the meaning of "1" is documented above. The setter stores any other text unchanged,
        /// so readers decide what other values mean.
        /// </summary>
        public virtual string snflag
        {
            get { return _snflag; }
            set
            {
                _snflag = value;
                this.RaisePropertyChanged("snflag");
            }
        }
        private string _saleDetailShowProductNameValue;
        public virtual string SaleDetailShowProductNameValue
        {
            get { return _saleDetailShowProductNameValue; }
            set
            {
                _saleDetailShowProductNameValue = value;
                this.RaisePropertyChanged("SaleDetailShowProductNameValue");
            }
        }
       /// <summary>
       /// 1、挂单录入台号；
       /// </summary>
        private string _suspendInputTableNo;
        public virtual string SuspendInputTableNo
        {
            get { return _suspendInputTableNo; }
            set
            {
                _suspendInputTableNo = value;
                this.RaisePropertyChanged("SuspendInputTableNo");
            }
        }
        /// <summary>
       /// 2、挂单后打印小票
       /// </summary>
        private string _suspendNeedPrn;
        /// <summary>
        /// The two suspend settings have separate fields. Setting SuspendInputTableNo does not
        /// change SuspendNeedPrn, so both must be assigned when the two behaviours should go
        /// together.
        /// </summary>
        public virtual string SuspendNeedPrn
        {
            get { return _suspendNeedPrn; }
            set
            {
                _suspendNeedPrn = value;
                this.RaisePropertyChanged("SuspendNeedPrn");
            }
        }
       /// <summary>
        /// 商品扫描时候，先检查条形码，后检查商品编号
       /// </summary>
        private string _scanFirstByBarcode;
        /// <summary>
        /// The barcode-before-code order is only a reading of this text. The property enforces no
        /// format, so the code that reads it decides which value counts as enabled.
        /// </summary>
        public virtual string ScanFirstByBarcode
        {
            get { return _scanFirstByBarcode; }
            set
            {
                _scanFirstByBarcode = value;
                this.RaisePropertyChanged("ScanFirstByBarcode");
            }
        }
        /// <summary>
        /// 显示实际售价
        /// </summary>
        private string _displaySJPrice;
        public virtual string DisplaySJPrice
        {
            get { return _displaySJPrice; }
            set
            {
                _displaySJPrice = value;
                this.RaisePropertyChanged("DisplaySJPrice");
            }
        }
        private string _billEnter;
        /// <summary>
        /// The property is virtual despite its lower-case name. The literal "billEnter" must keep
        /// exactly that casing for name-based listeners.
        /// </summary>
        public virtual string billEnter
        {
            get { return _billEnter; }
            set
            {
                _billEnter = value;
                this.RaisePropertyChanged("billEnter");
            }
        }
        /// <summary>
        /// 1:开启
        /// 0或为空 或者其他是 关闭 
        /// </summary>
        private string _newzmverflag;
        /// <summary>
        /// Following the summary, only the exact text "1" turns this on. The default null, an empty
        /// string, "0", or text such as "true" all fall under the closed case.
        /// </summary>
        public virtual string newzmverflag
        {
            get { return _newzmverflag; }
            set
            {
                _newzmverflag = value;
                this.RaisePropertyChanged("newzmverflag");
            }
        }
        /// <summary>
        /// AI平面电子称类型：
        /// 标准型：10720310
        /// 精准型：10720320
        /// 标准型液显：10720330
        /// 精准型液显：10720340
        /// </summary>
        private string _AIPosType;
        /// <summary>
        /// The type codes listed above are held as text, so a comparison must use the same digit
        /// string. The setter does not check that an assigned value is one of the listed codes.
        /// </summary>
        public virtual string AIPosType
        {
            get { return _AIPosType; }
            set
            {
                _AIPosType = value;
                this.RaisePropertyChanged("AIPosType");
            }
        }
        /// <summary>
        /// 启动上传优联贴码商品
        /// </summary>
        private string _uploadYLGoodsFlag;
        public string uploadYLGoodsFlag
        {
            get { return _uploadYLGoodsFlag; }
            set
            {
                _uploadYLGoodsFlag = value;
                this.RaisePropertyChanged("uploadYLGoodsFlag");
            }
        }
        /// <summary>
        /// 少量的更新条码标签曲头更新标记.
        /// </summary>
        private string _updatelabelpriceflag;
        /// <summary>
        /// The flag and its companion time below are independent fields. Setting this flag leaves
        /// updatelabelpricetime at whatever it held before.
        /// </summary>
        public string updatelabelpriceflag
        {
            get { return _updatelabelpriceflag; }
            set
            {
                _updatelabelpriceflag = value;
                this.RaisePropertyChanged("updatelabelpriceflag");
            }
        }
        /// <summary>
        /// 少量的更新条码标签曲头更新时间.
        /// </summary>
        private string _updatelabelpricetime;
        /// <summary>
        /// The time is a string, not a date type. Its format is whatever the writer supplies, and
        /// any ordering or comparison against a real date needs a parse first.
        /// </summary>
        public string updatelabelpricetime
        {
            get { return _updatelabelpricetime; }
            set
            {
                _updatelabelpricetime = value;
                this.RaisePropertyChanged("updatelabelpricetime");
            }
        }
        /// <summary>
        /// 开启电子秤调整日志上传本地服务器
        /// </summary>
        private string _AILog;
        public virtual string AILog
        {
            get { return _AILog; }
            set
            {
                _AILog = value;
                this.RaisePropertyChanged("AILog");
            }
        }
        /// <summary>
        /// 扫描器扫描时间间隔，单位是毫秒
        /// </summary>
        private string _ScannerIntevel;
        /// <summary>
        /// Milliseconds are kept as text. For example, the value "200" must be parsed to the number
        /// 200 before it can act as an interval, and the null starting value must be handled first.
        /// </summary>
        public virtual string ScannerIntevel
        {
            get { return _ScannerIntevel; }
            set
            {
                _ScannerIntevel = value;
                this.RaisePropertyChanged("ScannerIntevel");
            }
        }
        /// <summary>
        /// 支付二维码扫码器第二次响铃提示音文件
        /// </summary>
        private string _AliPayPlayVoiceTwo;
        /// <summary>
        /// The file reference is held as text, and the setter does not check that the named file
        /// exists.
        /// </summary>
        public virtual string AliPayPlayVoiceTwo
        {
            get { return _AliPayPlayVoiceTwo; }
            set
            {
                _AliPayPlayVoiceTwo = value;
                this.RaisePropertyChanged("AliPayPlayVoiceTwo");
            }
        }
        /// <summary>
        /// 会员人脸多像机登记
        /// </summary>
        private string _MemberFaceMultiRegist;
        public virtual string MemberFaceMultiRegist
        {
            get { return _MemberFaceMultiRegist; }
            set
            {
                _MemberFaceMultiRegist = value;
                this.RaisePropertyChanged("MemberFaceMultiRegist");
            }
        }
        /// <summary>
        /// 显示前台商品编码
        /// </summary>
        private string _showProCodeFlag;
        public virtual string ShowProCodeFlag
        {
            get { return _showProCodeFlag; }
            set
            {
                _showProCodeFlag = value;
                this.RaisePropertyChanged("ShowProCodeFlag");
            }
        }
        /// <summary>
        /// AI是否开播放视頻
        /// </summary>
        private string _AIShowVedio;
        public virtual string AIShowVedio
        {
            get { return _AIShowVedio; }
            set
            {
                _AIShowVedio = value;
                this.RaisePropertyChanged("AIShowVedio");
            }
        }
        /// <summary>
        /// ai高位先发送
        /// </summary>
        private string _AIHighPriorityClass;
        /// <summary>
        /// Like the other AI settings, this is plain text with no validation. Its value is notified
        /// under the literal "AIHighPriorityClass".
        /// </summary>
        public virtual string AIHighPriorityClass
        {
            get { return _AIHighPriorityClass; }
            set
            {
                _AIHighPriorityClass = value;
                this.RaisePropertyChanged("AIHighPriorityClass");
            }
        }
        /// <summary>
        ///充值发行会员储值卡会员卡密码
        /// </summary>
        private string _vipMoneyIssueInputPWD;
        public virtual string VipMoneyIssueInputPWD
        {
            get { return _vipMoneyIssueInputPWD; }
            set
            {
                _vipMoneyIssueInputPWD = value;
                this.RaisePropertyChanged("VipMoneyIssueInputPWD");
            }
        }
        /// <summary>
        /// 微信支付超时时间 单位 秒
        /// </summary>
        private string _wechatPayTimeOut;
        /// <summary>
        /// The timeout is in seconds, as the summary says, but is stored as text. "30" must be
        /// parsed to 30 before use, and null or non-numeric text will not parse.
        /// </summary>
        public virtual string WechatPayTimeOut
        {
            get { return _wechatPayTimeOut; }
            set
            {
                _wechatPayTimeOut = value;
                this.RaisePropertyChanged("WechatPayTimeOut");
            }
        }
        /// <summary>
        /// 微信支付是否超时后自动查询支付状态
        /// </summary>
        private string _wechatPayTimeOutAutoQuery;
        /// <summary>
        /// This setting is separate from WechatPayTimeOutBYPay further down: one covers querying
        /// after a timeout and the other covers cancelling. Each setter leaves the other field
        /// untouched.
        /// </summary>
        public virtual string WechatPayTimeOutAutoQuery
        {
            get { return _wechatPayTimeOutAutoQuery; }
            set
            {
                _wechatPayTimeOutAutoQuery = value;
                this.RaisePropertyChanged("WechatPayTimeOutAutoQuery");
            }
        }
        /// <summary>
        /// pos开启卡项相关
        /// </summary>
        private string _cardCmboFlag;
        public virtual string CardCmboFlag
        {
            get { return _cardCmboFlag; }
            set
            {
                _cardCmboFlag = value;
                this.RaisePropertyChanged("CardCmboFlag");
            }
        }
        /// <summary>
        /// 满减赠活动 单选活动
        /// </summary>
        private string _singleSelectFullProm;
        public virtual string SingleSelectFullProm
        {
            get { return _singleSelectFullProm; }
            set
            {
                _singleSelectFullProm = value;
                this.RaisePropertyChanged("SingleSelectFullProm");
            }
        }
        /// <summary>
        /// AI模式下标签机打印方式 
        /// 0直接下传打印任务。1是先处理，后打印
        /// </summary>
        private string _AILabelPrnType;
        public virtual string AILabelPrnType
        {
            get { return _AILabelPrnType; }
            set
            {
                _AILabelPrnType = value;
                this.RaisePropertyChanged("AILabelPrnType");
            }
        }
        /// <summary>
        /// AI模式下标签机打印方式 
        /// 0直接下传打印任务。1是先处理，后打印
        /// </summary>
        private string _mainAILabelPrnType;
        /// <summary>
        /// AILabelPrnType and MainAILabelPrnType share the same documented 0/1 encoding but are
        /// independent fields. Assigning one leaves the other at its own value, which is null by
        /// default.
        /// </summary>
        public virtual string MainAILabelPrnType
        {
            get { return _mainAILabelPrnType; }
            set
            {
                _mainAILabelPrnType = value;
                this.RaisePropertyChanged("MainAILabelPrnType");
            }
        }
        /// <summary>
        /// 商品查询界面显示会员价
        /// </summary>
        private string _showProductVipPrice;
        public virtual string ShowProductVipPrice
        {
            get { return _showProductVipPrice; }
            set
            {
                _showProductVipPrice = value;
                this.RaisePropertyChanged("ShowProductVipPrice");
            }
        }
        /// <summary>
        /// 打开AI模式：纠正模式配置   “1:称重 2:核价 3:核重”  
        /// </summary>
        private string _AIOpenCorrectModel;
        /// <summary>
        /// One of the three listed digits is expected, as text. The setter accepts any string, so a
        /// value outside 1 to 3 reaches readers unchanged.
        /// </summary>
        public virtual string AIOpenCorrectModel
        {
            get { return _AIOpenCorrectModel; }
            set
            {
                _AIOpenCorrectModel = value;
                this.RaisePropertyChanged("AIOpenCorrectModel");
            }
        }

        /// <summary>
        /// 按门店入库验收接单是否要确认
        /// </summary>
        private string _confirmByStockInSorting;
        public virtual string ConfirmByStockInSorting
        {
            get { return _confirmByStockInSorting; }
            set
            {
                _confirmByStockInSorting = value;
                this.RaisePropertyChanged("ConfirmByStockInSorting");
            }
        }
        /// <summary>
        /// 按门店验收接单是否打印标签(默认打印)
        /// </summary>
        private string _prnLabelByStockInSorting;
        /// <summary>
        /// The field starts as null until assigned. Code deciding whether to print must therefore
        /// treat null according to the default described above.
        /// </summary>
        public virtual string PrnLabelByStockInSorting
        {
            get { return _prnLabelByStockInSorting; }
            set
            {
                _prnLabelByStockInSorting = value;
                this.RaisePropertyChanged("PrnLabelByStockInSorting");
            }
        }
        /// <summary>
        /// 大仓配送接单是否打印标签(默认打印)
        /// </summary>
        private string _prnLabelByShopAllotSorting;
        public virtual string PrnLabelByShopAllotSorting
        {
            get { return _prnLabelByShopAllotSorting; }
            set
            {
                _prnLabelByShopAllotSorting = value;
                this.RaisePropertyChanged("PrnLabelByShopAllotSorting");
            }
        }
        /// <summary>
        /// 验收单生成批发价（0,否，1:是）
        /// </summary>
        private string _updatePfPriceForCGFlag;
        /// <summary>
        /// The 0/1 choice is held as text, so "0" and "1" are compared as strings, and null remains
        /// possible before assignment.
        /// </summary>
        public virtual string UpdatePfPriceForCGFlag
        {
            get { return _updatePfPriceForCGFlag; }
            set
            {
                _updatePfPriceForCGFlag = value;
                this.RaisePropertyChanged("UpdatePfPriceForCGFlag");
            }
        }
        /// <summary>
        /// 收银员退货后是否询问打印退货小票(是[1]／否[0])
        /// </summary>
        private string _askPrintRecepitFlag;
        public virtual string AskPrintRecepitFlag
        {
            get { return _askPrintRecepitFlag; }
            set
            {
                _askPrintRecepitFlag = value;
                this.RaisePropertyChanged("AskPrintRecepitFlag");
            }
        }
        /// <summary>
        /// 采购单退货是否默认生成预提单。1：预提，0：不预提
        /// </summary>
        private int _cgdefretadvanceflag;
        /// <summary>
        /// This flag is an int and is not virtual. Before assignment it reads 0, which under the
        /// encoding above means no advance bill. The setter also accepts values other than 0 and 1.
        /// </summary>
        public int cgdefretadvanceflag
        {
            get
            {
                return _cgdefretadvanceflag;
            }
            set
            {
                _cgdefretadvanceflag = value;
                this.RaisePropertyChanged("cgdefretadvanceflag");
            }
        }
        /// <summary>
        /// 配送退货是否默认生成预提单。1：预提，0：不预提
        /// </summary>
        private int _ctdefretadvanceflag;
        public int ctdefretadvanceflag
        {
            get
            {
                return _ctdefretadvanceflag;
            }
            set
            {
                _ctdefretadvanceflag = value;
                this.RaisePropertyChanged("ctdefretadvanceflag");
            }
        }
        /// <summary>
        /// 批发退货是否默认生成预提单。1：预提，0：不预提
        /// </summary>
        private int _pfdefretadvanceflag;
        public int pfdefretadvanceflag
        {
            get
            {
                return _pfdefretadvanceflag;
            }
            set
            {
                _pfdefretadvanceflag = value;
                this.RaisePropertyChanged("pfdefretadvanceflag");
            }
        }
        /// <summary>
        /// POS退货是否默认生成预提单。1：预提，0：不预提
        /// </summary>
        private int _ptdefretadvanceflag;
        /// <summary>
        /// The four return-advance flags for purchase, distribution, wholesale and POS are
        /// independent non-virtual ints. Each starts at 0 and changes through its own setter
        /// without affecting the other three.
        /// </summary>
        public int ptdefretadvanceflag
        {
            get
            {
                return _ptdefretadvanceflag;
            }
            set
            {
                _ptdefretadvanceflag = value;
                this.RaisePropertyChanged("ptdefretadvanceflag");
            }
        }
        /// <summary>
        /// 本仓库是否发外仓库
        /// </summary>
        private string _WXMALL_IsOtherPS;
        public virtual string WXMALL_IsOtherPS
        {
            get { return _WXMALL_IsOtherPS; }
            set
            {
                _WXMALL_IsOtherPS = value;
                this.RaisePropertyChanged("WXMALL_IsOtherPS");
            }
        }
        /// <summary>
        /// 会员查询参数（0 会员手机 1 卡号 2 编号）
        /// </summary>
        private string _vipNOByPhone;
        /// <summary>
        /// The selector is text: per the summary, "0" searches by phone, "1" by card and "2" by
        /// number. Any other text, including the null default, matches none of these.
        /// </summary>
        public virtual string VipNOByPhone
        {
            get { return _vipNOByPhone; }
            set
            {
                _vipNOByPhone = value;
                this.RaisePropertyChanged("VipNOByPhone");
            }
        }
        /// <summary>
        /// 调用微信刷卡超时自动查询参数（0 不查询 1 查询）
        /// </summary>
        private string _queryMemberByWechatPayCode;
        public virtual string QueryMemberByWechatPayCode
        {
            get { return _queryMemberByWechatPayCode; }
            set
            {
                _queryMemberByWechatPayCode = value;
                this.RaisePropertyChanged("QueryMemberByWechatPayCode");
            }
        }
        /// <summary>
        /// 批发销售是否录入导购员参数（0 不录入 1 录入）
        /// </summary>
        private string _PFOrderMustJoinSalesmanFlag;
        /// <summary>
        /// The 0/1 choice is stored as text and is null until set, so readers must decide how null
        /// is treated.
        /// </summary>
        public virtual string PFOrderMustJoinSalesmanFlag
        {
            get { return _PFOrderMustJoinSalesmanFlag; }
            set
            {
                _PFOrderMustJoinSalesmanFlag = value;
                this.RaisePropertyChanged("PFOrderMustJoinSalesmanFlag");
            }
        }
        /// <summary>
        /// 使用第三方闪送
        /// </summary>
        private string _WXMALL_IsShanSongPS;
        public virtual string WXMALL_IsShanSongPS
        {
            get { return _WXMALL_IsShanSongPS; }
            set
            {
                _WXMALL_IsShanSongPS = value;
                this.RaisePropertyChanged("WXMALL_IsShanSongPS");
            }
        }
        /// <summary>
        /// 使用第三方顺丰
        /// </summary>
        private string _WXMALL_IsShunFengPS;
        /// <summary>
        /// WXMALL_IsShanSongPS and WXMALL_IsShunFengPS are separate fields with separate
        /// notifications, so nothing in this class stops both from being set together.
        /// </summary>
        public virtual string WXMALL_IsShunFengPS
        {
            get { return _WXMALL_IsShunFengPS; }
            set
            {
                _WXMALL_IsShunFengPS = value;
                this.RaisePropertyChanged("WXMALL_IsShunFengPS");
            }
        }
        /// <summary>
        /// 获取POS价格标识
        /// </summary>
        private string _getPromotionPriceByBill;
        public virtual string GetPromotionPriceByBill
        {
            get { return _getPromotionPriceByBill; }
            set
            {
                _getPromotionPriceByBill = value;
                this.RaisePropertyChanged("GetPromotionPriceByBill");
            }
        }
        /// <summary>
        /// 会员价格计算方式
        /// </summary>
        private string _vipPriceCase;
        public virtual string VipPriceCase
        {
            get { return _vipPriceCase; }
            set
            {
                _vipPriceCase = value;
                this.RaisePropertyChanged("VipPriceCase");
            }
        }
        /// <summary>
        /// 最小化窗口最大化时取消窗口置顶
        /// </summary>
        private string _cancelTopMost;
        public virtual string CancelTopMost
        {
            get { return _cancelTopMost; }
            set
            {
                _cancelTopMost = value;
                this.RaisePropertyChanged("CancelTopMost");
            }
        }
        /// <summary>
        /// 小票显示方式:(商品编码	商品信息	价格1	价格2	销售价	单位	数量	折扣额	小票金额/金额//大写	赠送金额)
        /// </summary>
        private string _showSaleDetailMode;
        /// <summary>
        /// The summary lists several columns, but the value is a single string. The setter does not
        /// split or check it against those columns.
        /// </summary>
        public virtual string ShowSaleDetailMode
        {
            get { return _showSaleDetailMode; }
            set
            {
                _showSaleDetailMode = value;
                this.RaisePropertyChanged("ShowSaleDetailMode");
            }
        }

        /// <summary>
        /// 登记会员后，微信支付成功后自动获取会员积分，并打印积分返回小票
        /// </summary>
        private string _wechatPayAutoRegisterBill;
        public virtual string WechatPayAutoRegisterBill
        {
            get { return _wechatPayAutoRegisterBill; }
            set
            {
                _wechatPayAutoRegisterBill = value;
                this.RaisePropertyChanged("WechatPayAutoRegisterBill");
            }
        }
        /// <summary>
        /// 微信小票闪票功能
        /// </summary>
        private string _wechatTicketFlag;
        public virtual string WechatTicketFlag
        {
            get { return _wechatTicketFlag; }
            set
            {
                _wechatTicketFlag = value;
                this.RaisePropertyChanged("WechatTicketFlag");
            }
        }
        /// <summary>
        /// 提货的时候，如果该门店的挂账存在，则禁止提货
        /// </summary>
        private string _disallowCheckoutExitWithPend;
        public virtual string DisallowCheckoutExitWithPend
        {
            get { return _disallowCheckoutExitWithPend; }
            set
            {
                _disallowCheckoutExitWithPend = value;
                this.RaisePropertyChanged("DisallowCheckoutExitWithPend");
            }
        }

        private string _AIExitUpStudyData;
        public virtual string AIExitUpStudyData
        {
            get { return _AIExitUpStudyData; }
            set
            {
                _AIExitUpStudyData = value;
                this.RaisePropertyChanged("AIExitUpStudyData");
            }
        }
        /// <summary>
        /// 会员搜索之后，将会员可用优惠劵（会员券）自动弹出。
        /// </summary>
        private string _memberAutoPopFavList;
        public virtual string MemberAutoPopFavList
        {
            get { return _memberAutoPopFavList; }
            set
            {
                _memberAutoPopFavList = value;
                this.RaisePropertyChanged("MemberAutoPopFavList");
            }
        }
        /// <summary>
        /// 微信支付是否超时后自动撤销支付
        /// </summary>
        private string _wechatPayTimeOutBYPay;
        /// <summary>
        /// This cancel-after-timeout switch is independent of WechatPayTimeOutAutoQuery and of the
        /// WechatPayTimeOut duration. Each is assigned and notified on its own.
        /// </summary>
        public virtual string WechatPayTimeOutBYPay
        {
            get { return _wechatPayTimeOutBYPay; }
            set
            {
                _wechatPayTimeOutBYPay = value;
                this.RaisePropertyChanged("WechatPayTimeOutBYPay");
            }
        }
        /// <summary>
        /// 收银员交易验收单审核审状态
        /// </summary>
        private string _ygsnflag;
        public virtual string ygsnflag
        {
            get { return _ygsnflag; }
            set
            {
                _ygsnflag = value;
                this.RaisePropertyChanged("ygsnflag");
            }
        }
        /// <summary>
        /// 上班时录入收银员
        /// </summary>
        private string _openDutyInputSales;
        public virtual string OpenDutyInputSales
        {
            get { return _openDutyInputSales; }
            set
            {
                _openDutyInputSales = value;
                this.RaisePropertyChanged("OpenDutyInputSales");
            }
        }
        /// <summary>
        /// 定义单笔销售超时时间，超时需要导购员验证
        /// </summary>
        private string _saleOverTimePro;
        /// <summary>
        /// The timeout is text, and no unit is stated here. It must be parsed before any comparison
        /// with elapsed sale time.
        /// </summary>
        public virtual string SaleOverTimePro
        {
            get { return _saleOverTimePro; }
            set
            {
                _saleOverTimePro = value;
                this.RaisePropertyChanged("SaleOverTimePro");
            }
        }
        /// <summary>
        /// 单次上传销售单数
        /// </summary>
        private string _upLoadBillNums;
        /// <summary>
        /// The batch size is kept as text. For example, "50" must become the number 50 before use,
        /// and this setter does not reject zero, negative or non-numeric text.
        /// </summary>
        public virtual string UpLoadBillNums
        {
            get { return _upLoadBillNums; }
            set
            {
                _upLoadBillNums = value;
                this.RaisePropertyChanged("UpLoadBillNums");
            }
        }
        /// <summary>
        /// 买单我要付款，付款方式列表＼打印收款分类汇总表
        /// </summary>
        private string _turnWorkMoneyPrnPayList;
        public virtual string TurnWorkMoneyPrnPayList
        {
            get { return _turnWorkMoneyPrnPayList; }
            set
            {
                _turnWorkMoneyPrnPayList = value;
                this.RaisePropertyChanged("TurnWorkMoneyPrnPayList");
            }
        }
        /// <summary>
        /// 登记会员后，微信支付成功后打印登记会员小票
        /// </summary>
        private string _printRegisterReceipt;
        public virtual string PrintRegisterReceipt
        {
            get { return _printRegisterReceipt; }
            set
            {
                _printRegisterReceipt = value;
                this.RaisePropertyChanged("PrintRegisterReceipt");
            }
        }
        /// <summary>
        /// 收银台扫描商品时，是否语音提示销售条码数量和商品名称
        /// </summary>
        private string _systemScanVoiceTip;
        public virtual string SystemScanVoiceTip
        {
            get { return _systemScanVoiceTip; }
            set
            {
                _systemScanVoiceTip = value;
                this.RaisePropertyChanged("SystemScanVoiceTip");
            }
        }
        /// <summary>
        /// 收银台扫描商品时，是否语音提示销售条码数量和商品名称和价格
        /// </summary>
        private string _systemScanVoiceTipPrice;
        /// <summary>
        /// The price variant has its own field, separate from SystemScanVoiceTip. Enabling it does
        /// not switch the plain tip on or off.
        /// </summary>
        public virtual string SystemScanVoiceTipPrice
        {
            get { return _systemScanVoiceTipPrice; }
            set
            {
                _systemScanVoiceTipPrice = value;
                this.RaisePropertyChanged("SystemScanVoiceTipPrice");
            }
        }
        /// <summary>
        /// 处理电子秤商品售价是匙的问题，计量单位要放后面
        /// </summary>
        private string _digitalScaleProSpecElecFlag;
        public virtual string DigitalScaleProSpecElecFlag
        {
            get { return _digitalScaleProSpecElecFlag; }
            set
            {
                _digitalScaleProSpecElecFlag = value;
                this.RaisePropertyChanged("DigitalScaleProSpecElecFlag");
            }
        }
        /// <summary>
        /// 促销单号取用 1： 新单号取当前单号+1。 0：新单号取当前单号+活动规则设置的数量/比如规则设置2000，当前单号是2著，则新单号应该是4996
        /// </summary>
        private int _promotionsidset;
        /// <summary>
        /// Being an int, this reads 0 before assignment. Under the summary's encoding, 0 selects
        /// the rule-quantity offset rather than adding 1 to the current number.
        /// </summary>
        public virtual int promotionsidset
        {
            get { return _promotionsidset; }
            set
            {
                _promotionsidset = value;
                this.RaisePropertyChanged("promotionsidset");
            }
        }

        /// <summary>
        /// 验收单可单据日期范围
        /// </summary>
        private int _OrderFromOffDay;
        /// <summary>
        /// The day range is an int that starts at 0. The setter accepts negative values as well, so
        /// any bounds are up to the code that reads it.
        /// </summary>
        public virtual int OrderFromOffDay
        {
            get { return _OrderFromOffDay; }
            set
            {
                _OrderFromOffDay = value;
                this.RaisePropertyChanged("OrderFromOffDay");
            }
        }

        private string _WXMALL_ZTD;
        public virtual string WXMALL_ZTD
        {
            get { return _WXMALL_ZTD; }
            set
            {
                _WXMALL_ZTD = value;
                this.RaisePropertyChanged("WXMALL_ZTD");
            }
        }
        /// <summary>
        /// 多会员EDC机，只能在卡号输入框使用，其他会员输入框不能使用
        /// </summary>
        private int _vipMobileSearchWithVipNo;
        /// <summary>
        /// Unlike most switch-like settings here, this one is an int. It starts at 0, and readers
        /// compare numbers rather than text.
        /// </summary>
        public virtual int VipMobileSearchWithVipNo
        {
            get { return _vipMobileSearchWithVipNo; }
            set
            {
                _vipMobileSearchWithVipNo = value;
                this.RaisePropertyChanged("VipMobileSearchWithVipNo");
            }
        }
    }
}
