namespace Models.DBModels
{
    using System;


    /// <summary>
    /// 会员列信息 实体类 t_vip_info_more_set
    /// </summary>
    [Serializable]
    public class t_vip_info_more_set_Model : NotificationObject
    {
        /// <summary>
        /// Each instance holds one extra member-field setting; screens bind to it, so most setters
        /// announce the change.
        /// </summary>
        public t_vip_info_more_set_Model() { }

        /// <summary>
        /// 自动编号 column=id ,int类型
        /// </summary>
        private long m_id;
        /// <summary>
        /// 自动编号 column=id ,int类型
        /// </summary>
        public long id
        {
            // Stored as long while the column note says int; ids that don't fit in int are still
            // held here.
            get { return this.m_id; }
            set { this.m_id = value; RaisePropertyChanged(StringDecoder.Decode("ßÜÿýÙÅÝÚøáÕèþÙ")); }
        }
        /// <summary>
        /// 商户编号 column=spid ,varchar类型
        /// </summary>
        private int m_spid;
        /// <summary>
        /// 商户编号 column=spid ,varchar类型
        /// </summary>
        public int spid
        {
            // Held as int even though the column note says varchar; the stored value has to be
            // numeric to load into this field.
            get { return this.m_spid; }
            set { this.m_spid = value; RaisePropertyChanged(StringDecoder.Decode("ÛÑñøìÚ×èÅéÄてÙÉç")); }
        }
        /// <summary>
        /// 门店编号 column=sid ,varchar类型
        /// </summary>
        private int m_sid;
        /// <summary>
        /// 门店编号 column=sid ,varchar类型
        /// </summary>
        public int sid
        {
            // Held as int like spid, so store numbers that are not numeric cannot be held here.
            get { return this.m_sid; }
            set { this.m_sid = value; RaisePropertyChanged(StringDecoder.Decode("ûãüùçéíâùÿã°±")); }
        }
        /// <summary>
        /// 额外的列 column=extracolumn ,varchar类型
        /// </summary>
        private string m_extracolumn;
        /// <summary>
        /// 额外的列 column=extracolumn ,varchar类型
        /// </summary>
        public string extracolumn
        {
            // Holds the name of the extra column this setting describes; extratext holds the text
            // shown for it.
            get { return this.m_extracolumn; }
            set { this.m_extracolumn = value; RaisePropertyChanged(StringDecoder.Decode("ñÿàÿøõîðÓêøÝÿÞæçÿÅ")); }
        }
        /// <summary>
        /// 标题 column=title ,varchar类型
        /// </summary>
        private string m_title;
        /// <summary>
        /// 标题 column=title ,varchar类型
        /// </summary>
        public string title
        {
            get { return this.m_title; }
            set { this.m_title = value; RaisePropertyChanged(StringDecoder.Decode("ïëæðÞæéßãéèùÞØØÜð")); }
        }
        /// <summary>
        /// 状态 column=status ,int类型
        /// </summary>
        private int m_status;
        /// <summary>
        /// 状态 column=status ,int类型
        /// </summary>
        public int status
        {
            // The meaning of each status value is not given here; keep it matching what the stored
            // column uses.
            get { return this.m_status; }
            set { this.m_status = value; RaisePropertyChanged(StringDecoder.Decode("ßßÅÞÿÙûßÝúºÐô")); }
        }
        /// <summary>
        /// 可为空1否0 column=notnull ,int类型
        /// </summary>
        private int? m_notnull;
        /// <summary>
        /// 可为空1否0 column=notnull ,int类型
        /// </summary>
        public int? notnull
        {
            // Nullable, so null stands for "not set". The notempty getter does not read this field.
            get { return this.m_notnull; }
            set { this.m_notnull = value; RaisePropertyChanged(StringDecoder.Decode("ÖÑÒÉÛÖþÙÑêÇýÕéì")); }
        }
        /// <summary>
        /// 不可为空1是2否 column=notempty ,int类型
        /// </summary>
        private int notempty1;
        /// <summary>
        /// 不可为空1是2否 column=notempty ,int类型
        /// </summary>
        public int notempty
        {
            // The stored notempty value is returned whether or not notnull holds a value. For
            // example, with notnull = 1 and notempty set to 2, reading notempty gives 2.
            get
            {
                if (this.notnull.HasValue)
                {
                    return this.notempty1;
                }
                else
                {
                    return this.notempty1;
                }
            }
            // Raises a change notice for the stored notempty value.
            set { this.notempty1 = value; RaisePropertyChanged(StringDecoder.Decode("ÑÔÆÝÙÿòïùËïÔÉùã")); }
        }
        /// <summary>
        /// 可修改1否0 column=modify ,int类型
        /// </summary>
        private int m_modify;
        /// <summary>
        /// 可修改1否0 column=modify ,int类型
        /// </summary>
        public int modify
        {
            // Per the column note, 1 means the value can be modified and 0 means it cannot.
            get { return this.m_modify; }
            set { this.m_modify = value; RaisePropertyChanged(StringDecoder.Decode("ðúÙøÙûÅéïÅòÐõúÜ")); }
        }
        /// <summary>
        /// 文本类型1文本2日期3数值 column=columntype ,int类型
        /// </summary>
        private int m_columntype;
        /// <summary>
        /// 文本类型1文本2日期3数值 column=columntype ,int类型
        /// </summary>
        public int columntype
        {
            // Per the column note, 1 is text, 2 is a date and 3 is a number. Screens may pick the
            // input kind from this value.
            get { return this.m_columntype; }
            set { this.m_columntype = value; RaisePropertyChanged(StringDecoder.Decode("ùùÜôìáØ÷ÜÚÃÒÊÅ")); }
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
            // DateTime is a value type, so an unset time reads as DateTime.MinValue rather than
            // null.
            get { return this.m_createtime; }
            set { this.m_createtime = value; RaisePropertyChanged(StringDecoder.Decode("ÛßÜÖíÙ×ÙúÑÜÕåÎÌýÆÐÜ")); }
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
            set { this.m_updatetime = value; RaisePropertyChanged(StringDecoder.Decode("åúÜÑÓåëõÒ×ëÍàÙåÑ÷¦´«»¹ÛÑ×")); }
        }
        /// <summary>
        /// 操作员编号 column=operid ,varchar类型
        /// </summary>
        private string m_operid;
        /// <summary>
        /// 操作员编号 column=operid ,varchar类型
        /// </summary>
        public string operid
        {
            get { return this.m_operid; }
            set { this.m_operid = value; RaisePropertyChanged(StringDecoder.Decode("ÝßÑøÔÕÍ½þÁÄÎÅÅÒôÞÏÑ")); }
        }
        /// <summary>
        /// 操作员名称 column=opername ,varchar类型
        /// </summary>
        private string m_opername;
        /// <summary>
        /// 操作员名称 column=opername ,varchar类型
        /// </summary>
        public string opername
        {
            get { return this.m_opername; }
            set { this.m_opername = value; RaisePropertyChanged(StringDecoder.Decode("õßÑ÷ÚÜÎÐðîîÙøÆòíÚÓÜùê")); }
        }
        /// <summary>
        /// 显示排序 column=isort ,int类型
        /// </summary>
        private int m_isort;
        /// <summary>
        /// 显示排序 column=isort ,int类型
        /// </summary>
        public int isort
        {
            // Gives the display order of the extra columns; items are ordered by this number.
            get { return this.m_isort; }
            set { this.m_isort = value; RaisePropertyChanged(StringDecoder.Decode("ùûìÌï°ýÅÓåÒîÙù")); }
        }
        /// <summary>
        /// 额外的列 从EXTRAINTRO中获取到的展示文本 column=extratext ,varchar类型
        /// </summary>
        private string m_extratext;
        /// <summary>
        /// 额外的列 从EXTRAINTRO中获取到的展示文本 column=extratext ,varchar类型
        /// </summary>
        public string extratext
        {
            get { return this.m_extratext; }
            set { this.m_extratext = value; RaisePropertyChanged(StringDecoder.Decode("ÔÿÕÀÎÛòúÜÝŲãðØ×îä¿ÅÈÉƾúÓÇÉ×ÙØâëÿñë")); }
        }
        /// <summary>
        /// 栏位类型 column=coltype ,int类型
        /// </summary>
        private int m_coltype;
        /// <summary>
        /// 栏位类型 column=coltype ,int类型
        /// </summary>
        public int coltype
        {
            // This is a separate field from columntype, and its values are not described here.
            get { return this.m_coltype; }
            set { this.m_coltype = value; RaisePropertyChanged(StringDecoder.Decode("úÓÙ÷Ø¼ÙÛ½Õðññ")); }
        }
        /// <summary>
        /// 是否显示该列 1: 正常显示 2: 仅用于VIP资料显示 3: 仅用于开单明细输入后进行设定 column=onlinestatus ,int类型
        /// </summary>
        private int m_onlinestatus;
        /// <summary>
        /// 是否显示该列 1: 正常显示 2: 仅用于VIP资料显示 3: 仅用于开单明细输入后进行设定 column=onlinestatus ,int类型
        /// </summary>
        public int onlinestatus
        {
            // Per the column note, 1 means the column is shown normally, 2 means only on the
            // member profile, and 3 means only when set after order detail input.
            get { return this.m_onlinestatus; }
            set { this.m_onlinestatus = value; RaisePropertyChanged(StringDecoder.Decode("ùûÕáÙûÎÒÇòýÛÜÕÞÙæÒÝ")); }
        }
    }
}
