using System;

namespace Models.DBModels
{
    /// <summary>
    /// Plain properties that raise no change notifications, so a bound view will not refresh when a
    /// value changes after binding.
    /// </summary>
    [Serializable]
    public class SunmiProductLabel : NotificationObject
    {
        /// <summary>
        /// May stay empty when no id is specified.
        /// </summary>
        private string _id;//String , 可留空，不指定 id
        public string id{ get { return _id; } set { _id = value; } }

        /// <summary>
        /// 编号 商品编码
        /// </summary>
        private string _seq_num;//	String	4601720200113	必填，编号
        public string seq_num { get { return _seq_num; } set { _seq_num = value; } }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _name;//	String	可口可乐 500ml	商品名称，商品名称
        public string name{ get { return _name; } set { _name = value; } }

        /// <summary>
        /// 价格 
        /// </summary>
        private double _price;//Float	6.5	必填，价格，单价
        public double price{ get { return _price; } set { _price = value; } }

        /// <summary>
        /// 条码
        /// </summary>
        private string _bar_code;//	String	4601720200113	可留空，商品条形码
        public string bar_code{ get { return _bar_code; } set { _bar_code = value; } }

        /// <summary>
        ///  自定义码
        /// </summary>
        private string _alias;//	String	可留空，自定义码
        public string alias{ get { return _alias; } set { _alias = value; } }

        /// <summary>
        /// 计价单位 
        /// </summary>
        private string _unit;//	String	瓶	可留空，计价单位
        public string unit{ get { return _unit; } set { _unit = value; } }

        /// <summary>
        /// 规格型号
        /// </summary>
        private string _spec;//	String	500ml	可留空，规格
        public string spec{ get { return _spec; } set { _spec = value; } }

        /// <summary>
        /// 等级 SPDAIFU 1-8 
        /// </summary>
        private string _level;//	String	收藏级	必填，等级，从“SPDAIFU”英文中挑选，对应等级关系参照后面的表格
        /// <summary>
        /// Required; takes one of the letters listed in the summary above, and level 1 to 8 picks
        /// among them.
        /// </summary>
        public string level{ get { return _level; } set { _level = value; } }

        /// <summary>
        /// 分区 对应 分区字段的 tag_id
        /// </summary>
        private string _area;//	String	4601720200113	可留空，分区，值为 tag_id，比如 zhineng_boli
        /// <summary>
        /// Holds a zone tag_id rather than a display name.
        /// </summary>
        public string area{ get { return _area; } set { _area = value; } }

        /// <summary>
        /// 品牌 
        /// </summary>
        private string _brand;//	String	可口可乐	可留空，品牌
        public string brand{ get { return _brand; } set { _brand = value; } }

        /// <summary>
        /// 供应商  provider
        /// </summary>
        private string _supplier_name;//	String	可口可乐股份有限公司	可留空，供应商
        public string supplier_name{ get { return _supplier_name; } set { _supplier_name = value; } }

        /// <summary>
        /// 二维码
        /// </summary>
        private string _qr_code;//String	126asdda109	可留空，二维码
        public string qr_code{ get { return _qr_code; } set { _qr_code = value; } }

        /// <summary>
        /// 新旧 
        /// </summary>
        private string _status;//	String	新	可留空，新旧
        public string status{ get { return _status; } set { _status = value; } }

        /// <summary>
        /// 商品详细介绍
        /// </summary>
        private string _description;//	String	这里是商品详细介绍	可留空，商品详细介绍
        public string description{ get { return _description; } set { _description = value; } }

        /// <summary>
        /// 促销价 
        /// </summary>
        private double _promote_price;//	Float	6.6	可留空，0或 null 无效，促销价
        /// <summary>
        /// Only the price field is marked required; a value of 0 here means no promotion price, and
        /// double cannot hold null.
        /// </summary>
        public double promote_price{ get { return _promote_price; } set { _promote_price = value; } }

        /// <summary>
        /// 会员价
        /// </summary>
        private double _member_price;//	Float	6	可留空，0或 null 无效，会员价
        /// <summary>
        /// As with promote_price, 0 means no member price.
        /// </summary>
        public double member_price{ get { return _member_price; } set { _member_price = value; } }

        /// <summary>
        /// 促销起始时间 日期=》时间戳
        /// </summary>
        private long _promote_start_date;//	Datetime	1565598627	可留空，时间戳（秒），促销起始时间
        /// <summary>
        /// Seconds since the Unix epoch, not milliseconds; 0 leaves the promotion start unset.
        /// </summary>
        public long promote_start_date{ get { return _promote_start_date; } set { _promote_start_date = value; } }

        /// <summary>
        /// 促销结束时间 
        /// </summary>
        private long _promote_end_date;//	Datetime	1565598627	可留空，时间戳（秒），促销结束时间
        /// <summary>
        /// Same unit as promote_start_date, seconds since the Unix epoch; keep both in one unit so
        /// the promotion range stays valid.
        /// </summary>
        public long promote_end_date{ get { return _promote_end_date; } set { _promote_end_date = value; } }
    }   
}
