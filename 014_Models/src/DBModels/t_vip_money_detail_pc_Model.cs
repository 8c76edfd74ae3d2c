namespace Models.DBModels
{
    using System;


    /// <summary>
    /// 会员储值卡账户变化档 pc 实体类 t_vip_money_detail_pc
    /// </summary>
    [Serializable]
    public class t_vip_money_detail_pc_Model : NotificationObject
    {
        /// <summary>
        /// One change to a member's stored-value account. Several setters raise no notices, so
        /// bound screens do not refresh for those fields.
        /// </summary>
        public t_vip_money_detail_pc_Model() { }

        /// <summary>
        /// 自动编号 column=id ,int类型
        /// </summary>
        private int m_id;
        /// <summary>
        /// 自动编号 column=id ,int类型
        /// </summary>
        public int id
        {
            get { return this.m_id; }
            set { this.m_id = value; RaisePropertyChanged(StringDecoder.Decode("")); }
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
            set { this.m_spid = value; RaisePropertyChanged(StringDecoder.Decode("")); }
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
            set { this.m_sid = value; RaisePropertyChanged(StringDecoder.Decode("")); }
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
            set { this.m_vipid = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 会员卡号 column=vipno ,varchar类型
        /// </summary>
        private string m_vipno;
        /// <summary>
        /// 会员卡号 column=vipno ,varchar类型
        /// </summary>
        public string vipno
        {
            get { return this.m_vipno; }
            set { this.m_vipno = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 会员名称 column=vipname ,varchar类型
        /// </summary>
        private string m_vipname;
        /// <summary>
        /// 会员名称 column=vipname ,varchar类型
        /// </summary>
        public string vipname
        {
            get { return this.m_vipname; }
            set { this.m_vipname = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 实际储值 column=rramt ,decimal类型
        /// </summary>
        private decimal m_rramt;
        /// <summary>
        /// 实际储值 column=rramt ,decimal类型
        /// </summary>
        public decimal rramt
        {
            // The amount actually stored. Gifted value is kept separately in giveamt.
            get { return this.m_rramt; }
            set { this.m_rramt = value; RaisePropertyChanged(StringDecoder.Decode("ËÎÛÍÏÎÉÌÏÝÏ")); }
        }
        /// <summary>
        /// 业务类型 1-开卡或充值 2-购物消费 column=itype ,int类型
        /// </summary>
        private int m_itype;
        /// <summary>
        /// 业务类型 1-开卡或充值 2-购物消费 column=itype ,int类型
        /// </summary>
        public int itype
        {
            // Per the column note, 1 is opening a card or topping up, and 2 is a purchase.
            get { return this.m_itype; }
            set { this.m_itype = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 支付方式编号 column=payid ,varchar类型
        /// </summary>
        private string m_payid;
        /// <summary>
        /// 支付方式编号 column=payid ,varchar类型
        /// </summary>
        public string payid
        {
            get { return this.m_payid; }
            set { this.m_payid = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 支付方式名称 column=payname ,varchar类型
        /// </summary>
        private string m_payname;
        /// <summary>
        /// 支付方式名称 column=payname ,varchar类型
        /// </summary>
        public string payname
        {
            get { return this.m_payname; }
            set { this.m_payname = value; RaisePropertyChanged(StringDecoder.Decode("ÙÛÍ×ÙÌÇÖæô×ðÍæ")); }
        }
        /// <summary>
        /// 收银员编号 column=operid ,varchar类型
        /// </summary>
        private string m_operid;
        /// <summary>
        /// 收银员编号 column=operid ,varchar类型
        /// </summary>
        public string operid
        {
            get { return this.m_operid; }
            set { this.m_operid = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 收银员名称 column=opername ,varchar类型
        /// </summary>
        private string m_opername;
        /// <summary>
        /// 收银员名称 column=opername ,varchar类型
        /// </summary>
        public string opername
        {
            get { return this.m_opername; }
            set { this.m_opername = value; RaisePropertyChanged(StringDecoder.Decode("ÅÒÌÉñÄÆòÙ×ØÇóÇ×Î")); }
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
            set { this.m_createtime = value; RaisePropertyChanged(StringDecoder.Decode("")); }
        }
        /// <summary>
        /// 消费赠送储值额 column=giveamt ,decimal类型
        /// </summary>
        private decimal m_giveamt;
        /// <summary>
        /// 消费赠送储值额 column=giveamt ,decimal类型
        /// </summary>
        public decimal giveamt
        {
            // Kept apart from rramt, so the amount paid in and the amount gifted can be totalled
            // separately.
            get { return this.m_giveamt; }
            set { this.m_giveamt = value; RaisePropertyChanged(StringDecoder.Decode("ÚÛÏÛÛÑÏìØÜÌÆÉÅÓÌÑÐ")); }
        }
        /// <summary>
        /// 消费营业员编号 column=saleid ,varchar类型
        /// </summary>
        private string m_saleid;
        /// <summary>
        /// 消费营业员编号 column=saleid ,varchar类型
        /// </summary>
        public string saleid
        {
            // This setter and the ones for salename, billid and status raise no change notices.
            get { return this.m_saleid; }
            set { this.m_saleid = value; }
        }
        /// <summary>
        /// 消费营业员名称 column=salename ,varchar类型
        /// </summary>
        private string m_salename;
        /// <summary>
        /// 消费营业员名称 column=salename ,varchar类型
        /// </summary>
        public string salename
        {
            get { return this.m_salename; }
            set { this.m_salename = value; }
        }
        /// <summary>
        /// 单据号 column=billid ,varchar类型
        /// </summary>
        private string m_billid;
        /// <summary>
        /// 单据号 column=billid ,varchar类型
        /// </summary>
        public string billid
        {
            get { return this.m_billid; }
            set { this.m_billid = value; }
        }
        /// <summary>
        /// 1-正常的 -1-已删除 默认1 column=status ,int类型
        /// </summary>
        private int m_status=1;
        /// <summary>
        /// 1-正常的 -1-已删除 默认1 column=status ,int类型
        /// </summary>
        public int status
        {
            // Starts at 1 (normal). -1 marks the record as deleted, so it is kept rather than
            // removed.
            get { return this.m_status; }
            set { this.m_status = value; }
        }
    }
}
