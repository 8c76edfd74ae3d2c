using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 促销计算基类：载入 PromotionService.LoadPromotion 缓存在 CommBusiness 中的促销单，
    /// 给出当前日期/时段/星期/日期、会员类型，按活动范围（商品、类别、品牌、供应商、整单）查找可用促销。
    /// </summary>
    public abstract class PromSuper
    {
        #region 数据
        public MemberInfoModel Member;
        public List<t_sale_detail_Model> DetailList = new List<t_sale_detail_Model>();
        /// <summary>
        /// 促销类型（t_mp_pt_master.billtype）；非 0 时只载入该类型的促销单
        /// </summary>
        public int PromBillType = 0;
        public List<t_mp_pt_master_Model> PromMaster = new List<t_mp_pt_master_Model>();
        public List<t_mp_pt_detail_Model> PromDetail = new List<t_mp_pt_detail_Model>();
        public List<t_mp_pt_free_Model> PromFree = new List<t_mp_pt_free_Model>();
        public List<t_mp_pt_item_Model> promInvalidItem = new List<t_mp_pt_item_Model>();
        public List<t_mp_pt_rules_Model> PromRules = new List<t_mp_pt_rules_Model>();
        public List<t_bi_type_Model> TypeList = new List<t_bi_type_Model>();
        /// <summary>
        /// 符合条件的促销
        /// </summary>
        public List<PromotionInfo> OKPromotionList = new List<PromotionInfo>();
        /// <summary>
        /// 已被按商品促销占用的商品
        /// </summary>
        public List<string> ProdPromProductList = new List<string>();
        #endregion

        #region 当前时间
        /// <summary>
        /// 今天（与 startdate、enddate 比较）
        /// </summary>
        public DateTime CurrentPromDate
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// 当前时刻，日期固定为 1970-01-01（与 newstarttime、newendtime 比较）
        /// </summary>
        public DateTime CurrentPromTime
        {
            get
            {
                DateTime now = DateTime.Now;
                return new DateTime(1970, 1, 1, now.Hour, now.Minute, now.Second);
            }
        }

        /// <summary>
        /// 当前日期时间（与 promotionbegintime、promotionendtime 比较）
        /// </summary>
        public DateTime CurrentPromDateTime
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// 星期：1 = 星期一 … 7 = 星期日（在 effectday 中查找）
        /// </summary>
        public string CurrentWeek
        {
            get
            {
                int week = (int)DateTime.Today.DayOfWeek;
                return (week == 0 ? 7 : week).ToString();
            }
        }

        /// <summary>
        /// 日期：逗号加日（在 effectdayCheck 即 "," + effectday 中查找）
        /// </summary>
        public string CurrentDay
        {
            get { return "," + DateTime.Today.Day.ToString(); }
        }
        #endregion

        #region 会员
        public string PromVipTypeID
        {
            get { return Member == null ? null : Member.typeid; }
        }

        public bool HasMember
        {
            get { return Member != null && !string.IsNullOrWhiteSpace(Member.vipid); }
        }
        #endregion

        #region 载入、查找
        /// <summary>
        /// 从缓存复制促销数据；PromBillType 非 0 时只保留该类型的促销单
        /// </summary>
        public void LoadProm()
        {
            PromMaster = (CommBusiness.promMaster ?? new List<t_mp_pt_master_Model>()).Where(c => PromBillType == 0 || c.billtype == PromBillType).ToList();
            HashSet<string> billids = new HashSet<string>(PromMaster.Select(c => c.billid));
            PromDetail = (CommBusiness.promDetail ?? new List<t_mp_pt_detail_Model>()).Where(c => billids.Contains(c.mbillid)).ToList();
            PromFree = (CommBusiness.promFree ?? new List<t_mp_pt_free_Model>()).Where(c => billids.Contains(c.fbillid)).ToList();
            promInvalidItem = (CommBusiness.promInvalidItem ?? new List<t_mp_pt_item_Model>()).ToList();
            PromRules = (CommBusiness.promRules ?? new List<t_mp_pt_rules_Model>()).Where(c => billids.Contains(c.rbillid)).ToList();
            TypeList = (CommBusiness.productTypes ?? new List<t_bi_type_Model>()).ToList();
        }

        public virtual bool HasProm()
        {
            return PromMaster != null && PromMaster.Count > 0;
        }

        /// <summary>
        /// 类别 id 转类别编码（类别范围按编码前缀匹配）
        /// </summary>
        public string GetTypeCode(string typeid)
        {
            t_bi_type_Model type = TypeList == null ? null : TypeList.FirstOrDefault(c => c.typeid == typeid);
            return type == null ? "" : type.code;
        }

        public virtual void GetPromByProduct() { }
        public virtual void GetPromByProductType() { }
        public virtual void GetPromByBrand() { }
        public virtual void GetPromBySupplier() { }
        public virtual void GetPromByALL() { }

        /// <summary>
        /// 依次按商品、类别、品牌、供应商、整单查找，结果在 OKPromotionList
        /// </summary>
        public void GetPromotion()
        {
            if (!HasProm())
            {
                return;
            }
            GetPromByProduct();
            GetPromByProductType();
            GetPromByBrand();
            GetPromBySupplier();
            GetPromByALL();
        }
        #endregion

        #region 结果
        /// <summary>
        /// 单行取价：未重写时按五参数形式取价（不限定类型、不重算）
        /// </summary>
        public virtual object[] GetResult(t_sale_detail_Model detail)
        {
            return GetResult(detail, 0, false, null, null);
        }

        public virtual object GetResult(decimal amount)
        {
            return 0m;
        }

        public virtual object GetResult()
        {
            return null;
        }

        /// <summary>
        /// 无促销时：{ 0, 原价 }
        /// </summary>
        public virtual object[] GetResult(t_sale_detail_Model detail, int checkOnlyBillType = 0, bool recalulate = false, ObservableCollection<t_sale_detail_Model> ReDetailList = null, DelegatePromResetPrice resetPriceHandler = null)
        {
            return new object[] { 0, detail == null ? 0 : detail.rrprice };
        }
        #endregion

        #region 工具
        /// <summary>
        /// 促销单复制为 PromotionInfo（同名可写属性逐个复制）
        /// </summary>
        public PromotionInfo AutoCopy(t_mp_pt_master_Model master)
        {
            PromotionInfo info = new PromotionInfo();
            foreach (PropertyInfo p in typeof(t_mp_pt_master_Model).GetProperties())
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(info, p.GetValue(master, null), null);
                }
            }
            return info;
        }

        /// <summary>
        /// 挂上该促销的赠品列表
        /// </summary>
        public PromotionInfo SetPromFree(PromotionInfo info)
        {
            List<t_mp_pt_free_Model> source = PromFree != null && PromFree.Count > 0 ? PromFree : (CommBusiness.promFree ?? new List<t_mp_pt_free_Model>());
            info.FreeList = source.Where(c => c.fbillid == info.billid).ToList();
            return info;
        }

        /// <summary>
        /// 购物车副本：去掉赠品行，其余行清除赠送标记
        /// </summary>
        public List<t_sale_detail_Model> ReGetDetailList(List<t_sale_detail_Model> list)
        {
            List<t_sale_detail_Model> result = new List<t_sale_detail_Model>();
            if (list == null)
            {
                return result;
            }
            foreach (t_sale_detail_Model item in list.DeepClone())
            {
                if (item.presentflag == 1)
                {
                    continue;
                }
                item.presentflag = 0;
                item.bxxpxxflag = 0;
                result.Add(item);
            }
            return result;
        }
        #endregion
    }
}
