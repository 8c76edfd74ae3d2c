/*
 * Holds the device and display settings for a checkout terminal: the cash drawer, the customer
 * display, the card, ID and dish-cabinet readers, the payment terminals, the call-number system,
 * the invoice and top-corner fonts, the secondary screen and the store's cloud credentials. Every
 * property writes its private backing field and then calls RaisePropertyChanged, inherited from
 * NotificationObject, with its own name, so any bound view sees each edit. Most values, including
 * ports, baud rates, coordinates and flags, are kept as strings, and nothing here parses or
 * validates them. The only setter with side effects is DeputyScreenDPI, which fills
 * DeputyScreenWidth and DeputyScreenHeight for four recognised resolution strings.
 */
using System;

namespace Models.PrintModels
{
    /// <summary>
    /// The Serializable attribute lets serializers that honor it write the private backing fields,
    /// so renaming a field changes the serialized shape even when the public property name stays
    /// the same.
    /// </summary>
    [Serializable]
    public class CashBoxParam : NotificationObject
    {
        /// <summary>
        /// This port starts as "None" rather than an empty string. Besides this one, only
        /// VDMDevType and ZhiPanAutoReadCard start non-empty, with "0". All other string fields
        /// start as "" and all bool fields start false.
        /// </summary>
        private string _OpenCashierBoxPort = "None";
        /// <summary>
        /// 开钱箱端口
        /// </summary>
        public string OpenCashierBoxPort
        {
            get { return _OpenCashierBoxPort; }
            // The value is stored before the notification is raised, so a handler that reads the
            // property gets the new value. The literal name must match the property name exactly,
            // or listeners keyed on the name never see the change.
            set { _OpenCashierBoxPort = value; RaisePropertyChanged("OpenCashierBoxPort"); }
        }

        private string _OpenCashierBoxCmd = "";
        /// <summary>
        /// 开钱箱的指令
        /// </summary>
        public string OpenCashierBoxCmd
        {
            get { return _OpenCashierBoxCmd; }
            // The command is kept as an opaque string. This class neither encodes nor checks it,
            // so its format is whatever the code that drives the drawer expects.
            set { _OpenCashierBoxCmd = value; RaisePropertyChanged("OpenCashierBoxCmd"); }
        }

        private string _DisplayModel = "";
        /// <summary>
        /// 客显类型
        /// </summary>
        public string DisplayModel
        {
            get { return _DisplayModel; }
            set { _DisplayModel = value; RaisePropertyChanged("DisplayModel"); }
        }

        private string _DisplayPort = "";
        /// <summary>
        /// 客显端口
        /// </summary>
        public string DisplayPort
        {
            get { return _DisplayPort; }
            // Port and baud are independent strings with no cross-check, so a port can be set with
            // an empty baud or the other way round.
            set { _DisplayPort = value;RaisePropertyChanged("DisplayPort"); }
        }

        private string _DisplayBaud = "";
        /// <summary>
        /// 波特率
        /// </summary>
        public string DisplayBaud
        {
            get { return _DisplayBaud; }
            // The baud rate stays a string, such as "9600". Whoever opens the serial link must
            // parse it and handle an empty or non-numeric value.
            set { _DisplayBaud = value; RaisePropertyChanged("DisplayBaud"); }
        }

        private string _ICReaderPort = "";
        /// <summary>
        /// 读卡器端口
        /// </summary>
        public string ICReaderPort
        {
            get { return _ICReaderPort; }
            set { _ICReaderPort = value;RaisePropertyChanged("ICReaderPort"); }
        }

        private string _SendIntevel = "";
        /// <summary>
        /// SendIntevel is virtual, like several properties further down, so a derived class can
        /// override its get and set. An override that skips the base setter also skips the change
        /// notification.
        /// </summary>
        public virtual string SendIntevel
        {
            get { return _SendIntevel; }
            set { _SendIntevel = value;RaisePropertyChanged("SendIntevel"); }
        }
        
        private string _ICReaderBaud = "";
        /// <summary>
        /// 读卡器波特率
        /// </summary>
        public string ICReaderBaud
        {
            get { return _ICReaderBaud; }
            set { _ICReaderBaud = value; RaisePropertyChanged("ICReaderBaud"); }
        }
        
        private string _DisplayProdShow = "";
        /// <summary>
        /// 80集显单价是否显示
        /// </summary>
        public string DisplayProdShow
        {
            get { return _DisplayProdShow; }
            set { _DisplayProdShow = value; RaisePropertyChanged("DisplayProdShow"); }
        }

        private string _DisplayVoice = "";
        /// <summary>
        /// 客显语音启用
        /// </summary>
        public string DisplayVoice
        {
            get { return _DisplayVoice; }
            set { _DisplayVoice = value; RaisePropertyChanged("DisplayVoice"); }
        }

        private string _DeputyScreenDPI = "";
        /// <summary>
        /// 副屏分辨率
        /// </summary>
        public string DeputyScreenDPI
        {
            get { return _DeputyScreenDPI; }
            // The setter stores the value, raises the DeputyScreenDPI notification, and only then
            // derives the size. A listener on DeputyScreenDPI therefore still reads the old width
            // and height; the width and height raise their own notifications afterwards.
            set { 
                _DeputyScreenDPI = value;
                RaisePropertyChanged("DeputyScreenDPI");
                // The match is exact, ordinal and case-sensitive. "1366*768" matches, but
                // "1366x768" or " 1366*768" do not. The four tests can never both succeed, because
                // one string can equal at most one literal.
                if(_DeputyScreenDPI   == "1366*768"){
                    this.DeputyScreenWidth = "1366";
                    this.DeputyScreenHeight = "768"; //1366*768
                }
                if (_DeputyScreenDPI == "1600*900")
                {
                    // Worked case: setting "1600*900" assigns "1600" to DeputyScreenWidth and then
                    // "900" to DeputyScreenHeight. Each of those goes through its own property
                    // setter and raises its own change event.
                    this.DeputyScreenWidth = "1600";
                    this.DeputyScreenHeight = "900"; //1600*900
                }
                if (_DeputyScreenDPI == "1920*1080")
                {
                    this.DeputyScreenWidth = "1920";
                    this.DeputyScreenHeight = "1080"; //1920*1080
                }
                // Any other string, including "" or "1024*768", matches none of the four branches
                // and leaves the current width and height as they were, so a custom size must be
                // set through the two properties directly.
                if (_DeputyScreenDPI == "800*600")
                {
                    this.DeputyScreenWidth = "800";
                    this.DeputyScreenHeight = "600"; //800*600
                }
                
            }
        }

        /// <summary>
        /// The width can also be set on its own. A later assignment of one of the four known
        /// DeputyScreenDPI strings overwrites it, while an unknown DPI string keeps the manual
        /// value.
        /// </summary>
        private string _DeputyScreenWidth = "";
        /// <summary>
        /// 分辨率宽度(可自动计算)
        /// </summary>
        public string DeputyScreenWidth
        {
            get { return _DeputyScreenWidth; }
            set { _DeputyScreenWidth = value; RaisePropertyChanged("DeputyScreenWidth"); }
        }

        private string _DeputyScreenHeight = "";
        /// <summary>
        /// 分辨率高度
        /// </summary>
        public string DeputyScreenHeight
        {
            get { return _DeputyScreenHeight; }
            // Height stays paired with width only through the DeputyScreenDPI setter. Setting
            // either one directly does not touch the other or DeputyScreenDPI.
            set { _DeputyScreenHeight = value; RaisePropertyChanged("DeputyScreenHeight"); }
        }

        private string _ScrollShowInfo = "";
        /// <summary>
        /// 滚动广告信息(多条用@分开)
        /// </summary>
        public string ScrollShowInfo
        {
            get { return _ScrollShowInfo; }
            // The whole text is stored as one string. No splitting happens here, so consumers must
            // split it on the separator themselves.
            set { _ScrollShowInfo = value;RaisePropertyChanged("ScrollShowInfo"); }
        }

        private string _ServicePhone = "";
        /// <summary>
        /// 服务热线(LED屏幕商品扫描广告)
        /// </summary>
        public string ServicePhone
        {
            get { return _ServicePhone; }
            set { _ServicePhone = value;RaisePropertyChanged("ServicePhone"); }
        }

        private string _ShowGoodsListFlag = "";
        /// <summary>
        /// 是否(1：1：显示商品列表)
        /// </summary>
        public string ShowGoodsListFlag
        {
            get { return _ShowGoodsListFlag; }
            // These display switches are strings and not bools, so any text is accepted. The code
            // that reads them decides which values count as on.
            set { _ShowGoodsListFlag = value;RaisePropertyChanged("ShowGoodsListFlag"); }
        }
        
        private string _ShowGoodsImg = "";
        /// <summary>
        /// /1显示商品图片
        /// </summary>
        public string ShowGoodsImg
        {
            get { return _ShowGoodsImg; }
            // This flag, like ShowGoodsListFlag and ShowFaceFlag, has no link to the others in
            // this class, and setting one never changes another.
            set { _ShowGoodsImg = value;RaisePropertyChanged("ShowGoodsImg"); }
        }


        private string _ShowFaceFlag = "";
        /// <summary>
        /// 是否(1：显示广告)
        /// </summary>
        public string ShowFaceFlag
        {
            get { return _ShowFaceFlag; }
            // ShowFaceFlag is a string flag, while ShowAdvertising further down is a bool. Callers
            // must use the matching type for each.
            set { _ShowFaceFlag = value; RaisePropertyChanged("ShowFaceFlag"); }
        }
        
        private string _ShowEWLogoCode = "";
        /// <summary>
        /// 显示会员二维码位置(0：1：左边  2：中间  3：右边)EWLogoCode
        /// </summary>
        public string ShowEWLogoCode
        {
            get { return _ShowEWLogoCode; }
            // The position code is stored without a range check, so values outside the codes
            // listed in the summary are kept as they are.
            set { _ShowEWLogoCode = value; RaisePropertyChanged("ShowEWLogoCode"); }
        }

        private string _DeputyProductWidth = "";
        /// <summary>
        /// 副屏商品显示区域(1:50%  2:80WIDTH)
        /// </summary>
        public string DeputyProductWidth
        {
            get { return _DeputyProductWidth; }
            // The area code is a string like the other display options. Nothing here turns it into
            // a pixel width.
            set { _DeputyProductWidth = value;RaisePropertyChanged("DeputyProductWidth"); }
        }

        private string _VDMDevType = "0";
        /// <summary>
        /// VDM虚拟客显器类型 0.无虚拟客显器 1.USB虚拟客显器 2.ADSL虚拟客显器 3.LCD虚拟客显器 
        /// </summary>
        public virtual string VDMDevType
        {
            // The default "0" means a new instance starts at the first type code in the summary's
            // list, before any saved settings are applied.
            get { return _VDMDevType; }
            set { _VDMDevType = value;RaisePropertyChanged("VDMDevType"); }
        }

        private string _VDMDevIP = "";
        /// <summary>
        /// VDM虚拟客显IP
        /// </summary>
        public virtual string VDMDevIP
        {
            get { return _VDMDevIP; }
            set { _VDMDevIP = value;RaisePropertyChanged("VDMDevIP"); }
        }

        private string _VDMDevPort = "";
        /// <summary>
        /// VDM虚拟客显端口
        /// </summary>
        public virtual string VDMDevPort
        {
            get { return _VDMDevPort; }
            set { _VDMDevPort = value;RaisePropertyChanged("VDMDevPort"); }
        }

        private string _VDMSerialsNo = "";
        /// <summary>
        /// VDM虚拟客显序列号
        /// </summary>
        public virtual string VDMSerialsNo
        {
            get { return _VDMSerialsNo; }
            set { _VDMSerialsNo = value;RaisePropertyChanged("VDMSerialsNo"); }
        }

        private string _VDMDevXPos = "";
        /// <summary>
        /// VDM虚拟客显屏幕更新位置的横坐标
        /// </summary>
        public virtual string VDMDevXPos
        {
            // The coordinates are strings, so code that positions the screen must parse them and
            // allow for the empty default.
            get { return _VDMDevXPos; }
            set { _VDMDevXPos = value;RaisePropertyChanged("VDMDevXPos"); }
        }

        private string _VDMDevYPos = "";
        /// <summary>
        /// VDM虚拟客显屏幕更新位置的纵坐标
        /// </summary>
        public virtual string VDMDevYPos
        {
            get { return _VDMDevYPos; }
            set { _VDMDevYPos = value;RaisePropertyChanged("VDMDevYPos"); }
        }


        private string _ICDishPort = "";
        /// <summary>
        /// 餐具柜端口
        /// </summary>
        public string ICDishPort
        {
            get { return _ICDishPort; }
            // The dish-cabinet port, type and baud are three separate properties, and changing one
            // never changes the others.
            set { _ICDishPort = value;RaisePropertyChanged("ICDishPort"); }
        }

        private string _ICDishType = "";
        /// <summary>
        /// 餐具柜类型
        /// </summary>
        public string ICDishType
        {
            get { return _ICDishType; }
            set { _ICDishType = value;RaisePropertyChanged("ICDishType"); }
        }

        private string _ICDishBaud = "";
        /// <summary>
        /// 餐具柜波特率
        /// </summary>
        public string ICDishBaud
        {
            get { return _ICDishBaud; }
            set { _ICDishBaud = value;RaisePropertyChanged("ICDishBaud"); }
        }

        private string _ZhiPanAutoReadCard = "0";
        /// <summary>
        /// 指掌凭条本身开启了商品自动读卡
        /// </summary>
        public virtual string ZhiPanAutoReadCard
        {
            // This is a string flag with default "0", like VDMDevType, and unlike the bool
            // properties further down.
            get { return _ZhiPanAutoReadCard; }
            set { _ZhiPanAutoReadCard = value;RaisePropertyChanged("ZhiPanAutoReadCard"); }
        }

        private string _EWCodePath = "";
        /// <summary>
        /// 二维码图片路径
        /// </summary>
        public string EWCodePath
        {
            get { return _EWCodePath; }
            // The path is stored as given, with no check that the file exists.
            set { _EWCodePath = value; RaisePropertyChanged("EWCodePath"); }
        }
        
        private string _LANNEDEXPosType = "";
        /// <summary>
        /// 银商收银机客户机类型
        /// </summary>
        public string LANNEDEXPosType
        {
            get { return _LANNEDEXPosType; }
            // The LANNEDEX terminal settings are kept apart from the ZFBYSL online-payment
            // terminal settings further down, so the two devices can use different ports and baud
            // rates.
            set { _LANNEDEXPosType = value;RaisePropertyChanged("LANNEDEXPosType"); }
        }

        private string _LANNEDEXPosPort = "";
        /// <summary>
        /// 银商收银机端口
        /// </summary>
        public string LANNEDEXPosPort
        {
            get { return _LANNEDEXPosPort; }
            set { _LANNEDEXPosPort = value;RaisePropertyChanged("LANNEDEXPosPort"); }
        }

        private string _LANNEDEXPosBaud = "";
        /// <summary>
        /// 银商收银机波特率
        /// </summary>
        public string LANNEDEXPosBaud
        {
            get { return _LANNEDEXPosBaud; }
            set { _LANNEDEXPosBaud = value;RaisePropertyChanged("LANNEDEXPosBaud"); }
        }
        
        
        private string _RefreshScreenPositionFlag = "";
        /// <summary>
        /// 启用虚拟客显屏更新位置(1.启用，0.不启用)
        /// </summary>
        public string RefreshScreenPositionFlag
        {
            get { return _RefreshScreenPositionFlag; }
            // The flag is a string, so "1" and "0" are only conventions. Any other value is stored
            // unchanged.
            set { _RefreshScreenPositionFlag = value;RaisePropertyChanged("RefreshScreenPositionFlag"); }
        }

        private string _CallShowType = "";
        /// <summary>
        /// 叫号系统类型
        /// </summary>
        public string CallShowType
        {
            get { return _CallShowType; }
            set { _CallShowType = value;RaisePropertyChanged("CallShowType"); }
        }

        private string _CallShowPort = "";
        /// <summary>
        /// 叫号系统端口
        /// </summary>
        public string CallShowPort
        {
            get { return _CallShowPort; }                       
            // Like the other device groups, the call-number system has a type and a port but no
            // baud property of its own here.
            set { _CallShowPort = value;RaisePropertyChanged("CallShowPort"); }
        }

        /// <summary>
        /// The backing field's spelling, ending in NO, differs in case from the property name
        /// FPStoreNameNo. The notification uses the property spelling, which is the one bindings
        /// match on.
        /// </summary>
        private string _FPStoreNameNO = "";
        /// <summary>
        /// 发票门店行字体编号
        /// </summary>
        public virtual string FPStoreNameNo
        {
            get { return _FPStoreNameNO; }
            set { _FPStoreNameNO = value;RaisePropertyChanged("FPStoreNameNo"); }
        }

        /// <summary>
        /// The invoice bold settings, the FP bold properties and TotalAmtFontBold, are bools
        /// defaulting to false. Their font-number partners are strings.
        /// </summary>
        private bool _FPStoreNameNOBold = false;
        /// <summary>
        /// 发票门店行字粗体
        /// </summary>
        public virtual bool FPStoreNameNoBold
        {
            get { return _FPStoreNameNOBold; }
            set { _FPStoreNameNOBold = value;RaisePropertyChanged("FPStoreNameNoBold"); }
        }

        /// <summary>
        /// The font number is a string, so both the empty default and non-numeric text get through.
        /// The print code must handle both.
        /// </summary>
        private string _FPStoreRollingFontNO = "";
        /// <summary>
        /// 发票门店流水行字体编号
        /// </summary>
        public virtual string FPStoreRollingFontNO
        {
            get { return _FPStoreRollingFontNO; }
            set { _FPStoreRollingFontNO = value;RaisePropertyChanged("FPStoreRollingFontNO"); }
        }

        private bool _FPStoreRollingFontBold = false;
        /// <summary>
        ///发票门店流水行字粗体 
        /// </summary>
        public virtual bool FPStoreRollingFontBold
        {
            get { return _FPStoreRollingFontBold; }
            set { _FPStoreRollingFontBold = value;RaisePropertyChanged("FPStoreRollingFontBold"); }
        }

        /// <summary>
        /// The column-header row keeps a font number and a bold flag, like the store-name and
        /// serial-number rows.
        /// </summary>
        private string _FPColumnNameNO = "";
        /// <summary>
        /// 发票列名行字体编号
        /// </summary>
        public virtual string FPColumnNameNO
        {
            get { return _FPColumnNameNO; }
            set { _FPColumnNameNO = value;RaisePropertyChanged("FPColumnNameNO"); }
        }

        private bool _FPColumnNameBold = false;
        /// <summary>
        /// 发票列名行字粗体
        /// </summary>
        public virtual bool FPColumnNameBold
        {
            get { return _FPColumnNameBold; }
            set { _FPColumnNameBold = value;RaisePropertyChanged("FPColumnNameBold"); }
        }

        /// <summary>
        /// FPTableContentNO and FPTableContentBold, declared further down, form the pair for the
        /// table rows, even though TotalAmt properties sit between them.
        /// </summary>
        private string _FPTableContentNO = "";
        /// <summary>
        /// 发票表格信息行字体编号
        /// </summary>
        public virtual string FPTableContentNO
        {
            get { return _FPTableContentNO; }
            set { _FPTableContentNO = value;RaisePropertyChanged("FPTableContentNO"); }
        }

        private string _TotalAmtFontNO = "";
        /// <summary>
        /// 发票表格合计行字体编号
        /// </summary>
        public virtual string TotalAmtFontNO
        {
            // The totals-row font and bold properties do not use the FP prefix, but they follow
            // the same string-number and bool-bold pattern.
            get { return _TotalAmtFontNO; }
            set { _TotalAmtFontNO = value;RaisePropertyChanged("TotalAmtFontNO"); }
        }

        private bool _TotalAmtFontBold = false;
        /// <summary>
        /// 发票表格合计行字为粗体
        /// </summary>
        public virtual bool TotalAmtFontBold
        {
            get { return _TotalAmtFontBold; }
            set { _TotalAmtFontBold = value;RaisePropertyChanged("TotalAmtFontBold"); }
        }

        private bool _FPTableContentBold = false;
        
        /// <summary>
        /// 发票表格信息行字粗体
        /// </summary>
        public virtual bool FPTableContentBold
        {
            get { return _FPTableContentBold; }
            set { _FPTableContentBold = value;RaisePropertyChanged("FPTableContentBold"); }
        }

        /// <summary>
        /// Unlike ShowFaceFlag, this display toggle is a real bool, defaulting to false.
        /// </summary>
        private bool _ShowAdvertising = false;

        /// <summary>
        /// 是否显示传统广告（右上角）
        /// </summary>
        public virtual bool ShowAdvertising
        {
            get { return _ShowAdvertising; }
            set { _ShowAdvertising = value; RaisePropertyChanged("ShowAdvertising"); }
        }

        private string _TopWeightNO = "";

        /// <summary>
        /// Top上角显示的重量字体编号
        /// </summary>
        public virtual string TopWeightNO
        {
            get { return _TopWeightNO; }
            set { _TopWeightNO = value; RaisePropertyChanged("TopWeightNO"); }
        }

        /// <summary>
        /// TopWeightBold and TopAmtBold are strings, not bools like the invoice bold settings, so
        /// any text is accepted and the reader decides what counts as bold.
        /// </summary>
        private string _TopWeightBold = "";

        /// <summary>
        /// Top上角显示的重量字体加粗
        /// </summary>
        public virtual string TopWeightBold
        {
            get { return _TopWeightBold; }
            set { _TopWeightBold = value; RaisePropertyChanged("TopWeightBold"); }
        }

        private string _TopAmtNO = "";

        /// <summary>
        /// Top上角显示的金额字体编号
        /// </summary>
        public virtual string TopAmtNO
        {
            // The top-corner amount font works like the weight font: a string number paired with a
            // string bold flag.
            get { return _TopAmtNO; }
            set { _TopAmtNO = value; RaisePropertyChanged("TopAmtNO"); }
        }

        private string _TopAmtBold = "";

        /// <summary>
        /// Top上角显示的金额字体加粗
        /// </summary>
        public virtual string TopAmtBold
        {
            get { return _TopAmtBold; }
            set { _TopAmtBold = value; RaisePropertyChanged("TopAmtBold"); }
        }


        /// <summary>
        /// The default here is "", not the "None" used by OpenCashierBoxPort. The setter stores
        /// whatever comes in without any comparison, so enabling online payment depends on how a
        /// reader treats each value.
        /// </summary>
        private string _ZFBYSLPosPort = "";
        /// <summary>
        /// 在线支付银商收银机端口(为none不启用在线支付，非none启用在线支付)
        /// </summary>
        public string ZFBYSLPosPort
        {
            get { return _ZFBYSLPosPort; }
            set { _ZFBYSLPosPort = value; RaisePropertyChanged("ZFBYSLPosPort"); }
        }

        private string _ZFBYSLPosBaud = "";
        /// <summary>
        /// 在线支付银商收银机波特率
        /// </summary>
        public string ZFBYSLPosBaud
        {
            get { return _ZFBYSLPosBaud; }
            // The baud is stored as a string, apart from the other payment terminal's
            // LANNEDEXPosBaud.
            set { _ZFBYSLPosBaud = value; RaisePropertyChanged("ZFBYSLPosBaud"); }
        }

        /// <summary>
        /// The backing fields for the ID-reader settings start with a lowercase letter, but the
        /// notifications use the capitalised property names.
        /// </summary>
        private string _cerCardType = "";
        /// <summary>
        /// 读证件类型
        /// </summary>
        public string CerCardType
        {
            get { return _cerCardType; }
            set { _cerCardType = value; RaisePropertyChanged("CerCardType"); }
        }

        private string _cerCardBaud = "";
        /// <summary>
        /// 读证件波特率
        /// </summary>
        public string CerCardBaud
        {
            get { return _cerCardBaud; }
            set { _cerCardBaud = value; RaisePropertyChanged("CerCardBaud"); }
        }

        private string _cerCardPort = "";
        /// <summary>
        /// 读证件端口
        /// </summary>
        public string CerCardPort
        {
            get { return _cerCardPort; }
            // As with the other readers, the ID-reader port is kept as text and is not checked
            // against the available ports.
            set { _cerCardPort = value; RaisePropertyChanged("CerCardPort"); }
        }

        #region 云平台相关配置

        /// <summary>
        /// These property names are lowercase, and the notification strings use the same lowercase
        /// spelling, so bindings must use "appid" and "appsecret" exactly.
        /// </summary>
        private string _appid = "";
        /// <summary>
        /// 门店appid
        /// </summary>
        public string appid
        {
            get { return _appid; }
            set { _appid = value; RaisePropertyChanged("appid"); }
        }

        private string _appsecret = "";
        /// <summary>
        /// 门店appsecret
        /// </summary>
        public string appsecret
        {
            get { return _appsecret; }
            // The value is held as plain text in a private field like every other setting, so it
            // is part of whatever this object is serialized to.
            set { _appsecret = value; RaisePropertyChanged("appsecret"); }
        }

        #endregion
    }
}
