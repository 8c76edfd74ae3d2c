/*
 * Plain serializable record of a member-specific price for one product specification at a store,
 * built from auto-properties with no change notification, so a bound view is not told when a value
 * changes.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_vip_price_Model
    {
        //编号
        public int id
        {
            get;
            set;
        }
        //商户ID，商户唯一编码
        public int spid
        {
            get;
            set;
        }
        //连锁门店ID
        public int sid
        {
            get;
            set;
        }
        //会员编码
        public string vipid
        {
            get;
            set;
        }
        //产品编号
        public string productid
        {
            get;
            set;
        }
        //规格编号
        public string specid
        {
            get;
            set;
        }
        //价格
        public decimal price
        {
            get;
            set;
        }
        //创建时间
        public DateTime createtime
        {
            // Non-nullable, so an instance that never had createtime or updatetime set holds
            // DateTime.MinValue rather than an empty value.
            get;
            set;
        }
        //最后更新时间
        public DateTime updatetime
        {
            get;
            set;
        }
        //操作员ID
        public string operid
        {
            get;
            set;
        }
        //操作员姓名
        public string opername
        {
            get;
            set;
        }
    }
}
