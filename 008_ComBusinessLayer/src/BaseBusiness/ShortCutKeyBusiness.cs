using System.Collections.Generic;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 快捷键（t_shortcutkey）
    /// </summary>
    public class ShortCutKeyBusiness : IShortCutKeyBusiness
    {
        /// <summary>
        /// 某类快捷键；All 为 false 时只取启用的（openflag 1）
        /// </summary>
        public List<T> GetShortCutKeyList<T>(ShortCutKeyType KeyType, int sid, bool All = false)
        {
            string sql = "select * from t_shortcutkey where KeyType = @keytype and sid = @sid" + (All ? "" : " and openflag = 1") + " order by seq, id";
            return DbHelper.ExecuteList<T>(sql, new { keytype = (int)KeyType, sid });
        }
    }
}
