/*
 * Holds self-service, scanner, voice, display-style and partner-integration settings on
 * SystemParam as string properties, each reading and writing one private field. Most setters store
 * the value first and then call RaisePropertyChanged with the property's own name, so listeners
 * such as data bindings are told of a change only after the field already holds it. The three
 * ecantong properties are plain, non-virtual and raise no notification. No setter parses,
 * validates or compares, so numeric codes, ports, volumes and day counts stay text, and every
 * assignment notifies, even of an unchanged or null value.
 */
namespace Models.DBModels
{
    public partial class SystemParam : NotificationObject
    {
        /// <summary>
        /// 操作员删除产品作者
        /// </summary>
        public virtual string SelfDelProductAuthor
        {
            get
            {
                return IQx1wHL7N5u;
            }
            set
            {
                // The field is written before the notification so that a handler reading
                // SelfDelProductAuthor inside the change event already sees the new value.
                IQx1wHL7N5u = value;
                // The literal must match the property name exactly; if the property is renamed and
                // this string is not, listeners filtering by name miss the change.
                this.RaisePropertyChanged("SelfDelProductAuthor");
            }
        }

        /// <summary>
        /// 操作员不能设置付款方式
        /// </summary>
        public virtual string SelfPayVisible
        {
            get
            {
                return cjm1wSMZPrX;
            }
            set
            {
                cjm1wSMZPrX = value;
                this.RaisePropertyChanged("SelfPayVisible");
            }
        }

        /// <summary>
        /// 操作员的收银方式
        /// </summary>
        public virtual string SelfFastPay
        {
            get
            {
                return gaG1wfaxJSM;
            }
            set
            {
                // Like the other notifying setters, this fires a change event even when the same
                // string is assigned again, since nothing compares old and new.
                gaG1wfaxJSM = value;
                this.RaisePropertyChanged("SelfFastPay");
            }
        }

        /// <summary>
        /// 限制操作员级别查看会员头像
        /// </summary>
        public virtual string SelfMemberFace
        {
            get
            {
                return nSn1wgF3Zvb;
            }
            set
            {
                nSn1wgF3Zvb = value;
                this.RaisePropertyChanged("SelfMemberFace");
            }
        }
        /// <summary>
        /// 操作员进行非会员收银
        /// </summary>
        public virtual string IsNonVipPayment
        {
            get
            {
                return cGF1wmCewJ4;
            }
            set
            {
                // Null is accepted and stored as is, and the notification still fires.
                cGF1wmCewJ4 = value;
                this.RaisePropertyChanged("IsNonVipPayment");
            }
        }
        /// <summary>
        /// 操作员设置不允许手输会员卡号
        /// </summary>
        public virtual string SelfVipNotInputNo
        {
            get
            {
                return ciy1wz1awm6;
            }
            set
            {
                ciy1wz1awm6 = value;
                this.RaisePropertyChanged("SelfVipNotInputNo");
            }
        }

        /// <summary>
        /// 扫描枪设备  1为串口   2.为usb
        /// </summary>
        public virtual string ScanComponent
        {
            get
            {
                return Nff12qt04JK;
            }
            set
            {
                // Per the summary, "1" selects a serial-port scanner and "2" a USB one; any other
                // string is stored unchanged because nothing here checks it.
                Nff12qt04JK = value;
                this.RaisePropertyChanged("ScanComponent");
            }
        }

        /// <summary>
        /// 操作员使用自助开台产品自动加单模式   1.上一级菜单避免操作错误   2.当前菜单方便用户，可能出现重复点菜
        /// </summary>
        public virtual string SelfProductAutoModel
        {
            get
            {
                return n2212jPcNRY;
            }
            set
            {
                // The summary's codes "1" (return to the previous menu) and "2" (stay on the
                // current menu) are kept as text; callers compare the string.
                n2212jPcNRY = value;
                this.RaisePropertyChanged("SelfProductAutoModel");
            }
        }
        /// <summary>
        /// 播报语音的音量
        /// </summary>
        public virtual string SelfPlayVoiceVolume
        {
            get
            {
                return xgw128o1YX4;
            }
            set
            {
                // The volume is a string, so converting it to a number and handling empty or
                // non-numeric text is left to whoever reads it.
                xgw128o1YX4 = value;
                this.RaisePropertyChanged("SelfPlayVoiceVolume");
            }
        }
        /// <summary>
        /// 样式设置,1.餐饮，2.足浴，3.桌球，4.美容，5.皮影,6餐饮新样式
        /// </summary>
        public virtual string SelfStyle
        {
            get
            {
                return r4B12FKon2M;
            }
            set
            {
                // The summary lists style codes "1" to "6"; any value outside that list is stored
                // without complaint.
                r4B12FKon2M = value;
                this.RaisePropertyChanged("SelfStyle");
            }
        }
        /// <summary>
        /// 钉钉应用秘钥
        /// </summary>
        public virtual string dingdingappSecret
        {
            get
            {
                return oUl12nGadun;
            }
            set
            {
                // The app secret is held as plain text in this object and raises the same named
                // notification as the other settings.
                oUl12nGadun = value;
                this.RaisePropertyChanged("dingdingappSecret");
            }
        }
        /// <summary>
        /// 钉钉考勤设备标识
        /// </summary> 
        public virtual string dingdingequipmentId
        {
            get
            {
                return XKs121RFKc7;
            }
            set
            {
                XKs121RFKc7 = value;
                this.RaisePropertyChanged("dingdingequipmentId");
            }
        }
        /// <summary>
        /// 钉钉考勤IP
        /// </summary>
        public virtual string dingdingIP
        {
            get
            {
                return d0g12V9XFBc;
            }
            set
            {
                d0g12V9XFBc = value;
                this.RaisePropertyChanged("dingdingIP");
            }
        }
        /// <summary>
        /// 钉钉考勤端口号
        /// </summary>
        public virtual string dingdingPort
        {
            get
            {
                return MT912pl98Rs;
            }
            set
            {
                // The port arrives as text; turning it into a number and rejecting a bad one
                // happens, if at all, where it is read.
                MT912pl98Rs = value;
                this.RaisePropertyChanged("dingdingPort");
            }
        }

        /// <summary>
        /// 钉钉删除图片
        /// </summary>
        public virtual string dingdingDelPhotoDays
        {
            get
            {
                return gsg12iS8sga;
            }
            set
            {
                // Holds a day count for deleting photos, per the summary, but as a string with no
                // range check, so "0", negative or empty values pass through.
                gsg12iS8sga = value;
                this.RaisePropertyChanged("dingdingDelPhotoDays");
            }
        }

        /// <summary>
        /// Unlike the notifying properties, this one is neither virtual nor notifying: assigning it
        /// does not refresh bound views, and a derived class cannot override it.
        /// </summary>
        public string ecantongappid
        {
            get
            {
                return Js1127v2mgK;
            }
            set
            {
                // Only stores the value; no RaisePropertyChanged call follows.
                Js1127v2mgK = value;
            }
        }

        public string ecantongappsecret
        {
            get
            {
                return r0n12MHbTVu;
            }
            set
            {
                r0n12MHbTVu = value;
            }
        }

        /// <summary>
        /// Same plain pattern as ecantongappid, so a change to the key is invisible to change
        /// listeners.
        /// </summary>
        public string ecantongprivatekey
        {
            get
            {
                return qjh12sNT9tp;
            }
            set
            {
                qjh12sNT9tp = value;
            }
        }

        /// <summary>
        /// 会员卡检索方式
        /// </summary>
        public virtual string VipSearchType
        {
            get
            {
                return tlk129hca4S;
            }
            set
            {
                // The search type is free text; its meaning is decided by the code that reads it.
                tlk129hca4S = value;
                this.RaisePropertyChanged("VipSearchType");
            }
        }

        /// <summary>
        /// 失信通
        /// </summary>
        public virtual string ShiXinTongURL
        {
            get
            {
                return nVR12PmtLZo;
            }
            set
            {
                // Each ShiXinTong setting notifies under its own name, so a listener must react to
                // each of the five separately.
                nVR12PmtLZo = value;
                this.RaisePropertyChanged("ShiXinTongURL");
            }
        }
        /// <summary>
        /// 失信通
        /// </summary>
        public virtual string ShiXinTongAPPID
        {
            get
            {
                return Tjv12IujNZs;
            }
            set
            {
                Tjv12IujNZs = value;
                this.RaisePropertyChanged("ShiXinTongAPPID");
            }
        }
        /// <summary>
        /// 失信通
        /// </summary>
        public virtual string ShiXinTongAPPSECRET
        {
            get
            {
                return HYq12EjY1QD;
            }
            set
            {
                // The secret is stored and announced like any other setting, with its name passed
                // to listeners.
                HYq12EjY1QD = value;
                this.RaisePropertyChanged("ShiXinTongAPPSECRET");
            }
        }
        /// <summary>
        /// 失信通
        /// </summary>
        public virtual string ShiXinTongSerial
        {
            get
            {
                return DlG126JHO20;
            }
            set
            {
                DlG126JHO20 = value;
                this.RaisePropertyChanged("ShiXinTongSerial");
            }
        }
        /// <summary>
        /// 失信通
        /// </summary>
        public virtual string ShiXinTongName
        {
            get
            {
                return kYs12uvsxUn;
            }
            set
            {
                // Name notifies last among the ShiXinTong settings only in declaration order; the
                // order in which callers assign them is up to them.
                kYs12uvsxUn = value;
                this.RaisePropertyChanged("ShiXinTongName");
            }
        }
    }
}
