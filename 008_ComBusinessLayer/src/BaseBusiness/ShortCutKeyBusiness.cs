using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 快捷键（t_shortcutkey）：sid 0 为默认一套，门店自己的一套 sid 为门店号，有门店的一套时用门店的
    /// </summary>
    public class ShortCutKeyBusiness : IShortCutKeyBusiness
    {
        private const string ReplaceSql = "replace into t_shortcutkey (id, sid, seq, code, name, openflag, key, modifierskey, KeyType, paywayisort, paywaycode, payid, paytype, defflag, VoiceTipType) values (@id, @sid, @seq, @code, @name, @openflag, @key, @modifierskey, @KeyType, @paywayisort, @paywaycode, @payid, @paytype, @defflag, @VoiceTipType)";

        /// <summary>
        /// 某类快捷键；All 为 false 时只取启用的（openflag 1）
        /// </summary>
        public List<T> GetShortCutKeyList<T>(ShortCutKeyType KeyType, int sid, bool All = false)
        {
            string sql = "select * from t_shortcutkey where KeyType = @keytype and sid = @sid" + (All ? "" : " and openflag = 1") + " order by seq, id";
            return DbHelper.ExecuteList<T>(sql, new { keytype = (int)KeyType, sid });
        }

        /// <summary>
        /// 保存某类快捷键（按 id 覆盖，id 为 0 的新增）；F1、F10 单键或两个启用的键相同时不保存
        /// </summary>
        public bool ReplaceShortCutKey(ObservableCollection<t_shortcutkey_Model> list, int keyType)
        {
            if (list == null)
            {
                return false;
            }
            List<t_shortcutkey_Model> keys = list.Where(a => a.openflag == 1 && !string.IsNullOrWhiteSpace(a.key)).ToList();
            if (keys.Any(a => string.IsNullOrWhiteSpace(a.modifierskey) && (a.key == "F1" || a.key == "F10")))
            {
                Log4NetService.NotesToFile("保存快捷键：" + Constants.F1KeySettingWarning + "，" + Constants.F10KeySettingWarning);
                return false;
            }
            var dup = keys.GroupBy(a => (a.modifierskey ?? "") + "+" + a.key).FirstOrDefault(g => g.Count() > 1);
            if (dup != null)
            {
                Log4NetService.NotesToFile("保存快捷键 " + dup.Key + "：" + Constants.ShortCutKeyIsSetted);
                return false;
            }
            return DbHelper.ExecuteSql(ReplaceSql, list.Select(a => KeyParams(a, a.sid, keyType, a.id > 0 ? (object)a.id : null)).ToList());
        }

        /// <summary>
        /// 为还没有快捷键的支付方式增加付款快捷键（默认一套，未设按键）
        /// </summary>
        public void insertPayShutkeyModel(ObservableCollection<PaywayinfoModel> paywaylist)
        {
            if (paywaylist == null || paywaylist.Count <= 0)
            {
                return;
            }
            List<t_shortcutkey_Model> have = GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.Pay, 0, true);
            int seq = have.Count > 0 ? have.Max(a => a.seq) : 0;
            List<SQLiteParameter[]> paramList = new List<SQLiteParameter[]>();
            foreach (PaywayinfoModel pay in paywaylist)
            {
                if (have.Any(a => a.payid == pay.payid))
                {
                    continue;
                }
                t_shortcutkey_Model key = new t_shortcutkey_Model { seq = ++seq, name = pay.name, openflag = 1, key = "", modifierskey = "", paywayisort = pay.isort, paywaycode = pay.code, payid = pay.payid, paytype = pay.paytype };
                have.Add(key);
                paramList.Add(KeyParams(key, 0, (int)ShortCutKeyType.Pay, null));
            }
            if (paramList.Count > 0)
            {
                DbHelper.ExecuteSql(ReplaceSql, paramList);
                updatepayvoicetype();
            }
        }

        /// <summary>
        /// 删除默认一套（sid 0）中该类快捷键
        /// </summary>
        public bool DelShortCutKey(ShortCutKeyType Type)
        {
            return DbHelper.ExecuteSql("delete from t_shortcutkey where KeyType = @keytype and sid = 0", new[] { new SQLiteParameter("@keytype", (int)Type) });
        }

        /// <summary>
        /// 启用的支付方式中还没有付款快捷键的，补上
        /// </summary>
        public void insertShortcutKeynothaveinPayway()
        {
            insertPayShutkeyModel(new ObservableCollection<PaywayinfoModel>(DbHelper.ExecuteList<PaywayinfoModel>("select * from t_bi_payway where status = 1 and ifnull(stopflag,0) = 0 order by isort, id", null)));
        }

        /// <summary>
        /// 用 list 作为本门店该类快捷键（原有的本门店一套先删除）
        /// </summary>
        public bool RestoreStoreShortCutKey(ShortCutKeyType keyType, List<t_shortcutkey_Model> list)
        {
            if (list == null || !DelStoreShortCutKey(keyType))
            {
                return false;
            }
            int sid = CommBusiness.GetSID();
            return DbHelper.ExecuteSql(ReplaceSql, list.Select(a => KeyParams(a, sid, (int)keyType, null)).ToList());
        }

        /// <summary>
        /// 删除本门店该类快捷键，之后用默认一套
        /// </summary>
        public bool DelStoreShortCutKey(ShortCutKeyType Type)
        {
            return DbHelper.ExecuteSql("delete from t_shortcutkey where KeyType = @keytype and sid = @sid",
                new[] { new SQLiteParameter("@keytype", (int)Type), new SQLiteParameter("@sid", CommBusiness.GetSID()) });
        }

        /// <summary>
        /// 清空本门店该类快捷键的按键（行保留）；本门店还没有自己的一套时，先照默认一套建一套
        /// </summary>
        public bool ClearShortCutKey(ShortCutKeyType Type)
        {
            int sid = CommBusiness.GetSID();
            if (GetShortCutKeyList<t_shortcutkey_Model>(Type, sid, true).Count <= 0
                && !RestoreStoreShortCutKey(Type, GetShortCutKeyList<t_shortcutkey_Model>(Type, 0, true)))
            {
                return false;
            }
            return DbHelper.ExecuteSql("update t_shortcutkey set key = '', modifierskey = '' where KeyType = @keytype and sid = @sid",
                new[] { new SQLiteParameter("@keytype", (int)Type), new SQLiteParameter("@sid", sid) });
        }

        /// <summary>
        /// 默认一套中有、门店 sid 的列表里还没有（按 code）的主界面快捷键，以门店 sid 加进列表
        /// </summary>
        public ObservableCollection<t_shortcutkey_Model> InsertNewZMmainShortCutKeyByStore(ObservableCollection<t_shortcutkey_Model> shortcutKeyList, int sid)
        {
            ObservableCollection<t_shortcutkey_Model> result = shortcutKeyList ?? new ObservableCollection<t_shortcutkey_Model>();
            foreach (t_shortcutkey_Model key in GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, 0, true))
            {
                if (result.Any(a => a.code == key.code))
                {
                    continue;
                }
                key.id = 0;
                key.sid = sid;
                result.Add(key);
            }
            return result;
        }

        /// <summary>
        /// 恢复某类快捷键为默认一套：删除本门店的一套；付款快捷键再为缺少的支付方式补上
        /// </summary>
        public void RestoreShortCutKey(int keytype)
        {
            DelStoreShortCutKey((ShortCutKeyType)keytype);
            if (keytype == (int)ShortCutKeyType.Pay)
            {
                insertShortcutKeynothaveinPayway();
            }
        }

        /// <summary>
        /// 付款快捷键的语音提示类型：支付方式编码 03、04 的播报金额（VoiceTipType 1）
        /// </summary>
        public void updatepayvoicetype()
        {
            DbHelper.ExecuteSql("update t_shortcutkey set VoiceTipType = 1 where KeyType = @keytype and paywaycode in (@code1, @code2)",
                new[] { new SQLiteParameter("@keytype", (int)ShortCutKeyType.Pay), new SQLiteParameter("@code1", "03"), new SQLiteParameter("@code2", "04") });
        }

        private static SQLiteParameter[] KeyParams(t_shortcutkey_Model m, int sid, int keyType, object id)
        {
            return new[]
            {
                new SQLiteParameter("@id", id),
                new SQLiteParameter("@sid", sid),
                new SQLiteParameter("@seq", m.seq),
                new SQLiteParameter("@code", m.code),
                new SQLiteParameter("@name", m.name),
                new SQLiteParameter("@openflag", m.openflag),
                new SQLiteParameter("@key", m.key ?? ""),
                new SQLiteParameter("@modifierskey", m.modifierskey ?? ""),
                new SQLiteParameter("@KeyType", keyType),
                new SQLiteParameter("@paywayisort", m.paywayisort),
                new SQLiteParameter("@paywaycode", m.paywaycode),
                new SQLiteParameter("@payid", m.payid),
                new SQLiteParameter("@paytype", m.paytype),
                new SQLiteParameter("@defflag", m.defflag),
                new SQLiteParameter("@VoiceTipType", m.VoiceTipType)
            };
        }
    }
}
