namespace Models.DBModels
{
    using System;


    /// <summary>
    /// 会员标签设定档 实体类 t_vip_label_set
    /// </summary>
    [Serializable]
    public class t_vip_label_set_Model : NotificationObject
    {
        /// <summary>
        /// A member tag setting. Only IsSelected and name announce changes, so screens refresh only
        /// for those two.
        /// </summary>
        public t_vip_label_set_Model() { }

        /// <summary>
        /// 标签是否被选中
        /// </summary>
        private bool m_isSelected = false;

        /// <summary>
        /// 标签是否被选中isSelected
        /// </summary>
        public virtual bool IsSelected
        {
            // A screen-only selection flag with no column behind it. It starts false on every new
            // instance.
            get { return this.m_isSelected; }
            set { this.m_isSelected = value; RaisePropertyChanged(StringDecoder.Decode("ÃÝÎÉÖÊÑ¿¬Ä¸¸ÔÖÏÛ")); }
        }

        /// <summary>
        /// 商户编号(AD帐号) column=spid ,int类型
        /// </summary>
        private int m_spid;
        /// <summary>
        /// 商户编号(AD帐号) column=spid ,int类型
        /// </summary>
        public int spid
        {
            // Setting this does not raise a change notice, so a bound screen keeps showing the old
            // value until it reloads.
            get { return this.m_spid; }
            set { this.m_spid = value; }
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
            set { this.m_sid = value; }
        }
        /// <summary>
        /// 标签积分代码 column=code ,varchar类型
        /// </summary>
        private string m_code;
        /// <summary>
        /// 标签积分代码 column=code ,varchar类型
        /// </summary>
        public string code
        {
            // Like the other fields without notifications, a change here is not pushed to bound
            // screens.
            get { return this.m_code; }
            set { this.m_code = value; }
        }
        /// <summary>
        /// 标签积分名称 column=name ,varchar类型
        /// </summary>
        private string m_name;
        /// <summary>
        /// 标签积分名称 column=name ,varchar类型
        /// </summary>
        public string name
        {
            // One of the two properties that notify, so renaming a tag updates the bound screens
            // at once.
            get { return this.m_name; }
            set { this.m_name = value; RaisePropertyChanged(StringDecoder.Decode("ÆÐÏñéÛÛßÏÍÊÆÔå±")); }
        }
        /// <summary>
        /// 标签类型 1-系统标签 0-自定义标签 column=type ,int类型
        /// </summary>
        private int m_type;
        /// <summary>
        /// 标签类型 1-系统标签 0-自定义标签 column=type ,int类型
        /// </summary>
        public int type
        {
            // Per the column note, 1 is a system tag and 0 is a custom tag.
            get { return this.m_type; }
            set { this.m_type = value; }
        }
        /// <summary>
        /// 启用状态 1-启用 0-禁止 column=status ,int类型
        /// </summary>
        private int m_status;
        /// <summary>
        /// 启用状态 1-启用 0-禁止 column=status ,int类型
        /// </summary>
        public int status
        {
            // Per the column note, 1 is enabled and 0 is disabled.
            get { return this.m_status; }
            set { this.m_status = value; }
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
            set { this.m_createtime = value; }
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
            set { this.m_updatetime = value; }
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
            set { this.m_operid = value; }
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
            set { this.m_opername = value; }
        }
    }
}
