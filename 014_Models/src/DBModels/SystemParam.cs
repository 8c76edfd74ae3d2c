/*
 * Holds a set of point-of-sale settings as one serializable object in which every property is a
 * plain accessor over a backing field, with change notification on write. Each getter returns its
 * field as is. Each setter stores the incoming value first and then calls the base class's
 * RaisePropertyChanged. The name argument for that call is built at call time by S1QVT3O1N3g from
 * a constant integer expression, not written as a literal. No setter compares the new value with
 * the old one, validates it or converts it, so subscribers are notified on every assignment,
 * including a repeat of the same value. Most settings are typed as strings or ints rather than
 * booleans or enums, so the code that reads them decides how to interpret them.
 */
namespace Models.DBModels
{
    using System;

    [Serializable]
    public partial class SystemParam : NotificationObject
    {
        /// <summary>
        /// Backing store for ProductRowCount. As an int field it reads 0 until first assigned, and
        /// nothing in this class rejects zero or negative values.
        /// </summary>
        private int productRowCount;
        /// <summary>
        /// Backing store for ProductColumnCount. Like the row count, it starts at 0, so an unset
        /// value and an explicit 0 cannot be told apart.
        /// </summary>
        private int productColumnCount;
        /// <summary>
        /// Backing store for spid. It starts at 0, which is the same value a caller would see if it
        /// had been explicitly set to 0.
        /// </summary>
        private int spidValue;
        /// <summary>
        /// Backing store for sid. It follows the same 0-by-default rule as spidValue.
        /// </summary>
        private int sidValue;
        /// <summary>
        /// Backing store for WholeDiscounts. Decimal keeps base-ten values exact, so 0.1 stays 0.1
        /// rather than the nearest binary fraction; it reads 0 until assigned.
        /// </summary>
        private decimal wholeDiscounts;
        /// <summary>
        /// Backing store for IsOpenDeputyScreen. It is an int rather than a bool, so any integer,
        /// not only 0 or 1, can be stored here.
        /// </summary>
        private int isOpenDeputyScreen;
        private int memberFace;
        /// <summary>
        /// Backing store for ZMmainheight. The field name's casing differs from the property's, so
        /// a search by exact name finds only one of them.
        /// </summary>
        private double zmMainHeight;
        private int memberPriceLevel;
        private int pfPriceLevel;
        /// <summary>
        /// Backing store for MustInputSupFlag. It is an int despite the flag name, so it is not
        /// limited to two states.
        /// </summary>
        private int mustInputSupFlag;
        private int changeProductPriceFlag;
        private int promotionItemSet;
        private int memberFaceVerify;
        private int longShowKeyboard;
        private int bk71olC00b0;
        private int S8c1owP6tLG;
        private int L181OwZ1sPe;
        private string Xgg1RbBW6Sj;
        private int A931Rfj9fng;
        private int lZU1Rgndi1G;
        private int vFG1RmLfcAv;
        private int ssK1RzdZnTY;
        private int VEP1lZJcHIF;
        private int guL1lvPg9iO;
        private int UsQ1l0LvocE;
        private int mDp1lblsY5W;
        private string byO1lGcDSBo;
        private string veo1lH6MuGM;
        private string Js1127v2mgK;
        private string r0n12MHbTVu;
        private string qjh12sNT9tp;

        /// <summary>
        /// Virtual, so a derived type may override both accessors, including whether the
        /// notification is raised at all. The getter has no fallback and returns whatever was last
        /// stored.
        /// </summary>
        public virtual string AmountHandle
        {
            get => 
                this.bV81TACSavn;
            set
            {
                // The field is written before the notification so that a handler reading
                // AmountHandle during the callback sees the new value. Swapping this line with the
                // next would expose the old value to listeners.
                this.bV81TACSavn = value;
                // Because the argument comes from S1QVT3O1N3g applied to an integer expression,
                // renaming the property does not change what is passed here. A new property added
                // to this class needs an argument expression of its own.
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1193204012 ^ -1193193138));
            }
        }

        /// <summary>
        /// Unlike AmountHandle this property is not virtual, so a derived type cannot override it.
        /// Otherwise it uses the same store-then-notify order.
        /// </summary>
        public string AmountHandleType
        {
            get => 
                this.HTv1TZiOpeo;
            set
            {
                this.HTv1TZiOpeo = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904205803));
            }
        }

        /// <summary>
        /// Largebag, Mediumbag and Smallbag are three independent string settings. No code here
        /// links them or checks their text, so any of them can hold null or arbitrary content.
        /// </summary>
        public virtual string Largebag
        {
            get => 
                this.gBC1osylSR7;
            set
            {
                this.gBC1osylSR7 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(148952824 << 4 ^ -1911746060));
            }
        }

        /// <summary>
        /// Assigning Mediumbag affects only its own field and notification. The other two bag
        /// settings stay unchanged.
        /// </summary>
        public virtual string Mediumbag
        {
            get => 
                this.ycT1oMuQQqa;
            set
            {
                this.ycT1oMuQQqa = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(666394027)) ^ -666379253));
            }
        }

        /// <summary>
        /// Last of the three bag settings. It accepts any string, including an empty one, and
        /// notifies on every write.
        /// </summary>
        public virtual string Smallbag
        {
            get => 
                this.OqB1o7iRjh3;
            set
            {
                this.OqB1o7iRjh3 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1297394085 ^ -1297405935));
            }
        }

        /// <summary>
        /// Non-virtual string setting. Its lower-case name is the name callers and bindings must
        /// use as it stands.
        /// </summary>
        public string syprint
        {
            get => 
                this.DwC1oZl2MlO;
            set
            {
                this.DwC1oZl2MlO = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1850597520 ^ -1850580488));
            }
        }

        /// <summary>
        /// sytypeid and sytypename are stored in separate fields. The setter of one does not touch
        /// the other, so nothing here keeps the pair in step.
        /// </summary>
        public string sytypeid
        {
            get => 
                this.ps31oA1q91q;
            set
            {
                this.ps31oA1q91q = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(885029545 ^ 884999219));
            }
        }

        /// <summary>
        /// Setting sytypename raises a notification for this property alone. Code that shows it
        /// next to sytypeid must set both itself.
        /// </summary>
        public string sytypename
        {
            get => 
                this.iDV1otXt8OJ;
            set
            {
                this.iDV1otXt8OJ = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1941388382 ^ -499232246 ^ -1853288198));
            }
        }

        /// <summary>
        /// An int wrapper over spidValue. Writing 0 raises a notification just as any other value
        /// does.
        /// </summary>
        public int spid
        {
            get => 
                this.spidValue;
            set
            {
                this.spidValue = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1719879509)) ^ -1719878629));
            }
        }

        /// <summary>
        /// An int wrapper over sidValue. It is independent of spid, and writing one does not notify
        /// for the other.
        /// </summary>
        public int sid
        {
            get => 
                this.sidValue;
            set
            {
                this.sidValue = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172394298));
            }
        }

        /// <summary>
        /// One of the few true bool settings in the class. Assigning false when it is already false
        /// still raises a notification.
        /// </summary>
        public virtual bool IsOnline
        {
            get => 
                this.IEu1T2CVEAO;
            set
            {
                this.IEu1T2CVEAO = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(65742416 ^ 65757122));
            }
        }

        /// <summary>
        /// A string, unlike the int MustInputSupFlag below. Callers therefore test the two in
        /// different ways.
        /// </summary>
        public virtual string MustInputSalerName
        {
            get => 
                this.s0T1TDP70nr;
            set
            {
                this.s0T1TDP70nr = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(779841804 << 1 ^ 1559665218));
            }
        }

        /// <summary>
        /// Although named as a flag, it is an int, so a value such as 2 is stored and notified
        /// without complaint.
        /// </summary>
        public virtual int MustInputSupFlag
        {
            get => 
                this.mustInputSupFlag;
            set
            {
                this.mustInputSupFlag = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356396528));
            }
        }

        /// <summary>
        /// Named for money but typed as string. No parsing happens here, so a caller converting it
        /// to a number must handle null, empty or malformed text itself.
        /// </summary>
        public virtual string PayAllMoney
        {
            get => 
                this.cGO1TbeXPPN;
            set
            {
                this.cGO1TbeXPPN = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1353722443 ^ 1353732693));
            }
        }

        /// <summary>
        /// The column count is stored as given. A value of 0 or below is accepted, so layout code
        /// that divides by it or loops over it must guard against those cases.
        /// </summary>
        public virtual int ProductColumnCount
        {
            get => 
                this.productColumnCount;
            set
            {
                this.productColumnCount = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1565950833 ^ 1565979925));
            }
        }

        /// <summary>
        /// Paired in name with ProductColumnCount, but the two setters do not interact. Changing
        /// one raises a notification only for that property.
        /// </summary>
        public virtual int ProductRowCount
        {
            get => 
                this.productRowCount;
            set
            {
                this.productRowCount = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(262705130 ^ 262732200));
            }
        }

        /// <summary>
        /// Int setting with the same store-then-notify pattern. Its value is not checked against
        /// ProductRowCount or anything else.
        /// </summary>
        public virtual int ProductSubTypeRowCount
        {
            get => 
                this.xIQ1oqcKIUH;
            set
            {
                this.xIQ1oqcKIUH = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803392232));
            }
        }

        /// <summary>
        /// Not virtual, unlike most settings here. A negative or very large decimal is stored
        /// unchanged.
        /// </summary>
        public decimal WholeDiscounts
        {
            get => 
                this.wholeDiscounts;
            set
            {
                this.wholeDiscounts = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-502823849 ^ -502824845));
            }
        }

        /// <summary>
        /// Non-virtual string setting. It can hold any text, and nothing here restricts it to known
        /// values.
        /// </summary>
        public string SystemStyle
        {
            get => 
                this.NIl1TEsqI41;
            set
            {
                this.NIl1TEsqI41 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(718688422 ^ 718682108));
            }
        }

        /// <summary>
        /// String setting, virtual. Every assignment raises a notification, even when the value is
        /// unchanged.
        /// </summary>
        public virtual string ShowProductAllType
        {
            get => 
                this.j7y1T6wGjSX;
            set
            {
                this.j7y1T6wGjSX = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683549065));
            }
        }

        /// <summary>
        /// String setting rather than a bool. Readers decide which text values count as enabled.
        /// </summary>
        public virtual string OverStockPerSale
        {
            get => 
                this.da71TM5V9du;
            set
            {
                this.da71TM5V9du = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043587411));
            }
        }

        /// <summary>
        /// Holds a sys_user_Model instance. Assigning a different instance raises the notification,
        /// but changing properties of the held object does not go through this setter, so no
        /// notification for SysUserModel results from such changes.
        /// </summary>
        public sys_user_Model SysUserModel
        {
            get => 
                this.OLF1Thw7ZZK;
            set
            {
                this.OLF1Thw7ZZK = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-686520422 + 1699743422) ^ 1013250280));
            }
        }

        /// <summary>
        /// Holds a sys_store_Model instance. As with SysUserModel, only replacing the whole value
        /// through this setter raises the StoreInfo notification.
        /// </summary>
        public sys_store_Model StoreInfo
        {
            get => 
                this.B501TXRsyVL;
            set
            {
                this.B501TXRsyVL = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2043600351 ^ -2043587347));
            }
        }

        /// <summary>
        /// Count-named but stored as a string. Arithmetic on it needs a parse step that can fail on
        /// non-numeric text.
        /// </summary>
        public string SystemAutoAccumCount
        {
            get => 
                this.MnY1TWtcDKr;
            set
            {
                this.MnY1TWtcDKr = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1632671202 >> 6 ^ -25506998));
            }
        }

        /// <summary>
        /// Despite the Is prefix, a string rather than a bool. Any text is accepted.
        /// </summary>
        public string IsOnlinePayway
        {
            get => 
                this.k3I1TYJWZnX;
            set
            {
                this.k3I1TYJWZnX = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933827527));
            }
        }

        /// <summary>
        /// Port and baud rate are separate strings. Nothing here checks that the port is set before
        /// the rate or that the rate is numeric.
        /// </summary>
        public string CardReaderPort
        {
            get => 
                this.bvQ1T5eZPTM;
            set
            {
                this.bvQ1T5eZPTM = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1303096333 ^ -1893513638 ^ -1031234183));
            }
        }

        /// <summary>
        /// Whoever opens the device must parse this text into a number. An empty or non-numeric
        /// value passes through this setter unchanged.
        /// </summary>
        public string CardReaderBaudRate
        {
            get => 
                this.Hms1TKoA2yI;
            set
            {
                this.Hms1TKoA2yI = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1094388933 << 5 ^ 660729838));
            }
        }

        /// <summary>
        /// Virtual string setting with no validation or conversion.
        /// </summary>
        public virtual string MemberDisByDiscount
        {
            get => 
                this.RgM1TtZLagf;
            set
            {
                this.RgM1TtZLagf = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-486659222 << 4 ^ 803389718));
            }
        }

        /// <summary>
        /// Money-related text stored without parsing. Readers handle null and malformed values
        /// themselves.
        /// </summary>
        public virtual string TurnWorkMoney
        {
            get => 
                this.oDw1TvS54pX;
            set
            {
                this.oDw1TvS54pX = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2000670592 ^ 1121530858 ^ -904301430));
            }
        }

        /// <summary>
        /// String setting. Any text is stored and notified.
        /// </summary>
        public virtual string RetLessHundred
        {
            get => 
                this.YCb1T0ZxBoS;
            set
            {
                this.YCb1T0ZxBoS = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~2042313509 ^ -2042318044));
            }
        }

        /// <summary>
        /// Kept in its own field, separate from PayAllMoney. Setting one has no effect on the
        /// other.
        /// </summary>
        public virtual string CardPayAllMoney
        {
            get => 
                this.hot1TCgb81O;
            set
            {
                this.hot1TCgb81O = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872038988));
            }
        }

        /// <summary>
        /// String setting, virtual. It is independent of OnlyTicketStartVipPrivate, and nothing
        /// here makes one depend on the other.
        /// </summary>
        public virtual string VipPrivateProtect
        {
            get => 
                this.xpP1TeHdUS3;
            set
            {
                this.xpP1TeHdUS3 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1118769519)) ^ 1118792173));
            }
        }

        /// <summary>
        /// Stored and notified on its own. No code here checks it against VipPrivateProtect.
        /// </summary>
        public virtual string OnlyTicketStartVipPrivate
        {
            get => 
                this.m9I1T3eypOa;
            set
            {
                this.m9I1T3eypOa = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1193204012 ^ -1193189764));
            }
        }

        /// <summary>
        /// String setting under the name as it stands. It is stored without checks.
        /// </summary>
        public virtual string ForbitMinForm
        {
            get => 
                this.WIJ1TTHwhJ8;
            set
            {
                this.WIJ1TTHwhJ8 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1353722443 ^ 1353732757));
            }
        }

        /// <summary>
        /// Separate from MemberChangePayValue further down. Each of the two has its own field and
        /// notification.
        /// </summary>
        public virtual string MemberChangeSaveValue
        {
            get => 
                this.Pul1TofNkGA;
            set
            {
                this.Pul1TofNkGA = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(1087945400)) ^ -1087947340));
            }
        }

        /// <summary>
        /// Display-related string setting. Any value is accepted, so callers must handle text they
        /// do not recognise.
        /// </summary>
        public virtual string ShowProductMode
        {
            get => 
                this.ssZ1TOkHpw9;
            set
            {
                this.ssZ1TOkHpw9 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356395994));
            }
        }

        /// <summary>
        /// String setting rather than a bool. Whether a given value counts as set is decided by the
        /// reader.
        /// </summary>
        public virtual string InvoicedFlag
        {
            get => 
                this.l7b1TRXgirI;
            set
            {
                this.l7b1TRXgirI = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(419413421 - -2130015187) ^ -1745532724));
            }
        }

        /// <summary>
        /// A size stored as text. Code applying it must parse it and cope with failure, because
        /// nothing here rejects non-numeric strings.
        /// </summary>
        public virtual string ShowProductFontSize
        {
            get => 
                this.CnQ1Tl7NVjB;
            set
            {
                this.CnQ1Tl7NVjB = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(602723069 ^ 602712981));
            }
        }

        /// <summary>
        /// Named like a bool but typed as string. A comparison such as checking for a specific
        /// value is left to the reader.
        /// </summary>
        public virtual string IsListMode
        {
            get => 
                this.Y4F1TUafHkV;
            set
            {
                this.Y4F1TUafHkV = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-334764020 ^ -334786134));
            }
        }

        /// <summary>
        /// vipdaytype and vipdayset are separate string settings. Neither setter touches the
        /// other's field.
        /// </summary>
        public virtual string vipdaytype
        {
            get => 
                this.pdZ1TNmJihv;
            set
            {
                this.pdZ1TNmJihv = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-786849655 ^ -786835145));
            }
        }

        /// <summary>
        /// Stored and notified on its own. There is no check that vipdaytype has been set first.
        /// </summary>
        public virtual string vipdayset
        {
            get => 
                this.Gu71TyOSIEG;
            set
            {
                this.Gu71TyOSIEG = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1850597520 ^ -1850579290));
            }
        }

        /// <summary>
        /// String setting. Any text, including empty, is accepted.
        /// </summary>
        public virtual string SpecialProPoint
        {
            get => 
                this.QGQ1Tr6JoQ8;
            set
            {
                this.QGQ1Tr6JoQ8 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013341925));
            }
        }

        /// <summary>
        /// Kept apart from SpecialProPoint. Each has its own field and notification.
        /// </summary>
        public virtual string IntegralPoint
        {
            get => 
                this.aTR1TLDhtAh;
            set
            {
                this.aTR1TLDhtAh = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630447578));
            }
        }

        /// <summary>
        /// Virtual string setting with no validation.
        /// </summary>
        public virtual string CashBill
        {
            get => 
                this.WGG1TQe2uED;
            set
            {
                this.WGG1TQe2uED = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1165094931 ^ -1165068863));
            }
        }

        /// <summary>
        /// An int rather than a bool, backed by isOpenDeputyScreen. Any integer is stored.
        /// </summary>
        public virtual int IsOpenDeputyScreen
        {
            get => 
                this.isOpenDeputyScreen;
            set
            {
                this.isOpenDeputyScreen = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1172394342 ^ -1172384550));
            }
        }

        /// <summary>
        /// A time-related value stored as text. Parsing it and handling bad input are left to
        /// callers.
        /// </summary>
        public virtual string CashFlowSaveTime
        {
            get => 
                this.qWo1TkAVhE9;
            set
            {
                this.qWo1TkAVhE9 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1185078680 ^ -1185064945));
            }
        }

        /// <summary>
        /// Int setting. It is stored independently of MemberFaceVerify further down.
        /// </summary>
        public virtual int MemberFace
        {
            get => 
                this.memberFace;
            set
            {
                this.memberFace = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-595104084 ^ -595127264));
            }
        }

        /// <summary>
        /// Double-typed. NaN, infinity or a negative height is accepted and notified, since the
        /// setter performs no range check.
        /// </summary>
        public virtual double ZMmainheight
        {
            get => 
                this.zmMainHeight;
            set
            {
                this.zmMainHeight = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416377349));
            }
        }

        /// <summary>
        /// Int level setting. Any integer, including 0 or a negative value, is stored.
        /// </summary>
        public virtual int MemberPriceLevel
        {
            get => 
                this.memberPriceLevel;
            set
            {
                this.memberPriceLevel = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1040898487 << 4 ^ 525475408));
            }
        }

        /// <summary>
        /// Int level setting, independent of MemberPriceLevel. Writing one does not notify for the
        /// other.
        /// </summary>
        public virtual int PFPriceLevel
        {
            get => 
                this.pfPriceLevel;
            set
            {
                this.pfPriceLevel = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1904261900 ^ -1904263664));
            }
        }

        /// <summary>
        /// Int setting under a flag name. Values other than 0 and 1 are stored as given.
        /// </summary>
        public virtual int ChangeProductPriceFlag
        {
            get => 
                this.changeProductPriceFlag;
            set
            {
                this.changeProductPriceFlag = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(716285185 ^ 716299813));
            }
        }

        /// <summary>
        /// Lower-case int property backed by promotionItemSet. Callers must use the name as spelled
        /// here.
        /// </summary>
        public virtual int promotionitemset
        {
            get => 
                this.promotionItemSet;
            set
            {
                this.promotionItemSet = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(120203941 + 1080748151) ^ 1200973896));
            }
        }

        /// <summary>
        /// String setting. It is not limited to any fixed set of values.
        /// </summary>
        public virtual string LeShuaServerType
        {
            get => 
                this.vBN1TSPJype;
            set
            {
                this.vBN1TSPJype = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1645008502));
            }
        }

        /// <summary>
        /// String setting, not a bool. The reader interprets its content.
        /// </summary>
        public virtual string SystemAutoScanPayCode
        {
            get => 
                this.MTZ1TfgNS1i;
            set
            {
                this.MTZ1TfgNS1i = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(314927963 ^ -1095058349 ^ -1400918892));
            }
        }

        /// <summary>
        /// Any text is accepted and raises a notification.
        /// </summary>
        public virtual string EnableRapidArchiving
        {
            get => 
                this.rhw1TgtuqbR;
            set
            {
                this.rhw1TgtuqbR = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1904191645 ^ 1904202583));
            }
        }

        /// <summary>
        /// Name as it stands. A virtual string setting with no checks.
        /// </summary>
        public virtual string PackagSettingMode
        {
            get => 
                this.K8I1TmkwIdl;
            set
            {
                this.K8I1TmkwIdl = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-948582162 ^ -948587752));
            }
        }

        /// <summary>
        /// Independent of MemberChangeSaveValue. Changing one does not notify for the other.
        /// </summary>
        public virtual string MemberChangePayValue
        {
            get => 
                this.csN1TzcxZLx;
            set
            {
                this.csN1TzcxZLx = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717492855));
            }
        }

        /// <summary>
        /// String setting, stored and notified on every write.
        /// </summary>
        public virtual string HandOverReLogin
        {
            get => 
                this.T6a1ojZdmOF;
            set
            {
                this.T6a1ojZdmOF = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1835984218 ^ 1835964706));
            }
        }

        /// <summary>
        /// String setting. Any value is accepted.
        /// </summary>
        public virtual string OpenDutyFunc
        {
            get => 
                this.B721o87VFp9;
            set
            {
                this.B721o87VFp9 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-1986731381 + 303202274) ^ -1683546377));
            }
        }

        /// <summary>
        /// Virtual string setting with the same pattern as the rest.
        /// </summary>
        public virtual string VipNotInputNo
        {
            get => 
                this.yQA1oFblKwT;
            set
            {
                this.yQA1oFblKwT = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1682531182 + -353407398) ^ 1329114494));
            }
        }

        /// <summary>
        /// Any text is stored here. Interpretation is left to the reader.
        /// </summary>
        public virtual string ShowBarColContent
        {
            get => 
                this.U1B1onoupxS;
            set
            {
                this.U1B1onoupxS = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(681003521 ^ -1376029525 ^ -2056502658));
            }
        }

        /// <summary>
        /// String switch for face pay. It is stored separately from the merchant, app and device
        /// settings below, and none of them is checked against the others.
        /// </summary>
        public virtual string StartWXFacePay
        {
            get => 
                this.BlQ1o1WNRDy;
            set
            {
                this.BlQ1o1WNRDy = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~-1717477484 ^ 1717492881));
            }
        }

        /// <summary>
        /// Stored as text without format checks.
        /// </summary>
        public virtual string WXFaceMchid
        {
            get => 
                this.adR1oV48NuW;
            set
            {
                this.adR1oV48NuW = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1853571331 ^ 1853570073));
            }
        }

        /// <summary>
        /// Stored as text. It is not checked against WXFaceMchid.
        /// </summary>
        public virtual string WXFaceAppid
        {
            get => 
                this.wFb1op9qXQq;
            set
            {
                this.wFb1op9qXQq = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(678184568 << 1 ^ 1356394948));
            }
        }

        /// <summary>
        /// String setting. Any value is accepted.
        /// </summary>
        public virtual string WXFacePayDevType
        {
            get => 
                this.TAQ1oi7fOt0;
            set
            {
                this.TAQ1oi7fOt0 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(718688422 ^ 718679528));
            }
        }

        /// <summary>
        /// An address kept as plain text. The setter does not parse or validate it, so a malformed
        /// value reaches whoever connects with it.
        /// </summary>
        public virtual string WXFacePayDevIP
        {
            get => 
                this.Utn1o9Rd4Ku;
            set
            {
                this.Utn1o9Rd4Ku = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1573015827 ^ 1573006433));
            }
        }

        /// <summary>
        /// Virtual string setting with no validation.
        /// </summary>
        public virtual string CloudPayDevNo
        {
            get => 
                this.wQx1oPmN2WV;
            set
            {
                this.wQx1oPmN2WV = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(1682531182 + -353407398) ^ 1329114202));
            }
        }

        /// <summary>
        /// String setting, not a bool. Readers decide what counts as on.
        /// </summary>
        public virtual string UseHotSaleProduct
        {
            get => 
                this.IxQ1oICY7sH;
            set
            {
                this.IxQ1oICY7sH = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1490993700 >> 2 ^ -372755769));
            }
        }

        /// <summary>
        /// Any string is stored and notified.
        /// </summary>
        public virtual string BatchSalesManagement
        {
            get => 
                this.qnk1oE6PFjb;
            set
            {
                this.qnk1oE6PFjb = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051609684));
            }
        }

        /// <summary>
        /// Int setting. It is independent of MemberFace, and either can be set without the other.
        /// </summary>
        public virtual int MemberFaceVerify
        {
            get => 
                this.memberFaceVerify;
            set
            {
                this.memberFaceVerify = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-879298531 ^ -301637687 ^ 630446550));
            }
        }

        /// <summary>
        /// Int rather than bool, so any integer is kept.
        /// </summary>
        public virtual int LongShowKeyboard
        {
            get => 
                this.longShowKeyboard;
            set
            {
                this.longShowKeyboard = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2051631494 ^ -2051610532));
            }
        }

        /// <summary>
        /// Non-virtual string setting. It is stored separately from DigitalScaleBarCodeId.
        /// </summary>
        public string DigitalScaleBarSelType
        {
            get => 
                this.efR1oJvSi78;
            set
            {
                this.efR1oJvSi78 = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(38917029 ^ 38903123));
            }
        }

        /// <summary>
        /// Non-virtual. It is not checked against DigitalScaleBarSelType.
        /// </summary>
        public string DigitalScaleBarCodeId
        {
            get => 
                this.S1S1oh6JqPI;
            set
            {
                this.S1S1oh6JqPI = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1230823240 ^ 1230803054));
            }
        }

        /// <summary>
        /// The four scale precision settings are strings. A reader needing a digit count must parse
        /// them, and nothing here limits them to a range.
        /// </summary>
        public virtual string DigitalScaleAmountPrecision
        {
            get => 
                this.inr1oXIMxMK;
            set
            {
                this.inr1oXIMxMK = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(~1416384160 ^ -1416364533));
            }
        }

        /// <summary>
        /// Text precision setting. An empty or non-numeric value passes through unchanged.
        /// </summary>
        public virtual string DigitalScalePricePrecision
        {
            get => 
                this.OE91oWRuwnu;
            set
            {
                this.OE91oWRuwnu = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-880202834 - 1272489432) ^ 2142292568));
            }
        }

        /// <summary>
        /// Same string-based precision pattern as the two above.
        /// </summary>
        public virtual string DigitalScaleNumsPrecision
        {
            get => 
                this.o4y1oYmd1QE;
            set
            {
                this.o4y1oYmd1QE = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1963179369)) ^ 1963193007));
            }
        }

        /// <summary>
        /// Last of the four precision settings. Any text is accepted.
        /// </summary>
        public virtual string DigitalScaleWeightPrecision
        {
            get => 
                this.P3J1o5ou4EW;
            set
            {
                this.P3J1o5ou4EW = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(111935084 ^ 111915408));
            }
        }

        /// <summary>
        /// Non-virtual string setting with no checks.
        /// </summary>
        public string DigitalDownPromotePrice
        {
            get => 
                this.wYT1oKKgq0i;
            set
            {
                this.wYT1oKKgq0i = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1013327625 ^ -1013344989));
            }
        }

        /// <summary>
        /// The four SelfMainImg settings are separate numbered properties, each with its own field
        /// rather than a shared collection. Code that walks them has to name each one.
        /// </summary>
        public virtual string SelfMainImg1
        {
            get => 
                this.YV01ovhbU4i;
            set
            {
                this.YV01ovhbU4i = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(840494594 << 2 ^ -932985138));
            }
        }

        /// <summary>
        /// Second numbered slot. It is independent of the others.
        /// </summary>
        public virtual string SelfMainImg2
        {
            get => 
                this.wEw1o0215Za;
            set
            {
                this.wEw1o0215Za = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-872036980 ^ -872039570));
            }
        }

        /// <summary>
        /// Third numbered slot. Setting it notifies only for this property.
        /// </summary>
        public virtual string SelfMainImg3
        {
            get => 
                this.ka91ob5Ko7u;
            set
            {
                this.ka91ob5Ko7u = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-2130695336 ^ -2130684506));
            }
        }

        /// <summary>
        /// Fourth and last of this group. There is no fifth slot.
        /// </summary>
        public virtual string SelfMainImg4
        {
            get => 
                this.qII1oCi1hhT;
            set
            {
                this.qII1oCi1hhT = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1935935947 ^ -1935963857));
            }
        }

        /// <summary>
        /// The SelfPosMainImg group mirrors SelfMainImg but uses distinct fields. A value set in
        /// one group does not appear in the other.
        /// </summary>
        public virtual string SelfPosMainImg1
        {
            get => 
                this.eXs1oD2RMpS;
            set
            {
                this.eXs1oD2RMpS = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(933848265 ^ 933829631));
            }
        }

        /// <summary>
        /// Second slot of this group. It is stored independently.
        /// </summary>
        public virtual string SelfPosMainImg2
        {
            get => 
                this.NVN1oegaJ0T;
            set
            {
                this.NVN1oegaJ0T = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1580800966 ^ -1580819614));
            }
        }

        /// <summary>
        /// Third slot, with its own field and notification.
        /// </summary>
        public virtual string SelfPosMainImg3
        {
            get => 
                this.R5S1o3H0UUa;
            set
            {
                this.R5S1o3H0UUa = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1040898487 << 4 ^ 525474794));
            }
        }

        /// <summary>
        /// Fourth and last of this group.
        /// </summary>
        public virtual string SelfPosMainImg4
        {
            get => 
                this.Hch1oTr9mun;
            set
            {
                this.Hch1oTr9mun = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(-1644997902 ^ -1645007506));
            }
        }

        /// <summary>
        /// Virtual string setting, not a bool. Any text is stored and notified.
        /// </summary>
        public virtual string WXMemberCodeAutoPay
        {
            get => 
                this.Acx1ooLRq2R;
            set
            {
                this.Acx1ooLRq2R = value;
                base.RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(779841804 << 1 ^ 1559666086));
            }
        }
    }
}
