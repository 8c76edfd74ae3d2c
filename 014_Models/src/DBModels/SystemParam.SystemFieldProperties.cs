/*
 * Exposes a batch of SystemParam settings as bindable properties, each a thin pass-through over
 * its own private field. Every getter returns the field untouched. Every setter writes the field
 * first and then calls RaisePropertyChanged, inherited from NotificationObject, with the
 * property's own name. Nothing here validates, parses, trims or compares values: four settings are
 * ints and the rest are raw strings, and any value, including null, empty or an exact repeat, is
 * stored and announced. The properties share no state, so they can be set in any order and one
 * setter never touches another's field.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using Models;
    
    
    public partial class SystemParam : NotificationObject
    {
        /// <summary>
        /// The string is stored exactly as passed in, with no trimming or case folding. Code that
        /// reads this flag has to agree on its spelling: "Y" and "y" would be stored as two
        /// different values.
        /// </summary>
        public virtual string AllocationOrderNeedReceivSignFlag
        {
            get
            {
                // The getter has no side effects and loads nothing on demand. It returns whatever
                // was last assigned, or the field's initial value if nothing has been assigned
                // yet.
                return this.system_allocation_order_need_receiv_sign_flag;
            }
            set
            {
                // The field is written before the notification is raised. A handler that reads
                // AllocationOrderNeedReceivSignFlag in response therefore sees the new value.
                // Swapping these two lines would hand it the old one.
                this.system_allocation_order_need_receiv_sign_flag = value;
                // No equality check comes before this call. Assigning the same string twice raises
                // the notification twice, so anything reacting to it must tolerate repeats.
                this.RaisePropertyChanged("AllocationOrderNeedReceivSignFlag");
            }
        }

        public virtual string PresentItemInDuct
        {
            get
            {
                return this.system_present_item_in_duct;
            }
            set
            {
                this.system_present_item_in_duct = value;
                this.RaisePropertyChanged("PresentItemInDuct");
            }
        }

		/// <summary>
		/// This is one of the four int settings in this class. The setter accepts zero and negative
		/// numbers without complaint, so code that uses this as a count must guard against values
		/// such as 0 or -1 itself.
		/// </summary>
		public virtual int SelfProductRowCount
		{
			get
			{
				return this.system_self_product_rowcount;
			}
			set
			{
                this.system_self_product_rowcount = value;
				this.RaisePropertyChanged("SelfProductRowCount");
			}
		}

		/// <summary>
		/// This value is independent of SelfProductRowCount. Setting one raises only its own name,
		/// so a listener that needs both counts must respond to either notification and re-read the
		/// other.
		/// </summary>
		public virtual int SelfProductColumnCount
		{
			get
			{
				return this.system_self_product_columncount;
			}
			set
			{
                this.system_self_product_columncount = value;
				this.RaisePropertyChanged("SelfProductColumnCount");
			}
		}

        /// <summary>
        /// The value is a plain string with no parsing. Any structure inside it is interpreted only
        /// by the code that reads ColorSizeScreen.
        /// </summary>
        public virtual string ColorSizeScreen
        {
            get
            {
                return this.system_color_size_screen;
            }
            set
            {
                this.system_color_size_screen = value;
                this.RaisePropertyChanged("ColorSizeScreen");
            }
        }

        /// <summary>
        /// SalePriceLessInpriceFlag and ProductExceedingInPrice are stored in separate fields.
        /// Changing one never updates or clears the other, even though both names mention an
        /// in-price.
        /// </summary>
        public virtual string SalePriceLessInpriceFlag
        {
            get
            {
                return this.system_sale_price_less_inprice_flag;
            }
            set
            {
                this.system_sale_price_less_inprice_flag = value;
                this.RaisePropertyChanged("SalePriceLessInpriceFlag");
            }
        }

        /// <summary>
        /// The property name starts with a lower-case letter, and the string passed to
        /// RaisePropertyChanged matches that exact casing. Names are matched as strings, so
        /// renaming the property without editing the literal would leave listeners on the old name
        /// with no notification.
        /// </summary>
        public virtual string vipEqualPhone
        {
            get
            {
                return this.system_vip_equal_phone;
            }
            set
            {
                this.system_vip_equal_phone = value;
                this.RaisePropertyChanged("vipEqualPhone");
            }
        }

        /// <summary>
        /// ccsaccount, ccscode and ccskey are three separate strings with no combined update.
        /// Setting them one after another raises three notifications, and a listener may observe a
        /// moment where only some of the three have changed.
        /// </summary>
        public virtual string ccsaccount
        {
            get
            {
                return this.system_ccsaccount;
            }
            set
            {
                this.system_ccsaccount = value;
                this.RaisePropertyChanged("ccsaccount");
            }
        }

        public virtual string ccscode
        {
            get
            {
                return this.system_ccscode;
            }
            set
            {
                this.system_ccscode = value;
                this.RaisePropertyChanged("ccscode");
            }
        }

        /// <summary>
        /// The value is kept as the string passed in. The notification carries only the name
        /// "ccskey", not the value, so a listener must read the property to obtain it.
        /// </summary>
        public virtual string ccskey
        {
            get
            {
                return this.system_ccskey;
            }
            set
            {
                this.system_ccskey = value;
                this.RaisePropertyChanged("ccskey");
            }
        }

        /// <summary>
        /// MakeTableNoMode, TableNoStart and TableNoEnd are all strings. No numeric range between
        /// the start and the end is parsed or checked here: a start of "10" with an end of "9" is
        /// stored as given.
        /// </summary>
        public virtual string MakeTableNoMode
        {
            get
            {
                return this.system_make_table_no_mode;
            }
            set
            {
                this.system_make_table_no_mode = value;
                this.RaisePropertyChanged("MakeTableNoMode");
            }
        }

        /// <summary>
        /// Setting TableNoStart does not re-evaluate TableNoEnd or TableNoFilterString. Each of
        /// these three raises only its own notification.
        /// </summary>
        public virtual string TableNoStart
        {
            get
            {
                return this.system_table_no_start;
            }
            set
            {
                this.system_table_no_start = value;
                this.RaisePropertyChanged("TableNoStart");
            }
        }

        public virtual string TableNoEnd
        {
            get
            {
                return this.system_table_no_end;
            }
            set
            {
                this.system_table_no_end = value;
                this.RaisePropertyChanged("TableNoEnd");
            }
        }

        /// <summary>
        /// TableNoFilterString is kept separately from the start and end values. Changing either
        /// bound does not recompute or clear this string.
        /// </summary>
        public virtual string TableNoFilterString
        {
            get
            {
                return this.system_table_no_filterstring;
            }
            set
            {
                this.system_table_no_filterstring = value;
                this.RaisePropertyChanged("TableNoFilterString");
            }
        }

        /// <summary>
        /// The property name and the field name differ here (PackagedGoodsFlag over
        /// system_pack_goods_flag), so a text search for one will not find the other.
        /// </summary>
        public virtual string PackagedGoodsFlag
        {
            get
            {
                return this.system_pack_goods_flag;
            }
            set
            {
                this.system_pack_goods_flag = value;
                this.RaisePropertyChanged("PackagedGoodsFlag");
            }
        }
        
        /// <summary>
        /// StartNewLabelMode and StartEasyElecMode are separate strings. Nothing in these setters
        /// keeps them mutually exclusive: both can hold the same value at once.
        /// </summary>
        public virtual string StartNewLabelMode
        {
            get
            {
                return this.system_startnewlabel_mode;
            }
            set
            {
                this.system_startnewlabel_mode = value;
                this.RaisePropertyChanged("StartNewLabelMode");
            }
        }

        public virtual string StartEasyElecMode
        {
            get
            {
                return this.system_starteasyelec_mode;
            }
            set
            {
                this.system_starteasyelec_mode = value;
                this.RaisePropertyChanged("StartEasyElecMode");
            }
        }

        /// <summary>
        /// Like the other flag-style strings, this one stores null and an empty string as distinct
        /// values. Whether either counts as "off" is decided by the code that reads it.
        /// </summary>
        public virtual string PosSaleJustByScanner
        {
            get
            {
                return this.system_pos_salejustbyscanner;
            }
            set
            {
                this.system_pos_salejustbyscanner = value;
                this.RaisePropertyChanged("PosSaleJustByScanner");
            }
        }

        /// <summary>
        /// The lower-case leading letter is part of the notified name "billNterUse". A listener
        /// keyed on a differently cased name would not match it.
        /// </summary>
        public virtual string billNterUse
        {
            get
            {
                return this.system_billnter_use;
            }
            set
            {
                this.system_billnter_use = value;
                this.RaisePropertyChanged("billNterUse");
            }
        }

        /// <summary>
        /// The setter stores the assigned string directly and the getter hands back whatever was
        /// last set. No hashing or masking happens in this property.
        /// </summary>
        public virtual string VipPassword
        {
            get
            {
                return this.system_vip_password;
            }
            set
            {
                this.system_vip_password = value;
                this.RaisePropertyChanged("VipPassword");
            }
        }
        /// <summary>
        /// 库存调拨时商品单据使用盘点库存
        /// </summary>
        public virtual string InventoryStockflag
        {
            // The notified name ends in a lower-case "flag", exactly as the property is spelled.
            // It must stay identical to the property name for name-based listeners to react.
            get
            {
                return this.system_inventory_stockflag;
            }
            set
            {
                this.system_inventory_stockflag = value;
                this.RaisePropertyChanged("InventoryStockflag");
            }
        }
        /// <summary>
        /// 多个单据使用同日期
        /// </summary>
        public virtual string datedatemeanwhile
        {
            // The getter and setter work exactly like every other property here. The notified
            // string "datedatemeanwhile" keeps the property's all-lower-case spelling.
            get
            {
                return this.system_datedatemeanwhile;
            }
            set
            {
                this.system_datedatemeanwhile = value;
                this.RaisePropertyChanged("datedatemeanwhile");
            }
        }
        /// <summary>
        /// QuantityHandOver is a string rather than a number. Any quantity rule it selects is
        /// interpreted elsewhere, and a value such as "abc" is accepted unchanged.
        /// </summary>
        public virtual string QuantityHandOver
        {
            get
            {
                return this.system_quantity_hand_over;
            }
            set
            {
                this.system_quantity_hand_over = value;
                this.RaisePropertyChanged("QuantityHandOver");
            }
        }
        /// <summary>
        /// The value is stored verbatim, and setting it raises only "RegisterBillRemark". Other
        /// remark-related settings are not affected.
        /// </summary>
        public virtual string RegisterBillRemark
        {
            get
            {
                return this.system_register_bill_remark;
            }
            set
            {
                this.system_register_bill_remark = value;
                this.RaisePropertyChanged("RegisterBillRemark");
            }
        }

        /// <summary>
        /// This flag is independent of ManualDiscountNotPoint and the other payment settings. Each
        /// one is written and announced on its own.
        /// </summary>
        public virtual string OnlinePayNotRemoveZero
        {
            get
            {
                return this.system_onlinepay_not_removezero;
            }
            set
            {
                this.system_onlinepay_not_removezero = value;
                this.RaisePropertyChanged("OnlinePayNotRemoveZero");
            }
        }

        /// <summary>
        /// The field is named system_use_hotsaleproduct_by_mach, which differs in form from the
        /// property name. This matters when tracing where the value is loaded or saved.
        /// </summary>
        public virtual string UseHotSaleProductByMach
        {
            get
            {
                return this.system_use_hotsaleproduct_by_mach;
            }
            set
            {
                this.system_use_hotsaleproduct_by_mach = value;
                this.RaisePropertyChanged("UseHotSaleProductByMach");
            }
        }

        /// <summary>
        /// The spelling "Blod" appears in the property name and in the notified string. The two
        /// must stay identical, or listeners keyed on one spelling will miss the other.
        /// </summary>
        public virtual string ShowProductFontBlod
        {
            get
            {
                return this.system_showproduct_fontblod;
            }
            set
            {
                this.system_showproduct_fontblod = value;
                this.RaisePropertyChanged("ShowProductFontBlod");
            }
        }

        /// <summary>
        /// The value is stored as a plain string. Setting it only records the value and raises the
        /// notification; nothing is started or initialised from this setter.
        /// </summary>
        public virtual string AutoInitStartYZM
        {
            get
            {
                return this.system_autoinit_start_yzm;
            }
            set
            {
                this.system_autoinit_start_yzm = value;
                this.RaisePropertyChanged("AutoInitStartYZM");
            }
        }

        public virtual string OptimizeAddGoodsSpeed
        {
            get
            {
                return this.system_optimize_addgoodsspeed;
            }
            set
            {
                this.system_optimize_addgoodsspeed = value;
                this.RaisePropertyChanged("OptimizeAddGoodsSpeed");
            }
        }

        /// <summary>
        /// Only the string setting is held here. No cache is created, flushed or cleared when it
        /// changes.
        /// </summary>
        public virtual string ShoppingCarCache
        {
            get
            {
                return this.system_shopping_car_cache;
            }
            set
            {
                this.system_shopping_car_cache = value;
                this.RaisePropertyChanged("ShoppingCarCache");
            }
        }

        /// <summary>
        /// AliPayPlayVoice and AliPayPlayAmt are independent strings. Turning one on through its
        /// setter does not change the other.
        /// </summary>
        public virtual string AliPayPlayVoice
        {
            get
            {
                return this.system_alipay_playvoice;
            }
            set
            {
                this.system_alipay_playvoice = value;
                this.RaisePropertyChanged("AliPayPlayVoice");
            }
        }

        public virtual string AliPayPlayAmt
        {
            get
            {
                return this.system_alipay_playamt;
            }
            set
            {
                this.system_alipay_playamt = value;
                this.RaisePropertyChanged("AliPayPlayAmt");
            }
        }

        /// <summary>
        /// The property is spelled PlayVoiceIntevel while its field is system_playvoiceinterval.
        /// The notification uses the property spelling. The int is stored with no unit conversion
        /// and no range check, so 0 or a negative number is kept as given.
        /// </summary>
        public virtual int PlayVoiceIntevel
        {
            get
            {
                return this.system_playvoiceinterval;
            }
            set
            {
                this.system_playvoiceinterval = value;
                this.RaisePropertyChanged("PlayVoiceIntevel");
            }
        }

        /// <summary>
        /// Assigning this string only stores it and raises the notification. The setter itself does
        /// not change any WPF tablet behaviour.
        /// </summary>
        public virtual string DisableWPFTabletSupport
        {
            get
            {
                return this.system_disable_wpftablet_support;
            }
            set
            {
                this.system_disable_wpftablet_support = value;
                this.RaisePropertyChanged("DisableWPFTabletSupport");
            }
        }

        public virtual string ProductExceedingInPrice
        {
            get
            {
                return this.system_product_exceedinginprice;
            }
            set
            {
                this.system_product_exceedinginprice = value;
                this.RaisePropertyChanged("ProductExceedingInPrice");
            }
        }

        /// <summary>
        /// FuzzyQueryParaNew and barcodeFuzzyQuery are stored in separate fields. Each setter
        /// raises only its own name.
        /// </summary>
        public virtual string FuzzyQueryParaNew
        {
            get
            {
                return this.system_fuzzy_query_para_new;
            }
            set
            {
                this.system_fuzzy_query_para_new = value;
                this.RaisePropertyChanged("FuzzyQueryParaNew");
            }
        }

        /// <summary>
        /// The value is an opaque string. Any sort order it selects is applied by the code that
        /// reads ZMMainProductSort, not here.
        /// </summary>
        public virtual string ZMMainProductSort
        {
            get
            {
                return this.system_zm_mainproductsort;
            }
            set
            {
                this.system_zm_mainproductsort = value;
                this.RaisePropertyChanged("ZMMainProductSort");
            }
        }

        /// <summary>
        /// The value is a string, not a count. A value such as "2" is stored without being parsed,
        /// and limits on it are enforced by its readers, if at all.
        /// </summary>
        public virtual string FavPayOneTimesOfBill
        {
            get
            {
                return this.system_favpay_onetimes_of_bill;
            }
            set
            {
                this.system_favpay_onetimes_of_bill = value;
                this.RaisePropertyChanged("FavPayOneTimesOfBill");
            }
        }

        /// <summary>
        /// BillnoRule through invoicememo3, plus ManualDiscountPointPercent, are declared without
        /// virtual. Unlike the rest of this class, they cannot be overridden in a derived type.
        /// </summary>
        public string BillnoRule
        {
            get
            {
                return this.system_billno_rule;
            }
            set
            {
                this.system_billno_rule = value;
                this.RaisePropertyChanged("BillnoRule");
            }
        }

        /// <summary>
        /// ManualDiscountNotPoint and ManualDiscountPointPercent are stored separately. Setting one
        /// leaves the other unchanged.
        /// </summary>
        public string ManualDiscountNotPoint
        {
            get
            {
                return this.system_manualdiscount_notpoint;
            }
            set
            {
                this.system_manualdiscount_notpoint = value;
                this.RaisePropertyChanged("ManualDiscountNotPoint");
            }
        }

        /// <summary>
        /// The value is stored as given. Setting it computes or refreshes nothing.
        /// </summary>
        public string OptimizeHWUniqueID
        {
            get
            {
                return this.system_optimize_hwuniqueid;
            }
            set
            {
                this.system_optimize_hwuniqueid = value;
                this.RaisePropertyChanged("OptimizeHWUniqueID");
            }
        }

        public string NotPopUpMemberPay
        {
            get
            {
                return this.system_notpopupmemberpay;
            }
            set
            {
                this.system_notpopupmemberpay = value;
                this.RaisePropertyChanged("NotPopUpMemberPay");
            }
        }

        /// <summary>
        /// PrnLabelOrderNoMode, PrnLabelSignMode and LabelPrinterSignID are three independent
        /// strings. Code that needs a consistent set must read all three after the last of them has
        /// been assigned.
        /// </summary>
        public string PrnLabelOrderNoMode
        {
            get
            {
                return this.system_prnlabel_orderno_mode;
            }
            set
            {
                this.system_prnlabel_orderno_mode = value;
                this.RaisePropertyChanged("PrnLabelOrderNoMode");
            }
        }

        public string PrnLabelSignMode
        {
            get
            {
                return this.system_prnlabel_sign_mode;
            }
            set
            {
                this.system_prnlabel_sign_mode = value;
                this.RaisePropertyChanged("PrnLabelSignMode");
            }
        }

        public string LabelPrinterSignID
        {
            get
            {
                return this.system_labelprinter_signid;
            }
            set
            {
                this.system_labelprinter_signid = value;
                this.RaisePropertyChanged("LabelPrinterSignID");
            }
        }

        /// <summary>
        /// invoice and invoicememo1 to invoicememo3 are four separate fields. Updating the memos
        /// raises three notifications, one per assignment.
        /// </summary>
        public string invoice
        {
            get
            {
                return this.system_invoice;
            }
            set
            {
                this.system_invoice = value;
                this.RaisePropertyChanged("invoice");
            }
        }
        public string invoicememo1
        {
            get
            {
                return this.system_invoicememo1;
            }
            set
            {
                this.system_invoicememo1 = value;
                this.RaisePropertyChanged("invoicememo1");
            }
        }
        public string invoicememo2
        {
            get
            {
                return this.system_invoicememo2;
            }
            set
            {
                this.system_invoicememo2 = value;
                this.RaisePropertyChanged("invoicememo2");
            }
        }
        public string invoicememo3
        {
            get
            {
                return this.system_invoicememo3;
            }
            set
            {
                this.system_invoicememo3 = value;
                this.RaisePropertyChanged("invoicememo3");
            }
        }

        /// <summary>
        /// The notified name "storename" is all lower case, while the field is system_store_name.
        /// Use the field name when searching for where the value is loaded.
        /// </summary>
        public virtual string storename
        {
            get
            {
                return this.system_store_name;
            }
            set
            {
                this.system_store_name = value;
                this.RaisePropertyChanged("storename");
            }
        }

        /// <summary>
        /// The ticketmemo properties are backed by fields named system_receipt_memo1 to
        /// system_receipt_memo3. The property number matches the field number: ticketmemo2 reads
        /// system_receipt_memo2.
        /// </summary>
        public virtual string ticketmemo1
        {
            get
            {
                return this.system_receipt_memo1;
            }
            set
            {
                this.system_receipt_memo1 = value;
                this.RaisePropertyChanged("ticketmemo1");
            }
        }
        public virtual string ticketmemo2
        {
            get
            {
                return this.system_receipt_memo2;
            }
            set
            {
                this.system_receipt_memo2 = value;
                this.RaisePropertyChanged("ticketmemo2");
            }
        }
        public virtual string ticketmemo3
        {
            get
            {
                return this.system_receipt_memo3;
            }
            set
            {
                this.system_receipt_memo3 = value;
                this.RaisePropertyChanged("ticketmemo3");
            }
        }

        /// <summary>
        /// This flag and OrderSignOpenSupSetWindowFlag are independent strings. Both keep the
        /// "Custorm" and "Sup" spellings in their notified names.
        /// </summary>
        public virtual string OrderSignOpenCustormSetWindowFlag
        {
            get
            {
                return this.system_ordersign_opencustormsetwindowflag;
            }
            set
            {
                this.system_ordersign_opencustormsetwindowflag = value;
                this.RaisePropertyChanged("OrderSignOpenCustormSetWindowFlag");
            }
        }

        /// <summary>
        /// NotShowBarCode and TextModeShowBarcode are stored separately. Nothing here resolves what
        /// happens when both are set, so that is left to the readers.
        /// </summary>
        public virtual string NotShowBarCode
        {
            get
            {
                return this.system_not_showbarcode;
            }
            set
            {
                this.system_not_showbarcode = value;
                this.RaisePropertyChanged("NotShowBarCode");
            }
        }

        public virtual string OrderSignOpenSupSetWindowFlag
        {
            get
            {
                return this.system_ordersign_opensupsetwindowflag;
            }
            set
            {
                this.system_ordersign_opensupsetwindowflag = value;
                this.RaisePropertyChanged("OrderSignOpenSupSetWindowFlag");
            }
        }
        /// <summary>
        /// The five WXMALL_ properties are independent strings with underscores kept in their
        /// notified names. Setting one does not validate it against the others.
        /// </summary>
        public virtual string WXMALL_IsDaDaPS
        {
            get
            {
                return this.system_wxmall_is_dadaps;
            }
            set
            {
                this.system_wxmall_is_dadaps = value;
                this.RaisePropertyChanged("WXMALL_IsDaDaPS");
            }
        }
        public virtual string WXMALL_IsDaDaPSDefault
        {
            get
            {
                return this.system_wxmall_is_dadapsdefault;
            }
            set
            {
                this.system_wxmall_is_dadapsdefault = value;
                this.RaisePropertyChanged("WXMALL_IsDaDaPSDefault");
            }
        }
        public virtual string WXMALL_STORE_DaCode
        {
            get
            {
                return this.system_wxmall_store_dacode;
            }
            set
            {
                this.system_wxmall_store_dacode = value;
                this.RaisePropertyChanged("WXMALL_STORE_DaCode");
            }
        }
        public virtual string WXMALL_StationId
        {
            get
            {
                return this.system_wxmall_stationid;
            }
            set
            {
                this.system_wxmall_stationid = value;
                this.RaisePropertyChanged("WXMALL_StationId");
            }
        }
        public virtual string WXMALL_SourceId
        {
            get
            {
                return this.system_wxmall_sourceid;
            }
            set
            {
                this.system_wxmall_sourceid = value;
                this.RaisePropertyChanged("WXMALL_SourceId");
            }
        }

        public virtual string TextModeShowBarcode
        {
            get
            {
                return this.system_textmode_showbarcode;
            }
            set
            {
                this.system_textmode_showbarcode = value;
                this.RaisePropertyChanged("TextModeShowBarcode");
            }
        }

        public string ManualDiscountPointPercent
        {
            get
            {
                return this.system_manualdiscount_pointpercent;
            }
            set
            {
                this.system_manualdiscount_pointpercent = value;
                this.RaisePropertyChanged("ManualDiscountPointPercent");
            }
        }

        public virtual string MemberFaceLiveness
        {
            get
            {
                return this.system_member_face_liveness;
            }
            set
            {
                this.system_member_face_liveness = value;
                this.RaisePropertyChanged("MemberFaceLiveness");
            }
        }

        public virtual string MemberFaceQuality
        {
            get
            {
                return this.system_member_face_quality;
            }
            set
            {
                this.system_member_face_quality = value;
                this.RaisePropertyChanged("MemberFaceQuality");
            }
        }

        /// <summary>
        /// This is an int with no bounds check. A value of -1, or an index past the available
        /// entries, is stored unchanged, and callers that use it as an index must check it.
        /// </summary>
        public virtual int VideoIndex
        {
            get
            {
                return this.system_video_index;
            }
            set
            {
                this.system_video_index = value;
                this.RaisePropertyChanged("VideoIndex");
            }
        }

        /// <summary>
        /// VideoDPI is a string, not a number. It is not parsed here, so a malformed value surfaces
        /// only where it is read.
        /// </summary>
        public virtual string VideoDPI
        {
            get
            {
                return this.system_video_dpi;
            }
            set
            {
                this.system_video_dpi = value;
                this.RaisePropertyChanged("VideoDPI");
            }
        }

        /// <summary>
        /// The angle is kept as a string and not normalised. "450" is stored as "450", not reduced
        /// to "90".
        /// </summary>
        public virtual string RotatedAngle
        {
            get
            {
                return this.system_rotated_angle;
            }
            set
            {
                this.system_rotated_angle = value;
                this.RaisePropertyChanged("RotatedAngle");
            }
        }

        /// <summary>
        /// This setting is typed as string, not bool. Comparisons against it are string
        /// comparisons, and the notified name keeps the leading lower-case "b".
        /// </summary>
        public virtual string bStartThreadDev
        {
            get
            {
                return this.system_startthread_dev;
            }
            set
            {
                this.system_startthread_dev = value;
                this.RaisePropertyChanged("bStartThreadDev");
            }
        }

        public virtual string barcodeFuzzyQuery
        {
            get
            {
                return this.system_barcode_fuzzyquery;
            }
            set
            {
                this.system_barcode_fuzzyquery = value;
                this.RaisePropertyChanged("barcodeFuzzyQuery");
            }
        }

        /// <summary>
        /// The value is stored verbatim. Scanning behaviour tied to this flag is decided by whoever
        /// reads it.
        /// </summary>
        public virtual string ScanRepeatBarcodeTips
        {
            get
            {
                return this.system_scan_repeat_barcode_tips;
            }
            set
            {
                this.system_scan_repeat_barcode_tips = value;
                this.RaisePropertyChanged("ScanRepeatBarcodeTips");
            }
        }

        public virtual string ShowProductAllTypeOnlyShow
        {
            get
            {
                return this.system_showproduct_alltype_onlyshow;
            }
            set
            {
                this.system_showproduct_alltype_onlyshow = value;
                this.RaisePropertyChanged("ShowProductAllTypeOnlyShow");
            }
        }

        /// <summary>
        /// The field keeps the "custorm" spelling (system_custorm_pfpricetype). Searches need that
        /// exact form.
        /// </summary>
        public virtual string CustormPFPriceType
        {
            get
            {
                return this.system_custorm_pfpricetype;
            }
            set
            {
                this.system_custorm_pfpricetype = value;
                this.RaisePropertyChanged("CustormPFPriceType");
            }
        }

        /// <summary>
        /// The field is system_elecbarcode_notcalcmemberprice while the property shortens it to
        /// ElecBarCodeNotCalcMPrice. Both refer to the same stored value.
        /// </summary>
        public virtual string ElecBarCodeNotCalcMPrice
        {
            get
            {
                return this.system_elecbarcode_notcalcmemberprice;
            }
            set
            {
                this.system_elecbarcode_notcalcmemberprice = value;
                this.RaisePropertyChanged("ElecBarCodeNotCalcMPrice");
            }
        }

        /// <summary>
        /// Setting this raises "NotShowTotal" only. No total is recomputed here.
        /// </summary>
        public virtual string NotShowTotal
        {
            get
            {
                return this.system_notshow_total;
            }
            set
            {
                this.system_notshow_total = value;
                this.RaisePropertyChanged("NotShowTotal");
            }
        }

        /// <summary>
        /// 会员
        /// </summary>
        public virtual string VIP_REGISTER_STATUS
        {
            get
            {
                // The upper-case, underscored name is used unchanged as the notified string
                // "VIP_REGISTER_STATUS". The field underneath is system_register_status.
                return this.system_register_status;
            }
            set
            {
                this.system_register_status = value;
                this.RaisePropertyChanged("VIP_REGISTER_STATUS");
            }
        }
        /// <summary>
        /// VIP_PRESENT_FLAG and VIP_PRESENT_POINT are stored separately. Setting a point value does
        /// not switch the flag on.
        /// </summary>
        public virtual string VIP_PRESENT_FLAG
        {
            get
            {
                return this.system_present_flag;
            }
            set
            {
                this.system_present_flag = value;
                this.RaisePropertyChanged("VIP_PRESENT_FLAG");
            }
        }
        /// <summary>
        /// The point value is a string and is not parsed. Input such as "abc" or "-5" is accepted
        /// and announced like any other value.
        /// </summary>
        public virtual string VIP_PRESENT_POINT
        {
            get
            {
                return this.system_present_point;
            }
            set
            {
                this.system_present_point = value;
                this.RaisePropertyChanged("VIP_PRESENT_POINT");
            }
        }

        /// <summary>
        /// The value is stored as given and raises only "VIP_HAND_SIGNIN".
        /// </summary>
        public virtual string VIP_HAND_SIGNIN
        {
            get
            {
                return this.system_hand_signin;
            }
            set
            {
                this.system_hand_signin = value;
                this.RaisePropertyChanged("VIP_HAND_SIGNIN");
            }
        }

        /// <summary>
        /// Setting this flag records it only. No server time is fetched or applied in this setter.
        /// </summary>
        public virtual string UpdateServerTimeFlag
        {
            get
            {
                return this.system_updateservertimeflag;
            }
            set
            {
                this.system_updateservertimeflag = value;
                this.RaisePropertyChanged("UpdateServerTimeFlag");
            }
        }

        /// <summary>
        /// cgbilldateupdate and pfbilldateupdate are independent lower-case strings. Each
        /// notification uses that exact lower-case name.
        /// </summary>
        public virtual string cgbilldateupdate
        {
            get
            {
                return this.system_cgbilldateupdate;
            }
            set
            {
                this.system_cgbilldateupdate = value;
                this.RaisePropertyChanged("cgbilldateupdate");
            }
        }

        public virtual string pfbilldateupdate
        {
            get
            {
                return this.system_pfbilldateupdate;
            }
            set
            {
                this.system_pfbilldateupdate = value;
                this.RaisePropertyChanged("pfbilldateupdate");
            }
        }

        /// <summary>
        /// The value is stored verbatim. Which delivery price is used is decided by the code
        /// reading DeliveryPriceAdopted.
        /// </summary>
        public virtual string DeliveryPriceAdopted
        {
            get
            {
                return this.system_delivery_price_adopted;
            }
            set
            {
                this.system_delivery_price_adopted = value;
                this.RaisePropertyChanged("DeliveryPriceAdopted");
            }
        }

        /// <summary>
        /// The value is a string and is not range-checked or parsed here.
        /// </summary>
        public virtual string HtOverStockPerSale
        {
            get
            {
                return this.system_ht_overstockpersale;
            }
            set
            {
                this.system_ht_overstockpersale = value;
                this.RaisePropertyChanged("HtOverStockPerSale");
            }
        }

        /// <summary>
        /// ConfirmByPFSellSorting, PrnLabelByPFSellSorting and PrnPFSellSortingCloud are three
        /// independent settings. Each is written and announced on its own, so a listener can see
        /// them change one at a time.
        /// </summary>
        public virtual string ConfirmByPFSellSorting
        {
            get
            {
                return this.system_confirmbypfsellsorting;
            }
            set
            {
                this.system_confirmbypfsellsorting = value;
                this.RaisePropertyChanged("ConfirmByPFSellSorting");
            }
        }

        public virtual string PrnLabelByPFSellSorting
        {
            get
            {
                return this.system_prnlabelbypfsellsorting;
            }
            set
            {
                this.system_prnlabelbypfsellsorting = value;
                this.RaisePropertyChanged("PrnLabelByPFSellSorting");
            }
        }

        public virtual string PrnPFSellSortingCloud
        {
            get
            {
                return this.system_prnpfsellsortingcloud;
            }
            set
            {
                this.system_prnpfsellsortingcloud = value;
                this.RaisePropertyChanged("PrnPFSellSortingCloud");
            }
        }

        /// <summary>
        /// Setting this only stores the string. How authorisation codes are entered is enforced by
        /// its readers.
        /// </summary>
        public virtual string NotHandInputAuthCode
        {
            get
            {
                return this.system_nothandinputauthcode;
            }
            set
            {
                this.system_nothandinputauthcode = value;
                this.RaisePropertyChanged("NotHandInputAuthCode");
            }
        }

        /// <summary>
        /// VipCreditModel follows the same store-then-notify order as every property here. A
        /// handler for "VipCreditModel" therefore always reads the newly assigned string.
        /// </summary>
        public virtual string VipCreditModel
        {
            get
            {
                return this.system_vip_credit_model;
            }
            set
            {
                this.system_vip_credit_model = value;
                this.RaisePropertyChanged("VipCreditModel");
            }
        }
    }
}
