namespace Models.DBModels
{
    using System;

    /// <summary>
    /// 会员储值卡明细档 实体类 t_vip_leave_item
    /// </summary>
    [Serializable]
    public class t_vip_leave_item_Model : NotificationObject
    {
        /// <summary>
        /// One stored-value item for a member: the amount added, the amount used, and the remainder
        /// computed from them.
        /// </summary>
        public t_vip_leave_item_Model() { }

        /// <summary>
        /// 产品数量，注意：仅用于计算之用，尤其退回不产生负库存
        /// </summary>
        private decimal m_inputnum = 1M;

        /// <summary>
        /// 颜色名称
        /// </summary>
        private string m_colorname = "";

        /// <summary>
        /// 尺码名称
        /// </summary>
        private string m_sizename = "";

        /// <summary>
        /// 显示产品名称=产品名称+规格名称或者型号名称
        /// </summary>
        private string m_displayinputnum = StringDecoder.Decode("²²Ó¶·µ÷");

        /// <summary>
        /// 自动编号 column=id ,int类型
        /// </summary>
        private long m_id;
        /// <summary>
        /// 自动编号 column=id ,int类型
        /// </summary>
        public long id
        {
            // Stored as long, so ids beyond int range are kept.
            get { return this.m_id; }
            set { this.m_id = value; RaisePropertyChanged(StringDecoder.Decode("÷ú×ôÐôçÒ×Õ")); }
        }
        /// <summary>
        /// 商户编号 column=spid ,int类型
        /// </summary>
        private int m_spid;
        /// <summary>
        /// 商户编号 column=spid ,int类型
        /// </summary>
        public int spid
        {
            get { return this.m_spid; }
            set { this.m_spid = value; RaisePropertyChanged(StringDecoder.Decode("òøÛÛÛõñÐÐÚ½")); }
        }
        /// <summary>
        /// 门店编号 column=sid ,int类型
        /// </summary>
        private int m_sid;
        /// <summary>
        /// 门店编号 column=sid ,int类型
        /// </summary>
        public int sid
        {
            get { return this.m_sid; }
            set { this.m_sid = value; RaisePropertyChanged(StringDecoder.Decode("À×ÖÕ×ðÇÜ÷ÜÇÔÐ")); }
        }
        /// <summary>
        /// 会员编号 column=vipid ,varchar类型
        /// </summary>
        private string m_vipid;
        /// <summary>
        /// 会员编号 column=vipid ,varchar类型
        /// </summary>
        public string vipid
        {
            get { return this.m_vipid; }
            set { this.m_vipid = value; RaisePropertyChanged(StringDecoder.Decode("°¾¯¾¤ÙµÁ¹°Ù¶³³")); }
        }
        /// <summary>
        /// 产品编号 column=productid ,varchar类型
        /// </summary>
        private string m_productid;
        /// <summary>
        /// 产品编号 column=productid ,varchar类型
        /// </summary>
        public string productid
        {
            get { return this.m_productid; }
            set { this.m_productid = value; RaisePropertyChanged(StringDecoder.Decode("½À³Âº÷±ÆÁ®½£¼÷")); }
        }
        /// <summary>
        /// 加储金额 column=addnum ,decimal类型
        /// </summary>
        private decimal m_addnum;
        /// <summary>
        /// 加储金额 column=addnum ,decimal类型
        /// </summary>
        public decimal addnum
        {
            // Changing the added amount also changes num. Both notices are raised here, so bound
            // screens can refresh the remainder as well.
            get { return this.m_addnum; }
            set { this.m_addnum = value; RaisePropertyChanged(StringDecoder.Decode("À×ÖÕ×ðÇÜ÷ÜÇÔÐ")); RaisePropertyChanged(StringDecoder.Decode("®¿¯¼¬¶»¾¹¸³¹º")); }
        }
        /// <summary>
        /// 消费金额 column=decnum ,decimal类型
        /// </summary>
        private decimal m_decnum;
        /// <summary>
        /// 消费金额 column=decnum ,decimal类型
        /// </summary>
        public decimal decnum
        {
            // Changing the used amount changes num in the same way, so this setter also raises two
            // notices.
            get { return this.m_decnum; }
            set { this.m_decnum = value; RaisePropertyChanged(StringDecoder.Decode("÷ÍúãúÏÙóåúåÛ×")); RaisePropertyChanged(StringDecoder.Decode("ÞÙñÙßæÞÔáÚÔÙÙ")); }
        }
        /// <summary>
        /// 1开启2退单4退货8补单 column=status ,int类型
        /// </summary>
        private int m_status;
        /// <summary>
        /// 1开启2退单4退货8补单 column=status ,int类型
        /// </summary>
        public int status
        {
            // The values are flags (1, 2, 4, 8) and may be combined with bitwise OR, for example 2
            // | 4 = 6.
            get { return this.m_status; }
            set { this.m_status = value; RaisePropertyChanged(StringDecoder.Decode("ÒÃÝùÝÉÆ×úÏÆÎÖ")); }
        }
        /// <summary>
        /// 修改时间 column=updatetime ,datetime类型
        /// </summary>
        private DateTime m_updatetime;
        /// <summary>
        /// 修改时间 column=updatetime ,datetime类型
        /// </summary>
        public DateTime updatetime
        {
            get { return this.m_updatetime; }
            set { this.m_updatetime = value; RaisePropertyChanged(StringDecoder.Decode("ÇÜÓ×ÛÜÊÁÍÚÓÄÖõÚÒÎÇÒÌîÎÐÓ")); }
        }
        /// <summary>
        /// 门店名称 column=storename ,varchar类型
        /// </summary>
        private string m_storename;
        /// <summary>
        /// 门店名称 column=storename ,varchar类型
        /// </summary>
        public string storename
        {
            get { return this.m_storename; }
            set { this.m_storename = value; RaisePropertyChanged(StringDecoder.Decode("ÁÔÈµÊÓÁµÁÛÈõĬÎζ")); }
        }
        /// <summary>
        /// 产品款号 column=code ,varchar类型
        /// </summary>
        private string m_code;
        /// <summary>
        /// 产品款号 column=code ,varchar类型
        /// </summary>
        public string code
        {
            get { return this.m_code; }
            set { this.m_code = value; RaisePropertyChanged(StringDecoder.Decode("­¶¯¨¨·©ËÀª¨¨³¼")); }
        }
        /// <summary>
        /// 产品名称 column=name ,varchar类型
        /// </summary>
        private string m_name;
        /// <summary>
        /// 产品名称 column=name ,varchar类型
        /// </summary>
        public string name
        {
            get { return this.m_name; }
            set { this.m_name = value; RaisePropertyChanged(StringDecoder.Decode("ÓÒÑÛÝðÕËÜÉ«ÕèÛÛ")); }
        }
        /// <summary>
        /// 最终剩余数量 column=num ,decimal类型
        /// </summary>
        private decimal m_num;
        /// <summary>
        /// 最终剩余数量 column=num ,decimal类型
        /// </summary>
        public decimal num
        {
            // Always computed as addnum minus decnum, whatever was last assigned. For example, 100
            // added and 30 used gives 70. A result below zero is possible if more is used than
            // added.
            get { return this.m_addnum - this.m_decnum; }
            // The assigned value is stored, but the getter above does not read it.
            set { this.m_num = value; RaisePropertyChanged(StringDecoder.Decode("ßÔ×ÜÙøÎÙÌÑ×Ú")); }
        }
        /// <summary>
        /// 计算用的产品数量(非负数)
        /// </summary>
        public decimal inputnum
        {
            // The note says this must be non-negative, but the setter does not enforce it.
            get { return this.m_inputnum; }
            set { this.m_inputnum = value; RaisePropertyChanged(StringDecoder.Decode("ÜÔäÔÖ×íÕ×ÏÄÐÚúÐÖÑÐ")); }
        }
        /// <summary>
        /// 产品是否被选中
        /// </summary>
        private bool m_isSelected = false;

        /// <summary>
        /// 产品是否被选中isSelected
        /// </summary>
        public virtual bool IsSelected
        {
            // A screen-only selection flag, false by default, with no column behind it.
            get { return this.m_isSelected; }
            set { this.m_isSelected = value; RaisePropertyChanged(StringDecoder.Decode("ÔÅÚÚØÖÂ¦Ì¿ÔÖÑÎÛ")); }
        }

        /// <summary>
        /// 颜色编号
        /// </summary>
        private string m_colorid;

        /// <summary>
        /// 颜色编号
        /// </summary>
        public string colorid
        {
            get { return this.m_colorid; }
            set { this.m_colorid = value; RaisePropertyChanged(StringDecoder.Decode("òÍÌ§ÊäùñÐïßÎÖÍ")); }
        }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string colorname
        {
            // Raises two notices because the colour name also feeds another display value.
            get { return this.m_colorname; }
            set { this.m_colorname = value; RaisePropertyChanged(StringDecoder.Decode("ÆÄÄÅÐèÄòöÂÆÄÏÂ")); RaisePropertyChanged(StringDecoder.Decode("ÌÝâÒÜÕóÝãßÑÙÜÚ")); }
        }
        /// <summary>
        /// 尺码编号
        /// </summary>
        private string m_sizeid;

        /// <summary>
        /// 尺码编号
        /// </summary>
        public string sizeid
        {
            get { return this.m_sizeid; }
            set { this.m_sizeid = value; RaisePropertyChanged(StringDecoder.Decode("³ÌôøýÍÒÛ÷äè")); }
        }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string sizename
        {
            // Raises two notices, as colorname does, because the size name feeds another display
            // value.
            get { return this.m_sizename; }
            set { this.m_sizename = value; RaisePropertyChanged(StringDecoder.Decode("ëðËÚÙéê÷ö÷ää")); RaisePropertyChanged(StringDecoder.Decode("æÌÜÚÇôûÇßÙç")); }
        }
        /// <summary>
        /// 规格名称
        /// </summary>
        private string m_spec;

        /// <summary>
        /// 规格名称
        /// </summary>
        public string spec
        {
            // Raises two notices so that names built from spec refresh along with it.
            get { return this.m_spec; }
            set { this.m_spec = value; RaisePropertyChanged(StringDecoder.Decode("õëܹíÐìÞðÒÛÝôÊËÎÁÊ")); RaisePropertyChanged(StringDecoder.Decode("õòñõùýôøöô÷áâífû÷")); }
        }
        /// <summary>
        /// 规格id
        /// </summary>
        private string m_specid;
        /// <summary>
        /// 规格id
        /// </summary>
        public string specid
        {
            // Raises two notices because showProductName uses specid ahead of spec.
            get { return this.m_specid; }
            set { this.m_specid = value; RaisePropertyChanged(StringDecoder.Decode("ÔÅÚÚØÖÁ®Í¤ÏÎÒÝ")); RaisePropertyChanged(StringDecoder.Decode("ùòóüöõóê¸âô÷ÐÐÛæÝû")); }
        }

        /// <summary>
        /// 展示用的产品名称
        /// </summary>
        private string m_showProductName;

        /// <summary>
        /// 展示用的产品名称
        /// </summary>
        public string showProductName
        {
            get
            {
                // Precedence: name with specid comes first, then name with spec, then the bare
                // name. Whitespace-only values count as missing.
                if (!string.IsNullOrWhiteSpace(m_specid) && !string.IsNullOrWhiteSpace(m_name))
                {
                    // Only the name is trimmed here; specid is appended exactly as stored.
                    return m_name.Trim() + StringDecoder.Decode("»") + m_specid + StringDecoder.Decode("");
                }
                if (!string.IsNullOrWhiteSpace(m_spec) && !string.IsNullOrWhiteSpace(m_name))
                {
                    return m_name.Trim() + StringDecoder.Decode("nï¶") + m_spec.Trim();
                }
                // Can return null when the name is null and neither specid nor spec has text.
                return m_name;
            }
            set
            {
                // The getter never reads this stored value; the name shown is always built from
                // name, specid and spec.
                this.m_showProductName = value;
                RaisePropertyChanged(StringDecoder.Decode("ÚÉØÍÇÚÂÜÇÞÙîÍÌÈÒÜÝ"));
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo;

        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return this.m_memo; }
            set { this.m_memo = value; RaisePropertyChanged(StringDecoder.Decode("÷íù×ðÝìãî×ïÌÆüîÑÞðØå¿ÉÊ")); }
        }
        /// <summary>
        /// 显示产品名称=产品名称+规格名称或者型号名称
        /// </summary>
        public string displayinputnum
        {
            get { return this.m_displayinputnum; }
            set { this.m_displayinputnum = value; RaisePropertyChanged(StringDecoder.Decode("ëðèÈâÍÕÈòüÀéÀÛÚÙÌá")); }
        }
        /// <summary>
        /// 备注 column=leavememo ,varchar类型
        /// </summary>
        private string m_leavememo;
        /// <summary>
        /// 备注 column=leavememo ,varchar类型
        /// </summary>
        public string leavememo
        {
            get { return this.m_leavememo; }
            set { this.m_leavememo = value; RaisePropertyChanged(StringDecoder.Decode("þÛúÞñ×ðÛþüÎõÁÀûÐÒÕÁ")); }
        }
        /// <summary>
        /// 创建时间 column=createtime ,datetime类型
        /// </summary>
        private DateTime m_createtime;
        /// <summary>
        /// 创建时间 column=createtime ,datetime类型
        /// </summary>
        public DateTime createtime
        {
            get { return this.m_createtime; }
            set { this.m_createtime = value; RaisePropertyChanged(StringDecoder.Decode("ܶÛÍܸÛÆÓøûòùæáÝÎÑÑ")); }
        }
        /// <summary>
        /// 后台返回的原值
        /// </summary>
        private string m_cashbillno;

        /// <summary>
        /// 后台返回的原值
        /// </summary>
        public string cashbillno
        {
            // Per the comment, this holds the value returned from the backend as it came back.
            get { return this.m_cashbillno; }
            set { this.m_cashbillno = value; RaisePropertyChanged(StringDecoder.Decode("ÁÞÔÙÔÜÚÅÜÜÔ¢³°×ß×Ü")); }
        }
    }
}
