/*
 * Holds printer connection settings and receipt layout options as a bindable object whose values
 * are all strings. Each getter returns its private backing field unchanged, and each setter stores
 * the new value and then, in all but RequestGoodsTemplateCode, announces the change through
 * RaisePropertyChanged inherited from NotificationObject. Most fields start from a string returned
 * by n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g for an integer expression, several
 * start as empty literals, and billsCloudPrintPono starts null. The only link between settings is
 * the PrnPageType setter, which also rewrites PrnWordWidth and PrnPageWidthType, so the order in
 * which settings are applied matters. No setter parses, validates or compares the values it
 * receives.
 */
using System;
using System.Linq;

namespace Models.PrintModels
{
    /// <summary>
    /// 链接打印机参数
    /// </summary>
    [Serializable]
    public class PrinterParam : NotificationObject
    {
        /// <summary>
        /// 仅打印销货报表
        /// </summary>
        public virtual string JustPrintSaleReport { get { return this.justPrintSaleReport; } set { this.justPrintSaleReport = value; RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(666394027)) ^ -666391055)); } }
        /// <summary>
        /// Backing field for the one-line virtual JustPrintSaleReport above, whose setter follows
        /// the same store-then-notify pattern as the expanded properties below. Its starting value
        /// comes from S1QVT3O1N3g called with exactly the argument used for nameSolid, so both
        /// fields start from the same call.
        /// </summary>
        private string justPrintSaleReport = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031215561);
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrnName
        {
            // Getters throughout this class hand back the backing field as it is. Nothing is
            // computed, trimmed or replaced on read, so a null stored through a setter is returned
            // as null.
            get
            {
                return this.prnName;
            }
            // The setter takes any string, including null and empty. Within this class null only
            // matters for PrnPageType, whose setter calls Contains on the stored value.
            set
            {
                // The field is written before the notification on the next line, so a handler
                // reacting to that notification already reads the new name through the getter.
                // Reversing the two lines would show listeners the old value.
                this.prnName = value;
                // The property name given to RaisePropertyChanged comes from a call on an integer
                // expression rather than from nameof, so renaming this property leaves the
                // notified name as it was. Listeners that filter on the property name stop
                // reacting if the two no longer match.
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2094029201 << 5 ^ -1710539282)));
            }
        }
        /// <summary>
        /// Initial printer name for each new instance. Nothing here checks that the name refers to
        /// an installed printer, and later assignments are stored without any check either.
        /// </summary>
        private string prnName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087944448);
        /// <summary>
        /// 打印字宽
        /// </summary>
        public string PrnWordWidth
        {
            get
            {
                // Reading the width right after PrnPageType has been assigned returns the value
                // that setter derived, not whatever was assigned here before.
                return this.prnWordWidth;
            }
            set
            {
                // This field is written both by callers of PrnWordWidth and by the PrnPageType
                // setter, which replaces it on every page-type assignment. A width set before the
                // page type is lost; one set afterwards survives.
                this.prnWordWidth = value;
                // Code that copies settings property by property in declaration order sets
                // PrnWordWidth before PrnPageType, so the page-type setter then replaces the
                // copied width. PrnPageWidthType is declared after PrnPageType and so keeps its
                // copied value.
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1099666852)) ^ -1099668036)));
            }
        }
        /// <summary>
        /// The starting width comes from its own initializer and is not derived from prnPageType's
        /// starting value, because field initializers never pass through the PrnPageType setter.
        /// </summary>
        private string prnWordWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1990330782 ^ 1990334896);
        /// <summary>
        /// This is the one setter in the class with side effects. After storing the page type, it
        /// picks new values for PrnWordWidth and PrnPageWidthType by looking for two substrings in
        /// the new value.
        /// </summary>
        public string PrnPageType
        {
            get
            {
                // Returns the stored page type even when the setter threw on it, because the field
                // is assigned before the Contains call; after assigning null this returns null.
                return this.prnPageType;
            }
            set
            {
                // Stored before the substring tests below, so the tests and any handler of the
                // notification both work on the new value.
                this.prnPageType = value;
                // Raised before the dependent settings change, so a handler of this notification
                // still reads the previous PrnWordWidth and PrnPageWidthType.
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935935031)));
                // string.Contains here is an ordinal, case-sensitive substring test. If the new
                // value is null, this line throws NullReferenceException after the field was
                // stored and the notification raised, so PrnWordWidth and PrnPageWidthType keep
                // their previous values.
                if (this.prnPageType.Contains(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-664690580 ^ -664686470)))
                {
                    // Assigning through the properties rather than the fields makes each dependent
                    // change raise its own notification. One successful page-type assignment
                    // therefore produces three notifications, in this order: page type, word
                    // width, then page width type.
                    this.PrnWordWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043596225);
                    // In every branch the width type is assigned after the word width, so
                    // listeners always receive the word-width notification first.
                    this.PrnPageWidthType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933849257);
                }
                else if (this.prnPageType.Contains(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630437874)))
                {
                    // Reached only when the first substring test failed, so a page type containing
                    // both substrings takes the first branch. Swapping the two tests would change
                    // the result for such values.
                    this.PrnWordWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1880294912 ^ -1067839749 ^ 1337391777);
                    this.PrnPageWidthType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1490993700 >> 2 ^ -372750047);
                }
                else
                {
                    // Fallback for any non-null page type that matches neither substring. As a
                    // result, every page-type assignment that does not throw overwrites both
                    // dependent settings, whatever they held before.
                    this.PrnWordWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553294411);
                    this.PrnPageWidthType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-926635990)) ^ 926634474);
                }
            }
        }
        /// <summary>
        /// Set through the field rather than the property, so creating an instance does not run the
        /// derivation in the setter. prnWordWidth and prnPageWidthType start from their own
        /// initializers, which need not be the pair the setter would choose for this page type.
        /// </summary>
        private string prnPageType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382 ^ -499232246 ^ -1853274036);
        /// <summary>
        /// 打印58mm纸的面板
        /// </summary>
        public string PrnPage58
        {
            get
            {
                return this.prnPage58;
            }
            set
            {
                // Stored as given. This class has no link between PrnPage58 and PrnPageType or
                // PrnPageWidthType, so changing one leaves the others alone.
                this.prnPage58 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932992962)));
            }
        }
        /// <summary>
        /// Starts from the same call, with the same argument, as productBarCodeLine's default.
        /// </summary>
        private string prnPage58 = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660706496);
        /// <summary>
        /// 单据商品栏目
        /// </summary>
        public string NameSolid
        {
            // NameSolid begins a run of bill column settings, through ProductOrgPriceSolid, that
            // are plain stored strings; none of them reads or changes another property.
            get
            {
                return this.nameSolid;
            }
            set
            {
                // Setting NameSolid raises exactly one notification, unlike PrnPageType, whose
                // setter triggers two more through the dependent properties.
                this.nameSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202 >> 6 ^ -25514524)));
            }
        }
        /// <summary>
        /// Initialized with exactly the call and argument used for justPrintSaleReport.
        /// </summary>
        private string nameSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031215561);
        /// <summary>
        /// 数量栏目
        /// </summary>
        public string NumsSolid
        {
            get
            {
                return this.numsSolid;
            }
            set
            {
                // Any string is accepted, null included. Because the setter does not compare old
                // and new values, assigning the current value again still raises a notification.
                this.numsSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573011825)));
            }
        }
        /// <summary>
        /// Shares its initializing call and argument with headLine1Solid.
        /// </summary>
        private string numsSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1723705310 >> 1 ^ -861855631);
        /// <summary>
        /// 单价栏目
        /// </summary>
        public string PriceSolid
        {
            get
            {
                return this.priceSolid;
            }
            set
            {
                // Kept verbatim, like its neighbours: no trimming, case change or check against a
                // list of allowed values happens on assignment.
                this.priceSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553 ^ 491434743 ^ -939229104)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnProductDisCount.
        /// </summary>
        private string priceSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1264852962 ^ 1264849794);
        /// <summary>
        /// 小计栏目
        /// </summary>
        public string TotalSolid
        {
            get
            {
                return this.totalSolid;
            }
            set
            {
                this.totalSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1168886015 ^ 1168889967)));
            }
        }
        /// <summary>
        /// Field initializers such as this one run in declaration order on every construction,
        /// before the NotificationObject constructor body. Each new instance therefore makes one
        /// S1QVT3O1N3g call per call-initialized field, and none of these assignments raises a
        /// notification.
        /// </summary>
        private string totalSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013328745);
        /// <summary>
        /// 条码栏目
        /// </summary>
        public string BarCodeSolid
        {
            get
            {
                return this.barCodeSolid;
            }
            set
            {
                this.barCodeSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573011899)));
            }
        }
        private string barCodeSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872035860);
        /// <summary>
        /// 原价栏目
        /// </summary>
        public string ProductOrgPriceSolid
        {
            get
            {
                return this.productOrgPriceSolid;
            }
            set
            {
                // Assigning ProductOrgPriceSolid does not touch the ticket column
                // PMMProductOrgPrice or its Width, SortNo and Line companions further down.
                this.productOrgPriceSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820438208)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnYhDetail.
        /// </summary>
        private string productOrgPriceSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172397318);
        /// <summary>
        /// 标题栏目
        /// </summary>
        public string HeadTitleSolid
        {
            get
            {
                return this.headTitleSolid;
            }
            set
            {
                this.headTitleSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-729743782)) ^ 729747798)));
            }
        }
        private string headTitleSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1168886015 ^ 1168884895);
        /// <summary>
        /// 门店栏目
        /// </summary>
        public string StoreNameSolid
        {
            get
            {
                return this.storeNameSolid;
            }
            set
            {
                // StoreNameSolid is separate from PMHStoreName and StoreNameFontNo further down;
                // assigning one of them does not update the others.
                this.storeNameSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573011459)));
            }
        }
        private string storeNameSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529370438);
        /// <summary>
        /// 头部辅助行一
        /// </summary>
        public string HeadLine1Solid
        {
            get
            {
                return this.headLine1Solid;
            }
            set
            {
                // HeadLine1Solid to HeadLine3Solid and EndLine1Solid to EndLine3Solid are six
                // independent strings, each with its own notification. Nothing keeps them in step
                // or orders them.
                this.headLine1Solid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904196013)));
            }
        }
        /// <summary>
        /// Shares its initializing call and argument with numsSolid.
        /// </summary>
        private string headLine1Solid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1723705310 >> 1 ^ -861855631);
        /// <summary>
        /// 头部辅助行2
        /// </summary>
        public string HeadLine2Solid
        {
            get
            {
                return this.headLine2Solid;
            }
            set
            {
                this.headLine2Solid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908 ^ 1845080828)));
            }
        }
        private string headLine2Solid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630434740);
        /// <summary>
        /// 头部辅助行3
        /// </summary>
        public string HeadLine3Solid
        {
            get
            {
                return this.headLine3Solid;
            }
            set
            {
                this.headLine3Solid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013331577)));
            }
        }
        private string headLine3Solid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1838622490 - 243985886) ^ -2082609304);
        /// <summary>
        /// 尾部辅助行1
        /// </summary>
        public string EndLine1Solid
        {
            get
            {
                return this.endLine1Solid;
            }
            set
            {
                // The end line settings are not tied to PrnHeadEndSolid, so changing that setting
                // does not clear or restore these values in this class.
                this.endLine1Solid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142278726)));
            }
        }
        private string endLine1Solid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-926635990)) ^ 926636982);
        /// <summary>
        /// 尾部辅助行2
        /// </summary>
        public string EndLine2Solid
        {
            get
            {
                return this.endLine2Solid;
            }
            set
            {
                this.endLine2Solid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1580800966 ^ -1580796524)));
            }
        }
        private string endLine2Solid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(911377298 - 347010521) ^ 564363737);
        /// <summary>
        /// 尾部辅助行3
        /// </summary>
        public string EndLine3Solid
        {
            get
            {
                return this.endLine3Solid;
            }
            set
            {
                this.endLine3Solid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623808656)));
            }
        }
        private string endLine3Solid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(140559502 ^ -245224533 ^ -117251259);
        /// <summary>
        /// LOGO路径
        /// </summary>
        public string HeadLogoUrl
        {
            get
            {
                return this.headLogoUrl;
            }
            set
            {
                // A logo path is stored as plain text; no check is made here that the path exists
                // or points to an image.
                this.headLogoUrl = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1032729234 ^ -149030640 ^ -896279960)));
            }
        }
        /// <summary>
        /// Starts as an empty string literal rather than from the lookup call, so reading it before
        /// any assignment returns a non-null empty string.
        /// </summary>
        private string headLogoUrl = "";
        /// <summary>
        /// 尾部LOGO位置
        /// </summary>
        public string EndLogoUrl
        {
            get
            {
                return this.endLogoUrl;
            }
            set
            {
                this.endLogoUrl = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820437504)));
            }
        }
        /// <summary>
        /// Like headLogoUrl, initialized with a literal instead of a call, and independent of the
        /// head logo.
        /// </summary>
        private string endLogoUrl = "";
        /// <summary>
        /// 打印80mm纸的面板
        /// </summary>
        public string PrnPage80
        {
            get
            {
                return this.prnPage80;
            }
            set
            {
                // PrnPage80 and PrnPage58 are separate fields, and nothing here selects between
                // them based on PrnPageType or PrnPageWidthType.
                this.prnPage80 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859175098)));
            }
        }
        private string prnPage80 = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1032729234 ^ -149030640 ^ -896283202);
        /// <summary>
        /// 打印页面宽度类型
        /// </summary>
        public string PrnPageWidthType
        {
            get
            {
                return this.prnPageWidthType;
            }
            set
            {
                // Also written by the PrnPageType setter as its last step. A width type assigned
                // directly after the page type is the one that remains, while one assigned before
                // it is overwritten.
                this.prnPageWidthType = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829582119)));
            }
        }
        /// <summary>
        /// With [Serializable] field-based serialization such as BinaryFormatter, these private
        /// fields are what gets saved and restored. Restoring writes them directly, so no
        /// notification is raised, the PrnPageType derivation does not run, and the field
        /// initializers are skipped.
        /// </summary>
        private string prnPageWidthType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(483094080 ^ 483092604);
        /// <summary>
        /// 打印机端口连接方式
        /// </summary>
        public string PrnPortType
        {
            get
            {
                return this.prnPortType;
            }
            set
            {
                // PrnPortType, PrnPort, PrnIPAddress and PrnBaud are stored independently.
                // Choosing a port type does not clear or fill in the port, address or baud rate.
                this.prnPortType = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-723720135 ^ -723715473)));
            }
        }
        private string prnPortType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904321726);
        /// <summary>
        /// 用USB来打印:0代表只支持小票打印，1代表只支持驱动打印
        /// </summary>
        public string PrnDrvByUSB
        {
            get
            {
                return this.prnDrvByUSB;
            }
            set
            {
                // The setter does not restrict the value to the two codes described above; any
                // other text, or null, is stored and announced.
                this.prnDrvByUSB = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997851590)));
            }
        }
        private string prnDrvByUSB = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-595104084 ^ -595107124);
        /// <summary>
        /// 打印端口
        /// </summary>
        public string PrnPort
        {
            get
            {
                return this.prnPort;
            }
            set
            {
                this.prnPort = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416387627)));
            }
        }
        private string prnPort = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-730605298 ^ -730606266);
        /// <summary>
        /// 打印机IP地址
        /// </summary>
        public string PrnIPAddress
        {
            get
            {
                return this.prnIPAddress;
            }
            set
            {
                // No parsing or format check is made on the address, so an invalid or empty
                // address is stored and announced like a valid one.
                this.prnIPAddress = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1645002642)));
            }
        }
        private string prnIPAddress = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1085843147 ^ 1085844078);
        /// <summary>
        /// 打印机波特率
        /// </summary>
        public string PrnBaud
        {
            get
            {
                return this.prnBaud;
            }
            set
            {
                // Kept as text rather than a number, with no range check, so a non-numeric baud
                // rate is stored without error.
                this.prnBaud = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1719879509)) ^ -1719883245)));
            }
        }
        private string prnBaud = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1644994906);
        /// <summary>
        /// 打印机切纸指令
        /// </summary>
        public string CutPageCmd
        {
            get
            {
                return this.cutPageCmd;
            }
            set
            {
                // The cut command is held as a string; this class neither converts it to bytes nor
                // checks its content.
                this.cutPageCmd = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-891806353 - -1948619415) ^ 1056809676)));
            }
        }
        /// <summary>
        /// Starts empty, unlike the status command below, which starts from the lookup call.
        /// </summary>
        private string cutPageCmd = "";
        /// <summary>
        /// 判断切纸指令返回字节
        /// </summary>
        public string JudgeCutPage
        {
            get
            {
                return this.judgeCutPage;
            }
            set
            {
                // JudgeCutPage and JudgePrnStatus are stored separately from the commands they
                // accompany, so replacing a command does not update its expected reply.
                this.judgeCutPage = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(930234079 - -1974827437) ^ -1389909394)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnSortLabelModeID.
        /// </summary>
        private string judgeCutPage = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854032534);
        /// <summary>
        /// 打印机查询指令
        /// </summary>
        public string PrnStatusCmd
        {
            get
            {
                return this.prnStatusCmd;
            }
            set
            {
                this.prnStatusCmd = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904196195)));
            }
        }
        private string prnStatusCmd = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630424032);
        /// <summary>
        /// 判断打印机状态返回字节
        /// </summary>
        public string JudgePrnStatus
        {
            get
            {
                return this.judgePrnStatus;
            }
            set
            {
                // No comparison with any printer reply takes place in this class; the value is
                // only stored and announced.
                this.judgePrnStatus = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013330963)));
            }
        }
        private string judgePrnStatus = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997856650);
        /// <summary>
        /// 打印联数
        /// </summary>
        public string PrnNums
        {
            get
            {
                return this.prnNums;
            }
            set
            {
                // The copy count is kept as text, so zero, negative or non-numeric values pass
                // through this setter unchanged.
                this.prnNums = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087941006)));
            }
        }
        private string prnNums = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(392915151 ^ -135734051 ^ -528240082);
        /// <summary>
        /// 打印头行数
        /// </summary>
        public string FeedingHeadLines
        {
            get
            {
                return this.feedingHeadLines;
            }
            set
            {
                // FeedingHeadLines and FeedingEndLines are separate counts with no shared limit
                // and no validation.
                this.feedingHeadLines = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165091679)));
            }
        }
        /// <summary>
        /// Same initializing argument as elecPrnMemoBigFont.
        /// </summary>
        private string feedingHeadLines = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-855503781 - 2030542891) ^ 1408917584);
        /// <summary>
        /// 打印尾行数
        /// </summary>
        public string FeedingEndLines
        {
            get
            {
                return this.feedingEndLines;
            }
            set
            {
                this.feedingEndLines = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-352263750 - 785422128) ^ -1137681926)));
            }
        }
        private string feedingEndLines = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-729743782)) ^ 729746886);
        /// <summary>
        /// 全部票据共用字体编码
        /// </summary>
        public string AllTicketFontNo
        {
            get
            {
                return this.allTicketFontNo;
            }
            set
            {
                // AllTicketFontNo is a separate field from the per-item font numbers further down
                // (TicketTitleFontNo, StoreNameFontNo, the head and end note font numbers and
                // TicketTotalFontNo). This class never copies it into them.
                this.allTicketFontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2108163843 ^ -2108167313)));
            }
        }
        private string allTicketFontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(646885162 ^ 646875414);
        /// <summary>
        /// 往来账打印模板编码
        /// </summary>
        public string PrnRepModelName
        {
            get
            {
                return this.prnRepModelName;
            }
            set
            {
                // PrnRepModelName and PrnTabModelName hold two independent template codes; setting
                // one leaves the other as it was.
                this.prnRepModelName = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-723720135 ^ -723715187)));
            }
        }
        private string prnRepModelName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1682531182 + -353407398) ^ 1329133450);
        /// <summary>
        /// 小票打印模板编码
        /// </summary>
        public string PrnTabModelName
        {
            get
            {
                return this.prnTabModelName;
            }
            set
            {
                this.prnTabModelName = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1169000659 << 4 ^ -1524145914)));
            }
        }
        private string prnTabModelName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111925296);
        /// <summary>
        /// 小票打印标题
        /// </summary>
        public virtual string PMHTicketTitle
        {
            // From PMHTicketTitle onward, most properties are virtual. Because the backing fields
            // are private, an override that does not call the base accessor neither stores the
            // value nor raises the notification seen here.
            get
            {
                return this.pmhTicketTitle;
            }
            set
            {
                this.pmhTicketTitle = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975844594)));
            }
        }
        /// <summary>
        /// Starts as an empty literal, like the other ticket texts that carry a font number: the
        /// store name and the three head and end notes.
        /// </summary>
        private string pmhTicketTitle = "";
        /// <summary>
        /// 小票标题字体编号
        /// </summary>
        public virtual string TicketTitleFontNo
        {
            get
            {
                return this.ticketTitleFontNo;
            }
            set
            {
                // Each ticket text has a matching FontNo property kept in its own field, so
                // changing the text never changes its font number, and the reverse.
                this.ticketTitleFontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210365653)));
            }
        }
        private string ticketTitleFontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630423972);
        /// <summary>
        /// 小票门店名称
        /// </summary>
        public virtual string PMHStoreName
        {
            get
            {
                return this.pmhStoreName;
            }
            set
            {
                this.pmhStoreName = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1172977151 ^ 834147153 ^ 1951543952)));
            }
        }
        private string pmhStoreName = "";
        /// <summary>
        /// 小票门店名称字体编号
        /// </summary>
        public virtual string StoreNameFontNo
        {
            get
            {
                return this.storeNameFontNo;
            }
            set
            {
                this.storeNameFontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962 ^ 1088776912)));
            }
        }
        private string storeNameFontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087937736);
        /// <summary>
        /// 小票头备注1
        /// </summary>
        public virtual string PMHTicketHeadNote1
        {
            get
            {
                return this.pmhTicketHeadNote1;
            }
            set
            {
                // The three head notes are independent fields, so clearing one does not move the
                // others up.
                this.pmhTicketHeadNote1 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-855503781 - 2030542891) ^ 1408923724)));
            }
        }
        private string pmhTicketHeadNote1 = "";
        /// <summary>
        /// 小票头备注1字体编号
        /// </summary>
        public virtual string TicketHeadNote1FontNo
        {
            get
            {
                return this.ticketHeadNote1FontNo;
            }
            set
            {
                this.ticketHeadNote1FontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1834666449 ^ -1834671477)));
            }
        }
        /// <summary>
        /// Same initializing argument as ticketEndNote1FontNo, the font number for the first end
        /// note.
        /// </summary>
        private string ticketHeadNote1FontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(716285185 ^ 716276601);
        /// <summary>
        /// 小票头备注2
        /// </summary>
        public virtual string PMHTicketHeadNote2
        {
            get
            {
                return this.pmhTicketHeadNote2;
            }
            set
            {
                this.pmhTicketHeadNote2 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975843288)));
            }
        }
        private string pmhTicketHeadNote2 = "";
        /// <summary>
        /// 小票头备注2字体编号
        /// </summary>
        public virtual string TicketHeadNote2FontNo
        {
            get
            {
                return this.ticketHeadNote2FontNo;
            }
            set
            {
                this.ticketHeadNote2FontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200949222)));
            }
        }
        private string ticketHeadNote2FontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904185061);
        /// <summary>
        /// 小票头备注3
        /// </summary>
        public virtual string PMHTicketHeadNote3
        {
            get
            {
                return this.pmhTicketHeadNote3;
            }
            set
            {
                this.pmhTicketHeadNote3 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65745784)));
            }
        }
        private string pmhTicketHeadNote3 = "";
        /// <summary>
        /// 小票头备注3字体编号
        /// </summary>
        public virtual string TicketHeadNote3FontNo
        {
            get
            {
                return this.ticketHeadNote3FontNo;
            }
            set
            {
                this.ticketHeadNote3FontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1682531182 + -353407398) ^ 1329120408)));
            }
        }
        private string ticketHeadNote3FontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165088363);
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string PMHBillNo
        {
            get
            {
                return this.pmhBillNo;
            }
            set
            {
                this.pmhBillNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872034062)));
            }
        }
        private string pmhBillNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202 >> 6 ^ -25511020);
        /// <summary>
        /// 收银员
        /// </summary>
        public virtual string PMHCashierNo
        {
            get
            {
                return this.pmhCashierNo;
            }
            set
            {
                this.pmhCashierNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1172977151 ^ 834147153 ^ 1951544122)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmmProductAmount.
        /// </summary>
        private string pmhCashierNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-730605298 ^ -730603726);
        /// <summary>
        /// 机器号
        /// </summary>
        public virtual string PMHMachineNo
        {
            get
            {
                return this.pmhMachineNo;
            }
            set
            {
                this.pmhMachineNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013330617)));
            }
        }
        private string pmhMachineNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043599843);
        /// <summary>
        /// 小票辅助标题栏目
        /// </summary>
        public virtual string PMHTabHeadTitle
        {
            get
            {
                return this.pmhTabHeadTitle;
            }
            set
            {
                this.pmhTabHeadTitle = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573012703)));
            }
        }
        private string pmhTabHeadTitle = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1862066598 ^ 1862059814);
        /// <summary>
        /// 辅助标题栏目
        /// </summary>
        public virtual string TabHeadTitleFontNo
        {
            get
            {
                return this.tabHeadTitleFontNo;
            }
            set
            {
                // TabHeadTitleFontNo belongs with PMHTabHeadTitle only by naming; the two are
                // stored and notified independently.
                this.tabHeadTitleFontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975843044)));
            }
        }
        private string tabHeadTitleFontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933839361);
        /// <summary>
        /// 小票辅助头行
        /// </summary>
        public virtual string PMHHeadLine
        {
            get
            {
                return this.pmhHeadLine;
            }
            set
            {
                this.pmhHeadLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1127307468 - 1428604112) ^ -301300246)));
            }
        }
        private string pmhHeadLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068770502);
        /// <summary>
        /// 小票序号栏目
        /// </summary>
        public virtual string PMMXuHao
        {
            get
            {
                return this.pmmXuHao;
            }
            set
            {
                // PMMXuHao and XuHaoSortNo are separate settings. Setting the column does not give
                // it a sort number, and nothing checks that its sort number differs from those of
                // other columns.
                this.pmmXuHao = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835987818)));
            }
        }
        private string pmmXuHao = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(681003521 ^ -1376029525 ^ -2056505194);
        /// <summary>
        /// 序号排序
        /// </summary>
        public virtual string XuHaoSortNo
        {
            get
            {
                return this.xuHaoSortNo;
            }
            set
            {
                this.xuHaoSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1168886015 ^ 1168891579)));
            }
        }
        private string xuHaoSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932987340);
        /// <summary>
        /// 商品名称栏目
        /// </summary>
        public virtual string PMMProductName
        {
            get
            {
                return this.pmmProductName;
            }
            set
            {
                // Product name, quantity, unit, price, original price, amount, bar code and the
                // alignment item each have Width, SortNo and Line companions stored in their own
                // fields. This class never checks widths against PrnWordWidth or the page width,
                // nor that sort numbers are unique.
                this.pmmProductName = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-786849655 ^ -786843945)));
            }
        }
        private string pmmProductName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951540394);
        /// <summary>
        /// 产品名称是否多行显示
        /// </summary>
        public virtual string ProductNameLine
        {
            get
            {
                return this.productNameLine;
            }
            set
            {
                this.productNameLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-891945662 ^ 891950275)));
            }
        }
        private string productNameLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964 ^ -1768422940);
        /// <summary>
        /// 商品名称首选栏目宽度
        /// </summary>
        public virtual string ProductNameWidth
        {
            get
            {
                return this.productNameWidth;
            }
            set
            {
                // The width is kept as text, so a value that cannot be read as a number is stored
                // without complaint.
                this.productNameWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1297394085 ^ -1297399557)));
            }
        }
        private string productNameWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1490993700 >> 2 ^ -372741873);
        /// <summary>
        /// 商品名称首选栏目排序
        /// </summary>
        public virtual string ProductNameSortNo
        {
            get
            {
                return this.productNameSortNo;
            }
            set
            {
                // Changing one column's sort number does not shift the others, so two columns can
                // end up with the same number.
                this.productNameSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904258512)));
            }
        }
        private string productNameSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623806218);
        /// <summary>
        /// 小票数量栏目
        /// </summary>
        public virtual string PMMProductNums
        {
            get
            {
                return this.pmmProductNums;
            }
            set
            {
                this.pmmProductNums = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509 ^ -2042310096)));
            }
        }
        private string pmmProductNums = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1682531182 + -353407398) ^ 1329125364);
        /// <summary>
        /// 产品数量栏目宽度
        /// </summary>
        public virtual string ProductNumsWidth
        {
            get
            {
                return this.productNumsWidth;
            }
            set
            {
                this.productNumsWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(911377298 - 347010521) ^ 564370099)));
            }
        }
        private string productNumsWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803377308);
        /// <summary>
        /// 产品数量栏目的排序
        /// </summary>
        public virtual string ProductNumsSortNo
        {
            get
            {
                return this.productNumsSortNo;
            }
            set
            {
                this.productNumsSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422007266)));
            }
        }
        private string productNumsSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853572977);
        /// <summary>
        /// 产品数量是多行显示
        /// </summary>
        public virtual string ProductNumsLine
        {
            get
            {
                return this.productNumsLine;
            }
            set
            {
                // The Line settings are strings as well, so whatever text is assigned, a digit or
                // a word, is stored verbatim with no normalization.
                this.productNumsLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935941279)));
            }
        }
        private string productNumsLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422005424);
        /// <summary>
        /// 小票单位栏目
        /// </summary>
        public virtual string PMMProductUnit
        {
            get
            {
                return this.pmmProductUnit;
            }
            set
            {
                // PMMProductUnit and its companions follow the same pattern as the quantity
                // settings above, and there is no dependency between the unit and quantity groups.
                this.pmmProductUnit = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2026042661 << 5 ^ 408859606)));
            }
        }
        private string pmmProductUnit = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1095733123 + -1120079719) ^ -24343428);
        /// <summary>
        /// 产品单位栏目宽度
        /// </summary>
        public virtual string ProductUnitWidth
        {
            get
            {
                return this.productUnitWidth;
            }
            set
            {
                this.productUnitWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964 ^ -1768416750)));
            }
        }
        private string productUnitWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65740806);
        /// <summary>
        /// 产品单位栏目的排序
        /// </summary>
        public virtual string ProductUnitSortNo
        {
            get
            {
                return this.productUnitSortNo;
            }
            set
            {
                this.productUnitSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2130695336 ^ -2130690846)));
            }
        }
        private string productUnitSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(133583343 ^ 133584767);
        /// <summary>
        /// 产品单位是否多行显示
        /// </summary>
        public virtual string ProductUnitLine
        {
            get
            {
                return this.productUnitLine;
            }
            set
            {
                this.productUnitLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831 ^ 364187494)));
            }
        }
        private string productUnitLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853574499);
        /// <summary>
        /// 小票单价栏目
        /// </summary>
        public virtual string PMMProductPrice
        {
            get
            {
                return this.pmmProductPrice;
            }
            set
            {
                // The price column settings are independent of PrnProductSellPrice and
                // ElecPrnActSalePrice further down; setting one does not turn another on or off.
                this.pmmProductPrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356371186)));
            }
        }
        private string pmmProductPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210361073);
        /// <summary>
        /// 产品单价宽度
        /// </summary>
        public virtual string ProductPriceWidth
        {
            get
            {
                return this.productPriceWidth;
            }
            set
            {
                // Widths across columns are never summed or compared here, so their total can
                // exceed the page width without any error.
                this.productPriceWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853577511)));
            }
        }
        private string productPriceWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(911377298 - 347010521) ^ 564374405);
        /// <summary>
        /// 产品单价排序
        /// </summary>
        public virtual string ProductPriceSortNo
        {
            get
            {
                return this.productPriceSortNo;
            }
            set
            {
                this.productPriceSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1490993700 >> 2 ^ -372746435)));
            }
        }
        private string productPriceSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820432612);
        /// <summary>
        /// 产品多行显示
        /// </summary>
        public virtual string ProductPriceLine
        {
            get
            {
                return this.productPriceLine;
            }
            set
            {
                this.productPriceLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904255866)));
            }
        }
        private string productPriceLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553 ^ 491434743 ^ -939221944);
        /// <summary>
        /// 商品原价栏目
        /// </summary>
        public virtual string PMMProductOrgPrice
        {
            get
            {
                return this.pmmProductOrgPrice;
            }
            set
            {
                // This original-price column is separate from ProductOrgPriceSolid near the top
                // and from PMEProductOrgAmount and PrnProductOrgDetailTotal further down; nothing
                // links them.
                this.pmmProductOrgPrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1040898487 << 4 ^ 525499398)));
            }
        }
        private string pmmProductOrgPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(38917029 ^ 38920133);
        /// <summary>
        /// 产品原价宽度
        /// </summary>
        public virtual string ProductOrgPriceWidth
        {
            get
            {
                return this.productOrgPriceWidth;
            }
            set
            {
                this.productOrgPriceWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1405735660 << 1 ^ -1483489946)));
            }
        }
        private string productOrgPriceWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1297394085 ^ -1297395509);
        /// <summary>
        /// 产品原价排序
        /// </summary>
        public virtual string ProductOrgPriceSortNo
        {
            get
            {
                return this.productOrgPriceSortNo;
            }
            set
            {
                this.productOrgPriceSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-97707841 - -1095564023) ^ 997854044)));
            }
        }
        private string productOrgPriceSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1723705310 >> 1 ^ -861861129);
        /// <summary>
        /// 产品原价多行显示
        /// </summary>
        public virtual string ProductOrgPriceLine
        {
            get
            {
                return this.productOrgPriceLine;
            }
            set
            {
                this.productOrgPriceLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-855503781 - 2030542891) ^ 1408922920)));
            }
        }
        private string productOrgPriceLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835985210);
        /// <summary>
        /// 商品标识栏目
        /// </summary>
        public virtual string PMMProductSpecFlag
        {
            get
            {
                return this.pmmProductSpecFlag;
            }
            set
            {
                // PMMProductSpecFlag has only a SortNo companion, with no Width or Line setting.
                this.pmmProductSpecFlag = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(885029545 ^ 885023723)));
            }
        }
        private string pmmProductSpecFlag = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-364189831 ^ 364188902);
        /// <summary>
        /// 商品标识排序
        /// </summary>
        public virtual string ProductSpecFlagSortNo
        {
            get
            {
                return this.productSpecFlagSortNo;
            }
            set
            {
                this.productSpecFlagSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951546368)));
            }
        }
        private string productSpecFlagSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623807898);
        /// <summary>
        /// 商品数量和价格一行显示
        /// </summary>
        public virtual string PMMProductNumsAndPrice
        {
            get
            {
                return this.pmmProductNumsAndPrice;
            }
            set
            {
                // PMMProductNumsAndPrice also has only a SortNo companion. Nothing here stops it
                // from being enabled alongside the separate quantity and price columns.
                this.pmmProductNumsAndPrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853577371)));
            }
        }
        /// <summary>
        /// Same initializing argument as noPrnTradeAssistant.
        /// </summary>
        private string pmmProductNumsAndPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210363565);
        /// <summary>
        /// 产品数量和价格排序
        /// </summary>
        public virtual string ProductNumsAndPriceSortNo
        {
            get
            {
                return this.productNumsAndPriceSortNo;
            }
            set
            {
                this.productNumsAndPriceSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683522651)));
            }
        }
        private string productNumsAndPriceSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(483094080 ^ 483084460);
        /// <summary>
        /// 小票票据号是否显示条码(16位)
        /// </summary>
        public virtual string PrnBillNoBarCode
        {
            get
            {
                return this.prnBillNoBarCode;
            }
            set
            {
                // The 16-digit note above is not enforced here; the setter stores whatever text it
                // receives.
                this.prnBillNoBarCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1673856703 ^ 1673862976)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnProductOrgDetailTotal.
        /// </summary>
        private string prnBillNoBarCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068759670);
        /// <summary>
        /// 打印自动换行
        /// </summary>
        public virtual string PrnWordWrap
        {
            get
            {
                return this.prnWordWrap;
            }
            set
            {
                // PrnWordWrap is independent of the per-column Line settings, and setting it
                // changes none of them.
                this.prnWordWrap = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(956685689 ^ 956680027)));
            }
        }
        private string prnWordWrap = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2531929 ^ -2532453);
        /// <summary>
        /// 打印是否带尾行
        /// </summary>
        public virtual string PrnHeadEndSolid
        {
            get
            {
                return this.prnHeadEndSolid;
            }
            set
            {
                this.prnHeadEndSolid = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717484119)));
            }
        }
        private string prnHeadEndSolid = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904260972);
        /// <summary>
        /// 小票金额栏目
        /// </summary>
        public virtual string PMMProductAmount
        {
            get
            {
                return this.pmmProductAmount;
            }
            set
            {
                this.pmmProductAmount = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853578077)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmhCashierNo.
        /// </summary>
        private string pmmProductAmount = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-730605298 ^ -730603726);
        /// <summary>
        /// 产品金额宽度
        /// </summary>
        public virtual string ProductAmountWidth
        {
            get
            {
                return this.productAmountWidth;
            }
            set
            {
                this.productAmountWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(682789124 ^ 682791814)));
            }
        }
        private string productAmountWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422011124);
        /// <summary>
        /// 产品金额排序
        /// </summary>
        public virtual string ProductAmountSortNo
        {
            get
            {
                return this.productAmountSortNo;
            }
            set
            {
                this.productAmountSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202 >> 6 ^ -25516286)));
            }
        }
        private string productAmountSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-891806353 - -1948619415) ^ 1056806642);
        /// <summary>
        /// 产品金额多行显示
        /// </summary>
        public virtual string ProductAmountLine
        {
            get
            {
                return this.productAmountLine;
            }
            set
            {
                this.productAmountLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502817149)));
            }
        }
        private string productAmountLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1859178662 ^ 1859180186);
        /// <summary>
        /// 商品条码
        /// </summary>
        public virtual string PMMProductBarCode
        {
            get
            {
                return this.pmmProductBarCode;
            }
            set
            {
                this.pmmProductBarCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1446472676 ^ 1446474014)));
            }
        }
        private string pmmProductBarCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1644994926);
        /// <summary>
        /// 是否打印商品明细折扣
        /// </summary>
        public virtual string PrnProductDisCount
        {
            get
            {
                return this.prnProductDisCount;
            }
            set
            {
                this.prnProductDisCount = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(38917029 ^ 38914181)));
            }
        }
        /// <summary>
        /// Same initializing argument as priceSolid.
        /// </summary>
        private string prnProductDisCount = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1264852962 ^ 1264849794);
        /// <summary>
        /// 无需打印商品助手
        /// </summary>
        public virtual string NoPrnTradeAssistant
        {
            get
            {
                return this.noPrnTradeAssistant;
            }
            set
            {
                // NoPrnTradeAssistant and PMETradeAssistant are separate settings; setting one
                // does not change the other.
                this.noPrnTradeAssistant = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1673856703 ^ 1673862646)));
            }
        }
        private string noPrnTradeAssistant = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1210360525 ^ -1210363565);
        /// <summary>
        /// 商品明细无需打印数量单价
        /// </summary>
        public virtual string NoPrnNumPrice
        {
            get
            {
                return this.noPrnNumPrice;
            }
            set
            {
                this.noPrnNumPrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2103038245 ^ -2103036503)));
            }
        }
        /// <summary>
        /// This initializing argument is shared by four fields: noPrnNumPrice, pmeVipTel,
        /// prnRegisterBillRemark and prnProductSellPrice.
        /// </summary>
        private string noPrnNumPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951543030);
        /// <summary>
        /// 打印电子明细交易价
        /// </summary>
        public virtual string ElecPrnActSalePrice
        {
            get
            {
                return this.elecPrnActSalePrice;
            }
            set
            {
                this.elecPrnActSalePrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(715874732 ^ 715881020)));
            }
        }
        private string elecPrnActSalePrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904327414);
        /// <summary>
        /// 备注栏目9965
        /// </summary>
        public virtual string ElecPrnMemo
        {
            get
            {
                return this.elecPrnMemo;
            }
            set
            {
                // ElecPrnMemo and ElecPrnMemoBigFont are independent, so both can be set at once;
                // nothing here makes them exclusive.
                this.elecPrnMemo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1850597520 ^ -1850604342)));
            }
        }
        private string elecPrnMemo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165098099);
        /// <summary>
        /// 备注大号栏目9966
        /// </summary>
        public virtual string ElecPrnMemoBigFont
        {
            get
            {
                return this.elecPrnMemoBigFont;
            }
            set
            {
                this.elecPrnMemoBigFont = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-595104084 ^ -595102344)));
            }
        }
        /// <summary>
        /// Same initializing argument as feedingHeadLines.
        /// </summary>
        private string elecPrnMemoBigFont = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-855503781 - 2030542891) ^ 1408917584);
        /// <summary>
        /// 打印合并相同价格栏目
        /// </summary>
        public virtual string PrnUnionSamePrice
        {
            get
            {
                return this.prnUnionSamePrice;
            }
            set
            {
                this.prnUnionSamePrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416385885)));
            }
        }
        private string prnUnionSamePrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(483094080 ^ 483090976);
        /// <summary>
        /// 打印商品规格栏目
        /// </summary>
        public virtual string ElecPrnSpec
        {
            get
            {
                return this.elecPrnSpec;
            }
            set
            {
                // ElecPrnSpec and ElecPrnColorSize are separate flags; nothing here makes them
                // exclusive.
                this.elecPrnSpec = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1673856703 ^ 1673861788)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnTotalAmt.
        /// </summary>
        private string elecPrnSpec = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068762154);
        /// <summary>
        /// 打印优惠详细栏目9969
        /// </summary>
        public virtual string PrnYhDetail
        {
            get
            {
                return this.prnYhDetail;
            }
            set
            {
                this.prnYhDetail = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111927888)));
            }
        }
        /// <summary>
        /// Same initializing argument as productOrgPriceSolid.
        /// </summary>
        private string prnYhDetail = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172397318);
        /// <summary>
        /// 打印批次号
        /// </summary>
        public virtual string PrnBatchNo
        {
            get
            {
                return this.prnBatchNo;
            }
            set
            {
                this.prnBatchNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2045533325 >> 6 ^ -31960357)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmeRetPay.
        /// </summary>
        private string prnBatchNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935937527);
        /// <summary>
        /// 打印颜色尺码规格栏目
        /// </summary>
        public virtual string ElecPrnColorSize
        {
            get
            {
                return this.elecPrnColorSize;
            }
            set
            {
                this.elecPrnColorSize = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422009506)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmePayVoucher.
        /// </summary>
        private string elecPrnColorSize = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22075360);
        /// <summary>
        /// 打印小票小程序码
        /// </summary>
        public virtual string PrnTicketQrCode
        {
            get
            {
                return this.prnTicketQrCode;
            }
            set
            {
                this.prnTicketQrCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1637700171 ^ -1637699289)));
            }
        }
        private string prnTicketQrCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1185078680 ^ -1185075705);
        /// <summary>
        /// 小票商品条码栏目宽度
        /// </summary>
        public virtual string ProductBarCodeWidth
        {
            get
            {
                return this.productBarCodeWidth;
            }
            set
            {
                // ProductBarCodeWidth, ProductBarCodeSortNo and ProductBarCodeLine go with
                // PMMProductBarCode and are independent of BarCodeSolid near the top.
                this.productBarCodeWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829583777)));
            }
        }
        private string productBarCodeWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043607865);
        /// <summary>
        /// 小票商品条码栏目排序
        /// </summary>
        public virtual string ProductBarCodeSortNo
        {
            get
            {
                return this.productBarCodeSortNo;
            }
            set
            {
                this.productBarCodeSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1446472676 ^ 1446475578)));
            }
        }
        private string productBarCodeSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933839605);
        /// <summary>
        /// 小票商品条码栏目是否多行
        /// </summary>
        public virtual string ProductBarCodeLine
        {
            get
            {
                return this.productBarCodeLine;
            }
            set
            {
                this.productBarCodeLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200950806)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnPage58.
        /// </summary>
        private string productBarCodeLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660706496);
        /// <summary>
        /// 小票对齐栏目间距
        /// </summary>
        public virtual string PMMAddAlignItem
        {
            get
            {
                return this.pmmAddAlignItem;
            }
            set
            {
                // As with the other column groups, the alignment item and its Width, SortNo and
                // Line values are four separate fields; setting the item does not set the others.
                this.pmmAddAlignItem = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630438630)));
            }
        }
        private string pmmAddAlignItem = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717480459);
        /// <summary>
        /// 小票栏目对齐宽度
        /// </summary>
        public virtual string AddAlignItemWidth
        {
            get
            {
                return this.addAlignItemWidth;
            }
            set
            {
                this.addAlignItemWidth = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(140559502 ^ -245224533 ^ -117247375)));
            }
        }
        private string addAlignItemWidth = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(395639546 ^ 373839109 ^ 31230233);
        /// <summary>
        /// 小票栏目对齐排序
        /// </summary>
        public virtual string AddAlignItemSortNo
        {
            get
            {
                return this.addAlignItemSortNo;
            }
            set
            {
                this.addAlignItemSortNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553602995 ^ 553603785)));
            }
        }
        private string addAlignItemSortNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2045533325 >> 6 ^ -31954767);
        /// <summary>
        /// 小票栏目对齐是否多行
        /// </summary>
        public virtual string AddAlignItemLine
        {
            get
            {
                return this.addAlignItemLine;
            }
            set
            {
                this.addAlignItemLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553 ^ 491434743 ^ -939225718)));
            }
        }
        private string addAlignItemLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1820442116 ^ 1820439140);
        /// <summary>
        /// 尾部有结束符行
        /// </summary>
        public virtual string PMEEndLine
        {
            get
            {
                return this.pmeEndLine;
            }
            set
            {
                // PMEEndLine starts the tail settings. Like the rest, they are stored and
                // announced one by one, and no property derives its value from another.
                this.pmeEndLine = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1106834681 ^ 1106831679)));
            }
        }
        private string pmeEndLine = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-786849655 ^ -786856359);
        /// <summary>
        /// 尾部商品助手栏目
        /// </summary>
        public virtual string PMETradeAssistant
        {
            get
            {
                return this.pmeTradeAssistant;
            }
            set
            {
                this.pmeTradeAssistant = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051634268)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmeVipPayInfo.
        /// </summary>
        private string pmeTradeAssistant = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165096495);
        /// <summary>
        /// 尾部会员卡号栏目
        /// </summary>
        public virtual string PMEVipCardNo
        {
            get
            {
                return this.pmeVipCardNo;
            }
            set
            {
                // The member settings from PMEVipCardNo to PMEVipType are each stored and
                // announced independently; turning on one does not turn on the others.
                this.pmeVipCardNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1095733123 + -1120079719) ^ -24338920)));
            }
        }
        private string pmeVipCardNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416381121);
        /// <summary>
        /// 尾部会员姓名栏目
        /// </summary>
        public virtual string PMEVipName
        {
            get
            {
                return this.pmeVipName;
            }
            set
            {
                this.pmeVipName = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051635110)));
            }
        }
        private string pmeVipName = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(314927963 ^ -1095058349 ^ -1400906904);
        /// <summary>
        /// 尾部会员电话栏目
        /// </summary>
        public virtual string PMEVipTel
        {
            get
            {
                return this.pmeVipTel;
            }
            set
            {
                this.pmeVipTel = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-353504008 ^ -353506624)));
            }
        }
        /// <summary>
        /// Same initializing argument as noPrnNumPrice, prnRegisterBillRemark and
        /// prnProductSellPrice.
        /// </summary>
        private string pmeVipTel = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951543030);
        /// <summary>
        /// 尾部会员身份证栏目
        /// </summary>
        public virtual string PMEIdentityNo
        {
            get
            {
                return this.pmeIdentityNo;
            }
            set
            {
                this.pmeIdentityNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-716299553 ^ 491434743 ^ -939225498)));
            }
        }
        private string pmeIdentityNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22076860);
        /// <summary>
        /// 尾部会员卡余额栏目
        /// </summary>
        public virtual string PMEVipCardYe
        {
            get
            {
                return this.pmeVipCardYe;
            }
            set
            {
                this.pmeVipCardYe = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111927296)));
            }
        }
        private string pmeVipCardYe = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1963179369)) ^ 1963176201);
        /// <summary>
        /// 尾部会员余BC积分
        /// </summary>
        public virtual string PMEVipBCJiFen
        {
            get
            {
                return this.pmeVipBCJiFen;
            }
            set
            {
                // PMEVipBCJiFen and PMEVipLJJiFen are stored side by side with no relation between
                // their values.
                this.pmeVipBCJiFen = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1637700171 ^ -1637698755)));
            }
        }
        private string pmeVipBCJiFen = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1099666852)) ^ -1099667908);
        /// <summary>
        /// 尾部会员余L积分
        /// </summary>
        public virtual string PMEVipLJJiFen
        {
            get
            {
                return this.pmeVipLJJiFen;
            }
            set
            {
                this.pmeVipLJJiFen = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1353722443 ^ 1353725165)));
            }
        }
        private string pmeVipLJJiFen = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051630566);
        /// <summary>
        /// 自动删除会员退货负数量商品
        /// </summary>
        public virtual string RemoveNegNumNoPrn
        {
            get
            {
                return this.removeNegNumNoPrn;
            }
            set
            {
                // RemoveNegNumNoPrn is only stored here; this class does not remove any items
                // itself.
                this.removeNegNumNoPrn = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(885029545 ^ 885023853)));
            }
        }
        private string removeNegNumNoPrn = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1845076908 ^ 1845080012);
        /// <summary>
        /// 尾部会员卡销售合计栏目
        /// </summary>
        public virtual string PMEVipSaleTotal
        {
            get
            {
                return this.pmeVipSaleTotal;
            }
            set
            {
                this.pmeVipSaleTotal = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508813678)));
            }
        }
        private string pmeVipSaleTotal = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1172977151 ^ 834147153 ^ 1951541966);
        /// <summary>
        /// 尾部会员找钱栏目
        /// </summary>
        public virtual string PMEVipChange
        {
            get
            {
                return this.pmeVipChange;
            }
            set
            {
                this.pmeVipChange = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553293161)));
            }
        }
        private string pmeVipChange = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623807804);
        /// <summary>
        /// 尾部会员地址栏目
        /// </summary>
        public virtual string PMEVipAddress
        {
            get
            {
                return this.pmeVipAddress;
            }
            set
            {
                this.pmeVipAddress = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-422004432 ^ -422009320)));
            }
        }
        private string pmeVipAddress = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-980565590 ^ -980562486);
        /// <summary>
        /// 尾部会员商品次数
        /// </summary>
        public virtual string PMEVipItemTimes
        {
            get
            {
                return this.pmeVipItemTimes;
            }
            set
            {
                this.pmeVipItemTimes = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-723720135 ^ -723716225)));
            }
        }
        private string pmeVipItemTimes = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142276022);
        /// <summary>
        /// 尾部会员等级栏目
        /// </summary>
        public virtual string PMEVipType
        {
            get
            {
                return this.pmeVipType;
            }
            set
            {
                this.pmeVipType = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1106834681 ^ 1106832273)));
            }
        }
        private string pmeVipType = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1011206700 ^ 1011205708);
        /// <summary>
        /// 尾部合计数量栏目
        /// </summary>
        public virtual string PMETotalNums
        {
            get
            {
                return this.pmeTotalNums;
            }
            set
            {
                // The tail totals PMETotalNums, PMETotalPackageNums, PMETotalAmount,
                // PMEProductOrgAmount and PMETotalYh are separate from PrnTotalAmt and PrnTotalNum
                // further down; nothing keeps the two sets in agreement.
                this.pmeTotalNums = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(262705130 ^ 262705258)));
            }
        }
        private string pmeTotalNums = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803385500);
        /// <summary>
        /// 尾部合计单品数量栏目
        /// </summary>
        public virtual string PMETotalPackageNums
        {
            get
            {
                return this.pmeTotalPackageNums;
            }
            set
            {
                this.pmeTotalPackageNums = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1850597520 ^ -1850605332)));
            }
        }
        private string pmeTotalPackageNums = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-664690580 ^ -664689072);
        /// <summary>
        /// 尾部合计金额栏目
        /// </summary>
        public virtual string PMETotalAmount
        {
            get
            {
                return this.pmeTotalAmount;
            }
            set
            {
                this.pmeTotalAmount = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-729743782)) ^ 729751136)));
            }
        }
        private string pmeTotalAmount = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1040898487 << 4 ^ 525492908);
        /// <summary>
        /// 尾部合计原价金额栏目
        /// </summary>
        public virtual string PMEProductOrgAmount
        {
            get
            {
                return this.pmeProductOrgAmount;
            }
            set
            {
                this.pmeProductOrgAmount = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1193204012 ^ -1193199310)));
            }
        }
        private string pmeProductOrgAmount = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-686520422 + 1699743422) ^ 1013221476);
        /// <summary>
        /// 尾部合计优惠栏目
        /// </summary>
        public virtual string PMETotalYh
        {
            get
            {
                return this.pmeTotalYh;
            }
            set
            {
                this.pmeTotalYh = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1829578517 ^ -1829570309)));
            }
        }
        private string pmeTotalYh = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630432232);
        /// <summary>
        /// 尾部付款方式金额栏目
        /// </summary>
        public virtual string PMEPayTypeInfo
        {
            get
            {
                return this.pmePayTypeInfo;
            }
            set
            {
                this.pmePayTypeInfo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1850597520 ^ -1850589352)));
            }
        }
        private string pmePayTypeInfo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904329898);
        /// <summary>
        /// 尾部会员付款方式金额栏目
        /// </summary>
        public virtual string PMEVipPayInfo
        {
            get
            {
                return this.pmeVipPayInfo;
            }
            set
            {
                this.pmeVipPayInfo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1640900522 - 1425271577) ^ 215620825)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmeTradeAssistant.
        /// </summary>
        private string pmeVipPayInfo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165096495);
        /// <summary>
        /// 尾部应付金额栏目
        /// </summary>
        public virtual string PMEMustPay
        {
            get
            {
                return this.pmeMustPay;
            }
            set
            {
                // PMEMustPay, PMERealPay and PMERetPay are stored independently; no total or
                // change amount is computed in this class.
                this.pmeMustPay = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(254410690 << 1 ^ 508813282)));
            }
        }
        private string pmeMustPay = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(553290341 ^ 553290841);
        /// <summary>
        /// 尾部实付金额栏目
        /// </summary>
        public virtual string PMERealPay
        {
            get
            {
                return this.pmeRealPay;
            }
            set
            {
                this.pmeRealPay = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-686520422 + 1699743422) ^ 1013231142)));
            }
        }
        private string pmeRealPay = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1095733123 + -1120079719) ^ -24345056);
        /// <summary>
        /// 尾部找零栏目
        /// </summary>
        public virtual string PMERetPay
        {
            get
            {
                return this.pmeRetPay;
            }
            set
            {
                this.pmeRetPay = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(602723069 ^ 602731115)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnBatchNo.
        /// </summary>
        private string pmeRetPay = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935937527);
        /// <summary>
        /// 尾部微信备注
        /// </summary>
        public virtual string PMEWxTrade
        {
            get
            {
                return this.pmeWxTrade;
            }
            set
            {
                this.pmeWxTrade = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1011206700 ^ 1011214976)));
            }
        }
        private string pmeWxTrade = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356368588);
        /// <summary>
        /// 尾部单据备注栏目
        /// </summary>
        public virtual string PMEBillMemo
        {
            get
            {
                return this.pmeBillMemo;
            }
            set
            {
                this.pmeBillMemo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-595104084 ^ -595112344)));
            }
        }
        private string pmeBillMemo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087945868);
        /// <summary>
        /// 尾部结账时间栏目
        /// </summary>
        public virtual string PMESettleTime
        {
            get
            {
                return this.pmeSettleTime;
            }
            set
            {
                this.pmeSettleTime = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22081794)));
            }
        }
        private string pmeSettleTime = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-723720135 ^ -723718651);
        /// <summary>
        /// 打印券详情
        /// </summary>
        public virtual string PMETicketEndNote1
        {
            get
            {
                return this.pmeTicketEndNote1;
            }
            set
            {
                // The end notes use the same text-plus-FontNo pairing as the head notes, with each
                // half in its own field.
                this.pmeTicketEndNote1 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-729743782)) ^ 729751898)));
            }
        }
        /// <summary>
        /// Starts empty, like the other note texts.
        /// </summary>
        private string pmeTicketEndNote1 = "";
        /// <summary>
        /// 小票尾部备注1字体编号
        /// </summary>
        public virtual string TicketEndNote1FontNo
        {
            get
            {
                return this.ticketEndNote1FontNo;
            }
            set
            {
                this.ticketEndNote1FontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2103038245 ^ -2103046151)));
            }
        }
        /// <summary>
        /// Same initializing argument as ticketHeadNote1FontNo.
        /// </summary>
        private string ticketEndNote1FontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(716285185 ^ 716276601);
        /// <summary>
        /// 尾部备注2
        /// </summary>
        public virtual string PMETicketEndNote2
        {
            get
            {
                return this.pmeTicketEndNote2;
            }
            set
            {
                this.pmeTicketEndNote2 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1185078680 ^ -1185086679)));
            }
        }
        private string pmeTicketEndNote2 = "";
        /// <summary>
        /// 小票尾部备注2字体编号
        /// </summary>
        public virtual string TicketEndNote2FontNo
        {
            get
            {
                return this.ticketEndNote2FontNo;
            }
            set
            {
                this.ticketEndNote2FontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(666394027)) ^ -666402015)));
            }
        }
        private string ticketEndNote2FontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502816209);
        /// <summary>
        /// 尾部备注3
        /// </summary>
        public virtual string PMETicketEndNote3
        {
            get
            {
                return this.pmeTicketEndNote3;
            }
            set
            {
                this.pmeTicketEndNote3 = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683536947)));
            }
        }
        private string pmeTicketEndNote3 = "";
        /// <summary>
        /// 小票尾部备注3字体编号
        /// </summary>
        public virtual string TicketEndNote3FontNo
        {
            get
            {
                return this.ticketEndNote3FontNo;
            }
            set
            {
                this.ticketEndNote3FontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1169000659 << 4 ^ -1524149482)));
            }
        }
        private string ticketEndNote3FontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-891806353 - -1948619415) ^ 1056806526);
        /// <summary>
        /// 付款凭证号
        /// </summary>
        public virtual string PMEPayVoucher
        {
            get
            {
                return this.pmePayVoucher;
            }
            set
            {
                this.pmePayVoucher = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(133583343 ^ 133591069)));
            }
        }
        /// <summary>
        /// Same initializing argument as elecPrnColorSize.
        /// </summary>
        private string pmePayVoucher = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1412724516 >> 6 ^ 22075360);
        /// <summary>
        /// 登记账备注
        /// </summary>
        public virtual string PrnRegisterBillRemark
        {
            get
            {
                return this.prnRegisterBillRemark;
            }
            set
            {
                this.prnRegisterBillRemark = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683537795)));
            }
        }
        /// <summary>
        /// Same initializing argument as noPrnNumPrice, pmeVipTel and prnProductSellPrice.
        /// </summary>
        private string prnRegisterBillRemark = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951543030);
        /// <summary>
        /// 小票语言:简体/繁体
        /// </summary>
        public virtual string TicketLanguage
        {
            get
            {
                return this.ticketLanguage;
            }
            set
            {
                // The setter does not restrict the language to the two choices named above; any
                // text is stored.
                this.ticketLanguage = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-786849655 ^ -786857289)));
            }
        }
        private string ticketLanguage = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65732778);
        /// <summary>
        /// 小票是否打印往来账单据编码
        /// </summary>
        public virtual string PrnPayBillNo
        {
            get
            {
                return this.prnPayBillNo;
            }
            set
            {
                this.prnPayBillNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(392915151 ^ -135734051 ^ -528247220)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnVipTotalInfo.
        /// </summary>
        private string prnPayBillNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-891945662 ^ 891946113);
        /// <summary>
        /// 小票单品行数
        /// </summary>
        public virtual string PrnRowHeightMore
        {
            get
            {
                return this.prnRowHeightMore;
            }
            set
            {
                // PrnRowHeightMore is kept as text, and no numeric limit is applied on assignment.
                this.prnRowHeightMore = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65733674)));
            }
        }
        private string prnRowHeightMore = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(718688422 ^ 718691526);
        /// <summary>
        /// 小票加粗字体
        /// </summary>
        public virtual string PrnBlodFont
        {
            get
            {
                return this.prnBlodFont;
            }
            set
            {
                // Stored as text like every other flag here; no conversion to a boolean happens in
                // this class.
                this.prnBlodFont = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1637700171 ^ -1637707989)));
            }
        }
        private string prnBlodFont = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(682789124 ^ 682788196);
        /// <summary>
        /// 小票显示合计金额
        /// </summary>
        public virtual string PrnTotalAmt
        {
            get
            {
                return this.prnTotalAmt;
            }
            set
            {
                // PrnTotalAmt and PrnTotalNum are independent flags, so either can be set without
                // the other.
                this.prnTotalAmt = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1085843147 ^ 1085834354)));
            }
        }
        /// <summary>
        /// Same initializing argument as elecPrnSpec.
        /// </summary>
        private string prnTotalAmt = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068762154);
        /// <summary>
        /// 小票显示合计件数
        /// </summary>
        public virtual string PrnTotalNum
        {
            get
            {
                return this.prnTotalNum;
            }
            set
            {
                this.prnTotalNum = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1880294912 ^ -1067839749 ^ 1337382441)));
            }
        }
        private string prnTotalNum = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623806304);
        /// <summary>
        /// 打印商品明细售价
        /// </summary>
        public virtual string PrnProductSellPrice
        {
            get
            {
                return this.prnProductSellPrice;
            }
            set
            {
                this.prnProductSellPrice = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(681003521 ^ -1376029525 ^ -2056512442)));
            }
        }
        /// <summary>
        /// Same initializing argument as noPrnNumPrice, pmeVipTel and prnRegisterBillRemark.
        /// </summary>
        private string prnProductSellPrice = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-19120012 ^ 1970380062 ^ -1951543030);
        /// <summary>
        /// 打印商品明细原价总和
        /// </summary>
        public virtual string PrnProductOrgDetailTotal
        {
            get
            {
                return this.prnProductOrgDetailTotal;
            }
            set
            {
                this.prnProductOrgDetailTotal = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975832092)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnBillNoBarCode.
        /// </summary>
        private string prnProductOrgDetailTotal = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(2068760598 ^ 2068759670);
        /// <summary>
        /// 打印排序模式
        /// </summary>
        public string PrnSortLabelModeID
        {
            // Unlike most of its neighbours, PrnSortLabelModeID is not virtual, so derived classes
            // cannot replace its accessors.
            get
            {
                return this.prnSortLabelModeID;
            }
            set
            {
                this.prnSortLabelModeID = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-926635990)) ^ 926643356)));
            }
        }
        /// <summary>
        /// Same initializing argument as judgeCutPage.
        /// </summary>
        private string prnSortLabelModeID = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-2077823038 + 1223787336) ^ -854032534);
        /// <summary>
        /// 电子小票打印方式
        /// </summary>
        public string PrnElecCode
        {
            get
            {
                return this.prnElecCode;
            }
            set
            {
                this.prnElecCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(779841804 << 1 ^ 1559675242)));
            }
        }
        private string prnElecCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1580800966 ^ -1580799910);
        /// <summary>
        /// 小票合计栏目字体编号
        /// </summary>
        public virtual string TicketTotalFontNo
        {
            get
            {
                return this.ticketTotalFontNo;
            }
            set
            {
                // TicketTotalFontNo is separate from AllTicketFontNo; setting the shared font
                // number does not update it.
                this.ticketTotalFontNo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-664690580 ^ -664697888)));
            }
        }
        private string ticketTotalFontNo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(132383682 ^ 132392446);
        /// <summary>
        /// 门店收货单模板
        /// </summary>
        public virtual string StoreShopApplyRep
        {
            get
            {
                return this.storeShopApplyRep;
            }
            set
            {
                // StoreShopApplyRep, ProductShopApplyRep, CustomOrderRep, ProuductOrderRep, the
                // purchase and wholesale template codes, RequestGoodsTemplateCode and
                // TransferDocumentTemplateCode each keep their own field, so changing one template
                // leaves the rest unchanged.
                this.storeShopApplyRep = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(646885162 ^ 646876312)));
            }
        }
        private string storeShopApplyRep = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1088781962 ^ 1088778946);
        /// <summary>
        /// 直退单模板
        /// </summary>
        public virtual string ProductShopApplyRep
        {
            get
            {
                return this.productShopApplyRep;
            }
            set
            {
                this.productShopApplyRep = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65734024)));
            }
        }
        private string productShopApplyRep = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(483094080 ^ 483090952);
        /// <summary>
        /// 打印会员消费累计
        /// </summary>
        public virtual string PrnVipTotalInfo
        {
            get
            {
                return this.prnVipTotalInfo;
            }
            set
            {
                this.prnVipTotalInfo = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1032729234 ^ -149030640 ^ -896274560)));
            }
        }
        /// <summary>
        /// Same initializing argument as prnPayBillNo.
        /// </summary>
        private string prnVipTotalInfo = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-891945662 ^ 891946113);
        /// <summary>
        /// 打印排序模式
        /// </summary>
        public string SalePrnSortLabelModeID
        {
            get
            {
                return this.salePrnSortLabelModeID;
            }
            set
            {
                // SalePrnSortLabelModeID and PrnSortLabelModeID are separate fields with separate
                // notifications; assigning one leaves the other unchanged.
                this.salePrnSortLabelModeID = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356376276)));
            }
        }
        /// <summary>
        /// Same initializing argument as pmeVipType.
        /// </summary>
        private string salePrnSortLabelModeID = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1011206700 ^ 1011205708);
        /// <summary>
        /// 自定义订单模板
        /// </summary>
        public virtual string CustomOrderRep
        {
            get
            {
                return this.customOrderRep;
            }
            set
            {
                this.customOrderRep = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-948582162 ^ -948572998)));
            }
        }
        private string customOrderRep = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1723705310 >> 1 ^ -861855655);
        /// <summary>
        /// 产品订货订单模板
        /// </summary>
        public virtual string ProuductOrderRep
        {
            get
            {
                return this.prouductOrderRep;
            }
            set
            {
                this.prouductOrderRep = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853580661)));
            }
        }
        private string prouductOrderRep = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1991532457 << 2 ^ 623807764);
        /// <summary>
        /// 小票签字状态打印方式
        /// </summary>
        public string BillsCloudPrintMethod
        {
            get
            {
                return this.billsCloudPrintMethod;
            }
            set
            {
                // BillsCloudPrintMethod and BillsCloudPrintPono are stored separately, so a print
                // method can be set with no request number, and the reverse.
                this.billsCloudPrintMethod = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904254872)));
            }
        }
        private string billsCloudPrintMethod = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565953809);
        /// <summary>
        /// 接口签字小票打印申请编号
        /// </summary>
        public string BillsCloudPrintPono
        {
            get
            {
                return this.billsCloudPrintPono;
            }
            set
            {
                this.billsCloudPrintPono = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904321120)));
            }
        }
        /// <summary>
        /// Has no initializer, so unlike every other field here it starts as null. Reading
        /// BillsCloudPrintPono before it is assigned returns null, and calling a string method on
        /// that result throws NullReferenceException.
        /// </summary>
        private string billsCloudPrintPono;
        /// <summary>
        /// 采购入库单打印模板编号
        /// </summary>
        public string PurchaseWarehouseTemplateCode
        {
            get
            {
                return this.purchaseWarehouseTemplateCode;
            }
            set
            {
                // Like the other non-virtual template settings near the end, the purchase and
                // wholesale template codes store the value and then raise their own notification.
                this.purchaseWarehouseTemplateCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683536231)));
            }
        }
        private string purchaseWarehouseTemplateCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1862066598 ^ 1862059680);
        /// <summary>
        /// 采购退货单打印模板编号
        /// </summary>
        public string PurchaseReturnTemplateCode
        {
            get
            {
                return this.purchaseReturnTemplateCode;
            }
            set
            {
                this.purchaseReturnTemplateCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(911377298 - 347010521) ^ 564373643)));
            }
        }
        private string purchaseReturnTemplateCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-891806353 - -1948619415) ^ 1056806676);
        /// <summary>
        /// 批发销售单打印模板编号
        /// </summary>
        public string WholesaleSalesTemplateCode
        {
            get
            {
                return this.wholesaleSalesTemplateCode;
            }
            set
            {
                this.wholesaleSalesTemplateCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416391627)));
            }
        }
        private string wholesaleSalesTemplateCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1768419964 ^ -1768412518);
        /// <summary>
        /// 批发退货单打印模板编号
        /// </summary>
        public string WholesaleReturnTemplateCode
        {
            get
            {
                return this.wholesaleReturnTemplateCode;
            }
            set
            {
                // Each purchase and wholesale template code triggers only its own notification;
                // none updates another template.
                this.wholesaleReturnTemplateCode = value;
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382 ^ -499232246 ^ -1853273098)));
            }
        }
        private string wholesaleReturnTemplateCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(681003521 ^ -1376029525 ^ -2056513152);
        /// <summary>
        /// 门店申货单模板
        /// </summary>
        public string RequestGoodsTemplateCode
        {
            get
            {
                return this.requestGoodsTemplateCode;
            }
            set
            {
                // This setter only stores the value. It is the one setter in the class that raises
                // no change notification, so listeners of RequestGoodsTemplateCode are not told
                // when it changes.
                this.requestGoodsTemplateCode = value;
            }
        }
        /// <summary>
        /// Starts from the lookup call, like the template codes around it.
        /// </summary>
        private string requestGoodsTemplateCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1975840011 ^ 1975831100);
        /// <summary>
        /// 商品调入调出单模板
        /// </summary>
        public string TransferDocumentTemplateCode
        {
            get
            {
                return this.transferDocumentTemplateCode;
            }
            set
            {
                this.transferDocumentTemplateCode = value;
                // Raises its own notification after storing, as the other template settings here
                // do; RequestGoodsTemplateCode just above is the exception.
                this.RaisePropertyChanged((n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-529367334 ^ -529376506)));
            }
        }
        /// <summary>
        /// Last field of the class, so its initializer runs last among the field initializers when
        /// an instance is created.
        /// </summary>
        private string transferDocumentTemplateCode = n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142282388);
    }
}
